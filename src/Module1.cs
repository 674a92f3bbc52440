internal partial class Module1 {
    /// <summary>
    /// Each binding in this block calls the C runtime in msvcrt.dll with the cdecl convention.
    /// memset and memcpy take byte counts, and atol and strlen read NUL-terminated byte strings, so
    /// callers must pass terminated buffers.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="fabs", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern double fabs(double x);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="memset", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* memset(void* dest, int c, uint count);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="sin", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern double sin(double x);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="cos", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern double cos(double x);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="acos", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern double acos(double x);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="memcpy", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* memcpy(void* dest, void* src, uint count);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="sqrt", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern double sqrt(double x);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="atan", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern double atan(double x);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="atol", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int atol(sbyte* str);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="strlen", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint strlen(sbyte* str);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="labs", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern int labs(int n);
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint="fmod", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public static extern double fmod(double x, double y);

    /// <summary>
    /// Reinterprets the float's four bytes as a uint and clears bit 31, the IEEE 754 sign bit,
    /// giving the absolute value in place. -0.0 becomes +0.0, and the exponent and mantissa are
    /// untouched.
    /// </summary>
    internal static unsafe void clear_float_sign(float* num) {
        uint* bits = (uint*)num;
        *bits &= 2147483647U;
    }
    
    /// <summary>
    /// Widens to double so the call resolves to the extern cos(double) and not to the float
    /// overload below, which would recurse back here; the result is narrowed back to float.
    /// </summary>
    internal static float cosf(float _X) {
        float result = ((float)(cos(((double)(_X)))));
        return result;
    }
    
    internal static float sinf(float _X) {
        float result = ((float)(sin(((double)(_X)))));
        return result;
    }
    
    /// <summary>
    /// Float overload that forwards to cosf; sin below mirrors it through sinf.
    /// </summary>
    internal static float cos(float _X) {
        float result = cosf(_X);
        return result;
    }
    
    internal static float sin(float _X) {
        float result = sinf(_X);
        return result;
    }
    
    /// <summary>
    /// Maps a pair with 1 &lt;= x &lt; y to consecutive zero-based slots of a packed triangle:
    /// (1,2) gives 0, (1,3) gives 1, (2,3) gives 2 and (1,4) gives 3. For x=2, y=4 the result is 1
    /// + 3*2/2 = 4.
    /// </summary>
    internal static short triangular_index(short x, short y) {
        short result = (short)(x - 1 + (y - 1) * (y - 2) / 2);
        return result;
    }
    
    /// <summary>
    /// Converts the latitude part at offset 0 and the longitude part at offset 8 into the two
    /// doubles of rad, then applies the hemisphere letters stored at bytes 6 and 14. 'S' makes
    /// latitude negative and 'E' makes longitude negative, so north and west stay positive.
    /// </summary>
    internal static unsafe void geo_to_radians_pos(geo_position* geo, d_rad_pos* rad, short mode) {
        lat_long_to_radians(((lat_long*)(geo)), mode, ((double*)(rad)));
        lat_long_to_radians(((lat_long*)((byte*)geo + 8)), mode, ((double*)((byte*)rad + 8)));
        if (*(sbyte*)((byte*)geo + 6) == 'S') {
            *((double*)(rad)) = (-(*((double*)(rad))));
        }
        if (*(sbyte*)((byte*)geo + 14) == 'E') {
            *(double*)((byte*)rad + 8) = -*(double*)((byte*)rad + 8);
        }
    }
    
    /// <summary>
    /// Reduces the longitude difference to [-pi, pi]. fmod keeps the sign of the dividend, so the
    /// raw value lies in (-2pi, 2pi) and one fold is enough. For example, 3.0 - (-3.0) = 6.0 is
    /// above pi and becomes 6.0 - 2pi ≈ -0.283.
    /// </summary>
    internal static unsafe void calc_delta_lon(d_rad_pos* ll_1, d_rad_pos* ll_2, double* p_dist) {
        double delta = fmod(*(double*)((byte*)ll_1 + 8) - *(double*)((byte*)ll_2 + 8), cnst_2_pi_d);
        if (delta > cnst_pi_d)
            delta = delta - cnst_2_pi_d;
        if (delta < -cnst_pi_d) {
            delta = delta + cnst_2_pi_d;
        }
        *p_dist = delta;
    }
    
    /// <summary>
    /// Inverse of geo_to_radians_pos with the same sign convention: zero or positive latitude is
    /// written as 'N' and zero or positive longitude as 'W'. The signed radian value is passed on
    /// to radians_to_lat_long.
    /// </summary>
    internal static unsafe void pos_radians_to_geo(d_rad_pos* p_pos, geo_position* ll, short mode) {
        sbyte latHemisphere;
        if (*((double*)(p_pos)) >= 0)
            latHemisphere = (sbyte)'N';
        else latHemisphere = (sbyte)'S';
        *(sbyte*)((byte*)ll + 6) = latHemisphere;
        radians_to_lat_long(((lat_long*)(ll)), *((double*)(p_pos)), mode);
        sbyte lonHemisphere;
        if (*(double*)((byte*)p_pos + 8) >= 0)
            lonHemisphere = (sbyte)'W';
        else lonHemisphere = (sbyte)'E';
        *(sbyte*)((byte*)ll + 14) = lonHemisphere;
        radians_to_lat_long(((lat_long*)((byte*)ll + 8)), *(double*)((byte*)p_pos + 8), mode);
    }
    
    /// <summary>
    /// Scales each radian double to the integer form, and the cast truncates toward zero.
    /// lrad_to_drad below divides by the same factor, so a round trip loses the fraction that
    /// truncation dropped.
    /// </summary>
    internal static unsafe void drad_to_lrad(d_rad_pos* p_drad, l_rad_pos* p_lrad) {
        *((int*)(p_lrad)) = (int)(*((double*)(p_drad)) * cnst_drad_to_lrad_d);
        *(int*)((byte*)p_lrad + 4) = (int)(*(double*)((byte*)p_drad + 8) * cnst_drad_to_lrad_d);
    }
    
    internal static unsafe void lrad_to_drad(l_rad_pos* p_lrad, d_rad_pos* p_drad) {
        *((double*)(p_drad)) = *((int*)(p_lrad)) / cnst_drad_to_lrad_d;
        *(double*)((byte*)p_drad + 8) = *(int*)((byte*)p_lrad + 4) / cnst_drad_to_lrad_d;
    }
    
    /// <summary>
    /// Packs each 32-bit component into 16 bits: bits 7 to 21 go to bits 0 to 14, and bit 31, the
    /// sign, reaches bit 15 through the shift by 16 and the 32768 mask. The low 7 bits are lost.
    /// </summary>
    internal static unsafe void lrad_to_irad(l_rad_pos* p_lrad, i_rad_pos* p_irad) {
        *(short*)p_irad = (short)((*(int*)p_lrad >> 7) & 32767);
        *(short*)p_irad = (short)(*(short*)p_irad | (short)((*(int*)p_lrad >> 16) & 32768));
        *(short*)((byte*)p_irad + 2) = (short)((*(int*)((byte*)p_lrad + 4) >> 7) & 32767);
        *(short*)((byte*)p_irad + 2) = (short)(*(short*)((byte*)p_irad + 2) | (short)((*(int*)((byte*)p_lrad + 4) >> 16) & 32768));
    }
    
    /// <summary>
    /// Unpacks the 16-bit form: bits 0 to 14 return to bits 7 to 21, and a set bit 15 fills bits 22
    /// to 31 so the value is sign-extended. For -128, the packed 0xFFFF unpacks to 0x3FFF80 OR
    /// 0xFFC00000, which is -128 again.
    /// </summary>
    internal static unsafe void irad_to_lrad(i_rad_pos* p_irad, l_rad_pos* p_lrad) {
        *(int*)p_lrad = (*(short*)p_irad & 32767) << 7;
        if ((*(short*)p_irad & 32768) != 0) {
            *(int*)p_lrad = *(int*)p_lrad | -4194304;
        }
        else {
            *(int*)p_lrad = *(int*)p_lrad & 4194303;
        }
        *(int*)((byte*)p_lrad + 4) = (*(short*)((byte*)p_irad + 2) & 32767) << 7;
        if ((*(short*)((byte*)p_irad + 2) & 32768) != 0) {
            *(int*)((byte*)p_lrad + 4) = *(int*)((byte*)p_lrad + 4) | -4194304;
        }
        else {
            *(int*)((byte*)p_lrad + 4) = *(int*)((byte*)p_lrad + 4) & 4194303;
        }
    }
    
    /// <summary>
    /// Drops the low 16 bits and scales by 3660. It then splits the result into a whole part (lrad
    /// / 65536, truncated toward zero) and a 16-bit fraction, and rounds away from zero when the
    /// fraction is above half.
    /// </summary>
    internal static short lrad_to_deg(int lrad) {
        lrad >>= 16;
        lrad *= 3660;
        short degrees;
        ushort fraction = (ushort)(lrad & 65535);
        degrees = (short)(lrad / 65536);
        // For negative values the low bits hold 65536 minus the fractional magnitude, so negating
        // them recovers that magnitude. For example, -40000 gives fraction 40000, so degrees
        // becomes 0 - 1 = -1.
        if ((lrad & int.MinValue) != 0) {
            fraction = (ushort)(-fraction);
        }
        // Exactly half (32768) is not rounded up. For example, 100000 splits into 1 with fraction
        // 34464, so the result is 2.
        if (fraction > 32768) {
            if ((lrad & int.MinValue) != 0) {
                degrees = (short)(degrees - 1);
            }
            else degrees = (short)(degrees + 1);
        }
        short result = degrees;
        return result;
    }
    
    /// <summary>
    /// Overwrites the first position with the difference. Latitude stays signed, while longitude
    /// becomes the non-negative wrapped distance from lrad_calc_delta_lon.
    /// </summary>
    internal static unsafe void lrad_diff(l_rad_pos* p_lrad1, l_rad_pos* p_lrad2) {
        *((int*)(p_lrad1)) = *((int*)(p_lrad1)) - *((int*)(p_lrad2));
        *(int*)((byte*)p_lrad1 + 4) = lrad_calc_delta_lon(*(int*)((byte*)p_lrad1 + 4), *(int*)((byte*)p_lrad2 + 4));
    }
    
    /// <summary>
    /// Returns the shorter way around the circle: an absolute difference above the pi constant is
    /// replaced by 2pi minus it, so a gap of 1.5pi becomes 0.5pi.
    /// </summary>
    internal static int lrad_calc_delta_lon(int longitude1, int longitude2) {
        int delta = labs(longitude1 - longitude2);
        if (delta > cnst_rad_pi_l) {
            delta = cnst_rad_2_pi_l - delta;
        }
        int result = delta;
        return result;
    }
    
    internal static unsafe void lrad_abs(l_rad_pos* p_lrad) {
        if (*((int*)(p_lrad)) < 0) {
            *((int*)(p_lrad)) = -*((int*)(p_lrad));
        }
        if (*(int*)((byte*)p_lrad + 4) < 0) {
            *(int*)((byte*)p_lrad + 4) = -*(int*)((byte*)p_lrad + 4);
        }
    }
    
    /// <summary>
    /// Leaves the absolute offset of p_cpos from p_wpos in p_rel_pos for the caller. It returns 1
    /// only when neither component shares a bit with the mask; with mask 0xFFFFFC00, offsets 900
    /// and 50 are within, but 1100 is not.
    /// </summary>
    internal static unsafe short is_within_lcl_dist(l_rad_pos* p_cpos, l_rad_pos* p_wpos, l_rad_pos* p_rel_pos, int box_half_side_dist_mask) {
        memcpy(p_rel_pos, p_cpos, (uint)sizeof(l_rad_pos));
        lrad_diff(p_rel_pos, p_wpos);
        lrad_abs(p_rel_pos);
        short within;
        if ((*(int*)p_rel_pos & box_half_side_dist_mask) == 0 && (*(int*)((byte*)p_rel_pos + 4) & box_half_side_dist_mask) == 0)
            within = 1;
        else within = 0;
        short result = within;
        return result;
    }
    
    /// <summary>
    /// Walks back from the last character, replacing each space with NUL until a non-space is met.
    /// An all-space string becomes empty, and an empty string is left as it is.
    /// </summary>
    internal static unsafe void strip_trailing_sp(sbyte* p_str) {
        sbyte* str;
        short length = (short)strlen(p_str);
        if (length != 0) {
            str = p_str + length - 1;
            while (str >= p_str) {
                if (*str == ' ') {
                    *str = 0;
                }
                else {
                    break;
                }
                str = str - 1;
            }
        }
    }
    
    /// <summary>
    /// Writes a NUL at index 8 of the caller's buffer, so the buffer must hold at least nine bytes.
    /// atol then parses at most the five characters starting at index 3.
    /// </summary>
    internal static unsafe short calc_access_code(sbyte* str) {
        *(str + 8) = 0;
        uint number = (uint)(atol(str + 3));
        uint y, x;
        short code;
        // Zero, including text with no leading digits, yields -1.
        if (number == 0U) {
            code = -1;
        }
        else {
            // Worked case: number 1234 gives y = 14, x = 52 and mixed = 728 + 5200 + 14 = 5942.
            // Its last two digits move to the front (4200 + 59), and adding 1913 gives 6172; the
            // final modulo keeps every code within 0 to 9999.
            y = number / 100U + 2U;
            x = number - number / 100U * 100U + 18U;
            uint product = y * x;
            uint mixed = product + x * 100U + y;
            code = (short)((mixed / 100U + (mixed - mixed / 100U * 100U) * 100U + 1913U) % 10000U);
        }
        short result = code;
        return result;
    }
    
    /// <summary>
    /// Turns a value from 0 to 15 into its ASCII hex digit. Values 0 to 9 map to '0' to '9', while
    /// 10 to 15 land past '9' and are shifted by 7 to 'A' to 'F'.
    /// </summary>
    internal static sbyte bin_to_aschex(short c) {
        c += 48;
        int digit;
        if (c > 57) {
            digit = c + 7;
        }
        else digit = c;
        sbyte result = (sbyte)digit;
        return result;
    }
}
