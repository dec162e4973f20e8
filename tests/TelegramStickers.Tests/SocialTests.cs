/*
 * Tests of the social-network helpers on a bare stub Context whose installed apps each test sets
 * in PackageManager.Packages. Every case calls a helper, then takes the single intent it started
 * and checks its action, link, package, flags or extras. With the app missing or disabled, the
 * helpers are expected to open the web page; with it present, the app's own link.
 */
using System.Linq;

using Android.Content;
using Android.Content.PM;

using Calnotor.Core.SocialNetworks;

using Xunit;

namespace TelegramStickers.Tests
{
	// Each call on a device whose installed apps the test sets.
	public class SocialTests
	{
		readonly Context device = new Context ();

		/// <summary>
		/// Takes the one intent started since the last check and empties the list, so each call is
		/// checked alone; Single fails the test when none or more than one was started.
		/// </summary>
		Intent started ()
		{
			Intent intent = device.StartedIntents.Single ();
			device.StartedIntents.Clear ();
			return intent;
		}

		string opened ()
		{
			Intent intent = started ();
			Assert.Equal (Intent.ActionView, intent.Action);
			return intent.Data.ToString ();
		}

		[Fact]
		public void FacebookOpensByAppVersionOrTheWebPage ()
		{
			var facebook = new Facebook ();
			facebook.open ("42", "calnotor", device);
			Assert.Equal ("https://www.facebook.com/calnotor", opened ());

			device.PackageManager.Packages["com.facebook.katana"] = new PackageInfo { VersionCode = 3002849 };
			facebook.open ("42", "calnotor", device);
			Assert.Equal ("fb://page/42", opened ());

			device.PackageManager.Packages["com.facebook.katana"].VersionCode = 3002850;
			facebook.open ("42", "calnotor", device);
			Assert.Equal ("fb://facewebmodal/f?href=https://www.facebook.com/calnotor", opened ());
		}

		[Fact]
		public void TwitterOpensTheEnabledAppOrTheWebPage ()
		{
			var twitter = new Twitter ();
			twitter.open ("42", "calnotor", device);
			Assert.Equal ("https://twitter.com/calnotor", opened ());

			device.PackageManager.Packages["com.twitter.android"] = new PackageInfo ();
			twitter.open ("42", "calnotor", device);
			Assert.Equal ("twitter://user?user_id=42", opened ());

			// An installed but disabled Twitter app is treated as absent, so the web page opens
			// again.
			device.PackageManager.Packages["com.twitter.android"].ApplicationInfo.Enabled = false;
			twitter.open ("42", "calnotor", device);
			Assert.Equal ("https://twitter.com/calnotor", opened ());
		}

		[Fact]
		public void GooglePlusOpensTheAppOrThePosts ()
		{
			var googlePlus = new GooglePlus ();
			googlePlus.open ("42", "calnotor", device);
			Assert.Equal ("https://plus.google.com/calnotor/posts", opened ());

			device.PackageManager.Packages["com.google.android.apps.plus"] = new PackageInfo ();
			googlePlus.open ("42", "calnotor", device);
			// The Google+ app is chosen through the intent's package with an https link, not a
			// custom scheme; this is read before opened() empties the list.
			Assert.Equal ("com.google.android.apps.plus", device.StartedIntents.Single ().Package);
			Assert.Equal ("https://plus.google.com/calnotor/", opened ());
		}

		[Fact]
		public void GooglePlayOpensTheStoreAppOrTheWebStore ()
		{
			GooglePlay.openApp ("com.calnotor.mobile.android.telegramstickers", device);
			GooglePlay.openDeveloperApps ("CalnoTor", device);
			Assert.Equal (new[] { "https://play.google.com/store/apps/details?id=com.calnotor.mobile.android.telegramstickers", "https://play.google.com/store/search?q=pub:CalnoTor" }, device.StartedIntents.Select (i => i.Data.ToString ()));
			// Both store links carry NewTask and ClearWhenTaskReset; with com.android.vending
			// installed, the market: scheme replaces the web store.
			Assert.All (device.StartedIntents, i => Assert.Equal (ActivityFlags.NewTask | ActivityFlags.ClearWhenTaskReset, i.Flags));
			device.StartedIntents.Clear ();

			device.PackageManager.Packages["com.android.vending"] = new PackageInfo ();
			GooglePlay.openApp ("com.calnotor.mobile.android.telegramstickers", device);
			Assert.Equal ("market://details?id=com.calnotor.mobile.android.telegramstickers", opened ());
			GooglePlay.openDeveloperApps ("CalnoTor", device);
			Assert.Equal ("market://search?q=pub:CalnoTor", opened ());
		}

		[Fact]
		public void ShareOffersAChooserOverSend ()
		{
			// The first argument is expected as the chooser's title, the other two as subject and
			// text of the wrapped SEND intent.
			Social.showShareTo ("Share with", "Telegram Stickers", "Look at these", device);
			Intent chooser = started ();
			Assert.Equal ("android.intent.action.CHOOSER", chooser.Action);
			Assert.Equal ("Share with", chooser.Extras["android.intent.extra.TITLE"]);
			var send = (Intent)chooser.Extras["android.intent.extra.INTENT"];
			Assert.Equal (Intent.ActionSend, send.Action);
			Assert.Equal ("text/plain", send.Type);
			Assert.Equal ("Telegram Stickers", send.Extras[Intent.ExtraSubject]);
			Assert.Equal ("Look at these", send.Extras[Intent.ExtraText]);
		}
	}
}
