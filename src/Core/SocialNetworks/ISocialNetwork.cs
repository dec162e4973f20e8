/*
 * Common open method for the per-network profile openers.
 */
using Android.Content;

namespace Calnotor.Core.SocialNetworks
{
	public interface ISocialNetwork
	{
		void open(string id, string userName, Context context);
	}
}
