using System;
using System.IO;
using System.Linq;
using Firebase.Auth;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NewProject.Tests
{
    /// <summary>
    /// Each test starts the app from MainActivity on the screen stand-in, signed out, online and with no
    /// accounts, and works it through the screen's commands.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter output = new StringWriter();
        protected readonly Android.Screen Screen = new Android.Screen();

        protected AppTest()
        {
            FirebaseAuth.Instance.SignOut();
            FirebaseAuth.Instance.Accounts.Clear();
            CrossConnectivity.Current.IsConnected = true;
            GlobalItems.UserName = GlobalItems.PhoneNumber = GlobalItems.PracName = GlobalItems.Message = null;
            FormsAppCompatActivity.Alerts.Clear();
            Console.SetOut(output);
            Screen.Launch();
        }

        /// <summary>Carries out the commands; returns what they printed, then the screen after the last.</summary>
        protected string Run(params string[] commands)
        {
            output.GetStringBuilder().Clear();
            foreach (var command in commands)
                Screen.Do(command);
            return output + Screen.Render();
        }

        protected string Register(string email, string name = "Ann Lee", string password = "secret12") =>
            Run("tap Don't have an account? Register", "type Name (e.g. John Smith)=" + name, "type Email=" + email,
                "type Password=" + password, "type Retype Password=" + password, "tap Sign Up");

        protected static T Find<T>(Func<T, bool> match) where T : Element =>
            Application.Current.MainPage.Descendants().OfType<T>().First(match);

        public void Dispose() => Console.SetOut(console);
    }
}
