// Stands in for RGPlugins' RGAnalyticsManager: analytics events are recorded, not sent.
using System.Collections.Generic;

public static class RGAnalyticsManager
{
	/// Every event sent, in order: the event name and its fourteen values ("" where the caller gave none).
	public static readonly List<string[]> SentEvents = new List<string[]>();

	public static void SendEvent(string eventName, string value1, string value2 = "", string value3 = "", string value4 = "",
		string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "", string value10 = "",
		string value11 = "", string value12 = "", string value13 = "", string value14 = "")
	{
		SentEvents.Add(new string[] { eventName, value1, value2, value3, value4, value5, value6, value7, value8, value9, value10,
			value11, value12, value13, value14 });
	}
}
