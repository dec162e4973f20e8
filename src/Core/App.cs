/*
 * Starts the app in order: preInit registers and resolves the preferences and settings services,
 * then the cloud client is initialized when settings ask for it, the context is kept in session,
 * and postInit starts the first-run check. Each stage writes the exception message to the console
 * and makes init return false. The first-run check saves a "FirstRunning" cloud record holding the
 * device's Android id, then sets a preference so later starts skip it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Provider;
using Android.Views;

using Calnotor.Core.Patterns;
using Calnotor.Core.Cloud;
using CalculaParo.Core;

namespace TelegramStickers.Core
{
	public static class App
	{
		#region Data attributes & properties
		public static Dictionary<string,object> session = new Dictionary<string, object>();
		public static Context context;
		public static ISettings settings;
		public static ISharedPreferences preferences;
		#endregion

		#region Services
		private static void servicesRegistration() {
			// The factory reads context only when the service is first resolved, so App.context
			// must be set before preInit runs.
			ServiceContainer.Register<ISharedPreferences> (()=>PreferenceManager.GetDefaultSharedPreferences(context));
			ServiceContainer.Register<ISettings > (()=>new Settings());
		}
		#endregion

		#region Init methods
		private static bool preInit() {
			try {
				servicesRegistration ();
				settings = ServiceContainer.Resolve<ISettings> ();
				preferences = ServiceContainer.Resolve<ISharedPreferences>();
				return true;
			} catch (Exception e) {
				Console.WriteLine (e.Message);
				return false;
			}
		}

		private static bool postInit() {
			try {	
				firstRunning ();
				return true;
			} catch (Exception e) {
				Console.WriteLine (e.Message);
				return false;
			}
		}

		private static async Task firstRunning()
		{
			if (!preferences.Contains ("firstRunning")) {
				ParseCloudObject firstRunning = new ParseCloudObject ("FirstRunning"); 
				firstRunning.add ("androidID", Android.Provider.Settings.Secure.GetString (context.ContentResolver, Android.Provider.Settings.Secure.AndroidId));
				await firstRunning.save ();
				ISharedPreferencesEditor editor = preferences.Edit ();
				// The flag is written only after save succeeds, so a failed save leaves it unset
				// and the next start tries again.
				editor.PutString ("firstRunning","1");
				editor.Apply ();
			}
		}

		public static bool init(Context context = null, bool resetDatabase = false) {
			App.context = context;
			if (!preInit ()) {
				return false;
			}
			try{
				if (settings.willIUseCloudServices) {
					ParseCloudObject.initialize (settings.parseCloud_AppID, settings.parseCloud_DotNetKey);
				}
				if(context != null) {
					session["Context"] = context;
				}
			} catch (Exception e){
				Console.WriteLine (e.Message);
				return false;
			}
			return postInit ();
		}
		#endregion
	}
}
