// Stand-in for the phone's screen and touch: launches the main activity as Android does, prints what the
// current page shows, and carries out the user's commands, one a line from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Android
{
	/// <summary>
	/// Runs the app as a text console: Main starts the activity marked MainLauncher, found by
	/// reflection, then prints the rendered screen after each command read from standard input. Do
	/// and Render share one list of items, built by walking Application.Current.MainPage: the
	/// detail then the master of a master-detail page, a navigation page's current page, every
	/// carousel child, and a content page's toolbar items and views, skipping hidden views and Grid
	/// rows of zero height. Commands find items by key: a label's first line, a button's text, an
	/// entry's placeholder, an image's file name or a list row's labels. While an alert is open,
	/// type, enter and tap are refused until yes, no or ok answers it.
	/// </summary>
	public class Screen
	{
		global::Android.App.Activity activity;

		public static void Main()
		{
			var screen = new Screen();
			screen.Launch();
			Console.WriteLine(screen.Render());
			string command;
			while ((command = Console.ReadLine()) != null)
			{
				Console.WriteLine("> " + command);
				screen.Do(command);
				Console.WriteLine(screen.Render());
			}
		}

		/// <summary>Starts the activity that the manifest names as the launcher.</summary>
		public void Launch()
		{
			var main = typeof(Screen).Assembly.GetTypes().First(t => t.GetCustomAttribute<global::Android.App.ActivityAttribute>()?.MainLauncher == true);
			activity = (global::Android.App.Activity)Activator.CreateInstance(main);
			activity.Create(null);
		}

		public void Do(string command)
		{
			var parts = command.Trim().Split(new[] { ' ' }, 2);
			var argument = parts.Length > 1 ? parts[1] : "";
			var alerts = FormsAppCompatActivity.Alerts;
			if (alerts.Count > 0 && (parts[0] == "type" || parts[0] == "enter" || parts[0] == "tap"))
			{
				Console.WriteLine("(answer the alert first)");
				return;
			}
			switch (parts[0])
			{
				case "type":
					var split = argument.IndexOf('=');
					Find(argument.Substring(0, Math.Max(split, 0)), item => item.Entry != null)?.Entry.SetValue(Entry.TextProperty, argument.Substring(split + 1));
					break;
				case "enter":
					Find(argument, item => item.Entry != null)?.Entry.SendCompleted();
					break;
				case "tap":
					Find(argument, item => item.Tap != null)?.Tap();
					break;
				case "yes":
				case "no":
				case "ok":
					if (alerts.Count == 0)
					{
						Console.WriteLine("(no alert is open)");
						break;
					}
					var alert = alerts[0];
					alerts.RemoveAt(0);
					alert.SetResult(parts[0] == "yes" && alert.Accept != null);
					break;
				case "back":
					activity.OnBackPressed();
					break;
				case "offline":
				case "online":
					CrossConnectivity.Current.IsConnected = parts[0] == "online";
					break;
				case "restart":
					activity.Stop();
					Launch();
					break;
				default:
					Console.WriteLine("(commands: type <placeholder>=<text>, enter <placeholder>, tap <text>, yes, no, ok, back, offline, online, restart)");
					break;
			}
		}

		/// <summary>What the screen shows now, a line for each thing on it, then the open alert.</summary>
		public string Render()
		{
			var lines = Items().Select(item => item.Line).ToList();
			var alert = FormsAppCompatActivity.Alerts.FirstOrDefault();
			if (alert != null)
				lines.Add("!! " + alert.Title + (string.IsNullOrEmpty(alert.Message) ? "" : " - " + alert.Message) + " [" + (alert.Accept == null ? "" : alert.Accept + "/") + alert.Cancel + "]");
			return string.Join("\n", lines);
		}

		class Item
		{
			public string Line;
			public string Key;
			public Action Tap;
			public Entry Entry;
		}

		Item Find(string key, Func<Item, bool> usable)
		{
			var found = Items().FirstOrDefault(item => item.Key == key && usable(item));
			if (found == null)
				Console.WriteLine("(nothing like that on the screen: " + key + ")");
			return found;
		}

		List<Item> Items()
		{
			var items = new List<Item>();
			AddPage(Application.Current.MainPage, items);
			return items;
		}

		static void AddPage(Page page, List<Item> items)
		{
			switch (page)
			{
				case MasterDetailPage menu:
					AddPage(menu.Detail, items);
					items.Add(new Item { Line = "-- menu --" });
					AddPage(menu.Master, items);
					break;
				case NavigationPage navigation:
					AddPage(navigation.CurrentPage, items);
					break;
				case CarouselPage carousel:
					for (var i = 0; i < carousel.Children.Count; i++)
					{
						items.Add(new Item { Line = "-- gallery page " + (i + 1) + " of " + carousel.Children.Count + " --" });
						AddView(carousel.Children[i].Content, items);
					}
					break;
				case ContentPage content:
					items.Add(new Item { Line = "== " + page.GetType().Name + " (background " + page.BackgroundColor.ToHex() + ") ==" });
					foreach (var tool in page.ToolbarItems)
					{
						var name = Name(tool.IconImageSource);
						items.Add(new Item { Line = "(toolbar " + name + ")", Key = name, Tap = ((IMenuItemController)tool).Activate });
					}
					AddView(content.Content, items);
					break;
			}
		}

		static void AddView(Element element, List<Item> items)
		{
			if (element == null || element is VisualElement visual && !visual.IsVisible)
				return;
			switch (element)
			{
				case Label label:
					var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(span => span.Text)) : label.Text;
					items.Add(new Item { Line = text, Key = text?.Split('\n')[0].Trim(), Tap = Tapper(label) });
					break;
				case Button button:
					items.Add(new Item { Line = "[" + button.Text.Trim() + "]", Key = button.Text.Trim(), Tap = button.SendClicked });
					break;
				case Entry entry:
					var shown = entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text;
					items.Add(new Item { Line = "[" + entry.Placeholder + ": " + shown + "]", Key = entry.Placeholder, Entry = entry });
					break;
				case Image image:
					var name = Name(image.Source);
					items.Add(new Item { Line = "(image " + name + ")", Key = name, Tap = Tapper(image) });
					break;
				case WebView web:
					items.Add(new Item { Line = "(web view " + ((UrlWebViewSource)web.Source).Url + ")" });
					break;
				case ActivityIndicator _:
					items.Add(new Item { Line = "(loading)" });
					break;
				case ListView list:
					foreach (var row in list.ItemsSource)
					{
						var cell = (ViewCell)list.ItemTemplate.CreateContent();
						cell.BindingContext = row;
						var title = string.Join(" ", cell.View.Descendants().OfType<Label>().Select(l => l.Text));
						items.Add(new Item { Line = "> " + title, Key = title, Tap = () => list.SelectedItem = row });
					}
					break;
				default:
					foreach (var child in ((IElementController)element).LogicalChildren)
						if (!(element is Grid grid && grid.RowDefinitions.Count > Grid.GetRow(child) && grid.RowDefinitions[Grid.GetRow(child)].Height.Equals(new GridLength(0))))
							AddView(child, items);
					break;
			}
		}

		static string Name(ImageSource source) =>
			source is FileImageSource file ? Path.GetFileNameWithoutExtension(file.File) : (source as UriImageSource)?.Uri.ToString();

		static Action Tapper(View view)
		{
			for (var owner = view; owner != null; owner = owner.Parent as View)
			{
				var tap = owner.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
				if (tap != null)
					return () => tap.SendTapped(owner);
			}
			return null;
		}
	}
}
