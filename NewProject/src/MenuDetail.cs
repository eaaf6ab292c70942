/*
 * Builds the master-detail shell: a menu page as master, and as detail a navigation page that
 * starts at HomePage. Choosing a menu item replaces the detail with a new navigation page around a
 * fresh instance of that item's page type, then closes the menu. ShadowEffect carries shadow
 * settings to a platform effect looked up by name.
 */
using System;

using Xamarin.Forms;

namespace NewProject
{
	public class MenuDetail : MasterDetailPage
	{
		MenuContent masterPage;
		public Page NaviPage { get; private set; }

		Color backgroundColor = (Color)Application.Current.Resources["backgroundColor"];
		Color buttonColor = (Color)Application.Current.Resources["buttonColor"];
		Color primaryColor = (Color)Application.Current.Resources["primaryColor"];
		Color secondaryColor = (Color)Application.Current.Resources["secondaryColor"];
		Color shadowColor = (Color)Application.Current.Resources["shadowColor"];

		Color barColor = (Color)Application.Current.Resources["barColor"];
		Color barTextColor = (Color)Application.Current.Resources["barTextColor"];


		public MenuDetail()
		{
			masterPage = new MenuContent();
			NaviPage = new NavigationPage(new HomePage())
			{
				BarBackgroundColor = barColor,
				BarTextColor = barTextColor
			};
			Master = masterPage;
			Detail = NaviPage;
			masterPage.Appearing += HandleAppearing;
			var toolbarItem = new ToolbarItem { Icon = "logo.png", Order = ToolbarItemOrder.Secondary };
			ToolbarItems.Add(toolbarItem);

			masterPage.ListView.ItemSelected += OnItemSelected;

			
		}

		void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var item = e.SelectedItem as MasterPageItem;
			if (item != null)
			{
				// Activator needs TargetType to be a Page with a public parameterless constructor.
				// Each selection builds a new page, so nothing carries over from an earlier visit.
				Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType))
				{
					BarBackgroundColor = barColor,
					BarTextColor = barTextColor
				};
				Detail.Effects.Add(new ShadowEffect { Radius = 50, DistanceX = -5, DistanceY = 0, Color = shadowColor });
				// Clearing the selection lets the same item be chosen again. It raises
				// ItemSelected with null, which the check above ignores.
				masterPage.ListView.SelectedItem = null;
				IsPresented = false;
			}
		}

		void HandleAppearing(object sender, System.EventArgs e)
		{
			// A Detail gets its shadow once, on the first appearance of the menu that shows it.
			if (Detail.Effects.Count == 0)
				Detail.Effects.Add (new ShadowEffect { Radius = 50, DistanceX = -5, DistanceY = 0, Color = shadowColor });
		}
	}

	public class ShadowEffect : RoutingEffect
	{
		public float Radius { get; set; }
		public Color Color { get; set; }
		public float DistanceX { get; set; }
		public float DistanceY { get; set; }

		/// <summary>
		/// The platform side must register an effect under this name for these properties to have
		/// any effect.
		/// </summary>
		public ShadowEffect() : base("NewProject.PanelShadowEffect")
		{

		}
	}
}
