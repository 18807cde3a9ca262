using UnityEngine;

public class CheckIfMarshamalowThere : MonoBehaviour
{
    public GameObject MarshmalowThere;
    public GameObject LoadingText;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // activeSelf reads the object's own flag, ignoring its parents. LoadingText shows whenever
        // that flag is off.
        if (!MarshmalowThere.activeSelf)
        {
            LoadingText.SetActive(true);
        }
        else
        {
            LoadingText.SetActive(false);
        }
        
    }
}
