/*
 * Builds a sign-up screen in code. Colors and font names come from the application's resources,
 * and the name, email, password and retype fields with their icons sit inside a scroll view. One
 * shared handler runs from the sign-up button and from the last field. It requires a network
 * connection, then all four fields filled and both passwords equal, and only then passes name,
 * email and password to the IRegisterUser implementation resolved through DependencyService. The
 * sign-in button swaps the application's main page for a new MainPage.
 */
using System;

using Xamarin.Forms;
using Plugin.Connectivity;
using Plugin.XamJam.Screen;

namespace NewProject
{
    public class SignUpPage : ContentPage
    {
        #region Variables
        /// <summary>
        /// Cached from the resource dictionary in the constructor and used only while building the
        /// controls.
        /// </summary>
        Color backgroundColor;
        Color buttonColor;
        Color primaryColor;
        Color secondaryColor;
        Color textColor;
        Color titleColor;

        /// <summary>
        /// Font family names read from resources; normalText is applied to both buttons.
        /// </summary>
        string normalText;
        string boldText;
        #endregion

        public SignUpPage()
        {
            #region Resources
            // Each key must exist in the application's resource dictionary with a value of the
            // cast type, or the constructor throws before any control is built.
            backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
            buttonColor = (Color)Application.Current.Resources["buttonColor"];
            primaryColor = (Color)Application.Current.Resources["primaryColor"];
            secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
            textColor = (Color)Application.Current.Resources["textColor"];
            titleColor = (Color)Application.Current.Resources["titleColor"];

            normalText = (string)Application.Current.Resources["normalText"];
            boldText = (string)Application.Current.Resources["boldText"];
            #endregion

            #region Page Settings
            BackgroundColor = backgroundColor;
            // Screen width from the plugin, used to size the buttons: with a width of 360, the
            // sign-up button asks for 180 and the sign-in button for 360.
            double width = CrossScreen.Current.Size.Width;
            // Hides the bar only when this page is hosted inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
            #endregion

            Image logo = new Image
            {
                Source = "sub4_logo.png",
                Margin = new Thickness(20, 30, 20, 10)
            };

            Entry name = new Entry
            {
                Placeholder = "Name (e.g. John Smith)",
                PlaceholderColor = secondaryColor,
                TextColor = textColor,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };

            Image userIcon = new Image
            {
                Source = "user.png",
                HeightRequest = 30,
                WidthRequest = 30
            };

            Entry email = new Entry
            {
                Placeholder = "Email",
                PlaceholderColor = secondaryColor,
                TextColor = textColor,
                FontSize = 20,
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };

            Image emailIcon = new Image
            {
                Source = "email.png",
                HeightRequest = 30,
                WidthRequest = 30
            };

            Entry password = new Entry
            {
                Placeholder = "Password",
                PlaceholderColor = secondaryColor,
                TextColor = textColor,
                FontSize = 20,
                IsPassword = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };

            Image passwordIcon = new Image
            {
                Source = "filledLock.png",
                HeightRequest = 30,
                WidthRequest = 30
            };

            // This entry has no icon row of its own, so its left margin of 55 matches where the
            // other entries start: 20 of row margin, plus a 30-wide icon, plus 5 of spacing.
            Entry secondPassword = new Entry
            {
                Placeholder = "Retype Password",
                PlaceholderColor = secondaryColor,
                TextColor = textColor,
                FontSize = 20,
                IsPassword = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(55, 10, 20, 0)
            };

            // Inside the initializer, the right-hand BackgroundColor in TextColor refers to the
            // page's property set above, so the label uses the page background color.
            Button signUpButton = new Button
            {
                Text = "Sign Up",
                FontFamily = normalText,
                FontSize = 20,
                TextColor = BackgroundColor,
                BackgroundColor = secondaryColor,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = width / 2,
                Margin = new Thickness(20, 30, 20, 20),
                CornerRadius = 10
            };

            // Kept in a variable so the last entry's Completed event can run the same logic as the
            // button.
            EventHandler signUp = (sender, e) =>
            {
                // Connectivity is checked before validation, so an offline user sees only this
                // alert. DisplayAlert is not awaited, so the handler returns at once.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    DisplayAlert("No Internet Connection", "Turn on WiFi or Mobile Data and try again.", "Ok");
                    return;
                }

                // IsNullOrEmpty treats whitespace-only text as filled in.
                if (!string.IsNullOrEmpty(name.Text) && !string.IsNullOrEmpty(email.Text) && !string.IsNullOrEmpty(password.Text) && !string.IsNullOrEmpty(secondPassword.Text))
                {
                    // Plain string equality, so the comparison is case-sensitive and ordinal.
                    if(password.Text == secondPassword.Text)
                    {
                        // A platform implementation of IRegisterUser must be registered with
                        // DependencyService. This page neither awaits the call nor navigates
                        // afterwards.
                        DependencyService.Get<IRegisterUser>().Register(name.Text, email.Text, password.Text);
                    }
                    else
                    {
                        DisplayAlert("Password Match Error", "Password did not match, please re-enter password fields", "OK");
                    }
                }
                else
                {
                    DisplayAlert("Input Error", "Please fill in all the details", "OK");
                }
            };
            signUpButton.Clicked += signUp;

            Button signInButton = new Button
            {
                Text = "Already Registered? Sign In",
                FontFamily = normalText,
                TextColor = secondaryColor,
                FontSize = 20,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = width,
                Margin = new Thickness(20, 10, 20, 20),
                CornerRadius = 10,
                BorderWidth = 2,
                BorderColor = secondaryColor,
                AutomationId = "backSignup"
            };

            // Replaces the root page outright instead of popping back, so this page is discarded.
            signInButton.Clicked += (sender, e) =>
            {
                Application.Current.MainPage = new MainPage();
            };

            // Each row pairs a 30x30 icon with its entry. Only the first row has the 40 top margin
            // that separates the fields from the logo.
            StackLayout nameStack = new StackLayout
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 40, 20, 0),
                Children =
                {
                    userIcon,
                    name,
                },
            };
            StackLayout emailStack = new StackLayout
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0, 20, 0),
                Children =
                {
                    emailIcon,
                    email,
                },
            };
            StackLayout passwordStack = new StackLayout
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0, 20, 0),
                Children =
                {
                    passwordIcon,
                    password,
                },
            };

            // Pressing return moves focus down the fields in on-screen order.
            name.Completed += (s, e) => { email.Focus(); };
            email.Completed += (s, e) => { password.Focus(); };
            password.Completed += (s, e) => { secondPassword.Focus(); };
            // Passes the entry as sender; the handler ignores both arguments.
            secondPassword.Completed += (s, e) => { signUp(s, e); };

            // The 1-high BoxViews in secondaryColor draw an underline after the name row, the
            // email row and the retype field.
            StackLayout allEntries = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Children =
                {
                    logo,
                    nameStack,
                    new BoxView { HeightRequest = 1, Margin = new Thickness(20, 5, 20, 5), Color = secondaryColor},
                    emailStack,
                    new BoxView { HeightRequest = 1, Margin = new Thickness(20, 5, 20, 5), Color = secondaryColor},
                    passwordStack,
                    secondPassword,
                    new BoxView { HeightRequest = 1, Margin = new Thickness(20, 5, 20, 5), Color = secondaryColor},
                    signUpButton,
                    signInButton
                }
            };

            // The scroll view keeps the lower fields and buttons reachable on short screens or
            // when the keyboard covers part of the page.
            Content = new ScrollView { Content = allEntries};
        }
    }
}
