/*
 * Builds a sign-in screen in code. The constructor reads colors and font names from the
 * application's resource dictionary, then lays out an email entry, a password entry and three
 * buttons in one vertical stack inside a ScrollView. Sign-in and password reset are handed to
 * implementations obtained through DependencyService: ISignIn receives the entered email and
 * password, and IResetPassword receives the email. Registering replaces the application's main
 * page with a SignUpPage instead of pushing a page. The login handler is a local function that
 * captures both entries, so the Login button and the password field's Completed event share it.
 */
using System;
using Plugin.Connectivity;
using Plugin.XamJam.Screen;
using Xamarin.Forms;

namespace NewProject
{
    public class MainPage : ContentPage
    {
        /// <summary>
        /// Theme colors are copied from application resources once, when the page is constructed.
        /// </summary>
        Color backgroundColor;
        Color buttonColor;
        Color primaryColor;
        Color secondaryColor;
        Color textColor;
        Color titleColor;

        /// <summary>
        /// Font family names from resources, applied to the buttons' FontFamily.
        /// </summary>
        string normalText;
        string boldText;

        public MainPage()
        {
            // Each explicit cast requires the resource under that key to hold a Color (a string
            // for the two font keys). A value of another type makes the cast throw during
            // construction.
            backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
            buttonColor = (Color)Application.Current.Resources["buttonColor"];
            primaryColor = (Color)Application.Current.Resources["primaryColor"];
            secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
            textColor = (Color)Application.Current.Resources["textColor"];
            titleColor = (Color)Application.Current.Resources["titleColor"];

            normalText = (string)Application.Current.Resources["normalText"];
            boldText = (string)Application.Current.Resources["boldText"];

            BackgroundColor = backgroundColor;
            Title = "sign";

            // Screen width is used to size the buttons: the login button requests half of it and
            // the register button all of it. For a width of 360, the login button requests 180.
            double screenWidth = CrossScreen.Current.Size.Width;

            // Hides the navigation bar so only the page's own content shows when it is hosted in a
            // NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);

            Image logo = new Image()
            {
                Source = "sub4_logo.png",
                Margin = new Thickness(20, 30, 20, 10),
            };

            // The AutomationId values give UI tests a stable way to find these controls.
            Entry email = new Entry()
            {
                Placeholder = "Email",
                PlaceholderColor = primaryColor,
                TextColor = textColor,
                FontSize = 20,
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                AutomationId = "emailLogin",
            };

            Image emailImage = new Image()
            {
                Source = "email.png",
                HeightRequest = 30,
                WidthRequest = 30,
            };

            Entry password = new Entry()
            {
                Placeholder = "Password",
                PlaceholderColor = primaryColor,
                TextColor = textColor,
                FontSize = 20,
                IsPassword = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                AutomationId = "passwordLogin",
            };

            Image passwordImage = new Image()
            {
                Source = "filledLock.png",
                HeightRequest = 30,
                WidthRequest = 30
            };

            Button forgotButton = new Button()
            {
                Text = "Forgot Password?",
                FontFamily = normalText,
                FontSize = 12,
                BackgroundColor = Color.Transparent,
                TextColor = primaryColor,
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(20, 0, 20, 10)
            };
            // The handler is async so both alerts can be awaited. The confirmation alert returns
            // true when the user taps "Yes".
            forgotButton.Clicked += async (object sender, EventArgs e) =>
            {
                // Both null (never typed in) and empty (cleared) text count as missing.
                // Whitespace-only text goes on to the confirmation.
                if (email.Text == "" || email.Text == null)
                {
                    await DisplayAlert("No Email Input", "Enter your email for password to be reset", "Ok");
                }
                else
                {
                    bool response = await DisplayAlert("Send Password Reset Email to " + email.Text + "?", "Check this email is correct before sending the reset email.",
                                                        "Yes", "No");
                    if (response)
                    {
                        // Reset runs only after the user confirms, and its outcome is not checked
                        // here.
                        DependencyService.Get<IResetPassword>().Reset(email.Text);
                    }
                }
            };

            Button loginButton = new Button()
            {
                Text = "Login",
                FontSize = 20,
                FontFamily = normalText,
                BackgroundColor = Color.Transparent,
                TextColor = primaryColor,
                BorderColor = primaryColor,
                CornerRadius = 10,
                BorderWidth = 2,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = screenWidth / 2,
                Margin = new Thickness(20, 30, 20, 20),
                AutomationId = "loginLogin",
            };
            // The local function can be subscribed before its declaration below, because a C#
            // local function is in scope throughout its enclosing body.
            loginButton.Clicked += loginButton_Clicked;

            Button registerButton = new Button()
            {
                Text = "Don't have an account? Register",
                FontSize = 20,
                FontFamily = normalText,
                BackgroundColor = primaryColor,
                TextColor = BackgroundColor,
                CornerRadius = 10,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = screenWidth,
                Margin = new Thickness(20, 20, 20, 20),
                AutomationId = "RegisterButton",
            };
            registerButton.Clicked += (object sender, EventArgs e) =>
            {
                // Replacing MainPage drops this page rather than pushing onto a stack, so back
                // navigation does not return here.
                Application.Current.MainPage = new SignUpPage();
            };

            // The return key on the email field moves focus to the password field. Completing the
            // password field submits exactly as pressing Login does.
            email.Completed += (s, e) =>
            {
                password.Focus();
            };
            password.Completed += (s, e) =>
            {
                // The password entry is passed on as sender, but the handler uses neither
                // argument.
                loginButton_Clicked(s, e);
            };

            StackLayout emailStack = new StackLayout()
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 50, 20, 0),
                Children =
                {
                    emailImage,
                    email
                }
            };
            StackLayout passwordStack = new StackLayout()
            {
                Spacing = 5,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0, 20, 0),
                Children =
                {
                    passwordImage,
                    password
                }
            };
            // Spacing is zero. The 1-unit BoxViews in primaryColor under each field act as
            // underlines, since the entries have transparent backgrounds.
            StackLayout fullStack = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Children =
                {
                    logo,
                    emailStack,
                    new BoxView()
                    {
                        HeightRequest = 1,
                        Margin = new Thickness(20, 5, 20, 5),
                        Color = primaryColor
                    },
                    passwordStack,
                    new BoxView()
                    {
                        HeightRequest = 1,
                        Margin = new Thickness(20, 5, 20, 0),
                        Color = primaryColor
                    },
                    forgotButton,
                    loginButton,
                    registerButton,
                },
            };

            // The ScrollView lets the stack scroll when the keyboard or a small screen leaves too
            // little height.
            Content = new ScrollView()
            {
                Content = fullStack
            };

            // Checks connectivity first. When offline it shows an alert and stops; the alert task
            // is not awaited, so the handler returns at once.
            void loginButton_Clicked(object sender, EventArgs e)
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    DisplayAlert("No Internet Connection", "Turn on WiFi or Mobile Data and try again.", "Ok");
                }
                else
                {
                    // The current entry texts are forwarded without validation, so a null or empty
                    // field reaches SignIn as it is.
                    DependencyService.Get<ISignIn>().SignIn(email.Text, password.Text);
                }
            }
        }
    }
}
