/*
 * These tests drive the app with text commands and check the screen text each one renders,
 * covering the home message, the assessment gallery and the orthotics order form. Each test
 * creates its own account first, either through Register or straight through FirebaseAuth. Run
 * takes its commands in order and returns the screen that follows the last one, so later calls
 * build on the screen that earlier calls left behind.
 */
using Firebase.Auth;
using Xunit;

namespace NewProject.Tests
{
    public class PractitionerDataTests : AppTest
    {
        [Fact]
        public void HomeReadsThePractitionersMessageAndTheNextHomeShowsIt()
        {
            // The home page shown straight after signing up has no message yet, and only the next
            // visit to Home shows it.
            Assert.DoesNotContain("Message From", Register("alex@example.org", "Alex Doe"));

            Assert.Contains("Message From Dr Jane Hill: Wear your new orthotics for an hour a day this week.", Run("tap Home"));
        }

        [Fact]
        public void HomeShowsNoMessageBlockWithoutAReference()
        {
            Register("noref@example.org");

            // Any account whose data has no message renders a plain home page with no message
            // block.
            var home = Run("tap Home");
            Assert.StartsWith("== HomePage", home);
            Assert.DoesNotContain("Message From", home);
        }

        [Fact]
        public void AssessmentDataShowsOneGalleryPagePerStoredImageInOrder()
        {
            Register("alex@example.org", "Alex Doe");

            var gallery = Run("tap Assessment Data");

            // Each stored image gets its own page, numbered as page n of the total: here 2 images
            // give pages 1 and 2 of 2, in stored order.
            Assert.Contains("-- gallery page 1 of 2 --\n(image https://images.example/alex/left-foot.png)\n" +
                "-- gallery page 2 of 2 --\n(image https://images.example/alex/right-foot.png)", gallery);
        }

        [Fact]
        public void AssessmentDataWithoutImagesSaysSo()
        {
            Register("sam@example.org", "Sam Roe");

            // With no images the gallery still renders a single page, which holds the empty
            // notice.
            Assert.Contains("-- gallery page 1 of 1 --\nNo Assessment Data Available", Run("tap Assessment Data"));
        }

        [Fact]
        public void AnAccountWithoutAPatientRecordSignsInAndHasNoAssessmentData()
        {
            // Creating the account straight through FirebaseAuth leaves it with no patient record,
            // and signing out forces the login through the sign-in form.
            FirebaseAuth.Instance.CreateUserWithEmailAndPasswordAsync("norecord@example.org", "secret12");
            FirebaseAuth.Instance.SignOut();

            Assert.StartsWith("== HomePage", Run("type Email=norecord@example.org", "type Password=secret12", "tap Login"));
            Assert.Contains("-- gallery page 1 of 1 --\nNo Assessment Data Available", Run("tap Assessment Data"));
            Assert.StartsWith("== OrderOrthoticsPage", Run("tap Order Orthotics"));
        }

        [Fact]
        public void AnElevenCharacterNumberComposesTheOrderAndIsKeptForTheNextVisit()
        {
            Register("order@example.org", "Ola Berg");
            Run("tap Order Orthotics");

            // Eleven digits is the only accepted length: the ten-digit and twelve-digit numbers
            // below are both refused.
            var order = Run("type Enter Your Phone Number=01632960001", "tap Request new orthotics by Email");

            Assert.Contains("(mail composed) To: info@clinic.example | Subject: New Orthotics Request", order);
            Assert.Contains("Name: Ola Berg\n Phone: 01632960001", order);
            Assert.Contains("[Enter Your Phone Number: 01632960001]", Run("tap Home", "tap Order Orthotics"));
        }

        [Fact]
        public void APhoneNumberThatIsMissingTooShortOrTooLongIsRefused()
        {
            Register("short@example.org");
            Run("tap Order Orthotics");

            Assert.Contains("!! No Phone Number Entry", Run("tap Request new orthotics by Email"));
            // Each refusal raises an alert, and ok dismisses it before the next attempt.
            Assert.Contains("!! Phone Number too Short", Run("ok", "type Enter Your Phone Number=0163296000", "tap Request new orthotics by Email"));
            Assert.Contains("!! Phone Number too Long", Run("ok", "type Enter Your Phone Number=016329600012", "tap Request new orthotics by Email"));
            Assert.DoesNotContain("mail composed", Run("ok"));
            // A refused number is never stored for the next visit.
            Assert.Null(GlobalItems.PhoneNumber);
        }
    }
}
