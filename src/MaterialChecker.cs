using UnityEngine;
using System;

public class MaterialChecker : MonoBehaviour {

	public static MaterialChecker Instance;
	public Material[] fielders;
	public Material WicketKeeper;
	public Material Bowler;
	public Color[] FildersColor;

	// Use this for initialization
	void Start () {
		Instance = this;
	}
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Shuffles FildersColor in place, so each call gives the fielders a new order of skin colours.
	/// FildersColor needs at least as many entries as fielders, or the loop throws.
	/// </summary>
	public void AssignTexToMat(Texture Fieldertexture){
		RandomiseColor (FildersColor);
		for (int i = 0; i < fielders.Length; i++) {
			fielders [i].mainTexture = Fieldertexture;
			fielders [i].SetColor ("_SkinColor", FildersColor [i]);
		}
		WicketKeeper.mainTexture = Fieldertexture;
		Bowler.mainTexture = Fieldertexture;
	}

	/// <summary>
	/// Fisher-Yates shuffle. Because the int Range upper bound is exclusive, r falls in 0..i.
	/// Arrays of length 0 or 1 are left unchanged.
	/// </summary>
	private void RandomiseColor(Color[] SkinColor){
		// Loop through each element in the array starting at the end.		
		for (int i = SkinColor.Length - 1; i > 0; i--) {
			// Randomly chose an element that is before 'i'.			
			int r = UnityEngine.Random.Range(0, i + 1);
			// Swap the elements.			
			Color temp = SkinColor[i];
			SkinColor[i] = SkinColor[r];
			SkinColor[r] = temp;
		}
	}
}
