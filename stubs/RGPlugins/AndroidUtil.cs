// Stands in for RGPlugins' RGPlugins.Utilities.AndroidUtil, ToastDuration and ToastPosition: toasts go to the log.
using UnityEngine;

namespace RGPlugins.Utilities
{
	public enum ToastDuration
	{
		Short
	}

	public enum ToastPosition
	{
		Bottom
	}

	public static class AndroidUtil
	{
		/// The message of the last toast shown, null before any.
		public static string LastToast { get; private set; }

		public static void ShowToast(string message, ToastDuration duration, ToastPosition position)
		{
			LastToast = message;
			Debug.Log("Toast: " + message);
		}
	}
}
