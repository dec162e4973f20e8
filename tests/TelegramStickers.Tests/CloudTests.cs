/*
 * Integration tests against the local parse-server. They check that a first start of MainActivity
 * is recorded in the FirstRunning class exactly once per android id, even after a later App.init.
 * They check that ParseCloudObject creates, updates, loads and deletes a record and keeps or
 * clears its id as each step succeeds or fails. They also check that ServiceContainer resolves
 * only registered types.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

using Android.Content;
using Android.Preferences;

using Calnotor.Core.Cloud;
using Calnotor.Core.Patterns;
using TelegramStickers.Core;

using Xunit;

namespace TelegramStickers.Tests
{
	// Against the local parse-server that server/start brings up.
	public class CloudTests
	{
		static readonly HttpClient server = new HttpClient ();

		/// <summary>
		/// Counts the FirstRunning records whose androidID equals the given id. It queries the
		/// server directly with a JSON where filter and the app's own keys from Settings, not
		/// through the app's code, and a failed status throws.
		/// </summary>
		static async Task<int> firstRunsOf (string androidId)
		{
			var request = new HttpRequestMessage (HttpMethod.Get, "http://127.0.0.1:1337/parse/classes/FirstRunning?where=" + Uri.EscapeDataString ("{\"androidID\":\"" + androidId + "\"}"));
			request.Headers.Add ("X-Parse-Application-Id", new Settings ().parseCloud_AppID);
			request.Headers.Add ("X-Parse-Windows-Key", new Settings ().parseCloud_DotNetKey);
			HttpResponseMessage response = await server.SendAsync (request);
			response.EnsureSuccessStatusCode ();
			return JsonDocument.Parse (await response.Content.ReadAsStringAsync ()).RootElement.GetProperty ("results").GetArrayLength ();
		}

		[Fact]
		public async Task FirstStartIsRecordedOnceForTheDevice ()
		{
			var activity = new MainActivity ();
			activity.Create ();
			string androidId = Android.Provider.Settings.Secure.GetString (activity.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
			ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences (activity);
			// The test does not await the first-run save, so this polls every 100 ms, up to 100
			// times (about 10 s), until both the preference flag and a server record exist; the
			// two asserts below then show which one is missing.
			for (int i = 0; i < 100 && !(preferences.Contains ("firstRunning") && await firstRunsOf (androidId) > 0); i++)
				await Task.Delay (100);
			Assert.True (preferences.Contains ("firstRunning"));
			Assert.Equal (1, await firstRunsOf (androidId));

			// A later start on the same device.
			Assert.True (App.init (activity));
			// The second init is expected to save nothing; the one-second wait gives a stray save
			// time to reach the server before the count.
			await Task.Delay (1000);
			Assert.Equal (1, await firstRunsOf (androidId));
		}

		[Fact]
		public async Task CloudObjectsSaveLoadAndDelete ()
		{
			ParseCloudObject.initialize (new Settings ().parseCloud_AppID, new Settings ().parseCloud_DotNetKey);
			var saved = new ParseCloudObject ("StickerSet");
			saved.add ("name", "Animals");
			await saved.save ();
			string id = saved.getId ();
			Assert.NotEqual (string.Empty, id);
			// A second save of the same object must update the record it created, keeping the id,
			// not add a new one.
			saved.add ("name", "Dogs");
			await saved.save ();
			Assert.Equal (id, saved.getId ());

			var loaded = new ParseCloudObject ("StickerSet");
			await loaded.load (id);
			Assert.Equal ("Dogs", loaded.get ("name"));
			Assert.Equal (id, loaded.getId ());
			// Constructing with an id is expected to load the record's fields at once.
			Assert.Equal ("Dogs", new ParseCloudObject ("StickerSet", id).get ("name"));

			// delete gives true while the record exists, then false, and a successful delete
			// clears the loader's id.
			Assert.True (await loaded.delete (id));
			Assert.Equal (string.Empty, loaded.getId ());
			Assert.False (await loaded.delete (id));

			// The record is gone: saving or loading it fails, and the object keeps its id.
			await Assert.ThrowsAsync<HttpRequestException> (() => saved.save ());
			await Assert.ThrowsAsync<HttpRequestException> (() => saved.load (id));
			Assert.Equal (id, saved.getId ());
			await saved.load (string.Empty);
			Assert.Equal (string.Empty, saved.getId ());
		}

		[Fact]
		public void ServiceContainerResolvesOnlyWhatIsRegistered ()
		{
			ServiceContainer.Register<ISettings> (() => new Settings ());
			Assert.IsType<Settings> (ServiceContainer.Resolve<ISettings> ());
			// An unregistered type is expected to throw a plain Exception with exactly this
			// message.
			Assert.Equal ("Service not found", Assert.Throws<Exception> (() => ServiceContainer.Resolve<CloudTests> ()).Message);
		}
	}
}
