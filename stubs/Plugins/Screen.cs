// Stand-in for the XamJam Screen plugin (Plugin.XamJam.Screen): the size of a phone screen.
namespace Plugin.XamJam.Screen
{
    public static class CrossScreen
    {
        public static ScreenImplementation Current { get; } = new ScreenImplementation();
    }

    public class ScreenImplementation
    {
        public Xamarin.Forms.Size Size { get; } = new Xamarin.Forms.Size(360, 640);
    }
}
