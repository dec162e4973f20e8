/*
 * Shows the system chooser to share plain text, with subject and body as extras and title as the
 * chooser's heading.
 */
using Android.Content;

namespace Calnotor.Core.SocialNetworks
{
	public static class Social
	{
		public static void showShareTo(string title, string subject, string body, Context context)
		{
			Intent intent = new Intent(Intent.ActionSend);
			intent.SetType("text/plain");
			intent.PutExtra(Intent.ExtraSubject, subject); 
			intent.PutExtra(Intent.ExtraText, body);
			context.StartActivity (Intent.CreateChooser (intent, title));
		}
	}
}
