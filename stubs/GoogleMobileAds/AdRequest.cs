// Stand-in for the Google Mobile Ads SDK's ad request: keeps the test devices and extras to print.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        internal readonly List<string> TestDevices = new List<string>();
        internal readonly List<KeyValuePair<string, string>> Extras = new List<KeyValuePair<string, string>>();

        private AdRequest()
        {
        }

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.TestDevices.Add(deviceId);
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.Extras.Add(new KeyValuePair<string, string>(key, value));
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }
}
