/*
 * Loads the signed-in patient's assessment images and shows them as a swipeable gallery.
 * DataSearch reads the patient's email once from users/patients/{uid}/email.
 * AssessmentEmailListener turns that email into a key and reads references/{key} once.
 * AssessmentImagesListener copies up to four image URLs from that record into its fields, and
 * FindImages builds the gallery from them. Each step starts the next from its database callback,
 * so nothing is returned and the result is a new MenuDetail set as the main page.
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
[assembly: Dependency(typeof(NewProject.Droid.FindAssDataAndroid))]

namespace NewProject.Droid
{
    public class FindAssDataAndroid : IFindAssData
    {
        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;

        public void DataSearch()
        {
            // Uid is read without a null check, so this expects a user to be signed in when
            // called.
            string userID = FirebaseAuth.Instance.CurrentUser.Uid;
            {
                // A single-value listener fires once with the current email and then detaches, so
                // later edits to the email do not rerun the search.
                rootNode.Child("users").Child("patients").Child(userID).Child("email").AddListenerForSingleValueEvent(new AssessmentEmailListener());
            }
        }
    }

    /// <summary>
    /// Deriving from Java.Lang.Object lets this be handed to the Java Firebase SDK as an
    /// IValueEventListener.
    /// </summary>
    public class AssessmentEmailListener : Java.Lang.Object, IValueEventListener
    {
        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;
        /// <summary>
        /// A cancelled read is ignored, so the page shown before the search stays in place.
        /// </summary>
        public void OnCancelled(DatabaseError error)
        {
            
        }

        public void OnDataChange(DataSnapshot snapshot)
        {
            if (snapshot == null)
            {
                return;
            }

            // A patient record without an email has no practitioner reference, so no assessment data.
            if (snapshot.GetValue(true) == null)
            {
                // A fresh listener has all four URL fields null, so FindImages shows only the
                // no-data page.
                new AssessmentImagesListener().FindImages();
                return;
            }

            string PracKey = snapshot.GetValue(true).ToString().Replace('.', 'Z');
            rootNode.Child("references").Child(PracKey).AddListenerForSingleValueEvent(new AssessmentImagesListener());
        }
    }

    public class AssessmentImagesListener : Java.Lang.Object, IValueEventListener
    {
        /// <summary>
        /// Hold the ImageURL to ImageURL3 values of the references record; a field stays null when
        /// its child is absent.
        /// </summary>
        public string URL;
        public string URL1;
        public string URL2;
        public string URL3;

        DatabaseReference rootNode = FirebaseDatabase.Instance.Reference;
        /// <summary>
        /// These are looked up in the app's resource dictionary as soon as the listener is
        /// constructed, before any data arrives.
        /// </summary>
        Xamarin.Forms.Color backgroundColor = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["backgroundColor"];
        Xamarin.Forms.Color buttonColor = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["buttonColor"];
        Xamarin.Forms.Color primaryColor = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["primaryColor"];
        Xamarin.Forms.Color secondaryColor = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["secondaryColor"];
        Xamarin.Forms.Color textColor = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["textColor"];
        Xamarin.Forms.Color titleColor = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["titleColor"];
        string normalText = (string)Xamarin.Forms.Application.Current.Resources["normalText"];
        string boldText = (string)Xamarin.Forms.Application.Current.Resources["boldText"];

        public void OnCancelled(DatabaseError error)
        {

        }

        public void OnDataChange(DataSnapshot snapshot)
        {
            if (snapshot == null)
            {
                return;
            }

            // Each of the four children is optional, and only a present one fills its field.
            if (snapshot.HasChild("ImageURL"))
            {
                URL = snapshot.Child("ImageURL").GetValue(true).ToString();
            }

            if (snapshot.HasChild("ImageURL1"))
            {
                URL1 = snapshot.Child("ImageURL1").GetValue(true).ToString();
            }

            if (snapshot.HasChild("ImageURL2"))
            {
                URL2 = snapshot.Child("ImageURL2").GetValue(true).ToString();
            }

            if (snapshot.HasChild("ImageURL3"))
            {
                URL3 = snapshot.Child("ImageURL3").GetValue(true).ToString();
            }

            // Builds and shows the gallery from whatever URLs were found, including none.
            FindImages();
        }

        public void FindImages()
        {
            // Pages are added in URL, URL1, URL2, URL3 order, which is the swipe order; missing
            // ones are skipped, so URL and URL2 alone give two pages.
            Xamarin.Forms.CarouselPage gallery = new Xamarin.Forms.CarouselPage();


            if (URL != null)
            {
                gallery.Children.Add(new Xamarin.Forms.ContentPage { Content = new Xamarin.Forms.Image { Source = URL } });
            }

            if (URL1 != null)
            {
                gallery.Children.Add(new Xamarin.Forms.ContentPage { Content = new Xamarin.Forms.Image { Source = URL1 } });
            }

            if (URL2 != null)
            {
                gallery.Children.Add(new Xamarin.Forms.ContentPage { Content = new Xamarin.Forms.Image { Source = URL2 } });
            }

            if (URL3 != null)
            {
                gallery.Children.Add(new Xamarin.Forms.ContentPage { Content = new Xamarin.Forms.Image { Source = URL3 } });
            }

            // This page is added only when all four are null, so the carousel is never empty.
            if (URL == null && URL1 == null && URL2 == null && URL3 == null)
            {
                gallery.Children.Add(new Xamarin.Forms.ContentPage { Content = new Xamarin.Forms.Label { Text = "No Assessment Data Available", FontSize = 40, HorizontalOptions = Xamarin.Forms.LayoutOptions.Center, VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center, Margin = new Xamarin.Forms.Thickness(20,0,20,0), BackgroundColor = backgroundColor, TextColor = textColor, FontFamily = normalText} });
            }

            // Replaces the whole main page rather than pushing onto a stack, so the gallery sits
            // as the detail of a new MenuDetail.
            Xamarin.Forms.Application.Current.MainPage = new MenuDetail
            {
                Detail = new Xamarin.Forms.NavigationPage(gallery),
                BackgroundColor = Xamarin.Forms.Color.Black
            };
        }
    }
}
