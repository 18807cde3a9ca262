// Stands in for RGPlugins' RGIronSourceManager and IronSourceBannerPosition: banner ads, none available here.
public enum IronSourceBannerPosition
{
	BOTTOM
}

public static class RGIronSourceManager
{
	/// There is no ad network here, so no banner loads.
	public static void LoadBannerAd(string placement, IronSourceBannerPosition position)
	{
	}

	public static void DestroyBannerAd()
	{
	}
}
