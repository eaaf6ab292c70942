/*
 * Registers the app's service interfaces with DependencyService, builds a resource dictionary of
 * colors and per-platform font names, and opens MainPage inside a NavigationPage. Background and
 * text colors follow the persisted "theme" property, which defaults to light. On start it asks the
 * current-user service to find the user and starts App Center analytics and crash reporting.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NewProject
{
	public partial class App : Application
	{
		public App ()
		{
			InitializeComponent();
            // These registrations must run before OnStart, which resolves ICurrentUser through
            // DependencyService.Get.
            DependencyService.Register<ICurrentUser>();
            DependencyService.Register<ISignIn>();
            DependencyService.Register<IRegisterUser>();
            DependencyService.Register<ISignOut>();
            DependencyService.Register<IOpenPdf>();
            DependencyService.Register<IFindAssData>();
            DependencyService.Register<IFindMessage>();
            DependencyService.Register<IFindUserData>();
            DependencyService.Register<IResetPassword>();

            // A fresh dictionary replaces Resources, so each key below goes into an empty set and
            // no Add meets a duplicate.
            Resources = new ResourceDictionary();

            Resources.Add("backgroundColor", Color.FromRgb(250, 250, 250));
            Resources.Add("buttonColor", Color.FromRgb(0, 128, 255));
            Resources.Add("primaryColor", Color.FromRgb(0, 128, 255));
            Resources.Add("secondaryColor", Color.FromRgb(102, 179, 255));
            Resources.Add("titleColor", Color.FromRgb(150, 150, 150));
            Resources.Add("textColor", Color.Black);

            Resources.Add("darkBack", Color.FromRgb(50, 50, 50));
            Resources.Add("lightBack", Color.FromRgb(250, 250, 250));
            Resources.Add("darkText", Color.White);
            Resources.Add("lightText", Color.Black);

            Resources.Add("shadowColor", Color.FromRgb(0, 128, 255));
            Resources.Add("underImageColor", Color.Black);
            Resources.Add("barTextColor", Color.White);
            Resources.Add("barColor", Color.FromRgb(0, 128, 255));

            // The font string differs per platform: iOS takes the bare font name, Android a
            // file#family pair, and other platforms an Assets path.
            Resources.Add("normalText", Device.RuntimePlatform == Device.iOS ? "Oswald-Regular" : Device.RuntimePlatform == Device.Android ? "Oswald-Regular.ttf#Oswald-Regular" : "Assets/Oswald-Regular.ttf#Oswald");
            Resources.Add("boldText", Device.RuntimePlatform == Device.iOS ? "Oswald-Bold" : Device.RuntimePlatform == Device.Android ? "Oswald-Bold.ttf#Oswald-Bold" : "Assets/Oswald-Bold.ttf#Oswald");

            // On first run no theme is stored yet, so "light" is saved as the default.
            if (!Properties.ContainsKey("theme"))
            {
                Properties.Add("theme", "light");
            }

            // Only "light" or "dark" changes the colors. Any other stored value keeps the base
            // values added above, which match the light pair.
            if (Properties["theme"].Equals("light"))
            {
                Resources["backgroundColor"] = Resources["lightBack"];
                Resources["textColor"] = Resources["lightText"];
            }
            else if (Properties["theme"].Equals("dark"))
            {
                Resources["backgroundColor"] = Resources["darkBack"];
                Resources["textColor"] = Resources["darkText"];
                Properties["theme"] = "dark";
            }
            MainPage = new NavigationPage(new MainPage());

		}

		/// <summary>
		/// This runs after the constructor, so the registered ICurrentUser can be resolved here.
		/// </summary>
		protected override void OnStart ()
		{
            DependencyService.Get<ICurrentUser>().findUser();
            Microsoft.AppCenter.AppCenter.Start("android={ANDROID_APP_SECRET};ios={IOS_APP_SECRET};",
                    typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Microsoft.AppCenter.Crashes.Crashes));
        }

		protected override void OnSleep ()
		{
        }

		protected override void OnResume ()
		{
		}
    }
}
