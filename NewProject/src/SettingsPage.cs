using System;
using Plugin.XamJam.Screen;
using Xamarin.Forms;
using Plugin.Messaging;
/// <summary>
/// The page for the user to change certain app settings
/// </summary>
namespace NewProject
{
    /// <summary>
    /// Settings page built entirely in code. Every colour and font is read from the application
    /// resources once, in the constructor, so a theme change only shows after a new instance is
    /// built.
    /// </summary>
    public class SettingsPage : ContentPage
    {
        // Colors and strings from the current resource file
        Color backgroundColor;
        Color buttonColor;
        Color primaryColor;
        Color secondaryColor;
        Color textColor;
        Color titleColor;
        String normalText;
        String boldText;
        Color barTextColor;
        Color underImageColor;
        public SettingsPage()
        {
            // These casts throw if a key is missing from the application resources or holds a
            // value of another type, so every key listed here has to be defined before this page
            // is created.
            backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
            buttonColor = (Color)Application.Current.Resources["buttonColor"];
            primaryColor = (Color)Application.Current.Resources["primaryColor"];
            secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
            textColor = (Color)Application.Current.Resources["textColor"];
            titleColor = (Color)Application.Current.Resources["titleColor"];
            normalText = (String)Application.Current.Resources["normalText"];
            boldText = (String)Application.Current.Resources["boldText"];
            barTextColor = (Color)Application.Current.Resources["barTextColor"];
            underImageColor = (Color)Application.Current.Resources["underImageColor"];

            // The full screen width is used so the header image spans the page edge to edge.
            double width = CrossScreen.Current.Size.Width;

            BackgroundColor = backgroundColor;
                //store the global values across the pages into a local
                //build the image space thats filled with color
                Image image = new Image
            {
                Source = "building.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = width,
                Opacity = .8
            };

            // The shadow colour comes from the resources, so it follows whatever the current
            // resource file defines.
            image.Effects.Add(new ShadowEffect { Radius = 1.0f, DistanceX = 0f, DistanceY = 2f, Color = underImageColor });

            //imagesection
            Label pageTitle = new Label
            {
                Text = "Settings",
                TextColor = barTextColor,
                FontSize = 30,
                FontFamily = boldText,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };

            //"Change Theme" button that will switch to light/dark themes
            Button themeButton = new Button
            {
                Text = "Change Theme",
                FontFamily = normalText,
                BackgroundColor = primaryColor,
                TextColor = backgroundColor,
                CornerRadius = 10,
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(20, 0, 20, 0),
                AutomationId = "theme",
                HeightRequest = 60,
            };

            //set the action for the button depending on what theme we are in
            themeButton.Clicked += (s, e) =>
            {
                // This throws KeyNotFoundException if "theme" was never stored in Properties, so
                // the key has to be set before this button is used.
                if ( Application.Current.Properties["theme"].Equals("light") )
                {
                    // Swapping these resource entries alone leaves existing pages unchanged,
                    // because pages copy the colours into fields. The page is therefore rebuilt
                    // below.
                    Application.Current.Resources["backgroundColor"] = Application.Current.Resources["darkBack"];
                    Application.Current.Resources["textColor"] = Application.Current.Resources["darkText"];
                    Application.Current.Properties["theme"] = "dark";
                    // Replacing MainPage with a fresh MenuDetail and a new SettingsPage makes the
                    // new colours show. The bar text takes the new background colour; primaryColor
                    // does not change with the theme.
                    Application.Current.MainPage = new MenuDetail
                    {
                        Detail = new NavigationPage(new SettingsPage())
                        {
                            BarBackgroundColor = primaryColor,
                            BarTextColor = (Color)Application.Current.Resources["backgroundColor"]
                        }
                    };
                }
                else
                {
                    // This mirrors the dark branch. Any theme value other than "light", including
                    // an unexpected one, falls through to light.
                    Application.Current.Resources["backgroundColor"] = Application.Current.Resources["lightBack"];
                    Application.Current.Resources["textColor"] = Application.Current.Resources["lightText"];
                    Application.Current.Properties["theme"] = "light";
                    Application.Current.MainPage = new MenuDetail
                    {
                        Detail = new NavigationPage(new SettingsPage())
                        {
                            BarBackgroundColor = primaryColor,
                            BarTextColor = (Color)Application.Current.Resources["backgroundColor"]
                        }
                    };
                }
            };

            //look through the properties to see what the current theme is and 
            //set the properties accordingly
            if ( "dark".Equals(Application.Current.Properties["theme"]) )
            {
                themeButton.Text = "Change Theme to Light";
            }
            else
            {
                themeButton.Text = "Change Theme to Dark";
            }

            //"Change Password" button to reset password
            Button resetPassword = new Button
            {
                Text = "Change Password",
                FontFamily = normalText,
                BackgroundColor = secondaryColor,
                TextColor = backgroundColor,
                CornerRadius = 10,
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(20, 0, 20, 0),
                HeightRequest = 60,
            };

            //send the password reset email if the user would like to
            resetPassword.Clicked += async (sender, e)=>
            {

                // DisplayAlert returns true only for "Yes", so "No" or dismissing the alert sends
                // nothing.
                bool answer = await DisplayAlert("Send Password Reset Email?", "", "Yes", "No");
                if ( answer == true )
                {
                    // An empty string is passed as the address. The platform implementation
                    // decides which account receives the reset mail.
                    DependencyService.Get<IResetPassword>().Reset("");
                }
            };

            //"Change Email" button field for email or "Change" button to update the email
            //hide the entry and button fields unless entry is displayed to change email
            Entry email = new Entry
            {
                Placeholder = "Enter Email...",
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                PlaceholderColor = primaryColor,
                TextColor = textColor,
                FontSize = 20,
                BackgroundColor = Color.Transparent,
                IsVisible = false
            };
            // The entry and this button start hidden and are shown together by "Change Email".
            // Both are hidden again only after a non-empty address is submitted.
            Button update = new Button
            {
                Text = "Update",
                FontFamily = normalText,
                BackgroundColor = primaryColor,
                TextColor = backgroundColor,
                CornerRadius = 10,
                IsVisible = false
            };
            //update the current users email as long as there is text in the entry
            update.Clicked += (sender, e) =>
            {
                //if no entry, do not send anything and display message
                if ( email.Text == null || email.Text == "" )
                {
                    // This alert is not awaited. The handler returns right away and the fields
                    // stay visible so the user can try again.
                    DisplayAlert("No Email Entry", "Enter a New email address to update", "OK");
                }
                //else, switch the visibility to false and update the email
                else
                {
                    // The change is handed off and the fields are hidden without waiting for a
                    // result, so a failure is never reported on this page.
                    DependencyService.Get<IChangeEmail>().Change(email.Text);
                    email.IsVisible = false;
                    update.IsVisible = false;
                }
            };
            StackLayout emailLayout = new StackLayout
            {
                Margin = new Thickness(10, 0, 10, 0),
                Orientation = StackOrientation.Vertical,
                Children = { email, update }
            };
            //get button to display inputs
            Button emailChange = new Button
            {
                Text = "Change Email",
                FontFamily = normalText,
                BackgroundColor = secondaryColor,
                TextColor = backgroundColor,
                CornerRadius = 10,
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(20, 0, 20, 0),
                HeightRequest = 60,
            };
            //switch visibility on to add an email
            emailChange.Clicked += (sender, e) =>
            {
                // Showing the fields again keeps any text left from an earlier entry.
                email.IsVisible = true;
                update.IsVisible = true;
            };

            //build a grid space to organize the following parts for the page
            Grid mainGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 20,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star}
                }
            };
            //add the buttons with their locations on the grid
            mainGrid.Children.Add(new BoxView { Color = Color.Black }, 0, 0);
            // The BoxView, image and title share row 0 and stack in the order added. The black box
            // lies underneath, so the 0.8 opacity image looks darker over it, and the title is
            // drawn on top.
            mainGrid.Children.Add(image, 0, 0);
            mainGrid.Children.Add(pageTitle, 0, 0);
            mainGrid.Children.Add(themeButton, 0, 1);
            mainGrid.Children.Add(resetPassword, 0, 2);
            mainGrid.Children.Add(emailChange, 0, 3);
            mainGrid.Children.Add(emailLayout, 0, 4);

            // The ScrollView keeps the bottom rows reachable when the email fields appear on short
            // screens.
            Content = new ScrollView
            {
                Content = mainGrid
            };
        }
    }
}
