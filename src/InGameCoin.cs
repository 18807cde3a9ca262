/*
 * Shows the saved totalCoins count as seven digit sprites, refreshed every 1.5 seconds after a 0.2
 * second delay.
 */
using UnityEngine;

public class InGameCoin : MonoBehaviour {

	public Texture2D[] numbers;

	public GameObject[] NumFonts =new GameObject [10];
	public string[] NumOfCoins = new string[10];
	
	// Use this for initialization
	void Start () {
		
		InvokeRepeating ("UpdateTotalCoinsTexture",0.2f,1.5f);
	}

    public void UpdateTotalCoinsTexture()
    {
        string TotalCoinsInString = string.Empty + PlayerPrefs.GetInt("totalCoins");

        if (PlayerPrefs.GetInt("totalCoins") <= 0)
        {
            TotalCoinsInString = "000000";
        }


        int TotalTextSize = TotalCoinsInString.Length;

        // Digits fill from the right: 345 sets slots 0, 1 and 2 to 5, 4 and 3, and slots 3 to 6 to
        // 0, so NumFonts needs at least seven entries and numbers needs one texture per digit from
        // 0 to 9.
        for (int i = 0; i < 7; i++)
        {
            NumOfCoins[i] = "0";
            if (i < TotalTextSize)
                NumOfCoins[i] = TotalCoinsInString.Substring(TotalTextSize - i - 1, 1);

            NumFonts[i].GetComponent<Renderer>().material.mainTexture = numbers[int.Parse(NumOfCoins[i])];
        }



    }
}
