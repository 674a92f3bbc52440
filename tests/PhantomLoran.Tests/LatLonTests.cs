/*
 * Checks that LatLon keeps its values in the unit chosen by the third argument and reads them back
 * in either unit. Values in the stored unit compare exactly, and converted values compare to 9 or
 * 12 decimal places.
 */
using System;
using PhantomLoran;
using Xunit;

public class LatLonTests
{
    [Fact]
    public void ReadsBackEitherUnit()
    {
        var fromRadians = new LatLon(Math.PI, Math.PI / 2, false);
        Assert.Equal(180.0, fromRadians.GetLat_InDegrees(), 9);
        Assert.Equal(90.0, fromRadians.GetLon_InDegrees(), 9);
        Assert.Equal(Math.PI, fromRadians.GetLat_InRadians());

        var fromDegrees = new LatLon(42.5, -71.0, true);
        Assert.Equal(42.5 * Math.PI / 180, fromDegrees.GetLat_InRadians(), 12);
        Assert.Equal(-71.0 * Math.PI / 180, fromDegrees.GetLon_InRadians(), 12);
        Assert.Equal(-71.0, fromDegrees.GetLon_InDegrees());
    }
}
