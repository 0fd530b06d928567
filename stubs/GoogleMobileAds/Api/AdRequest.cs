// Stand-in for the ads plugin's ad request: it carries nothing, as no ad network is reached.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
