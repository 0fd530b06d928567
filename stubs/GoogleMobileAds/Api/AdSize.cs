// Stand-in for the ads plugin's banner size, named by the banner client interface.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public int Width { get; private set; }
        public int Height { get; private set; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
