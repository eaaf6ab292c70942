/*
 * Signs the user out of Firebase, clears the four user values kept in GlobalItems so the next user
 * starts without them, and returns to MainPage.
 */
using Firebase.Auth;
using Xamarin.Forms;
[assembly: Dependency(typeof(NewProject.Droid.SignOutAndroid))]

namespace NewProject.Droid
{
    public class SignOutAndroid : ISignOut
    {
        public void SignOut()
        {
            //Sign out
            FirebaseAuth.Instance.SignOut();
            GlobalItems.Message = null;
            GlobalItems.PhoneNumber = null;
            GlobalItems.PracName = null;
            GlobalItems.UserName = null;
            Application.Current.MainPage = new MainPage();
            
        }
    }
}
