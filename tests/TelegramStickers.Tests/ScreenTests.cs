using System.Linq;

using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Xunit;

// The app keeps its screen and its services in statics, as one process on a device does.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace TelegramStickers.Tests
{
	// MainActivity as the host creates it.
	public class ScreenTests
	{
		readonly MainActivity activity = new MainActivity ();
		readonly WebView web;
		readonly ProgressBar progress;

		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts with a fresh activity
		/// and a WebView holding only the start page.
		/// </summary>
		public ScreenTests ()
		{
			activity.Create ();
			web = activity.FindViewById<WebView> (Resource.Id.wb);
			progress = activity.FindViewById<ProgressBar> (Resource.Id.dialog_progressbar);
		}

		[Fact]
		public void StartShowsTheSiteAndTappedLinksLoadInTheWebView ()
		{
			Assert.True (web.Settings.JavaScriptEnabled);
			Assert.Equal ("http://stickers.example", web.Url);
			// Once the start page has finished loading, the bar is hidden and left at 100.
			Assert.Equal (ViewStates.Gone, progress.Visibility);
			Assert.Equal (100, progress.Progress);

			web.Tap ("http://stickers.example/cats");
			Assert.Equal ("http://stickers.example/cats", web.Url);
			Assert.Empty (activity.StartedIntents);
		}

		[Fact]
		public void StickerLinksGoToTelegramWhileThePageStays ()
		{
			web.Tap ("http://stickers.example/cats");
			web.Tap ("tg://addstickers?set=Animals");
			web.Tap ("tg:addstickers?set=Dogs");
			// Sticker links go to Telegram as VIEW intents and never enter the WebView's history,
			// so the page stays the same.
			Assert.Equal ("http://stickers.example/cats", web.Url);
			Assert.Equal (new[] { "tg://addstickers?set=Animals", "tg:addstickers?set=Dogs" }, activity.StartedIntents.Select (i => i.Data.ToString ()));
			Assert.All (activity.StartedIntents, i => Assert.Equal (Intent.ActionView, i.Action));

			// Another tg: link is no sticker set: the WebView loads it.
			web.Tap ("tg://resolve?domain=stickers");
			Assert.Equal ("tg://resolve?domain=stickers", web.Url);
			Assert.Equal (2, activity.StartedIntents.Count);

			// A device without Telegram: the WebView opens the sticker link as any other.
			activity.SchemesWithoutApp.Add ("tg");
			web.Tap ("tg://addstickers?set=Birds");
			Assert.Equal ("tg://addstickers?set=Birds", web.Url);
			Assert.Equal (2, activity.StartedIntents.Count);
		}

		[Fact]
		public void BackGoesBackInTheWebViewThenIsNotHandled ()
		{
			web.Tap ("http://stickers.example/cats");
			Assert.True (activity.OnKeyDown (Keycode.Back, new KeyEvent ()));
			Assert.Equal ("http://stickers.example", web.Url);
			// Only the start page is left, so the app does not handle Back and the activity would
			// close.
			Assert.False (activity.OnKeyDown (Keycode.Back, new KeyEvent ()));
		}
	}
}
