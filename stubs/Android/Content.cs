// Stand-in of the Android host (not Android): the device as the app's files use it.
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Security.Cryptography;

using Android.Content.PM;

namespace Android.Content
{
	// The device: its installed apps, the intents handed to other apps, its android id.
	public class Context
	{
		internal ISharedPreferences preferences;

		public PackageManager PackageManager { get; } = new PackageManager ();
		public ContentResolver ContentResolver { get; } = new ContentResolver ();
		public List<Intent> StartedIntents { get; } = new List<Intent> ();
		// The uri schemes that no app on the device opens (a test sets them).
		public HashSet<string> SchemesWithoutApp { get; } = new HashSet<string> ();

		/// <summary>
		/// It records the intent in StartedIntents and starts nothing. It throws
		/// ActivityNotFoundException only for a package missing from Packages or a data scheme in
		/// SchemesWithoutApp, where Android throws whenever no installed activity matches the
		/// intent.
		/// </summary>
		public void StartActivity (Intent intent)
		{
			if (intent.Package != null && !PackageManager.Packages.ContainsKey (intent.Package)
				|| intent.Data != null && SchemesWithoutApp.Contains (intent.Data.Scheme))
				throw new ActivityNotFoundException ();
			StartedIntents.Add (intent);
		}
	}

	public class ContentResolver
	{
		/// <summary>
		/// A new random id for each ContentResolver, so every Context gets its own, whereas Android
		/// keeps the id the same across starts of the app on one device.
		/// </summary>
		internal readonly string androidId = Convert.ToHexString (RandomNumberGenerator.GetBytes (8)).ToLowerInvariant ();
	}

	public class ActivityNotFoundException : Exception { }

	[Flags]
	public enum ActivityFlags { ClearWhenTaskReset = 0x80000, NewTask = 0x10000000 }

	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		public Intent (string action, Android.Net.Uri uri = null) { Action = action; Data = uri; }

		public string Action { get; }
		public Android.Net.Uri Data { get; private set; }
		public string Type { get; private set; }
		public string Package { get; private set; }
		public ActivityFlags Flags { get; private set; }
		public Dictionary<string, object> Extras { get; } = new Dictionary<string, object> ();

		public Intent SetData (Android.Net.Uri uri) { Data = uri; return this; }
		public Intent SetType (string type) { Type = type; return this; }
		public Intent SetPackage (string packageName) { Package = packageName; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent PutExtra (string name, string value) { Extras[name] = value; return this; }

		public static Intent CreateChooser (Intent target, string title)
		{
			Intent chooser = new Intent ("android.intent.action.CHOOSER").PutExtra ("android.intent.extra.TITLE", title);
			chooser.Extras["android.intent.extra.INTENT"] = target;
			return chooser;
		}
	}

	public interface ISharedPreferences
	{
		bool Contains (string key);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString (string key, string value);
		void Apply ();
	}
}

namespace Android.Content.PM
{
	// The installed apps: the host fills Packages.
	public class PackageManager
	{
		public Dictionary<string, PackageInfo> Packages { get; } = new Dictionary<string, PackageInfo> ();

		public PackageInfo GetPackageInfo (string packageName, int flags)
		{
			if (Packages.TryGetValue (packageName, out PackageInfo info))
				return info;
			throw new NameNotFoundException ();
		}

		public class NameNotFoundException : Exception { }
	}

	public class PackageInfo
	{
		public int VersionCode { get; set; }
		public ApplicationInfo ApplicationInfo { get; } = new ApplicationInfo ();
	}

	public class ApplicationInfo
	{
		public bool Enabled { get; set; } = true;
	}
}

namespace Android.Preferences
{
	using Android.Content;

	// Each context's one store, in memory; an editor's changes land on Apply.
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences (Context context)
		{
			// Kept in memory on this one Context, so another Context starts empty and nothing
			// outlives the process, unlike Android's default preferences, which are stored in a
			// file.
			return context.preferences ??= new Store ();
		}

		class Store : ISharedPreferences
		{
			readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string> ();

			public bool Contains (string key) { return values.ContainsKey (key); }
			public ISharedPreferencesEditor Edit () { return new Editor (values); }
		}

		class Editor : ISharedPreferencesEditor
		{
			readonly ConcurrentDictionary<string, string> values;
			readonly Dictionary<string, string> changes = new Dictionary<string, string> ();

			public Editor (ConcurrentDictionary<string, string> values) { this.values = values; }
			public ISharedPreferencesEditor PutString (string key, string value) { changes[key] = value; return this; }
			public void Apply () { foreach (var change in changes) values[change.Key] = change.Value; }
		}
	}
}

namespace Android.Provider
{
	using Android.Content;

	public static class Settings
	{
		public static class Secure
		{
			public const string AndroidId = "android_id";

			public static string GetString (ContentResolver resolver, string name)
			{
				return name == AndroidId ? resolver.androidId : null;
			}
		}
	}
}

namespace Android.Net
{
	public class Uri
	{
		readonly string text;

		Uri (string text) { this.text = text; }

		public static Uri Parse (string uriString) { return new Uri (uriString); }

		// The text before the first ':'.
		public string Scheme
		{
			get { int colon = text.IndexOf (':'); return colon < 0 ? null : text.Substring (0, colon); }
		}

		// The text after the first ':' up to any '#': "//addstickers?set=A" for "tg://addstickers?set=A".
		public string SchemeSpecificPart
		{
			get { string rest = text.Substring (text.IndexOf (':') + 1); int hash = rest.IndexOf ('#'); return hash < 0 ? rest : rest.Substring (0, hash); }
		}

		public override string ToString () { return text; }
	}
}

// Imported by the app, none of their types used.
namespace Android.Database { public class DatabaseUtils { } }
namespace Android.Database.Sqlite { public class SQLiteDatabase { } }
