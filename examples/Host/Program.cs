// The host's part: what Android does around the app's screen, no more.
// Reads one action a line: a URL is a tap on that link in the page, "back" presses Back.
using System;

using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using TelegramStickers;

// The host runs the app as the test suite does: one activity, created once with no saved state,
// and its views looked up by their resource ids.
var activity = new MainActivity ();
activity.Create ();
var web = activity.FindViewById<WebView> (Resource.Id.wb);
var progress = activity.FindViewById<ProgressBar> (Resource.Id.dialog_progressbar);
show ();

string line;
while ((line = Console.ReadLine ()) != null) {
	line = line.Trim ();
	if (line == "back") {
		// OnKeyDown returning false means the app left Back to the host, so the loop ends as the
		// activity would close.
		if (!activity.OnKeyDown (Keycode.Back, new KeyEvent ())) {
			Console.WriteLine ("Back not handled: the activity closes");
			break;
		}
	} else if (line.Length > 0) {
		web.Tap (line);
	}
	show ();
}

void show ()
{
	Console.WriteLine ("screen: " + web.Url + " (progress bar " + progress.Visibility + ", " + progress.Progress + ")");
	foreach (Intent intent in activity.StartedIntents)
		Console.WriteLine ("handed to another app: " + intent.Action + " " + intent.Data);
	// Clearing after printing shows each handed-over intent only once.
	activity.StartedIntents.Clear ();
}
