// Stand-in for the Xamarin.Forms Android platform (the renderer): it draws nothing, but does what the platform
// does for the app's code to run: device services, shown pages (IsPlatformEnabled and Appearing), alerts held
// open until the screen answers them, scrolls moved to the asked position, and Application.Properties kept for
// the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static bool IsInitialized { get; private set; }

		public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
		{
			if (IsInitialized)
				return;
			IsInitialized = true;
			Device.PlatformServices = new AndroidPlatformServices();
			Device.Info = new AndroidDeviceInfo();
			Device.SetIdiom(TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, AndroidSystemResources>();
			DependencyService.Register<IDeserializer, AndroidDeserializer>();
			MessagingCenter.Subscribe<Page, AlertArguments>(Platform.Android.FormsAppCompatActivity.Alerts, Page.AlertSignalName,
				(page, alert) => Platform.Android.FormsAppCompatActivity.Alerts.Add(alert));
			Registrar.RegisterAll(new Type[0]);
		}
	}

	class AndroidPlatformServices : IPlatformServices
	{
		public bool IsInvokeRequired => false;
		public string RuntimePlatform => Device.Android;
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		/// <summary>
		/// The action runs at once on the calling thread, while Xamarin.Forms posts it to the
		/// Android main thread to run later.
		/// </summary>
		public void BeginInvokeOnMainThread(Action action) => action();
		public Ticker CreateTicker() => new StoppedTicker();
		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
		public string GetHash(string input) => GetMD5Hash(input);
		public string GetMD5Hash(string input) => string.Concat(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
		/// <summary>
		/// Every named size is 14 here, while Xamarin.Forms returns a different size for each
		/// NamedSize.
		/// </summary>
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
		public Color GetNamedColor(string name) => Color.Default;
		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("no network here");
		public IIsolatedStorageFile GetUserStoreForApplication() => new ImageCache();
		public void OpenUriAction(Uri uri) => Console.WriteLine("(opened) " + uri);
		/// <summary>
		/// This does nothing, so timer callbacks never run, while Xamarin.Forms calls the callback
		/// at each interval until it returns false.
		/// </summary>
		public void StartTimer(TimeSpan interval, Func<bool> callback) { }
		public void QuitApplication() { }
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

		class StoppedTicker : Ticker
		{
			protected override void DisableTimer() { }
			protected override void EnableTimer() { }
		}
	}

	/// <summary>The image cache folder: it stays empty, since no image is downloaded.</summary>
	class ImageCache : IIsolatedStorageFile
	{
		public Task CreateDirectoryAsync(string path) => Task.CompletedTask;
		public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(true);
		public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);
		public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new FileNotFoundException(path);
		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => throw new FileNotFoundException(path);
		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => throw new FileNotFoundException(path);
	}

	class AndroidDeviceInfo : DeviceInfo
	{
		public override Size PixelScreenSize => new Size(1080, 1920);
		public override Size ScaledScreenSize => new Size(360, 640);
		public override double ScalingFactor => 3;
	}

	class AndroidSystemResources : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}

	class AndroidDeserializer : IDeserializer
	{
		/// <summary>
		/// Properties live in a static dictionary and are lost when the process ends, while
		/// Xamarin.Forms writes them to a file in the app's storage.
		/// </summary>
		static IDictionary<string, object> stored = new Dictionary<string, object>();

		public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
			Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(stored));

		public Task SerializePropertiesAsync(IDictionary<string, object> properties)
		{
			stored = new Dictionary<string, object>(properties);
			return Task.CompletedTask;
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : global::Android.App.Activity
	{
		/// <summary>The alerts shown and not yet answered, oldest first.</summary>
		public static List<AlertArguments> Alerts { get; } = new List<AlertArguments>();

		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		Application application;

		protected void LoadApplication(Application application)
		{
			this.application = application;
			application.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(Application.MainPage))
					Show(application.MainPage);
			};
			Show(application.MainPage);
			application.SendStart();
		}

		protected override void OnStop() => application.SendSleep();

		static void Show(Page page)
		{
			Enable(page);
			if (page is MasterDetailPage menu)
			{
				menu.PropertyChanged += (s, e) =>
				{
					if (e.PropertyName == nameof(MasterDetailPage.Detail))
						Show(menu.Detail);
				};
				menu.SendAppearing();
				Show(menu.Master);
				Show(menu.Detail);
				return;
			}
			if (page is NavigationPage navigation)
				Enable(navigation.CurrentPage);
			if (page is CarouselPage carousel)
				Enable(carousel.CurrentPage);
			page.SendAppearing();
		}

		static void Enable(Page page)
		{
			page.IsPlatformEnabled = true;
			if (page is ContentPage)
				foreach (var scroll in page.Descendants().OfType<ScrollView>())
					scroll.ScrollToRequested += (s, e) =>
					{
						scroll.SetScrolledPosition(e.ScrollX, e.ScrollY);
						scroll.SendScrollFinished();
					};
		}
	}
}
