// Stands in for the billing plug-in's UnibillDemo: in-app purchases, which all fail here (nothing is paid).
using System.Collections.Generic;
using UnityEngine;

public class UnibillDemo
{
	static UnibillDemo sharedInstance;

	public static UnibillDemo SharedInstance
	{
		get
		{
			if (sharedInstance == null)
				sharedInstance = new UnibillDemo();
			return sharedInstance;
		}
	}

	/// The billing catalog: the coin packs in the order of GameManager's IN_App_Ids, the order
	/// that GameManager.InApp_CoinsPack_Index indexes.
	public string[] ProductID = { "com.ralletec.wc.coinpack1", "com.ralletec.wc.coinpack2", "com.ralletec.wc.coinpack3", "com.ralletec.wc.coinpack4" };

	/// Every product a purchase was asked for, in order.
	public readonly List<string> RequestedProducts = new List<string>();

	/// There is no store to pay here, so every purchase fails and nothing is granted.
	public void PurchaseProduct(string productId)
	{
		RequestedProducts.Add(productId);
		Debug.Log("Purchase failed: " + productId);
	}
}
