/*
 * Lets the user request new orthotics by email. The page shows a banner with a title,
 * instructions, a phone-number entry prefilled from GlobalItems, and a button that checks the
 * number and hands a prepared message to the device's email service. Colours and fonts are read
 * from the application resource dictionary at construction. Each time the page appears, a platform
 * IFindUserData service runs DataSearch. The button reads GlobalItems.UserName and writes an
 * accepted number back to GlobalItems.PhoneNumber, so the next OrderOrthoticsPage built starts
 * with that number filled in.
 */
using Xamarin.Forms;

namespace NewProject
{
    public class OrderOrthoticsPage : ContentPage
    {
        #region Application Resources

        /// <summary>
        /// These initialisers run before the constructor, and each Color key must hold a Color
        /// value or the cast throws.
        /// </summary>
        Color backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
        Color buttonColor = (Color)Application.Current.Resources["buttonColor"];
        Color primaryColor = (Color)Application.Current.Resources["primaryColor"];
        Color secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
        Color textColor = (Color)Application.Current.Resources["textColor"];
        Color titleColor = (Color)Application.Current.Resources["titleColor"];
        string normalText = (string)Application.Current.Resources["normalText"];
        string boldText = (string)Application.Current.Resources["boldText"];
        Color barTextColor = (Color)Application.Current.Resources["barTextColor"];
        Color underImageColor = (Color)Application.Current.Resources["underImageColor"];

        #endregion

        protected override void OnAppearing()
        {
            // This runs on every appearance. It needs an IFindUserData implementation registered
            // with DependencyService.
            DependencyService.Get<IFindUserData>().DataSearch();
        }

        public OrderOrthoticsPage()
        {

            double screenWidth = Plugin.XamJam.Screen.CrossScreen.Current.Size.Width;
            this.BackgroundColor = backgroundColor;

            // The black BoxView added beneath this image in row 0 shows through the 0.9 opacity
            // and darkens the picture behind the title.
            var topImage = new Image
            {
                Source = "orthoticsB.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Opacity=0.9,
                WidthRequest=screenWidth,
                Effects =
                {
                    new ShadowEffect
                    {
                        Radius = 1,
                        DistanceX = 0,
                        DistanceY = 2,
                        Color = underImageColor
                    }
                }
            };

            // The title shares row 0 with the banner and is centred vertically over it.
            var headerTitle = new Label
            {
                Text="Order Orthotics",
                TextColor = barTextColor,
                FontSize=30,
                FontFamily=boldText,
                HorizontalTextAlignment=TextAlignment.Center,
                Margin = new Thickness(10, 0, 10,0),
                VerticalOptions=LayoutOptions.Center
            };

            var text = new Label
            {
                Text="Add your phone number below then click send email.\nThis should open your email service with a set email ready to send to us. Send us this email and we will get back to you shortly, either by phone or email to sort your order details.",
                TextColor = titleColor,
                FontSize = 15,
                FontFamily = normalText,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment=TextAlignment.Center,
                Margin=new Thickness(5,10,5,0)
            };

            // The Telephone keyboard only chooses the on-screen layout. Every character in Text,
            // including spaces, counts toward the length checks in the click handler.
            var phoneEntry = new Entry
            {
                Placeholder = "Enter Your Phone Number",
                Keyboard = Keyboard.Telephone, 
                PlaceholderColor=secondaryColor,
                TextColor = textColor,
                FontSize=20,
                HorizontalOptions=LayoutOptions.FillAndExpand,
                BackgroundColor=Color.Transparent,
                Margin=new Thickness(30,50,30,0)
            };

                // The entry is prefilled only when a number has been stored. Otherwise Text stays
                // null, which the handler reports as no entry.
                if (GlobalItems.PhoneNumber != null)
                {
                    phoneEntry.Text = GlobalItems.PhoneNumber;
                }



                var orderButton = new Button
                {
                    Image = "emailButton.png",
                    Text = "Request new orthotics by Email",
                    FontFamily = normalText,
                    HeightRequest = 75,
                    BackgroundColor = primaryColor,
                    TextColor = backgroundColor,
                    CornerRadius=10,
                    HorizontalOptions=LayoutOptions.FillAndExpand,
                    Margin=new Thickness(10,20,10,5),
                };


                // Null is checked first, so Length is never read on null. Only a length of exactly
                // 11 passes: 10 characters (or an emptied field, which is "" rather than null)
                // gives "too short", 12 gives "too long", and 11 goes on to the email.
                orderButton.Clicked += (sender, e) =>
                {
                    if (phoneEntry.Text == null)
                    {
                        DisplayAlert("No Phone Number Entry", "Please enter your phone number. This will allow us to get in contact with you about your new orthotics", "OK");
                    }
                    else if (phoneEntry.Text.Length <= 10)
                    {
                        DisplayAlert("Phone Number too Short", "Please enter your phone number. This will allow us to get in contact with you about your new orthotics", "OK");
                    }
                    else if (phoneEntry.Text.Length >= 12)
                    {
                        DisplayAlert("Phone Number too Long", "Please enter your phone number. This will allow us to get in contact with you about your new orthotics", "OK");
                    }
                    else
                    {
                        var phoneNumber = phoneEntry.Text;
                        // The number is stored before the email is built, so it is prefilled next
                        // time even if the user never sends the message.
                        GlobalItems.PhoneNumber = phoneNumber;
                        // A null UserName joins the body as empty text, because string
                        // concatenation treats null as empty.
                        var name = GlobalItems.UserName;
                        var emailMessenger = Plugin.Messaging.CrossMessaging.Current.EmailMessenger;
                        // The recipient and subject are fixed. The body ends with the name and
                        // phone number on separate lines.
                        var emailMessage = new Plugin.Messaging.EmailMessageBuilder()
                        .To("info@clinic.example")
                        .Subject("New Orthotics Request")
                        .Body("Hi Midanor!\nI would like to order some new orthotics. Please get in contact with me using my details below. \n\n Details: \n Name: " + name + "\n Phone: " + phoneNumber)
                        .Build();
                        // This hands the message to the device's email service. Actually sending
                        // it is left to the user, as the on-screen instructions say.
                        emailMessenger.SendEmail(emailMessage);

                    }
                };

                // The four Auto rows hold, in order, the banner with its title, the instructions,
                // the phone entry and the order button.
                var mainGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto},
                    new RowDefinition { Height = GridLength.Auto},
                    new RowDefinition { Height = GridLength.Auto},
                    new RowDefinition { Height = GridLength.Auto},

                    

                },
                    ColumnDefinitions =
                {
                    new ColumnDefinition {Width = GridLength.Star }
                }
                };
                // All three views go in row 0. The BoxView is added first so the image and then
                // the title are drawn over it.
                mainGrid.Children.Add(new BoxView { Color = Color.Black }, 0, 0);
                mainGrid.Children.Add(topImage, 0, 0);
                mainGrid.Children.Add(headerTitle, 0, 0);
                mainGrid.Children.Add(text, 0, 1);
                mainGrid.Children.Add(phoneEntry, 0, 2);
                mainGrid.Children.Add(orderButton, 0, 3);

            // Scrolling keeps the entry and the button reachable on short screens.
            Content = new ScrollView
                    {
                        Content = mainGrid
                    };
        }
    }
}
