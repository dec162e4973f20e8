/*
 * Opens a Twitter profile in the Twitter app by numeric id when that app is installed and enabled.
 * When the app is disabled, or the lookup or start throws, it opens the profile's web page by user
 * name.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Provider;

namespace Calnotor.Core.SocialNetworks
{
	public class Twitter : ISocialNetwork
	{
		public Twitter () {}

		public void open(string id, string userName, Context context)
		{
			try
			{
				PackageInfo packageInfo = context.PackageManager.GetPackageInfo("com.twitter.android", 0);
				if (packageInfo.ApplicationInfo.Enabled)
				{
					context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("twitter://user?user_id=" + id)));
				}
				else 
				{
					context.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse("https://twitter.com/"+userName)));
				}
			}
			catch 
			{
				context.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse("https://twitter.com/"+userName)));
			}
		}
	}
}
