/*
 * Shows a centered spinner and a warning message while a platform data search runs. The
 * constructor reads theme values and sets the loading stack as the page content. OnAppearing then
 * calls DataSearch on the IFindAssData service each time the page comes into view, and nothing in
 * this class replaces the loading content afterwards.
 */
using Xamarin.Forms;

using Xamarin.Forms.Xaml;


namespace NewProject
{
    public class ProfilePage : ContentPage
    {
        
        Color backgroundColor;
        Color buttonColor;
        Color primaryColor;
        Color secondaryColor;
        Color textColor;
        Color titleColor;
        string normalText;
        string boldText;

        /// <summary>
        /// This runs on every appearance, not only the first, so returning to the page starts
        /// DataSearch again. It needs an IFindAssData implementation registered with
        /// DependencyService, because Get returns null when none is registered.
        /// </summary>
        protected override void OnAppearing()
        {
            DependencyService.Get<IFindAssData>().DataSearch();
        }

        public ProfilePage()
        {

            // Each key must exist in the application resources with the cast type, or the indexer
            // or the cast throws during construction.
            backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
            buttonColor = (Color)Application.Current.Resources["buttonColor"];
            primaryColor = (Color)Application.Current.Resources["primaryColor"];
            secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
            textColor = (Color)Application.Current.Resources["textColor"];
            titleColor = (Color)Application.Current.Resources["titleColor"];
            normalText = (string)Application.Current.Resources["normalText"];
            boldText = (string)Application.Current.Resources["boldText"];

            this.BackgroundColor = backgroundColor;


            // IsRunning is set to true at creation and never cleared in this class, so the spinner
            // keeps animating for as long as this content is shown.
            var activityIndicator = new ActivityIndicator
            {
                IsRunning = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 0),
                Color = primaryColor,


            };

            var loadingLabel = new Label
            {
                Text = "Don't Leave This Page While Loading.",
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = primaryColor




            };

            var loadingStack = new StackLayout
            {
                Children = {activityIndicator, loadingLabel},
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

          

            Content = loadingStack;

        }
    }
}
