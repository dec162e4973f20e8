/*
 * Opens a Play Store page, either one app by package name or one developer's apps by publisher
 * name. It uses a market: link when the store package is installed and the https store address
 * otherwise.
 */
using Android.Content;

namespace Calnotor.Core.SocialNetworks
{
	public static class GooglePlay
	{
		public static void openApp(string packageName, Context context)
		{
			string uri = string.Empty;
			try
			{
				// Only an existence check: GetPackageInfo throws when the package is absent, which
				// selects the web address.
				context.PackageManager.GetPackageInfo("com.android.vending", 0);
				uri = "market://details?id="+packageName;
			}
			catch 
			{
				uri = "https://play.google.com/store/apps/details?id="+packageName;
			}
			Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
			// NewTask lets the start succeed even when context is not an Activity.
			intent.AddFlags (ActivityFlags.NewTask | ActivityFlags.ClearWhenTaskReset);
			context.StartActivity (intent); 
		}

		public static void openDeveloperApps(string developerName, Context context)
		{
			string uri = string.Empty;
			try
			{
				context.PackageManager.GetPackageInfo("com.android.vending", 0);
				uri = "market://search?q=pub:" + developerName;
			}
			catch 
			{
				uri = "https://play.google.com/store/search?q=pub:" + developerName;
			}
			Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
			intent.AddFlags (ActivityFlags.NewTask | ActivityFlags.ClearWhenTaskReset);
			context.StartActivity (intent); 
		}
	}
}
