/*
 * Restarts the crowd animation on every object tagged CheerGirls. The singleton is found by scene
 * search and cached on first access.
 */
using UnityEngine;

public class CheerGirls : MonoBehaviour
{

    public GameObject[] cheerGirls;
    private static CheerGirls _instance = null;

    public static CheerGirls SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CheerGirls)) as CheerGirls;
            }
            return _instance;
        }

    }

    void Start()
    {
    }


    public void StartCheerGirls()
    {
        // The tagged objects are looked up again on each call, so the list holds only those active
        // at that moment.
        cheerGirls = GameObject.FindGameObjectsWithTag("CheerGirls");
        for (int i = 0; i < cheerGirls.Length; i++)
        {
            // Stop before Play makes each Animation start from the beginning, even if it is
            // already playing.
            cheerGirls[i].transform.GetComponent<Animation>().Stop();
            cheerGirls[i].transform.GetComponent<Animation>().Play();
        }
    }
}
