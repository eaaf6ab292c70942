using System;
using Android.App;
using Android.Content;
using Android.Gms.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Firebase.Auth;
using Xamarin.Forms;
[assembly: Dependency(typeof(NewProject.Droid.SignInAndroid))]

namespace NewProject.Droid
{
    /// <summary>
    /// Extends Activity, a Java object, so it can be passed as the completion listener.
    /// </summary>
    public class SignInAndroid : Activity, ISignIn, IOnCompleteListener
    {

        /// <summary>
        /// Completion callback for SignInWithEmailAndPassword. On success it replaces the main page
        /// with the menu.
        /// </summary>
        public void OnComplete(Task task)
        {
            if (task.IsSuccessful) //On Sign In Success
            {
                Xamarin.Forms.Application.Current.MainPage = new MenuDetail();
            }
            else //On Sign In Failed
            {
                Toast.MakeText(Android.App.Application.Context, "Authentication failed.",  ToastLength.Short).Show();
            }
        }

       
        public void SignIn(string userEmail, string userPassword)
        {
            try
            {                 
                //The reason for the try catch block is if the activity is destroyed and the sign in method is called in android it crashes
                FirebaseAuth.Instance.SignInWithEmailAndPassword(userEmail, userPassword).AddOnCompleteListener(this);
            }
            catch (Exception ex)
            {
                // Matched on the exact exception message text. In that case sign-in is reported as
                // in progress instead of as an error.
                if (ex.Message == "Activity has been destroyed")
                {
                    Toast.MakeText(Android.App.Application.Context, "Logging in", ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(Android.App.Application.Context, ex.Message, ToastLength.Short).Show();
                }
            }
            } 
    }
}
