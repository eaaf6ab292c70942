/*
 * Android launcher activity that hosts the Xamarin.Forms App, locked to portrait. Because
 * ScreenSize and Orientation are listed in ConfigurationChanges, the activity is not recreated
 * when those change.
 */
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

//Attached from Forms package
namespace NewProject.Droid {
    [Activity(Label = "Sub-4", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,  ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            // The layout resources are set before base.OnCreate, and Forms.Init runs before App is
            // loaded.
            base.OnCreate(bundle);

            Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }

        /// <summary>
        /// Left empty, so the hardware back button does nothing.
        /// </summary>
        public override void OnBackPressed()
        {

        }
    }
}
