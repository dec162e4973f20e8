/*
 * Read-only app configuration: store and developer details, billing and ads ids, cloud switch and
 * keys, mail server details and social network ids; only token can be set.
 */
namespace TelegramStickers.Core
{
	public interface ISettings 
	{
		// Developer App Related Settings
		string appName { get; }
		string appStoreURL { get; }
		string developerName { get; }
		string token { get; set; } 
		string version { get; }
		bool inDevelopment { get; }
		string appBillingPublicKey { get; }
		string inAppBillingItem_NoAds { get; }
		string ads_UnitID { get; }

		/// <summary>
		/// App.init checks this before passing the two Parse keys below to
		/// ParseCloudObject.initialize.
		/// </summary>
		bool willIUseCloudServices { get; }
		string parseCloud_AppID { get; }
		string parseCloud_DotNetKey { get; }

		string mailServer { get; }
		int	mailPort { get; }
		string mailUser { get; }
		string mailPass { get; }

		string facebookID {get;}
		string facebookUserName {get;}
		string twitterID {get;}
		string twitterUserName {get;}
		string googlePlusID {get;}
		string googlePlusUserName {get;}
	}
}
