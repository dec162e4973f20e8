/*
 * Fixed implementation of ISettings: every getter returns a constant, except token, which keeps
 * whatever value was last set, in memory only. App registers it as the ISettings service, so these
 * values drive startup: the cloud switch is true, and the two Parse keys are passed on to
 * ParseClient.
 */
using System;

using Android.Content;

namespace TelegramStickers.Core
{
	public class Settings : ISettings
	{
		public ISharedPreferences preferences;

		#region Developer App Related Settings
		public string appName 
		{ 
			get{ return "Telegram Stickers"; }
		}
		public string appStoreURL
		{
			get{ return "https://play.google.com/store/apps/details?id=com.calnotor.mobile.android.telegramstickers"; }
		}
		public string developerName
		{
			get{ return "CalnoTor"; }
		}
		public string token 
		{ 
			get; 
			set; 
		}
		public string version
		{
			get{ return "1.01"; }
		}
		public bool inDevelopment
		{
			get{ return false; }
		}
		public String appBillingPublicKey {
			get { return string.Empty; }
		}
		public String inAppBillingItem_NoAds {
			get { return string.Empty; }
		}
		public String ads_UnitID {
			get { return string.Empty; }
		}
		/// <summary>
		/// Returning true makes App.init initialize the Parse client on every start.
		/// </summary>
		public bool willIUseCloudServices {
			get { return true; }
		}	
		public String parseCloud_AppID {
			get { return "YOUR_PARSE_APP_ID"; }
		}
		public String parseCloud_DotNetKey {
			get { return "YOUR_PARSE_DOTNET_KEY"; }
		}
		#endregion

		#region Email Settings
		public String mailServer {
			get { 
				return string.Empty; 
			}
		}
		public int mailPort{
			get { 
				// Port 25 is the standard SMTP port.
				return 25; 
			}
		}
		public String mailUser {
			get { 
				return string.Empty; 
			}
		}
		public String mailPass {
			get { 
				return string.Empty; 
			}
		}
		#endregion

		#region Social Networks Settings
		/// <summary>
		/// These social ids and user names are the values the social network openers take as id and
		/// userName.
		/// </summary>
		public string facebookID
		{ 
			get { 
				return string.Empty;
			}
		}
		public string facebookUserName
		{ 
			get { 
				return string.Empty;
			}
		}
		public string twitterID
		{ 
			get { 
				return string.Empty;
			}
		}
		public string twitterUserName
		{ 
			get { 
				return string.Empty;
			}
		}
		public string googlePlusID
		{ 
			get { 
				return string.Empty;
			}
		}
		public string googlePlusUserName
		{ 
			get { 
				return string.Empty;
			}
		}
		#endregion
	}
}
