/*
 * Converts geo_position values to d_rad_pos and back in seconds mode (0) and
 * hundredths-of-a-minute mode (1), and checks calc_delta_lon. Geo and Text write and read the two
 * 8-byte lat_long fields directly, so the results compare as strings.
 */
using Xunit;

public unsafe class PositionTests
{
    private static geo_position Geo(short latDeg, short latMin, short latThird, char ns, short lonDeg, short lonMin, short lonThird, char we)
    {
        var geo = new geo_position();
        short* p = (short*)&geo;
        // p + 3 is byte 6, the hemisphere letter, and p[4] begins the longitude at offset 8.
        p[0] = latDeg; p[1] = latMin; p[2] = latThird; *(sbyte*)(p + 3) = (sbyte)ns;
        p[4] = lonDeg; p[5] = lonMin; p[6] = lonThird; *(sbyte*)(p + 7) = (sbyte)we;
        return geo;
    }

    private static string Text(geo_position geo)
    {
        short* p = (short*)&geo;
        return string.Format("{0} {1} {2} {3} / {4} {5} {6} {7}", p[0], p[1], p[2], (char)*(sbyte*)(p + 3), p[4], p[5], p[6], (char)*(sbyte*)(p + 7));
    }

    private static double[] ToRadians(geo_position geo, short mode)
    {
        var rad = new d_rad_pos();
        Module1.geo_to_radians_pos(&geo, &rad, mode);
        double* r = (double*)&rad;
        return new[] { r[0], r[1] };
    }

    private static string ToGeo(double lat, double lon, short mode)
    {
        var rad = new d_rad_pos();
        ((double*)&rad)[0] = lat;
        ((double*)&rad)[1] = lon;
        var geo = new geo_position();
        Module1.pos_radians_to_geo(&rad, &geo, mode);
        return Text(geo);
    }

    [Fact]
    public void GeographicToRadiansAndBack()
    {
        // 42°21'30" is 42.358333°, or 0.739292 rad. North and west come out positive, and south
        // and east give the negated values.
        double[] nw = ToRadians(Geo(42, 21, 30, 'N', 71, 3, 30, 'W'), 0);
        Assert.Equal(0.739292, nw[0], 6);
        Assert.Equal(1.240202, nw[1], 6);
        double[] se = ToRadians(Geo(42, 21, 30, 'S', 71, 3, 30, 'E'), 0);
        Assert.Equal(-nw[0], se[0]);
        Assert.Equal(-nw[1], se[1]);

        Assert.Equal("42 21 30 N / 71 3 30 W", ToGeo(nw[0], nw[1], 0));
        Assert.Equal("42 21 30 S / 71 3 30 E", ToGeo(-0.739292, -1.240202, 0));
        // A zero position is expected to come back with the N and W letters.
        Assert.Equal("0 0 0 N / 0 0 0 W", ToGeo(0.0, 0.0, 0));
    }

    [Fact]
    public void HundredthsOfAMinuteMode()
    {
        // 50 hundredths of a minute equal 30 seconds, so both modes should give the same radians.
        double[] rad = ToRadians(Geo(42, 21, 50, 'N', 71, 3, 50, 'W'), 1);
        double[] seconds = ToRadians(Geo(42, 21, 30, 'N', 71, 3, 30, 'W'), 0);
        Assert.Equal(seconds[0], rad[0], 12);
        Assert.Equal(seconds[1], rad[1], 12);
        Assert.Equal("42 21 50 N / 71 3 50 W", ToGeo(rad[0], rad[1], 1));
    }

    [Fact]
    public void RoundingCarriesIntoMinutesAndDegrees()
    {
        // Just below 42°22' and 72°00'
        Assert.Equal("42 22 0 N / 72 0 0 W", ToGeo(0.7394378, 1.2566366, 0));
        // Each coordinate is rounded before it is split. In mode 0, 42.3666...° becomes 152520
        // seconds, which splits into 42°, 22' and 0. In mode 1 the same angle becomes 254200
        // hundredths of a minute.
        Assert.Equal("42 22 0 N / 72 0 0 W", ToGeo(0.7394378, 1.2566366, 1));
    }

    /// <summary>
    /// Only the longitude field (index 1) is set, since the delta reads only longitudes.
    /// </summary>
    private static double DeltaLon(double lon1, double lon2)
    {
        var a = new d_rad_pos();
        var b = new d_rad_pos();
        ((double*)&a)[1] = lon1;
        ((double*)&b)[1] = lon2;
        double delta;
        Module1.calc_delta_lon(&a, &b, &delta);
        return delta;
    }

    [Fact]
    public void DeltaLonFoldsIntoHalfTurn()
    {
        Assert.Equal(0.5, DeltaLon(1.0, 0.5), 12);
        // 3.0 - (-3.0) is 6.0, which is more than π, so the expected value is folded by one full
        // turn to 6 - 2π. The reverse order gives 2π - 6.
        Assert.Equal(6.0 - 2 * System.Math.PI, DeltaLon(3.0, -3.0), 12);
        Assert.Equal(2 * System.Math.PI - 6.0, DeltaLon(-3.0, 3.0), 12);
    }
}
