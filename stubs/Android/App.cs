// Stand-in of the Android host (not Android): the activity, its layout and its views.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
	}

	public class Activity : Context
	{
		readonly Dictionary<int, View> views = new Dictionary<int, View> ();

		// The host's entry: runs the activity's creation as Android does on a first start (no saved state).
		public void Create () { OnCreate (null); }

		protected virtual void OnCreate (Bundle savedInstanceState) { }

		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) { return false; }

		// Reads the layout named by the app's Resource.Layout constant from the app's build output,
		// and makes a view for each element with an android:id, under its Resource.Id constant.
		public void SetContentView (int layoutResId)
		{
			Assembly app = GetType ().Assembly;
			// A layout id with no Resource.Layout constant throws InvalidOperationException here,
			// where Android throws Resources.NotFoundException.
			string layout = Constants (app, "Layout").First (f => (int)f.GetValue (null) == layoutResId).Name;
			string file = Path.Combine (Path.GetDirectoryName (app.Location), "Resources", "layout", layout + ".axml");
			XNamespace android = "http://schemas.android.com/apk/res/android";
			FieldInfo[] ids = Constants (app, "Id");
			views.Clear ();
			foreach (XElement element in XDocument.Load (file).Descendants ()) {
				string id = (string)element.Attribute (android + "id");
				if (id == null || !id.StartsWith ("@+id/"))
					continue;
				Type type = typeof (View).Assembly.GetTypes ().FirstOrDefault (t => t.Name == element.Name.LocalName && typeof (View).IsAssignableFrom (t)) ?? typeof (View);
				int key = (int)ids.First (f => f.Name == id.Substring (5)).GetValue (null);
				views[key] = (View)Activator.CreateInstance (type, (Context)this);
			}
		}

		public T FindViewById<T> (int id) where T : View
		{
			return views.GetValueOrDefault (id) as T;
		}

		static FieldInfo[] Constants (Assembly app, string kind)
		{
			return app.GetTypes ().First (t => t.FullName.EndsWith (".Resource+" + kind)).GetFields ();
		}
	}
}

namespace Android.OS { public class Bundle { } }

namespace Android.Graphics { public class Bitmap { } }

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues () { }
	}
}

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public enum Keycode { Back = 4 }

	public class KeyEvent { }

	public class View
	{
		public View (Context context) { Context = context; }

		public Context Context { get; }
		public ViewStates Visibility { get; set; }
	}
}

namespace Android.Widget
{
	public class ProgressBar : Android.Views.View
	{
		public ProgressBar (Context context) : base (context) { }

		public int Progress { get; set; }
	}
}

namespace Android.Webkit
{
	public class WebSettings
	{
		public bool JavaScriptEnabled { get; set; }
	}

	public class WebViewClient
	{
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) { return false; }
		public virtual void OnPageStarted (WebView view, string url, Bitmap favicon) { }
		public virtual void OnPageFinished (WebView view, string url) { }
	}

	// Keeps the history of urls and calls its client as a page loads; no page is fetched or drawn.
	public class WebView : Android.Views.View
	{
		readonly List<string> history = new List<string> ();
		WebViewClient client = new WebViewClient ();

		public WebView (Context context) : base (context) { }

		public WebSettings Settings { get; } = new WebSettings ();
		public string Url { get { return history.LastOrDefault (); } }

		public void SetWebViewClient (WebViewClient client) { this.client = client; }
		public void LoadUrl (string url) { history.Add (url); Load (url); }
		public bool CanGoBack () { return history.Count > 1; }
		public void GoBack () { history.RemoveAt (history.Count - 1); Load (Url); }

		// For the host: a tap on a link in the page; the client decides, else the WebView loads it.
		public void Tap (string url)
		{
			if (!client.ShouldOverrideUrlLoading (this, url))
				LoadUrl (url);
		}

		void Load (string url)
		{
			// Both callbacks run at once, before LoadUrl or GoBack returns; Android calls them
			// later, as the page loads.
			client.OnPageStarted (this, url, null);
			client.OnPageFinished (this, url);
		}
	}
}
