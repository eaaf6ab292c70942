/*
 * Creates a patient account and then signs it in. Register stores the name, email and password in
 * fields, and SignUp creates the Firebase user. SignInReg then signs in with this object as the
 * completion listener. On success, OnComplete writes the username and email under
 * users/patients/{uid} and opens MenuDetail. Each failure shows a short toast and stops the chain.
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
[assembly: Dependency(typeof(NewProject.Droid.RegisterAndroid))]

namespace NewProject.Droid
{
    /// <summary>
    /// Deriving from Activity makes this a Java object, so it can be passed to
    /// AddOnCompleteListener.
    /// </summary>
    public class RegisterAndroid : Activity, IRegisterUser, IOnCompleteListener
    {
        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;

        /// <summary>
        /// Register sets these, and the later steps read them after Register has returned.
        /// </summary>
        string Email;
        string Password;
        string Name;

        void AddData()
        {
            string userID = FirebaseAuth.Instance.CurrentUser.Uid;
            // This runs only after sign-in succeeds, so CurrentUser is set. Its uid keys the
            // patient record whose email FindAssDataAndroid and FindMessageAndroid later read.
            var userSet = rootNode.Child("users").Child("patients").Child(userID);
            userSet.Child("username").SetValue(Name);
            userSet.Child("email").SetValue(Email);
            GlobalItems.UserName = Name;
            Xamarin.Forms.Application.Current.MainPage = new MenuDetail();
        } //Add the date to the relative database

        public void OnComplete(Task task)
        {
            if (task.IsSuccessful)
            {
                AddData();
            }
            else
            {
                Toast.MakeText(Android.App.Application.Context, "Authentication failed.", ToastLength.Short).Show();
            }
        }//Link for AddOnCompleteListener

        void SignInReg()
        {
            try
            {
                FirebaseAuth.Instance.SignInWithEmailAndPassword(Email, Password).AddOnCompleteListener(this);
            }
            catch (Exception ex)
            {
                Toast.MakeText(Android.App.Application.Context, "Sign In failed - " + ex.Message, ToastLength.Short).Show();
            }

        }//Sign in after User Creation

        /// <summary>
        /// As async void, this lets Register return before the account exists. Errors surface only
        /// as the toast in the catch.
        /// </summary>
        async void SignUp()
        {
            try
            {
                await FirebaseAuth.Instance.CreateUserWithEmailAndPasswordAsync(Email, Password);
                Toast.MakeText(Android.App.Application.Context, "User Registered", ToastLength.Short).Show();
                // Sign-in starts only after creation succeeds, because a failed await jumps
                // straight to the catch.
                SignInReg();
            }
            catch (Exception ex)
            {
                Toast.MakeText(Android.App.Application.Context, "Sign Up failed - " + ex.Message, ToastLength.Short).Show();

            }
        }//Create a user with Email and Password
        
        public void Register(string userName, string userEmail, string userPassword)
        {
            Name = userName;
            Email = userEmail;
            Password = userPassword;

            SignUp();
        }
    }
}
