/*
 * Reads the signed-in patient's stored username from the realtime database once and copies it into
 * GlobalItems.UserName. DataSearch builds the path users/patients/{Uid}/username and registers a
 * single-value listener, and UserNameListener's OnDataChange receives the snapshot and does the
 * copy.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Firebase.Auth;
using Firebase.Database;
using Xamarin.Forms;
[assembly: Dependency(typeof(NewProject.Droid.FindUserDataAndroid))]

namespace NewProject.Droid
{
    public class FindUserDataAndroid : IFindUserData
    {
        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;

        public void DataSearch()
        {
            // Requires a signed-in user. CurrentUser is dereferenced without a null check.
            string userID = FirebaseAuth.Instance.CurrentUser.Uid;
            {
                rootNode.Child("users").Child("patients").Child(userID).Child("username").AddListenerForSingleValueEvent(new UserNameListener());
            }
        }
    }

    public class UserNameListener : Java.Lang.Object, IValueEventListener
    {
        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;

        /// <summary>
        /// A cancelled read leaves UserName as it was.
        /// </summary>
        public void OnCancelled(DatabaseError error)
        {

        }

        /// <summary>
        /// A missing username child gives a null value, so the null-conditional call stores null
        /// and overwrites any earlier name.
        /// </summary>
        public void OnDataChange(DataSnapshot snapshot)
        {
            if (snapshot == null)
            {
                return;
            }

            // Sets GlobalItems.UserName asynchronously, after DataSearch has already returned.
            GlobalItems.UserName = snapshot.GetValue(true)?.ToString();

        }
    }
}
