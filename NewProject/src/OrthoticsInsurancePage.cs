/*
 * Builds an insurance page entirely in code. Colors and font names are read once from the
 * application's resource dictionary. The first grid row shows a header image with a title drawn
 * over it, and two buttons below each pass a fixed PDF address to a platform service obtained
 * through DependencyService. Everything is assembled in the constructor into a four-row grid
 * inside a ScrollView, and after construction only the two click handlers run.
 */
using Xamarin.Forms;

namespace NewProject
{
    public class OrthoticsInsurancePage : ContentPage
    {
        Color backgroundColor;
        Color buttonColor;
        Color primaryColor;
        Color secondaryColor;
        Color textColor;
        Color titleColor;
        string normalText;
        string boldText;
        Color barTextColor;
        Color underImageColor;
        public OrthoticsInsurancePage()
        {
            // Each lookup uses the ResourceDictionary indexer, which throws if the key is missing,
            // and the cast throws if the stored value has a different type. The page therefore
            // cannot be constructed unless every key read here exists in the application resources
            // with the matching type.
            backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
            buttonColor = (Color)Application.Current.Resources["buttonColor"];
            primaryColor = (Color)Application.Current.Resources["primaryColor"];
            secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
            textColor = (Color)Application.Current.Resources["textColor"];
            titleColor = (Color)Application.Current.Resources["titleColor"];
            normalText = (string)Application.Current.Resources["normalText"];
            boldText = (string)Application.Current.Resources["boldText"];
            barTextColor = (Color)Application.Current.Resources["barTextColor"];
            underImageColor = (Color)Application.Current.Resources["underImageColor"];

            // The screen width reported by the XamJam screen plugin becomes the image's
            // WidthRequest, so the header image is requested at the full display width.
            var screenResolutionWidth = Plugin.XamJam.Screen.CrossScreen.Current.Size.Width;


            this.BackgroundColor = backgroundColor;

            var image = new Image
            {
                Source = "desk.png",
                Opacity = 1,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = screenResolutionWidth,

            };
            // Attaches the ShadowEffect with radius 1, no horizontal offset and a downward offset
            // of 2 in underImageColor; how it renders depends on the effect's platform
            // implementation.
            image.Effects.Add(new ShadowEffect { Radius = 1, DistanceX = 0, DistanceY = 2, Color = underImageColor });

            var barLabel = new Label
            {
                Text = "Orthotics Insurance",
                TextColor = barTextColor,
                FontSize = 30,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = boldText
            };

            var imageLabel = new Label
            {
                Text = "View Our Insurance Plans Below",
                TextColor = titleColor,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                FontFamily = normalText
            };

            var OSPButton = new Button
            {
                Text = "Orthotics Support Plan",
                FontFamily = normalText,
                CornerRadius = 10,
                BackgroundColor = primaryColor,
                TextColor = backgroundColor,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 60,
                Margin = new Thickness(5, 20, 5, 20),
            };

            // Each button opens its own plan document by resolving the IOpenPdf implementation for
            // the current platform and passing it the address. DependencyService.Get returns null
            // when no implementation is registered, so one must be registered before this handler
            // can work.
            OSPButton.Clicked += (sender, e) =>
            {
                var url = "https://firebasestorage.googleapis.com/v0/b/YOUR_FIREBASE_BUCKET/o/Insurance%2FOSP%20Terms.pdf?alt=media&token=YOUR_FIREBASE_TOKEN";

                DependencyService.Get<IOpenPdf>().OpenView(url);
            };

            // The top margin is 0 here while the button above has a 20-unit bottom margin, so that
            // bottom margin alone sets the gap between the two buttons.
            var ORPButton = new Button
            {
                Text = "Orthotics & Review Payment Plan",
                FontFamily = normalText,
                CornerRadius = 10,
                BackgroundColor = secondaryColor,
                TextColor = backgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 60,
                Margin = new Thickness(5, 0, 5, 5),
            };

            ORPButton.Clicked += (sender, e) =>
            {
                var url = "https://firebasestorage.googleapis.com/v0/b/YOUR_FIREBASE_BUCKET/o/Insurance%2FORRP%20Terms.pdf?alt=media&token=YOUR_FIREBASE_TOKEN";

                DependencyService.Get<IOpenPdf>().OpenView(url);
            };


            // The four Auto rows size to their content, and the single Star column takes the full
            // width; the ScrollView below lets the page scroll when the rows are taller than the
            // screen.
            Grid grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand};
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
         

            // Row 0 stacks three children in one cell, and children added later draw on top. The
            // result is the black BoxView, then the image, then barLabel centered over the image;
            // adding the label earlier would put the title behind the picture.
            grid.Children.Add(new BoxView { Color = Color.Black }, 0, 0);
            grid.Children.Add(image, 0, 0);
            grid.Children.Add(barLabel, 0, 0);
            grid.Children.Add(imageLabel, 0, 1);
            grid.Children.Add(OSPButton, 0, 2);
            grid.Children.Add(ORPButton, 0, 3);

            Content = new ScrollView
            {

                Content = grid
            };

        }
    }
}
