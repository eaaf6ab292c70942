/*
 * Fetches the signed-in patient's practitioner name and note and stores them in GlobalItems.
 * Search reads the patient's email once. MessageEmailListener turns the email into a references
 * key by replacing '.' with 'Z' and reads that record once. PractitionerMessageListener copies
 * practitionerName and Note into GlobalItems.PracName and GlobalItems.Message. No page is changed
 * here, and the values arrive later from the database callback, not by the time Search returns.
 */
using System;
using Firebase.Database;
using Xamarin.Forms;
using Firebase.Auth;
using Android.App;
using Android.Content;
using Android.Gms.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
[assembly: Dependency(typeof(NewProject.Droid.FindMessageAndroid))]

namespace NewProject.Droid
{
    //Find the practitioner name and message from relative database
    public class FindMessageAndroid : IFindMessage
    {
        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;

        public void Search()
        {
            // With no signed-in user nothing is queried, and the GlobalItems values stay as they
            // were.
            if (FirebaseAuth.Instance.CurrentUser != null)
            {
                string userID = FirebaseAuth.Instance.CurrentUser.Uid;
                rootNode.Child("users").Child("patients").Child(userID).Child("email").AddListenerForSingleValueEvent(new MessageEmailListener());
            }

        }
    }

    public class MessageEmailListener : Java.Lang.Object, IValueEventListener
    {
        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;

        public void OnCancelled(DatabaseError error)
        {

        }

        public void OnDataChange(DataSnapshot snapshot)
        {
            // A patient record without an email has no practitioner reference, so no message.
            if (snapshot == null || snapshot.GetValue(true) == null)
            {
                return;
            }

            string PracKey = snapshot.GetValue(true).ToString().Replace('.', 'Z');
            rootNode.Child("references").Child(PracKey).AddListenerForSingleValueEvent(new PractitionerMessageListener());

        }
    }

    public class PractitionerMessageListener : Java.Lang.Object, IValueEventListener
    {
        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;

        public void OnCancelled(DatabaseError error)
        {

        }

        public void OnDataChange(DataSnapshot snapshot)
        {
            if (snapshot == null)
            {
                return;
            }
            // A missing child leaves the matching GlobalItems value unchanged, so a value set
            // earlier is kept.
            if (snapshot.HasChild("practitionerName"))
            {
                GlobalItems.PracName = snapshot.Child("practitionerName").GetValue(true).ToString();
            }

            if (snapshot.HasChild("Note"))
            {
                GlobalItems.Message = snapshot.Child("Note").GetValue(true).ToString();
            }

        }
    }
}
