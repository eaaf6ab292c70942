// Stand-in for Firebase Authentication (a sign-in service): accounts held in memory for the life of the
// process. Its tasks are complete when they are returned; a null or empty email or password is refused with
// an exception, as the real service does.
using System;
using System.Collections.Generic;
using Android.Gms.Tasks;

namespace Firebase.Auth
{
	public class FirebaseAuth
	{
		public static FirebaseAuth Instance { get; } = new FirebaseAuth();

		internal readonly Dictionary<string, FirebaseUser> Accounts = new Dictionary<string, FirebaseUser>();

		public FirebaseUser CurrentUser { get; private set; }

		public System.Threading.Tasks.Task CreateUserWithEmailAndPasswordAsync(string email, string password)
		{
			// Only empty values are refused here, while Firebase also rejects a malformed address
			// and a password shorter than six characters.
			Require(email, password);
			if (Accounts.ContainsKey(email))
				return System.Threading.Tasks.Task.FromException(new InvalidOperationException("Another account already uses " + email + "."));
			CurrentUser = Accounts[email] = new FirebaseUser(Guid.NewGuid().ToString("N"), email, password);
			return System.Threading.Tasks.Task.CompletedTask;
		}

		public Task SignInWithEmailAndPassword(string email, string password)
		{
			Require(email, password);
			if (!Accounts.TryGetValue(email, out var user) || user.Password != password)
				return new Task(false);
			CurrentUser = user;
			return new Task(true);
		}

		public void SignOut() => CurrentUser = null;

		public System.Threading.Tasks.Task SendPasswordResetEmailAsync(string email)
		{
			Require(email, "-");
			if (!Accounts.ContainsKey(email))
				return System.Threading.Tasks.Task.FromException(new InvalidOperationException("There is no account for " + email + "."));
			// Firebase sends a real reset mail, while this stub only prints a line.
			Console.WriteLine("(password reset mail sent) To: " + email);
			return System.Threading.Tasks.Task.CompletedTask;
		}

		static void Require(string email, string password)
		{
			if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
				throw new ArgumentException("An email address and a password are required.");
		}
	}

	public class FirebaseUser : Java.Lang.Object
	{
		internal FirebaseUser(string uid, string email, string password)
		{
			Uid = uid;
			Email = email;
			Password = password;
		}

		public string Uid { get; }
		public string Email { get; private set; }
		internal string Password { get; }

		public System.Threading.Tasks.Task UpdateEmailAsync(string email)
		{
			var accounts = FirebaseAuth.Instance.Accounts;
			if (accounts.ContainsKey(email))
				return System.Threading.Tasks.Task.FromException(new InvalidOperationException("Another account already uses " + email + "."));
			accounts.Remove(Email);
			accounts[email] = this;
			Email = email;
			return System.Threading.Tasks.Task.CompletedTask;
		}
	}
}
