// Stands in for RGPlugins' RGAdMediationManager: starting the ad mediation with the player's age.
public static class RGAdMediationManager
{
	/// The mediation would start its ad networks with the age; there are none here.
	public static void Initialize(int age)
	{
	}
}
