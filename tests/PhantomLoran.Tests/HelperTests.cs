/*
 * Passes NUL-terminated ASCII copies of strings through fixed pointers to the text helpers, and
 * checks the hex digit, float math, sign clearing and triangular_index helpers against fixed
 * values.
 */
using System.Text;
using Xunit;

public unsafe class HelperTests
{
    private static string StripTrailing(string text)
    {
        // The added "\0" gives the helper and new string(sbyte*) an end marker. strip_trailing_sp
        // edits this byte array in place, and the string is read back from it.
        byte[] bytes = Encoding.ASCII.GetBytes(text + "\0");
        fixed (byte* p = bytes)
        {
            Module1.strip_trailing_sp((sbyte*)p);
            return new string((sbyte*)p);
        }
    }

    [Fact]
    public void StripsTrailingSpacesInPlace()
    {
        Assert.Equal("AB C", StripTrailing("AB C   "));
        Assert.Equal("", StripTrailing("    "));
        Assert.Equal("", StripTrailing(""));
    }

    private static short AccessCode(string text)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(text + "\0");
        fixed (byte* p = bytes)
            return Module1.calc_access_code((sbyte*)p);
    }

    [Fact]
    public void AccessCodeOfCharactersThreeToSeven()
    {
        // Both strings hold "12345" at indices 3 to 7 and are expected to give the same code.
        // Letters in those places are expected to give -1.
        Assert.Equal(2056, AccessCode("ABC12345XYZ"));
        Assert.Equal(2056, AccessCode("ABC123459"));
        Assert.Equal(-1, AccessCode("ABCDEFGHI"));
    }

    [Fact]
    public void HexDigits()
    {
        Assert.Equal((sbyte)'0', Module1.bin_to_aschex(0));
        Assert.Equal((sbyte)'9', Module1.bin_to_aschex(9));
        Assert.Equal((sbyte)'A', Module1.bin_to_aschex(10));
        Assert.Equal((sbyte)'F', Module1.bin_to_aschex(15));
    }

    [Fact]
    public void FloatMath()
    {
        Assert.Equal(1.0f, Module1.cosf(0f));
        Assert.Equal(1.0f, Module1.sinf((float)(System.Math.PI / 2)));
        Assert.Equal(0.5f, Module1.cos((float)(System.Math.PI / 3)), 6);
        Assert.Equal(-0.5f, Module1.sin((float)(-System.Math.PI / 6)), 6);

        float value = -2.5f;
        Module1.clear_float_sign(&value);
        Assert.Equal(2.5f, value);
        float negativeZero = -0.0f;
        Module1.clear_float_sign(&negativeZero);
        // -0.0f and 0.0f compare as equal, so the test checks the bit pattern to prove the sign
        // bit was cleared.
        Assert.Equal(0, System.BitConverter.ToInt32(System.BitConverter.GetBytes(negativeZero), 0));

        // The expected indexes are 0 for (1,2), 1 for (1,3) and 2 for (2,3).
        Assert.Equal(0, Module1.triangular_index(1, 2));
        Assert.Equal(1, Module1.triangular_index(1, 3));
        Assert.Equal(2, Module1.triangular_index(2, 3));
    }
}
