/*
 * Builds a fixed contact screen: a dimmed header image with a title, two clinic addresses side by
 * side, and buttons for calling and emailing, all in one two-column grid inside a scroll view.
 * Colours and font names come from application resources, which are read into fields when the page
 * is created. Tapping an address asks for confirmation, and only a Yes opens a map link. The
 * buttons pass tel: and mailto: links straight to the device through Device.OpenUri.
 */
using System;

using Xamarin.Forms;
using Plugin.XamJam.Screen;
using Plugin.Messaging;
using Plugin.Share;
using Plugin.Connectivity;


namespace NewProject
{
	public class ContactPage : ContentPage
	{
		/// <summary>
		/// Field initializers run before the constructor body, so these values are ready when the
		/// controls below read them. Each key must exist in the application resources with the
		/// matching type, or the cast fails and the page cannot be constructed.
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

		public ContactPage()
		{
			//ICrossScreen sizes
			double screenWidth = Plugin.XamJam.Screen.CrossScreen.Current.Size.Width;

			this.BackgroundColor = backgroundColor;

			//the background is this picture
			Image HeadImg = new Image
			{
				Source = "reception.png",
				Opacity = 0.6,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Start,
				WidthRequest = screenWidth
			};
			// With zero horizontal and two vertical offset, the shadow falls only below the header
			// image.
			HeadImg.Effects.Add(new ShadowEffect { Radius = 1, DistanceX = 0, DistanceY = 2, Color = underImageColor });
			


			//Page title
			Label conHead = new Label
			{
				Text = "Contact Us",
				TextColor = barTextColor,
				FontSize = 30,
				FontFamily = boldText,
				VerticalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
			}; 

			//formattted text-from addresses
			FormattedString cellaAddtxt = new FormattedString();
			FormattedString newcsAddtxt = new FormattedString();

			// Each address is one formatted label: a bold line with the clinic name, then spans
			// whose text starts with a newline, so the lines stack inside a single label and a tap
			// anywhere on it reaches one recognizer.
			cellaAddtxt.Spans.Add(new Span { Text = "Northtown Clinic", FontSize = 15, FontFamily = boldText});
			cellaAddtxt.Spans.Add(new Span { Text = "\nMidanor Clinic" + 
												   "\nThe Old Mill" + 
												   "\nExample Road" +
												   "\nNorthtown" +
												   "\nSample County" + 
			                                       "\nAB1 2CD", FontSize = 15, FontFamily = normalText});
			// Only the first address has this extra bold line, so the left label is one line
			// taller than the right.
			cellaAddtxt.Spans.Add(new Span { Text = "\nFor Sat Nav use: AB1 2CE", FontSize=15, FontFamily= boldText});

			newcsAddtxt.Spans.Add(new Span { Text = "Southtown Clinic", FontSize = 15, FontFamily = boldText});
			newcsAddtxt.Spans.Add(new Span { Text = "\nMidanor Health" +
												   "\n1 Sample Court" +
			                                       "\nHigh Street" +
			                                       "\nSouthtown" +
			                                       "\nSample County" +
			                                       "\nAB3 4EF", FontSize = 15, FontFamily = normalText
			});

			//add taps gestures recognisers
			var cellaAddressTap = new TapGestureRecognizer();
			// The lambdas ignore sender and args; each recognizer is attached to exactly one label
			// below, so the handler alone decides which map link opens.
			cellaAddressTap.Tapped += (s, e) =>CellAddtap();

			var newcsAddressTap = new TapGestureRecognizer();
			newcsAddressTap.Tapped += (s, e) => NewAddtap();

			//Clinic details
			Label addressesHead = new Label
			{
				Text = "Clinic Addresses:",
				FontSize = 20,
				FontFamily = boldText,
				TextColor = titleColor,
				HorizontalTextAlignment = TextAlignment.Center,
			};
			Label tapToMapNote = new Label
			{
				Text = "tap an address to open in maps",
				FontFamily = normalText,
				FontSize = 15,
				TextColor = primaryColor,
				VerticalOptions = LayoutOptions.Start,
				HorizontalTextAlignment = TextAlignment.Center,
			};
			//cella address label
			Label cellaAddLbl = new Label
			{
				FormattedText = cellaAddtxt,
				TextColor = titleColor,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(5,0,0,0)
			};
			//add tap address
			cellaAddLbl.GestureRecognizers.Add(cellaAddressTap);
			//newcs address label
			Label newAddLbl = new Label
			{

				FormattedText = newcsAddtxt,
				TextColor = titleColor,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0, 0, 5, 0)
			};
			//add tap address
			newAddLbl.GestureRecognizers.Add(newcsAddressTap);

			//button to call
			Button callButton = new Button
			{
				Image = "phone.png",
				Text = " Call Us",
				FontFamily = normalText,
				TextColor = backgroundColor,
				BackgroundColor = primaryColor,
				CornerRadius = 10,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(5, 0, 0, 0)
			};
			// The tel: URI goes to the operating system, which picks the app that handles it.
			callButton.Clicked += delegate (object sender, EventArgs e) {Device.OpenUri(new Uri("tel:01632960000")); };
			
			//button to email 
			Button emailButton = new Button
			{
				Image = "emailButton.png",
				Text = " Email Us",
				FontFamily = normalText,
				TextColor = backgroundColor,
				BackgroundColor = primaryColor,
				CornerRadius = 10,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0, 0, 5, 0)

			};
			emailButton.Clicked += delegate (object sender, EventArgs e) { Device.OpenUri(new Uri("mailto:info@clinic.example")); };

			//email tech
			Button techButton = new Button
			{
				Text = "App Issues? Email the App Team",
				FontFamily = normalText,
				TextColor = backgroundColor,
				BackgroundColor = primaryColor,
				CornerRadius = 10,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(5, 0, 5, 5)

			};
			techButton.Clicked += delegate (object sender, EventArgs e) { Device.OpenUri(new Uri("mailto:tech@clinic.example")); };


			//the main holder for all the page components
			Grid	mainGrid = new Grid
			{				
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = GridLength.Star },

				},
				ColumnSpacing = 1,
			};
			// The arguments are left, right, top and bottom, with exclusive ends, so 0, 2, 0, 1
			// spans both columns of row 0. Later children draw over earlier ones: the black box
			// sits behind the image, whose 0.6 opacity lets it darken the picture, and the title
			// lies on top. Changing the order of these adds would hide the title or lose the
			// darkening.
			mainGrid.Children.Add(new BoxView() { Color = Color.Black }, 0, 2, 0, 1);
			//HeadImg
			mainGrid.Children.Add(HeadImg, 0, 2, 0, 1);
			//conhead
			mainGrid.Children.Add(conHead, 0, 2, 0, 1);
			//addresses 
			mainGrid.Children.Add(addressesHead, 0, 2, 2, 3);
			// Row 1 receives no child, so its Auto height holds no content between the header and
			// the address heading.
			mainGrid.Children.Add(tapToMapNote, 0, 2, 3, 4);
			// The three-argument form places a view in one cell (column, then row), so the two
			// addresses share row 4, one in each equal star-width column.
			mainGrid.Children.Add(cellaAddLbl, 0, 4);
			mainGrid.Children.Add(newAddLbl, 1, 4);
			//buttons
			mainGrid.Children.Add(callButton, 0, 5);
			mainGrid.Children.Add(emailButton, 1, 5);
			mainGrid.Children.Add(techButton, 0, 2, 6, 7);
			
			
			//adding all these components to o the screen
			Content = new ScrollView
			{
				Content = mainGrid
			};
		}

		/// <summary>
		/// Runs on each tap of the left address. The await keeps the map closed until the user
		/// answers. Because the method is async void, the tap handler does not wait for it to
		/// finish.
		/// </summary>
		async void CellAddtap()
		{
			bool answer = await DisplayAlert("Open Address in Maps?", "", "Yes", "No");
			if (answer)
			{
				Device.OpenUri(new Uri("https://maps.example/northtown-clinic"));
			}
		}
		/// <summary>
		/// Same flow as CellAddtap, for the right-hand address and its own map link.
		/// </summary>
		async void NewAddtap()
		{
			bool answer = await DisplayAlert("Open Address in Maps?", "", "Yes", "No");
			if (answer)
			{
				Device.OpenUri(new Uri("https://maps.example/southtown-clinic"));
			}
		}
	}
}
