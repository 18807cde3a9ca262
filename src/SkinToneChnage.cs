using System.Collections.Generic;
using UnityEngine;

public class SkinToneChnage : MonoBehaviour
{
    public List<Renderer> SkintoneMat=new List<Renderer>();
    public List<Color> SkinTone = new List<Color>();
    // Start is called before the first frame update
    void Start()
    {
        ChangeColor();
    }

    void ChangeColor()
    {
       

        // Each renderer draws its own tone, and SkinTone must not be empty. Renderer.material
        // gives each renderer its own material instance.
        for (int i = 0; i < SkintoneMat.Count; i++)
        {
            Color t = SkinTone[Random.Range(0,SkinTone.Count)];
            SkintoneMat[i].material.SetColor("_SkinColor", t);
        }

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
