using DorreTra.Utils;
using Xunit;

namespace DorreTra.Tests
{
    public class ServerSelectionTests
    {
        [Fact]
        public void DistanceIsInStatuteMilesAndZeroForOnePoint()
        {
            Assert.Equal(69.09, ServerSelection.Distance(10, 20, 11, 20), 2);

            // Across these latitudes the cosine of a point with itself rounds above 1 for some of
            // them, where Acos alone would give NaN.
            for (double lat = -90; lat <= 90; lat += 0.37)
            {
                Assert.Equal(0, ServerSelection.Distance(lat, 13.4, lat, 13.4), 3);
            }
        }
    }
}
