// Stand-in for the Android and Google Play services bindings the Android head uses: the activity's life,
// toasts (printed) and completed Play tasks. The empty namespaces let the project's own using lines resolve.
using System;

namespace Java.Lang
{
	public class Object
	{
	}
}

namespace Android.App
{
	public class Activity : Android.Content.Context
	{
		internal void Create(Android.OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);
		internal void Stop() => OnStop();

		protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
		{
		}

		protected virtual void OnStop()
		{
		}

		public virtual void OnBackPressed()
		{
		}
	}

	public class Application : Android.Content.Context
	{
		public static Android.Content.Context Context { get; } = new Application();
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}
}

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400,
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}
}

namespace Android.Widget
{
	public enum ToastLength
	{
		Short,
		Long,
	}

	public class Toast
	{
		readonly string text;

		Toast(string text)
		{
			this.text = text;
		}

		public static Toast MakeText(Android.Content.Context context, string text, ToastLength duration) => new Toast(text);

		public void Show() => Console.WriteLine("(toast) " + text);
	}
}

namespace Android.Gms.Tasks
{
	public interface IOnCompleteListener
	{
		void OnComplete(Task task);
	}

	/// <summary>A task that is complete when it is made: the stand-in services answer at once.</summary>
	public class Task : Java.Lang.Object
	{
		public Task(bool isSuccessful)
		{
			IsSuccessful = isSuccessful;
		}

		public bool IsSuccessful { get; }

		public Task AddOnCompleteListener(IOnCompleteListener listener)
		{
			listener.OnComplete(this);
			return this;
		}
	}
}

namespace Android.Runtime
{
}

namespace Android.Views
{
}

namespace Android.Net
{
}
