/*
 * Builds the landing page in code and stacks everything in one scrolling grid: a darkened banner
 * with headline text and a logo laid over it, an optional message block, a contact button and a
 * row of social-media icons. Colours and font names come from the shared application resource
 * dictionary, and the message text from GlobalItems; both are read once, when the page is
 * constructed. Each time the page appears, it asks a platform IFindMessage service to run its
 * search. The settings and contact actions replace the application's root page instead of pushing
 * onto a navigation stack.
 */
using System;
using Xamarin.Forms;

namespace NewProject
{
    public class HomePage : ContentPage
    {
        #region Application Resources

        /// <summary>
        /// Field initialisers run before the constructor body, so these values are ready when the
        /// layout is built. Each Color entry must be stored under its key as a Color, or the cast
        /// throws and the page cannot be constructed.
        /// </summary>
        Color backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
        Color buttonColor = (Color)Application.Current.Resources["buttonColor"];
        Color primaryColor = (Color)Application.Current.Resources["primaryColor"];
        Color secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
        Color textColor = (Color)Application.Current.Resources["textColor"];
        Color titleColor = (Color)Application.Current.Resources["titleColor"];
        string normalText = (string)Application.Current.Resources["normalText"];
        string boldText = (string)Application.Current.Resources["boldText"];
        Color barColor = (Color)Application.Current.Resources["barColor"];
        Color barTextColor = (Color)Application.Current.Resources["barTextColor"];
        Color underImageColor = (Color)Application.Current.Resources["underImageColor"];
        /// <summary>
        /// These are copied when the page is constructed, and the header spans are built from these
        /// copies. A later change to GlobalItems.Message or PracName does not reach this page until
        /// a new HomePage is created.
        /// </summary>
        string pracMessage = GlobalItems.Message;
        string pracName = GlobalItems.PracName;

        #endregion

        /// <summary>
        /// This runs on every appearance, not only the first. DependencyService must have an
        /// IFindMessage implementation registered, because Get returns null otherwise.
        /// </summary>
        protected override void OnAppearing()
        {
            DependencyService.Get<IFindMessage>().Search();
        }

        public HomePage()
        {

            // The banner's WidthRequest uses this value so the image spans the whole screen width.
            double screenWidth = Plugin.XamJam.Screen.CrossScreen.Current.Size.Width;
            this.BackgroundColor = backgroundColor;

            var settingsButton = new ToolbarItem
            {
                Icon = "settingsWhite.png",
                Priority = 1,
            };
            // Assigning MainPage swaps the whole root for a new MenuDetail, so HomePage is not
            // left on any navigation stack to go back to.
            settingsButton.Clicked += (s, e) =>
            {
                Application.Current.MainPage = new MenuDetail { Detail = new NavigationPage(new SettingsPage()) };
            };
            this.ToolbarItems.Add(settingsButton);


            // The 0.8 opacity lets the black BoxView behind it in the grid show through, which
            // darkens the picture under the overlaid labels.
            var topImage = new Image
            {
                Source = "welcome1.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Opacity = 0.8,
                Margin = new Thickness(0, 0, 0, 0),
                WidthRequest = screenWidth,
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


            // This label, the logo and bottomLabel all share grid row 1, on top of the banner.
            // Their Start, Center and End vertical options place them at the top, middle and
            // bottom of that row so they do not overlap.
            var topLabel = new Label
            {
                Text = "Everything You Need From",
                FontFamily = boldText,
                TextColor = barTextColor,
                FontSize = 26,
                VerticalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Center,

            };

            // TintedImage recolours the logo with barTextColor so it matches the labels. Scale 0.5
            // shrinks only the drawn image, so the full-size layout space is still reserved around
            // it.
            var combinedImage = new Plugin.CrossPlatformTintedImage.Abstractions.TintedImage
            {
                Source = "midanor_logo.png",
                TintColor = barTextColor,
                Scale = 0.5,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0,10,0,5),
                VerticalOptions = LayoutOptions.Center,
            };

            var bottomLabel = new Label
            {
                Text = "All in One Place",
                FontFamily = boldText,
                TextColor = barTextColor,
                FontSize = 26,
                VerticalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.Center,
            };


            // Two spans let the heading and the message flow together in one wrapped label. The
            // first span reads "Message From <name>: " and the message follows straight after it.
            var messageHeader = new FormattedString();
            messageHeader.Spans.Add(new Span { Text = "Message From " + pracName + ": ", FontSize = 15, FontFamily = boldText });
            messageHeader.Spans.Add(new Span { Text = pracMessage, FontSize = 15, FontFamily = boldText });

            var mainText = new Label
            {
                FormattedText = messageHeader,
                TextColor = primaryColor,
                HorizontalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(5, 10, 5, 10),
            };


                    // The button uses backgroundColor for its text and secondaryColor for its
                    // fill, which inverts the page colours.
                    var AppointmentButton = new Button
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        FontFamily = normalText,
                        Text = "Need an appointment? Contact Us!",
                        HeightRequest = 60,
                        CornerRadius = 10,
                        BackgroundColor = secondaryColor,
                        TextColor = backgroundColor,
                        Margin = new Thickness(20, 10, 20, 0),
                    };
                    AppointmentButton.Clicked += (s, e) =>
                    {
                        // Like the settings action, this replaces the root page. Here the
                        // navigation bar colours are set explicitly on the new NavigationPage.
                        Application.Current.MainPage = new MenuDetail { Detail = new NavigationPage(new ContactPage()) { BarBackgroundColor = primaryColor, BarTextColor = backgroundColor } };
                    };




            var facebook = new Image
            {
                Source = "facebook"
            };
            var facGesture = new TapGestureRecognizer();
            facGesture.Tapped += delegate
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    Device.OpenUri(new Uri("fb://profile/000000000000000"));

                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    Device.OpenUri(new Uri("fb://page/000000000000000"));

                }
                else
                {
                    Device.OpenUri(new Uri("fb://page/000000000000000"));
                }
            };
            facebook.GestureRecognizers.Add(facGesture);

            var twitter = new Image
            {
                Source = "twitter"
            };
            var twitterGesture = new TapGestureRecognizer();
            twitterGesture.Tapped += delegate
            {
                // This is an ordinary https link, so it opens in whatever the device uses for web
                // links.
                Device.OpenUri(new Uri("https://twitter.com/ExampleClinic"));
            };
            twitter.GestureRecognizers.Add(twitterGesture);

            var youtube = new Image
            {
                
                Source = "youtube"
            };
            var youTapGesture = new TapGestureRecognizer();
            youTapGesture.Tapped += delegate
            {
                Device.OpenUri(new Uri("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID"));
            };
            youtube.GestureRecognizers.Add(youTapGesture);

            // Three equal star columns give each icon a third of the width. The single Auto row
            // takes the height of the tallest icon.
            var bottomIconsGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 30, 0, 5),
                RowDefinitions =
                {
                    new RowDefinition {Height = GridLength.Auto},
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition {Width = GridLength.Star },
                    new ColumnDefinition {Width = GridLength.Star },
                    new ColumnDefinition {Width = GridLength.Star },
                }
            };

            bottomIconsGrid.Children.Add(facebook, 0, 0);
            bottomIconsGrid.Children.Add(twitter, 1, 0);
            bottomIconsGrid.Children.Add(youtube, 2, 0);

            // There are seven Auto rows: 0–1 hold the banner, 2 and 4 hold separator lines, 3 the
            // message, 5 the appointment button and 6 the icons. RowSpacing 0 means rows collapsed
            // to height 0 leave no gaps.
            var mainGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing=0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto},
                    new RowDefinition { Height = GridLength.Auto},
                    new RowDefinition { Height = GridLength.Auto},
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
            // This overload takes left, right, top and bottom, with right and bottom exclusive. So
            // the view covers column 0 and rows 0 through 1. The BoxView is added before the image
            // so it is drawn beneath it.
            mainGrid.Children.Add(new BoxView { Color = Color.Black }, 0, 1, 0, 2);
            mainGrid.Children.Add(topImage, 0, 1, 0, 2);
            // The two-index overload places each of these three views in column 0, row 1, drawn
            // over the banner in the order they are added.
            mainGrid.Children.Add(topLabel, 0, 1);
            mainGrid.Children.Add(combinedImage, 0, 1);
            mainGrid.Children.Add(bottomLabel, 0, 1);
            mainGrid.Children.Add(new BoxView { Color = primaryColor, HeightRequest = 1, Margin=new Thickness(0,5,0,0) }, 0, 2);
            mainGrid.Children.Add(mainText, 0, 3);
            mainGrid.Children.Add(new BoxView { Color = primaryColor, HeightRequest = 1 }, 0, 4);
            mainGrid.Children.Add(AppointmentButton, 0, 5);
            mainGrid.Children.Add(bottomIconsGrid, 0, 6);

            // With no name, rows 2–4 (separator, message, separator) are collapsed to height 0
            // while their views stay in the grid. The else branch puts them back to Auto.
            if (pracName == null || pracName == "")
            {
                mainGrid.RowDefinitions[2].Height = 0;
                mainGrid.RowDefinitions[3].Height = 0;
                mainGrid.RowDefinitions[4].Height = 0;
            }
            else
            {
                mainGrid.RowDefinitions[2].Height = GridLength.Auto;
                mainGrid.RowDefinitions[3].Height = GridLength.Auto;
                mainGrid.RowDefinitions[4].Height = GridLength.Auto;
            }

// The ScrollView lets the grid scroll when its rows are taller than the screen.
var scrollView = new ScrollView
{
    Content = mainGrid,
                Padding = new Thickness(0, 0, 0, 0),
    Margin = new Thickness(0, 0, 0, 0),
};

Content = scrollView;
        }
    }
}
