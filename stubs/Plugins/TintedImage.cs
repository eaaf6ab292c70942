// Stand-in for the tinted image plugin (Plugin.CrossPlatformTintedImage): an Image with a tint colour.
using Xamarin.Forms;

namespace Plugin.CrossPlatformTintedImage.Abstractions
{
    public class TintedImage : Image
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(TintedImage), Color.Transparent);

        public Color TintColor
        {
            get { return (Color)GetValue(TintColorProperty); }
            set { SetValue(TintColorProperty, value); }
        }
    }
}
