/*
 * Builds a referral page that offers three ways to pass a fixed promotional message to a friend:
 * email, SMS through the messaging plugin, or the share plugin. Email works in two steps. The
 * Refer by Email button hides itself and reveals an address entry with a Send button in the same
 * grid row, and Send checks the entry, composes the email and swaps the controls back. All
 * controls are created and wired in the constructor, and the handlers share state only through the
 * visibility of the captured controls and the entry's text.
 */
using Plugin.Messaging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NewProject
{
    public class ReferPage : ContentPage
    {
        Color backgroundColor;
        Color buttonColor;
        Color primaryColor;
        Color secondaryColor;
        Color textColor;
        Color titleColor;
        string normalText;
        string boldText;
        Color barColor;
        Color barTextColor;
        Color underImageColor;
        public ReferPage()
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
            barColor = (Color)Application.Current.Resources["barColor"];
            barTextColor = (Color)Application.Current.Resources["barTextColor"];
            underImageColor = (Color)Application.Current.Resources["underImageColor"];


            // The screen width reported by the XamJam screen plugin becomes the image's
            // WidthRequest, so the header image is requested at the full display width.
            var screenResolutionWidth = Plugin.XamJam.Screen.CrossScreen.Current.Size.Width;


            this.BackgroundColor = backgroundColor;


            // Opacity 0.8 lets the black BoxView placed under the image in row 0 show through,
            // which darkens the picture behind the bar label.
            var image = new Image
            {
                Source = "handshake2.png",
                Opacity = 0.8,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = screenResolutionWidth

            };
            image.Effects.Add(new ShadowEffect { Radius = 1, DistanceX = 0, DistanceY = 2, Color = underImageColor });

            var barLabel = new Label
            {
                Text = "Refer a Friend",
                TextColor = barTextColor,
                FontSize = 30,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = boldText
            };


            var imageLabel = new Label
            {
                Text = "Let your friends and family know about our services! \nMake sure they let us know you referred them when they come in and we'll be in contact shortly to reward you!",
                TextColor = titleColor,
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontFamily = normalText,
                Margin = new Thickness(10, 0, 10, 0)
            };

            var emailEntry = new Entry
            {
                Placeholder = "Enter Friends Email...",
                PlaceholderColor = secondaryColor,
                TextColor = textColor,
                FontSize = 20,
                Keyboard = Keyboard.Email,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(5, 0, 5, 0)
            };

            var emailSend = new Button
            {
                Text = "  Send  ",
                FontFamily = normalText,
                CornerRadius = 10,
                BackgroundColor = primaryColor,
                TextColor = backgroundColor,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 5, 0)
            };

            // This row starts hidden and shares grid row 2 with emailRefer, and the handlers below
            // keep exactly one of the two visible at a time.
            var emailStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { emailEntry, emailSend },
                IsVisible = false
            };

            var emailRefer = new Button
            {
                Image = "emailButton.png",
                Text = "Refer by Email",
                FontFamily = normalText,
                CornerRadius = 10,
                BackgroundColor = primaryColor,
                TextColor = backgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(50, 0, 50, 0)
            };

            // First step of the email flow: hides the Refer by Email button and shows the address
            // entry with its Send button in its place.
            emailRefer.Clicked += (sender, e) =>
            {
                emailStack.IsVisible = true;
                emailRefer.IsVisible = false;
            };

            

            var smsRefer = new Button
            {
                Image = "sms.png",
                Text = "Refer by Text Message",
                FontFamily = normalText,
                CornerRadius = 10,
                BackgroundColor = primaryColor,
                TextColor = backgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(50, 0, 50, 5)
            };

            // The message is sent only when the device reports that it can send SMS; otherwise the
            // tap does nothing and no alert is shown. The empty first argument gives no recipient
            // number, only the message body.
            smsRefer.Clicked += (sender, e) =>
            {
                var smsMessenger = CrossMessaging.Current.SmsMessenger;

                if (smsMessenger.CanSendSms)

                {

                    smsMessenger.SendSms("",
                        "Dealing with annoying pain ?\nMidanor might just have your solution! \n\nCheck Out Midanor and make sure to let them know I sent you! \n\nWebsite: www.midanor.example \nTelephone: 01632960000 \nEmail: info@midanor.example");

                }
            };

            var socialRefer = new Button
            {
                Image = "social.png",
                Text = "Share on Social Media",
                FontFamily = normalText,
                CornerRadius = 10,
                BackgroundColor = primaryColor,
                TextColor = backgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(50, 0, 50, 5)
            };


            // Passes the title, text and url to the share plugin's Share call. The returned task
            // is not awaited, so the handler returns at once, before sharing completes.
            socialRefer.Clicked += (sender, e) =>
            {
                string title = "Check Out Midanor!";
                string message = "Dealing with annoying pain ?\nMidanor might just have your solution! \n\nCheck Out Midanor and make sure to let them know I sent you! \n\nWebsite: www.midanor.example \nTelephone: 01632960000 \nEmail: info@midanor.example";
                string url = "www.midanor.example";

                Plugin.Share.CrossShare.Current.Share(new Plugin.Share.Abstractions.ShareMessage
                {
                    Title = title,
                    Text = message,
                    Url = url
                });

            };


            // Second step of the email flow. A null or empty entry shows an alert and leaves the
            // entry visible so the user can try again. Text made only of spaces passes this check
            // and is used as the address exactly as typed.
            emailSend.Clicked += (sender, e) =>
            {

                if (emailEntry.Text == null || emailEntry.Text == "")
                {
                    // DisplayAlert returns a task that is not awaited here, so the handler returns
                    // at once while the alert stays on screen.
                    DisplayAlert("No Email Entered", "Please enter a friends Email.", "OK");

                }
                else
                {
                    var email = emailEntry.Text;

                    var emailMessenger = CrossMessaging.Current.EmailMessenger;
                    // If the device cannot send email, nothing is composed and no alert is shown.
                    // The lines after this block still run, so the entry row closes either way.
                    if (emailMessenger.CanSendEmail)
                    {
                        // Send simple e-mail
                        var builder = new EmailMessageBuilder();
                        builder.To(email);
                        builder.Subject("Midanor Referral");
                        builder.Body(
                            "Dealing with annoying pain?\nMidanor might just have your solution! \n\nCheck Out Midanor and make sure to let them know I sent you! \n\nWebsite: www.midanor.example \nTelephone: 01632960000 \nEmail: info@midanor.example");

                        emailMessenger.SendEmail(builder.Build());
                    }

                    // Restores the starting state: entry and Send hidden, Refer by Email shown.
                    // The entry text is not cleared, so reopening the row shows the last address
                    // typed.
                    emailStack.IsVisible = false;
                    emailRefer.IsVisible = true;
                }

            };

            // RowSpacing 20 puts a 20-unit gap between each of the five Auto rows.
            Grid grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 20
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Row 0 stacks the black BoxView, then the image, then barLabel; children added later
            // draw on top, so the label appears over the darkened image.
            grid.Children.Add(new BoxView { Color = Color.Black }, 0, 0);
            grid.Children.Add(image, 0, 0);
            grid.Children.Add(barLabel, 0, 0);
            grid.Children.Add(imageLabel, 0, 1);
            grid.Children.Add(emailRefer, 0, 2);
            // emailStack shares row 2 with emailRefer, and because only one of them is visible at
            // a time, each appears to replace the other in place.
            grid.Children.Add(emailStack, 0, 2);
            grid.Children.Add(smsRefer, 0, 3);
            grid.Children.Add(socialRefer, 0, 4);

            Content = new ScrollView
            {

                Content = grid
            };


            
        }
    }
}
