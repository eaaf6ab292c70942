/*
 * Builds a side-menu page that stacks a tinted logo, a divider, a list of eight menu entries, a
 * second divider and a logout row. Colors and font names come from the application resource
 * dictionary, read both in field initializers and inline, so those keys must exist before the page
 * is constructed. Each list row comes from a template whose bindings name MasterPageItem
 * properties, and the finished list is exposed through ListView. Tapping the logout row asks for
 * confirmation and only then calls the platform sign-out service.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Plugin.CrossPlatformTintedImage.Abstractions;

namespace NewProject
{
    public class MenuContent : ContentPage
    {
        /// <summary>
        /// Field initializers run before the constructor body, so Application.Current and every key
        /// read here must already be set up when the page is created, and each stored value must
        /// match its cast type.
        /// </summary>
        private Color backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
        private Color buttonColor = (Color)Application.Current.Resources["buttonColor"];
        private Color primaryColor = (Color)Application.Current.Resources["primaryColor"];
        private Color secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
        private Color textColor = (Color)Application.Current.Resources["textColor"];
        private string normalText = (string)Application.Current.Resources["normalText"];
        private string boldText = (string)Application.Current.Resources["boldText"];
        private Color shadowColor = (Color)Application.Current.Resources["shadowColor"];
        private Color barColor = (Color)Application.Current.Resources["barColor"];
        private Color barTextColor = (Color)Application.Current.Resources["barTextColor"];

        private ListView listView;

        /// <summary>
        /// Read-only access to the list built in the constructor, so callers can work with the menu
        /// rows; the constructor always assigns it, so it is set once construction finishes.
        /// </summary>
        public ListView ListView
        {
            get { return listView; }
        }
        public MenuContent()
        {
            this.BackgroundColor = this.backgroundColor;
            // The order of the adds sets the row order from top to bottom; TargetType stores a
            // page type, not a page instance.
            List<MasterPageItem> menuItems = new List<MasterPageItem>();

            menuItems.Add(new MasterPageItem() { Title = "Home", IconSource = "home.png", TargetType = typeof(HomePage) });
            menuItems.Add(new MasterPageItem() { Title = "Assessment Data", IconSource = "person.png", TargetType = typeof(ProfilePage) });
            menuItems.Add(new MasterPageItem() { Title = "Refer Friend", IconSource = "friend.png", TargetType = typeof(ReferPage) });
            menuItems.Add(new MasterPageItem() { Title = "Our Services", IconSource = "clipboard.png", TargetType = typeof(ServicesPage) });
            menuItems.Add(new MasterPageItem() { Title = "Order Orthotics", IconSource = "orthotic2.png", TargetType = typeof(OrderOrthoticsPage) });
            menuItems.Add(new MasterPageItem() { Title = "Orthotic Insurance", IconSource = "insurance.png", TargetType = typeof(OrthoticsInsurancePage) });
            menuItems.Add(new MasterPageItem() { Title = "Contact Us", IconSource = "message.png", TargetType = typeof(ContactPage) });
            menuItems.Add(new MasterPageItem() { Title = "Settings", IconSource = "settings2.png", TargetType = typeof(SettingsPage) });

            // Row height is 60 on iOS and 45 on every other platform. Through the AutomationId
            // format each row gets its title plus "Menu", so "Contact Us" gives "Contact UsMenu".
            listView = new ListView()
            {
                // Source of data items.
                ItemsSource = menuItems,
                ItemTemplate = new DataTemplate(() =>
                {
                    // Holder for the icon, title.
                    var grid = new Grid()
                    {
                        Padding = new Thickness(5, 5)
                    };

                    // The first fixed column stays empty and works as a 50-unit indent; the icon
                    // goes in the second and the title fills the remaining width.
                    grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(50)});
                    grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(50)});
                    grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star});

                    // A right margin of 30 inside a 50-wide column leaves the icon about 20 units
                    // of layout width before Scale 1.4 enlarges how it is drawn.
                    var icon = new TintedImage()
                    {
                        VerticalOptions = LayoutOptions.Center,
                        Margin = new Thickness(0, 0, 30, 0),
                        Scale = 1.4,
                        TintColor = this.primaryColor
                    };

                    // Binding paths are plain strings, so renaming IconSource or Title on
                    // MasterPageItem breaks these bindings without any compile error.
                    icon.SetBinding(TintedImage.SourceProperty, "IconSource");

                    // Make the title style per item.
                    var title = new Label()
                    {
                        VerticalOptions = LayoutOptions.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                        FontSize = 15,
                        TextColor = this.textColor,
                        FontFamily = this.normalText,
                    };

                    title.SetBinding(Label.TextProperty, "Title");

                    // Children.Add takes the column first and then the row, so the icon lands in
                    // column 1 and the title in column 2, both in row 0.
                    grid.Children.Add(icon, 1, 0);
                    grid.Children.Add(title, 2, 0);

                    // Bound like the title, since the template builds a cell before its binding
                    // context is set.
                    grid.SetBinding(Element.AutomationIdProperty, "Title", stringFormat: "{0}Menu");

                    // Return an assembled **ViewCell**.
                    return new ViewCell { View = grid };
                }),
                // Optional - remove row separators.
                SeparatorVisibility = SeparatorVisibility.None,
                RowHeight = Device.RuntimePlatform == Device.iOS ? 60 : Device.RuntimePlatform == Device.Android ? 45 : 45,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = this.backgroundColor
            };

            // The logo is tinted with the primary color and drawn at 0.8 scale, then wrapped in
            // its own StackLayout below.
            var img = new TintedImage()
            {
                Source = "logo.png",
                TintColor = this.primaryColor,
                Margin = new Thickness(20, 10, 20, 0),
                Scale = 0.8
            };

            StackLayout stackImage = new StackLayout();
            stackImage.Children.Add(img);

            // This recognizer is attached to the whole logout row, so tapping either the icon or
            // the label triggers it.
            TapGestureRecognizer logout = new TapGestureRecognizer();
            logout.Tapped += async (s, e) =>
            {
                // DisplayAlert resolves to true only for the "Yes" button, so choosing "No" leaves
                // the user signed in.
                if (await DisplayAlert("Logout", "Would you like you logout?", "Yes", "No"))
                {
                    // Resolves the platform-specific ISignOut implementation registered with
                    // DependencyService and calls it.
                    DependencyService.Get<ISignOut>().SignOut();
                }
            };

            StackLayout logoutLayout = new StackLayout()
            {
                Margin = new Thickness(0, 10, 0, 10),
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new TintedImage()
                    {
                        // The icon and label read textColor and boldText from the resources again
                        // instead of using the fields, so both sources must stay in sync.
                        Source = "logOut.png",
                        Margin = new Thickness(50, 0, 20, 0),
                        HeightRequest = 40,
                        WidthRequest = 40,
                        TintColor = (Color)Application.Current.Resources["textColor"]
                    },
                    new Label
                    {
                        Text = "LOGOUT",
                        FontSize = 25,
                        TextColor = (Color)Application.Current.Resources["textColor"],
                        VerticalTextAlignment = TextAlignment.Center,
                        FontFamily = (string)Application.Current.Resources["boldText"]
                    }
                },
                GestureRecognizers = { logout }
            };

            // Icon names an image file that each platform resolves from its own resources.
            Icon = "menu.png";
            Title = "TITLE";

            // From top to bottom: logo, divider, menu list, divider, logout row. Because the list
            // uses CenterAndExpand, it takes the spare height between the two dividers.
            Content = new StackLayout
            {
                Children =
                {
                    stackImage,
                    new BoxView
                    {
                        Color = (Color)(Application.Current.Resources["primaryColor"]),
                        HeightRequest = 2,
                        Margin = new Thickness(10,0,10,0)
                    },
                    listView,
                    new BoxView
                    {
                        Color = (Color)(Application.Current.Resources["primaryColor"]),
                        HeightRequest = 2,
                        Margin = new Thickness(10,0,10,0)
                    },
                    logoutLayout
                }
            };

        }
    }
}
