// Stands in for the age gate plug-in's AgeGate.AgeGateManager: the age the player gave on the plug-in's screen.
using UnityEngine;

namespace AgeGate
{
	public static class AgeGateManager
	{
		const string AgeKey = "AgeGateManager.Age";

		/// -1 until an age is given; kept in PlayerPrefs across starts. A run sets it as the player
		/// would on the plug-in's screen.
		public static int Age
		{
			get { return PlayerPrefs.GetInt(AgeKey, -1); }
			set
			{
				PlayerPrefs.SetInt(AgeKey, value);
				PlayerPrefs.Save();
			}
		}
	}
}
