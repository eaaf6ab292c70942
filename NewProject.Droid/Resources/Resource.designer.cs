// Resource ids as aapt assigns them to the layouts in Resources/layout.
namespace NewProject.Droid
{
	public partial class Resource
	{
		public partial class Layout
		{
			public const int Tabbar = 0x7f030000;
			public const int Toolbar = 0x7f030001;
		}
	}
}
