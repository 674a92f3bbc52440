/*
 * Builds one LatLon from degrees and one from radians and prints each in the other unit, prints a
 * LoranTD built from four values and one built with none, and creates a PhantomLoranInterface.
 */
using System;
using PhantomLoran;

internal static class Program
{
    private static void Main()
    {
        // The third argument true marks the two values as degrees, and false marks them as
        // radians.
        var fromDegrees = new LatLon(42.5, -71.0, true);
        Console.WriteLine("42.5, -71 degrees = {0:F6}, {1:F6} rad", fromDegrees.GetLat_InRadians(), fromDegrees.GetLon_InRadians());
        var fromRadians = new LatLon(0.5, 1.0, false);
        Console.WriteLine("0.5, 1 rad = {0:F6}, {1:F6} degrees", fromRadians.GetLat_InDegrees(), fromRadians.GetLon_InDegrees());

        var tds = new LoranTD(13796.5, 25622.1, 42134.7, 60412.3);
        Console.WriteLine("TDs: {0} {1} {2} {3}", tds.TD0, tds.TD1, tds.TD2, tds.TD3);
        var empty = new LoranTD();
        Console.WriteLine("Empty TDs: {0} {1} {2} {3}", empty.TD0, empty.TD1, empty.TD2, empty.TD3);

        var loran = new PhantomLoranInterface();
        Console.WriteLine("Created {0}", loran.GetType().Name);
    }
}
