/*
 * Checks the 8-bit to 6-bit character lookup with xUnit: single bytes map to fixed codes, a string
 * converts byte by byte, and bytes with no code make Get6BitFrom8Bit throw ArgumentException while
 * NotConvertable reports true for them.
 */
using System;
using Lansano.Library.Component.Utils;
using Xunit;

namespace Lansano.Library.Tests
{
    public class Ascii8BitTo6BitLookupTests
    {
        [Fact]
        public void EightBitToSixBitCodes()
        {
            Ascii8BitTo6BitLookup lookup = new Ascii8BitTo6BitLookup();
            Assert.Equal(0x21, lookup.Get6BitFrom8Bit((byte)'A'));
            Assert.Equal(0x10, lookup.Get6BitFrom8Bit((byte)'0'));
            Assert.Equal(0x20, lookup.Get6BitFrom8Bit((byte)0));
            Assert.Equal(0x3C, lookup.Get6BitFrom8Bit((byte)0xA3));
            Assert.Equal(new byte[] { 0x3A, 0x19, 0x08 }, lookup.Get6BitFrom8Bit(ByteConversion.GetBytes("Z9(")));

            // Space and 0xFF have no 6-bit code, so conversion throws.
            Assert.Throws<ArgumentException>(() => lookup.Get6BitFrom8Bit((byte)' '));
            Assert.Throws<ArgumentException>(() => lookup.Get6BitFrom8Bit((byte)0xFF));
            Assert.True(lookup.NotConvertable(' '));
            Assert.True(lookup.NotConvertable(0xFF));
            Assert.False(lookup.NotConvertable('A'));
        }
    }
}
