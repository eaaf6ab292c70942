/*
 * Wraps two Firebase Authentication account actions behind services registered with the
 * Xamarin.Forms DependencyService. Both start an asynchronous Firebase call and return to the
 * caller before it finishes, and they report the outcome only through a short Android toast.
 * ChangeEmailAndroid updates the signed-in user's address, and ResetPasswordAndroid picks a target
 * address and sends a password reset email to it.
 */
using System;
using Android.App;
using Android.Widget;
using Xamarin.Forms;
using Firebase.Auth;
[assembly: Dependency(typeof(NewProject.Droid.ResetPasswordAndroid))]
[assembly: Dependency(typeof(NewProject.Droid.ChangeEmailAndroid))]

namespace NewProject.Droid
{
    public class ChangeEmailAndroid : IChangeEmail
    {
        /// <summary>
        /// async void: the caller cannot await this, and exceptions are only reported through the
        /// toast.
        /// </summary>
        public async void Change(string email)
        {
            // CurrentUser is null when nobody is signed in, and because the UpdateEmailAsync call
            // sits inside the try, that case shows up as a caught exception's message in the
            // toast.
            FirebaseUser user = FirebaseAuth.Instance.CurrentUser;

            try
            {
                await user.UpdateEmailAsync(email);
                Toast.MakeText(Android.App.Application.Context, "Email Updated", ToastLength.Short).Show();
            }
            catch (Exception ex)
            {
                Toast.MakeText(Android.App.Application.Context, ex.Message, ToastLength.Short).Show();
            }
        }
    }

    public class ResetPasswordAndroid : IResetPassword
    {
        public void Reset(string email)
        {
            FirebaseUser user = FirebaseAuth.Instance.CurrentUser;

            // A signed-in user's own address takes precedence over the email argument, which is
            // used only when nobody is signed in.
            string emailSet;
            if (user != null)
            {
                emailSet = user.Email;
            }
            else
            {
                emailSet = email;
            }

            reset();

            // The local function captures emailSet, and because it is async void, Reset returns as
            // soon as the first await starts.
            async void reset()
            {
                try
                {
                    await FirebaseAuth.Instance.SendPasswordResetEmailAsync(emailSet);
                    Toast.MakeText(Android.App.Application.Context, "Reset Email Sent", ToastLength.Short).Show();
                }
                catch (Exception ex)
                {
                    Toast.MakeText(Android.App.Application.Context, ex.Message, ToastLength.Short).Show();
                }
            }
        }
    }
}
