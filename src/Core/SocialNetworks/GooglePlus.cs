/*
 * Opens a Google+ profile, first aiming the intent at the Google+ app package; if that start
 * throws, it opens the profile's posts page in any handler.
 */
using Android.Content;
using Android.Net;
using Android.Provider;

namespace Calnotor.Core.SocialNetworks
{
	public class GooglePlus : ISocialNetwork
	{
		public GooglePlus () {}

		public void open(string id, string userName, Context context)
		{
			try
			{
				Intent intent = new Intent(Intent.ActionView);
				intent.SetData(Android.Net.Uri.Parse("https://plus.google.com/"+userName+"/"));
				intent.SetPackage ("com.google.android.apps.plus");
				context.StartActivity(intent);
			}
			catch 
			{
				context.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse("https://plus.google.com/"+userName+"/posts")));
			}
		}
	}
}
