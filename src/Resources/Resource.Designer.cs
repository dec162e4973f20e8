#pragma warning disable 1591

namespace TelegramStickers
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public static void UpdateIdValues()
		{
		}
		public partial class Attribute
		{

			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute()
			{
			}
		}

		public partial class Color
		{

			// aapt resource value: 0x7f040001
			public const int LightBlue = 2130968577;

			// aapt resource value: 0x7f040008
			public const int appColor = 2130968584;

			// aapt resource value: 0x7f040009
			public const int appLightColor = 2130968585;

			// aapt resource value: 0x7f04000a
			public const int backgroundColor = 2130968586;

			// aapt resource value: 0x7f040007
			public const int black = 2130968583;

			// aapt resource value: 0x7f040000
			public const int blue = 2130968576;

			// aapt resource value: 0x7f040004
			public const int gray = 2130968580;

			// aapt resource value: 0x7f040002
			public const int green = 2130968578;

			// aapt resource value: 0x7f040005
			public const int lightGray = 2130968581;

			// aapt resource value: 0x7f040003
			public const int purple = 2130968579;

			// aapt resource value: 0x7f040006
			public const int white = 2130968582;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color()
			{
			}
		}

		public partial class Drawable
		{

			// aapt resource value: 0x7f020000
			public const int background = 2130837504;

			// aapt resource value: 0x7f020001
			public const int Icon = 2130837505;

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}
		}

		public partial class Id
		{

			// aapt resource value: 0x7f080002
			public const int dialog_progressbar = 2131230722;

			// aapt resource value: 0x7f080000
			public const int main_container = 2131230720;

			// aapt resource value: 0x7f080003
			public const int main_menu_settings = 2131230723;

			// aapt resource value: 0x7f080001
			public const int wb = 2131230721;

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}
		}

		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int Main = 2130903040;

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}
		}

		public partial class Menu
		{

			// aapt resource value: 0x7f070000
			public const int actionbar_main = 2131165184;

			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Menu()
			{
			}
		}

		public partial class String
		{
			
			// aapt resource value: 0x7f050000
			public const int appTitle = 2131034112;

			// aapt resource value: 0x7f050002
			public const int menuMoreApps = 2131034114;

			// aapt resource value: 0x7f050001
			public const int menuRemoveAds = 2131034113;

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}
		
		public partial class Style
		{
				
			// aapt resource value: 0x7f060000
			public const int TelegramStickers = 2131099648;

			// aapt resource value: 0x7f060003
			public const int TelegramStickers_TextViewStyle = 2131099651;

			// aapt resource value: 0x7f060001
			public const int TelegramStickers_Theme = 2131099649;

			// aapt resource value: 0x7f060002
			public const int TelegramStickers_Theme_MyActionBar = 2131099650;

			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}
		
	}
}
#pragma warning restore 1591
