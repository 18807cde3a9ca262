// Stands in for UnityEngine.SocialPlatforms.ILocalUser and IUserProfile: the player signed in to the social platform.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}
}
