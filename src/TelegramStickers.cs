/*
 * Main activity: it initializes App, then shows a WebView that runs JavaScript and loads the
 * sticker site. The back key steps back through the WebView history before leaving the activity.
 * The client keeps navigation inside the WebView, except tg: links that add a sticker set, which
 * go to an external handler. The page start and finish callbacks show and hide the shared progress
 * bar.
 */
using System;
using Parse;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Webkit;
using Android.Widget;
using Android.Runtime;
using Android.Views;
using Android.Net;
using Android.Database;
using Android.Database.Sqlite;

using TelegramStickers.Core;

namespace TelegramStickers
{
	[Activity (Label = "Telegram Stickers", MainLauncher = true, Icon = "@drawable/icon")]
	public class MainActivity : Activity
	{
		WebView wb;
		/// <summary>
		/// Static so the nested client, which holds no reference to the activity, can reach it.
		/// </summary>
		public static ProgressBar progress;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Runs before the layout is set, with this activity as the context used for
			// preferences and the Android id lookup.
			App.init (this);

			SetContentView (Resource.Layout.Main);

			progress = FindViewById<ProgressBar>(Resource.Id.dialog_progressbar);
			progress.Visibility = ViewStates.Gone;

			wb = FindViewById<WebView>(Resource.Id.wb);
			wb.SetWebViewClient (new WebViewClientAux ());
			wb.Settings.JavaScriptEnabled = true;
			wb.LoadUrl ("http://stickers.example");
		}

		public override bool OnKeyDown(Keycode keyCode, KeyEvent e) {
			if (keyCode == Keycode.Back && wb.CanGoBack()) {
				wb.GoBack ();
				return true;
			}
			return base.OnKeyDown(keyCode, e);
		}

		private class WebViewClientAux : WebViewClient 
		{
			public override bool ShouldOverrideUrlLoading(WebView view, string url)
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse(url);
				if(uri != null
					&& string.Equals(uri.Scheme, "tg", StringComparison.OrdinalIgnoreCase)
					&& uri.SchemeSpecificPart != null
					&& uri.SchemeSpecificPart.TrimStart('/').StartsWith("addstickers?set=", StringComparison.Ordinal))
				{
					Intent intent = new Intent(Intent.ActionView, uri);
					try
					{
						view.Context.StartActivity(intent);
					}
					catch (ActivityNotFoundException)
					{
						// With no app to handle the link, it falls back to loading the same URL in
						// the WebView.
						view.LoadUrl(url);
					}
				}
				else
				{
					view.LoadUrl(url);
				}
				// Returning true tells the WebView the URL was handled here; the actual loading
				// comes from the explicit LoadUrl calls.
				return true;
			}

			public override void OnPageFinished (WebView view, string url)
			{
				progress.Visibility = ViewStates.Gone;
				progress.Progress = 100;
				base.OnPageFinished (view, url);
			}

			public override void OnPageStarted (WebView view, string url, Android.Graphics.Bitmap favicon)
			{
				progress.Visibility = ViewStates.Visible;
				progress.Progress = 0;
				base.OnPageStarted (view, url, favicon);
			}
		}
	}
}
