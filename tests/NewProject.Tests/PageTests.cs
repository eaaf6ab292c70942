/*
 * Opens each menu row and page action through Screen's text commands and checks the page header,
 * the shown text, and the side effects that the stubs print, such as "(opened)", "(mail composed)"
 * and "(shared)" lines. Each test registers its own address first, which leaves the app on
 * HomePage with the menu. One test lays out the services page itself, so that a scroll position
 * can be compared.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace NewProject.Tests
{
    public class PageTests : AppTest
    {
        [Fact]
        public void EachMenuRowOpensItsPage()
        {
            Register("menu@example.org");

            Assert.StartsWith("== HomePage", Run("tap Home"));
            // Only the message is checked, which the page shows for an account with no assessment
            // data, not the page header.
            Assert.Contains("No Assessment Data Available", Run("tap Assessment Data"));
            Assert.StartsWith("== ReferPage", Run("tap Refer Friend"));
            Assert.StartsWith("== ServicesPage", Run("tap Our Services"));
            Assert.StartsWith("== OrderOrthoticsPage", Run("tap Order Orthotics"));
            Assert.StartsWith("== OrthoticsInsurancePage", Run("tap Orthotic Insurance"));
            Assert.StartsWith("== ContactPage", Run("tap Contact Us"));
            Assert.StartsWith("== SettingsPage", Run("tap Settings"));
        }

        [Fact]
        public void HomeActionsOpenContactSettingsAndTheSocialLinks()
        {
            Register("home@example.org");

            Assert.StartsWith("== ContactPage", Run("tap Need an appointment? Contact Us!"));
            // "settingsWhite" is the file name, without its extension, of a toolbar item's icon,
            // which Screen uses as that item's key. "tap Home" first returns to the home page.
            Assert.StartsWith("== SettingsPage", Run("tap Home", "tap settingsWhite"));
            // The three taps run in one Run, so the three opened links must appear in this order,
            // one a line.
            var links = Run("tap Home", "tap facebook", "tap twitter", "tap youtube");
            Assert.Contains("(opened) fb://page/000000000000000\n(opened) https://twitter.com/ExampleClinic\n" +
                "(opened) https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID", links);
        }

        [Fact]
        public void ReferByEmailNeedsAnAddressThenMailsTheFriend()
        {
            Register("refer@example.org");
            Run("tap Refer Friend");

            // "Refer by Email" reveals the email entry and Send button, and Send with the entry
            // empty gives the alert.
            Assert.Contains("!! No Email Entered", Run("tap Refer by Email", "tap Send"));
            var mail = Run("ok", "type Enter Friends Email...=bob@example.org", "tap Send");
            Assert.Contains("(mail composed) To: bob@example.org | Subject: Midanor Referral\nDealing with annoying pain?", mail);
            Assert.Contains("[Refer by Email]", mail);
            // After sending, the email entry is hidden again and the "Refer by Email" button is
            // shown.
            Assert.DoesNotContain("Enter Friends Email", mail);
        }

        [Fact]
        public void ReferByTextMessageAndShareSendTheReferralText()
        {
            Register("share@example.org");
            Run("tap Refer Friend");

            // The text message has no recipient, so "To: " is followed at once by the line break.
            // Its text has "pain ?" with a space, unlike the mail body.
            Assert.Contains("(text message composed) To: \nDealing with annoying pain ?", Run("tap Refer by Text Message"));
            Assert.Contains("(shared) Check Out Midanor!\nDealing with annoying pain ?", Run("tap Share on Social Media"));
        }

        [Fact]
        public void AServiceHeadingShowsAndHidesItsTextColoursItsBarAndScrollsItToTheTop()
        {
            Register("services@example.org");
            Run("tap Our Services");
            // The bar is the StackLayout that holds the Physiotherapy heading, and its background
            // colour is checked below.
            var bar = (StackLayout)Find<Label>(label => label.Text == "Physiotherapy").Parent;
            // As the platform does, the page is laid out on the 360 x 640 screen.
            var scroll = Find<ScrollView>(view => true);
            var services = (Page)scroll.Parent;
            foreach (var view in services.Descendants().OfType<VisualElement>())
                view.IsPlatformEnabled = true;
            services.Layout(new Rectangle(0, 0, 360, 640));

            Assert.Contains("Physiotherapy is the art and science", Run("tap Physiotherapy"));
            Assert.Equal(Application.Current.Resources["primaryColor"], bar.BackgroundColor);
            // The ScrollToRequested handler set up in Enable moves the scroll straight to the
            // asked place, so ScrollY must equal the position that brings the bar to the top.
            Assert.Equal(scroll.GetScrollPositionForElement(bar, ScrollToPosition.Start).Y, scroll.ScrollY);
            // Opening a second heading leaves the first one open, so both texts show.
            var both = Run("tap Sports Injuries");
            Assert.Contains("Physiotherapy is the art and science", both);
            Assert.Contains("We can help you now with your sports injury!", both);

            // A second tap on the same heading hides its text and gives the bar the secondary
            // colour again.
            Assert.DoesNotContain("Physiotherapy is the art and science", Run("tap Physiotherapy"));
            Assert.Equal(Application.Current.Resources["secondaryColor"], bar.BackgroundColor);
            Assert.StartsWith("== ContactPage", Run("tap Looking to book? Give us a call or email us here."));
        }

        [Fact]
        public void EachInsurancePlanOpensItsPdfThroughTheViewer()
        {
            Register("insurance@example.org");
            // The PDF address is escaped into the viewer's url parameter, so escapes already in it
            // are escaped again, and "%20" in a file name becomes "%2520".
            const string viewer = "(web view http://docs.google.com/viewer?url=https%3A%2F%2Ffirebasestorage.googleapis.com%2Fv0%2Fb%2FYOUR_FIREBASE_BUCKET%2Fo%2FInsurance%252F";

            Assert.Contains(viewer + "OSP%2520Terms.pdf%3Falt%3Dmedia%26token%3DYOUR_FIREBASE_TOKEN)", Run("tap Orthotic Insurance", "tap Orthotics Support Plan"));
            Assert.Contains(viewer + "ORRP%2520Terms.pdf%3Falt%3Dmedia%26token%3DYOUR_FIREBASE_TOKEN)", Run("tap Orthotic Insurance", "tap Orthotics & Review Payment Plan"));
        }

        [Fact]
        public void ContactButtonsOpenTheirLinksAndAnAddressOpensTheMapOnlyOnYes()
        {
            Register("contact@example.org");
            Run("tap Contact Us");

            Assert.Contains("(opened) tel:01632960000", Run("tap Call Us"));
            Assert.Contains("(opened) mailto:info@clinic.example", Run("tap Email Us"));
            Assert.Contains("(opened) mailto:tech@clinic.example", Run("tap App Issues? Email the App Team"));
            // Tapping an address label asks first, and only "yes" opens the map link.
            Assert.Contains("!! Open Address in Maps?", Run("tap Northtown Clinic"));
            Assert.Contains("(opened) https://maps.example/northtown-clinic", Run("yes"));
            // Answering "no" for the other address must print no "(opened)" line at all.
            Assert.DoesNotContain("(opened)", Run("tap Southtown Clinic", "no"));
        }

        [Fact]
        public void TheThemeSwitchesToDarkStaysAfterARelaunchAndSwitchesBack()
        {
            Register("theme@example.org");
            Run("tap Settings");

            // The header shows the page background as ARGB hex. After "restart" the dark value
            // must still hold, so the choice is kept in state that outlives the activity.
            Assert.Contains("== SettingsPage (background #FF323232) ==", Run("tap Change Theme to Dark"));
            Assert.StartsWith("== HomePage (background #FF323232) ==", Run("restart"));
            Assert.Contains("[Change Theme to Light]", Run("tap Settings"));
            Assert.Contains("== SettingsPage (background #FFFAFAFA) ==", Run("tap Change Theme to Light"));
            // Switching back to light must also survive a relaunch, which brings the light
            // background to HomePage.
            Assert.StartsWith("== HomePage (background #FFFAFAFA) ==", Run("restart"));
        }
    }
}
