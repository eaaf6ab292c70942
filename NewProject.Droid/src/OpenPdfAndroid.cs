/*
 * Displays a PDF from a URL inside the app. The address is URL-encoded and passed as the url
 * parameter of Google's online viewer, which loads in a WebView. That view becomes the detail of a
 * new MenuDetail that replaces the main page.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Xamarin.Forms;
using Firebase.Database;
[assembly: Dependency(typeof(NewProject.Droid.OpenPdfAndroid))]

namespace NewProject.Droid
{
    public class OpenPdfAndroid : IOpenPdf
    {
        public void OpenView(string PDFSource)
        {

            //Uses google PDF viewer to open Pdf in the APP
            WebView web = new WebView
            {
                Source = "http://docs.google.com/viewer?url=" + System.Net.WebUtility.UrlEncode(PDFSource),
            };

            Xamarin.Forms.Application.Current.MainPage = new MenuDetail
            {
                Detail = new Xamarin.Forms.NavigationPage(new Xamarin.Forms.ContentPage { Content = web, BackgroundColor = Xamarin.Forms.Color.Black }),
                BackgroundColor = Xamarin.Forms.Color.Black
            };
        }
    }
}
