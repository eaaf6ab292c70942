using Firebase.Auth;
using Firebase.Database;
using Xunit;

namespace NewProject.Tests
{
    public class AccountTests : AppTest
    {
        [Fact]
        public void ReturnInPasswordWithTheRightPasswordOpensTheMenuOnHome()
        {
            Register("signin@example.org");
            Run("tap LOGOUT", "yes");

            // The right password is secret12, the one Register is expected to use. Pressing
            // "enter" on the Password entry raises Completed instead of tapping Login, so this
            // test covers the Return key path.
            var screen = Run("type Email=signin@example.org", "type Password=secret12", "enter Password");

            // The HomePage header comes first because Render lists the menu page's Detail before
            // the "-- menu --" marker and its Master.
            Assert.StartsWith("== HomePage", screen);
            Assert.Contains("-- menu --", screen);
            Assert.Equal("signin@example.org", FirebaseAuth.Instance.CurrentUser.Email);
        }

        [Fact]
        public void LoginIsRefusedForAWrongPasswordEmptyFieldsAndNoConnection()
        {
            Register("refused@example.org");
            Run("tap LOGOUT", "yes");

            // With both fields empty, the toast carries the message that FirebaseAuth.Require
            // throws for an empty email or password.
            Assert.Contains("(toast) An email address and a password are required.", Run("tap Login"));
            // The account exists but the password differs, so SignInWithEmailAndPassword does not
            // sign in and the screen stays on MainPage.
            Assert.Contains("(toast) Authentication failed.", Run("type Email=refused@example.org", "type Password=secret99", "tap Login"));
            Assert.StartsWith("== MainPage", Screen.Render());

            // The Email field keeps the address typed above, so only the password is corrected.
            // "offline" sets CrossConnectivity.Current.IsConnected to false, so even the right
            // password gives the alert and no signed-in user.
            var offline = Run("type Password=secret12", "offline", "tap Login");
            Assert.Contains("!! No Internet Connection", offline);
            Assert.Null(FirebaseAuth.Instance.CurrentUser);
        }

        [Fact]
        public void ForgotPasswordNeedsAnEmailAndSendsOnlyOnYes()
        {
            Register("forgot@example.org");
            Run("tap LOGOUT", "yes");

            // The email field is empty here, so the app asks for an address before it offers to
            // send anything.
            Assert.Contains("!! No Email Input", Run("tap Forgot Password?"));
            Run("ok", "type Email=forgot@example.org");
            Assert.Contains("!! Send Password Reset Email to forgot@example.org?", Run("tap Forgot Password?"));
            // Answering "no" completes the alert with false, so the line printed by
            // SendPasswordResetEmailAsync must not appear.
            Assert.DoesNotContain("reset mail sent", Run("no"));

            var sent = Run("tap Forgot Password?", "yes");
            Assert.Contains("(password reset mail sent) To: forgot@example.org", sent);
            Assert.Contains("(toast) Reset Email Sent", sent);
        }

        [Fact]
        public void RegisteringCreatesTheAccountStoresTheProfileAndOpensTheMenu()
        {
            var screen = Register("new@example.org", "Nia Wood");

            Assert.Contains("(toast) User Registered", screen);
            Assert.StartsWith("== HomePage", Screen.Render());
            // The profile is read back under users/patients/<Uid>. Each account gets a fresh Uid
            // from Guid.NewGuid in "N" format, 32 hex digits.
            var patient = FirebaseDatabase.Instance.Reference.Child("users/patients/" + FirebaseAuth.Instance.CurrentUser.Uid);
            Assert.Equal("Nia Wood", Value(patient.Child("username")));
            Assert.Equal("new@example.org", Value(patient.Child("email")));
            Assert.Equal("Nia Wood", GlobalItems.UserName);
        }

        [Fact]
        public void RegisteringIsRefusedForMissingFieldsMismatchNoConnectionAndAnAddressInUseAndSignInGoesBack()
        {
            // The four fields are filled first, and the retyped password is left out, so the first
            // Sign Up gives the input error.
            Run("tap Don't have an account? Register", "type Name (e.g. John Smith)=Ola", "type Email=refuse@example.org", "type Password=secret12");
            Assert.Contains("!! Input Error", Run("tap Sign Up"));
            Assert.Contains("!! Password Match Error", Run("ok", "type Retype Password=secret13", "tap Sign Up"));
            // "enter" on the last entry takes the same path as Sign Up. The offline state lasts
            // across Runs, so "online" is needed before Register further down.
            Assert.Contains("!! No Internet Connection", Run("ok", "type Retype Password=secret12", "offline", "enter Retype Password"));
            Assert.Null(FirebaseAuth.Instance.CurrentUser);

            Assert.StartsWith("== MainPage", Run("ok", "tap Already Registered? Sign In"));

            Run("online");
            Register("inuse@example.org");
            Run("tap LOGOUT", "yes");
            // The second registration with the same address gets a faulted task from
            // CreateUserWithEmailAndPasswordAsync. Its message is shown in the toast, and the user
            // stays signed out after the logout above.
            var taken = Register("inuse@example.org", "Eve Hart");
            Assert.Contains("(toast) Sign Up failed - Another account already uses inuse@example.org.", taken);
            Assert.DoesNotContain("User Registered", taken);
            Assert.Null(FirebaseAuth.Instance.CurrentUser);
        }

        [Fact]
        public void ARelaunchOpensTheMenuWhileSignedInAndTheSignInPageAfterLogout()
        {
            Register("stay@example.org");

            // "restart" stops the activity, which sends Sleep, and launches it again in the same
            // process. CurrentUser survives because FirebaseAuth.Instance is static, so the app
            // opens HomePage.
            Assert.StartsWith("== HomePage", Run("restart"));
            Run("tap LOGOUT", "yes");
            Assert.StartsWith("== MainPage", Run("restart"));
        }

        [Fact]
        public void LogoutAsksThenSignsOutAndClearsTheCachedValues()
        {
            Register("alex@example.org", "Alex Doe");
            Run("tap Home");
            // The phone number is set directly, so the test can check that logout clears it even
            // though no page filled it.
            GlobalItems.PhoneNumber = "01632960001";

            Assert.Contains("!! Logout", Run("tap LOGOUT"));
            // Answering "no" to the Logout alert keeps the user signed in and the HomePage shown.
            Assert.StartsWith("== HomePage", Run("no"));
            Assert.NotNull(FirebaseAuth.Instance.CurrentUser);

            Assert.StartsWith("== MainPage", Run("tap LOGOUT", "yes"));
            Assert.Null(FirebaseAuth.Instance.CurrentUser);
            Assert.Null(GlobalItems.UserName);
            Assert.Null(GlobalItems.PhoneNumber);
            Assert.Null(GlobalItems.PracName);
            Assert.Null(GlobalItems.Message);
        }

        [Fact]
        public void ChangePasswordSendsTheResetMailToTheSignedInAddressOnYes()
        {
            Register("change@example.org");
            Run("tap Settings");

            Assert.DoesNotContain("reset mail sent", Run("tap Change Password", "no"));
            Assert.Contains("(password reset mail sent) To: change@example.org", Run("tap Change Password", "yes"));
        }

        [Fact]
        public void ChangeEmailNeedsAnAddressAndIsRefusedForOneInUse()
        {
            Register("taken@example.org");
            Run("tap LOGOUT", "yes");
            Register("mover@example.org");
            Run("tap Settings", "tap Change Email");

            Assert.Contains("!! No Email Entry", Run("tap Update"));
            // After the alert is answered, the email entry is still shown, empty, as
            // "[placeholder: ]".
            Assert.Contains("[Enter Email...: ]", Run("ok"));
            // UpdateEmailAsync faults when the new address is already a key in Accounts, and the
            // app shows that message.
            Assert.Contains("(toast) Another account already uses taken@example.org.", Run("type Enter Email...=taken@example.org", "tap Update"));

            // Change Email is tapped again to reopen the entry. After a successful update, the
            // entry is hidden.
            var moved = Run("tap Change Email", "type Enter Email...=moved@example.org", "tap Update");
            Assert.Contains("(toast) Email Updated", moved);
            Assert.DoesNotContain("Enter Email...", moved);
            Assert.Equal("moved@example.org", FirebaseAuth.Instance.CurrentUser.Email);
        }

        static object Value(DatabaseReference reference)
        {
            var listener = new Listener();
            reference.AddListenerForSingleValueEvent(listener);
            return listener.Value;
        }

        class Listener : Java.Lang.Object, IValueEventListener
        {
            public object Value;
            public void OnCancelled(DatabaseError error) { }
            public void OnDataChange(DataSnapshot snapshot) => Value = snapshot.GetValue(true);
        }
    }
}
