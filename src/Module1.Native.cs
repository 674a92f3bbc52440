/// <summary>Geographic position: latitude at offset 0 and longitude at 8, each a lat_long.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct geo_position { }

/// <summary>
/// short degrees at 0, short minutes at 2, short seconds or hundredths of a minute at 4, and the
/// hemisphere letter at 6; byte 7 is unused.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct lat_long { }

/// <summary>Latitude then longitude, doubles, in radians.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct d_rad_pos { }

/// <summary>Latitude then longitude, ints, in lrad (radians scaled by 2^26).</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct l_rad_pos { }

/// <summary>Latitude then longitude, shorts, in irad (lrad &gt;&gt; 7).</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
internal struct i_rad_pos { }

internal partial class Module1 {
    internal const double cnst_pi_d = 3.14159265358979323846;
    internal const double cnst_2_pi_d = 2.0 * cnst_pi_d;
    internal const double cnst_rad_to_deg_d = 180.0 / cnst_pi_d;
    internal const double cnst_deg_to_rad_d = cnst_pi_d / 180.0;
    internal const double cnst_drad_to_lrad_d = 67108864.0;
    internal const int cnst_rad_pi_l = (int)(cnst_pi_d * cnst_drad_to_lrad_d);
    internal const int cnst_rad_2_pi_l = 2 * cnst_rad_pi_l;

    /// <summary>
    /// Mode 0 reads the third field as seconds, mode 1 as hundredths of a minute. The result is a
    /// non-negative magnitude; the caller applies the hemisphere letter.
    /// </summary>
    internal static unsafe void lat_long_to_radians(lat_long* ll, short mode, double* rad) {
        double minutes = *(short*)((byte*)ll + 2);
        if (mode == 0)
            minutes = minutes + *(short*)((byte*)ll + 4) / 60.0;
        else minutes = minutes + *(short*)((byte*)ll + 4) / 100.0;
        *rad = (*(short*)ll + minutes / 60.0) * cnst_deg_to_rad_d;
    }

    /// <summary>
    /// Rounds the magnitude to the nearest unit of the third field before splitting it, so a
    /// rounded-up unit carries into the minutes and degrees. The hemisphere letter is left as it is.
    /// </summary>
    internal static unsafe void radians_to_lat_long(lat_long* ll, double rad, short mode) {
        int units_per_minute;
        if (mode == 0)
            units_per_minute = 60;
        else units_per_minute = 100;
        int units = (int)(fabs(rad) * cnst_rad_to_deg_d * 60.0 * units_per_minute + 0.5);
        *(short*)ll = (short)(units / (60 * units_per_minute));
        *(short*)((byte*)ll + 2) = (short)(units / units_per_minute % 60);
        *(short*)((byte*)ll + 4) = (short)(units % units_per_minute);
    }
}
