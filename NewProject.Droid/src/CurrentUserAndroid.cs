/*
 * When Firebase already has a signed-in user, replaces the app's main page with MenuDetail;
 * otherwise leaves the current page as it is.
 */
using Firebase.Auth;
using Xamarin.Forms;
[assembly: Dependency(typeof(NewProject.Droid.CurrentUserAndroid))]

namespace NewProject.Droid
{
    internal class CurrentUserAndroid : ICurrentUser
    {
        public void findUser()
        {
            if (FirebaseAuth.Instance.CurrentUser != null) 
            {
                Application.Current.MainPage = new MenuDetail();
            }
           
        }
    }
}
