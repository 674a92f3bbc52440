/*
 * Checks the fixed-point position conversions and the local-area box test. The position structs
 * have no fields, so values are written and read through int, double or short pointers, with index
 * 0 for latitude and index 1 for longitude.
 */
using Xunit;

public unsafe class FixedPointTests
{
    private static l_rad_pos Lrad(int lat, int lon)
    {
        var p = new l_rad_pos();
        ((int*)&p)[0] = lat;
        ((int*)&p)[1] = lon;
        return p;
    }

    [Fact]
    public void DoubleRadiansToLradAndBack()
    {
        var drad = new d_rad_pos();
        ((double*)&drad)[0] = 1.0;
        ((double*)&drad)[1] = -1.0;
        var lrad = new l_rad_pos();
        Module1.drad_to_lrad(&drad, &lrad);
        // One radian scales by 2^26 (cnst_drad_to_lrad_d), so 1.0 becomes 67108864 and -1.0
        // becomes -67108864.
        Assert.Equal(67108864, ((int*)&lrad)[0]);
        Assert.Equal(-67108864, ((int*)&lrad)[1]);

        var back = new d_rad_pos();
        Module1.lrad_to_drad(&lrad, &back);
        Assert.Equal(1.0, ((double*)&back)[0]);
        Assert.Equal(-1.0, ((double*)&back)[1]);
    }

    /// <summary>
    /// Each value is a multiple of 128, so the shift by 7 loses no set bits. For example, 4194176
    /// &gt;&gt; 7 is 32767, the largest short, and -32768 &gt;&gt; 7 is -256.
    /// </summary>
    [Theory]
    [InlineData(32768)]
    [InlineData(4194176)]
    [InlineData(-32768)]
    public void LradSurvivesIradRoundTrip(int value)
    {
        l_rad_pos lrad = Lrad(value, value);
        var irad = new i_rad_pos();
        Module1.lrad_to_irad(&lrad, &irad);
        Assert.Equal(value >> 7, ((short*)&irad)[0]);
        var back = new l_rad_pos();
        Module1.irad_to_lrad(&irad, &back);
        Assert.Equal(value, ((int*)&back)[0]);
        Assert.Equal(value, ((int*)&back)[1]);
    }

    [Fact]
    public void LradToWholeDegrees()
    {
        // 9 << 16 lrad is 0.0087890625 rad, about 0.504 degrees, and is expected to give 1. -(1 <<
        // 16) is about -0.056 degrees and is expected to give 0.
        Assert.Equal(1, Module1.lrad_to_deg(9 << 16));
        Assert.Equal(-1, Module1.lrad_to_deg(-(9 << 16)));
        Assert.Equal(0, Module1.lrad_to_deg(-(1 << 16)));
    }

    /// <summary>
    /// All bits above bit 20 are set and the low 21 are clear; 2^21 is 2097152 lrad.
    /// </summary>
    private const int Mask = -(1 << 21);

    [Fact]
    public void LocalAreaBox()
    {
        l_rad_pos cpos = Lrad(50000000, 100000000);
        l_rad_pos wpos = Lrad(51000000, 98500000);
        var rel = new l_rad_pos();
        // The differences are 1000000 in latitude and 1500000 in longitude, and both are expected
        // in rel as positive values. The center position must come back unchanged.
        Assert.Equal(1, Module1.is_within_lcl_dist(&cpos, &wpos, &rel, Mask));
        Assert.Equal(1000000, ((int*)&rel)[0]);
        Assert.Equal(1500000, ((int*)&rel)[1]);
        Assert.Equal(50000000, ((int*)&cpos)[0]);
        Assert.Equal(100000000, ((int*)&cpos)[1]);

        wpos = Lrad(50000000, 103000000);
        // A 3000000 difference in either coordinate is expected to fail the box test.
        Assert.Equal(0, Module1.is_within_lcl_dist(&cpos, &wpos, &rel, Mask));
        wpos = Lrad(47000000, 100000000);
        Assert.Equal(0, Module1.is_within_lcl_dist(&cpos, &wpos, &rel, Mask));
    }

    [Fact]
    public void LocalAreaBoxAcrossTheSeam()
    {
        // The two longitudes sit on opposite sides of ±π. Their raw difference is close to a full
        // turn, but across the seam they are 1200000 lrad apart. The result is expected in either
        // argument order.
        l_rad_pos cpos = Lrad(0, Module1.cnst_rad_pi_l - 500000);
        l_rad_pos wpos = Lrad(0, -Module1.cnst_rad_pi_l + 700000);
        var rel = new l_rad_pos();
        Assert.Equal(1, Module1.is_within_lcl_dist(&cpos, &wpos, &rel, Mask));
        Assert.Equal(1200000, ((int*)&rel)[1]);
        Assert.Equal(1, Module1.is_within_lcl_dist(&wpos, &cpos, &rel, Mask));
        Assert.Equal(1200000, ((int*)&rel)[1]);
    }
}
