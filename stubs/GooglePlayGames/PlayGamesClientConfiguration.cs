// Stands in for Google Play Games' GooglePlayGames.BasicApi.PlayGamesClientConfiguration: the client settings, none used here.
namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}
