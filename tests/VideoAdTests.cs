/*
 * Checks that VideoAdHelper has no zone ID until InitVideoAd runs, and that InitVideoAd then sets
 * AdColony's app version, app ID and zone list and makes that zone the helper's.
 */
using Xunit;

namespace Tests {
    public class VideoAdTests {

        [Fact]
        public void InitVideoAdConfiguresAdColonyFromTheShippedSettings() {
            VideoAdHelper helper = new VideoAdHelper();
            Assert.Null(helper.GetZoneID());

            helper.InitVideoAd();
            Assert.Equal("version:1.0", AdColony.AppVersion);
            Assert.Equal("app00000000", AdColony.AppId);
            Assert.Equal(new[] { "vz00000000" }, AdColony.ZoneIds);
            Assert.Equal("vz00000000", helper.GetZoneID());
        }
    }
}
