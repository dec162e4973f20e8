/*
 * Opens a Facebook profile in the Facebook app when it is installed, choosing the link form by the
 * app's version code: a facewebmodal link wrapping the web address at or above 3002850, otherwise
 * a page link built from id. If the package lookup or the start throws, it opens the web address
 * instead.
 */
using Android.Content;
using Android.Net;
using Android.Provider;

namespace Calnotor.Core.SocialNetworks
{
	public class Facebook : ISocialNetwork
	{
		public Facebook() { }

		public void open(string id, string userName, Context context)
		{
			string url = "https://www.facebook.com/"+userName;
			try
			{
				int versionCode = context.PackageManager.GetPackageInfo("com.facebook.katana", 0).VersionCode;
				Android.Net.Uri uri;
				if (versionCode >= 3002850)
				{
					uri = Android.Net.Uri.Parse("fb://facewebmodal/f?href=" + url);
				}
				else
				{
					uri = Android.Net.Uri.Parse("fb://page/" + id);
				}
				context.StartActivity(new Intent(Intent.ActionView, uri));
			}
			catch 
			{
				context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
			}
		}
	}
}
