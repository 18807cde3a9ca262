// Stands in for RGPlugins' RGPlugins.AdMediation.AdRequestInfo: the outcome of an ad request.
namespace RGPlugins.AdMediation
{
	public class AdRequestInfo
	{
		public bool IsRequestSuccessfull { get; private set; }
		public bool ShouldReleaseReward { get; private set; }

		internal AdRequestInfo(bool isRequestSuccessfull, bool shouldReleaseReward)
		{
			IsRequestSuccessfull = isRequestSuccessfull;
			ShouldReleaseReward = shouldReleaseReward;
		}
	}
}
