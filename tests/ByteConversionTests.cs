/*
 * Pins the expected output of the static ByteConversion helpers with xUnit: hex text formatting
 * and parsing, ASCII text, integer packing, joining and reversing arrays, station id encoding and
 * nibble swapping. Several cases fix byte order and the fallback values returned for wrong-length
 * input.
 */
using System;
using Lansano.Library.Component.Utils;
using Xunit;

namespace Lansano.Library.Tests
{
    public class ByteConversionTests
    {
        [Fact]
        public void BytesToHexText()
        {
            Assert.Equal("0x01 0xFF", ByteConversion.HexString(new byte[] { 0x01, 0xFF }));
            Assert.Equal("No valid data recieved", ByteConversion.HexString(null));
            // A single byte is printed without zero padding, unlike the array form.
            Assert.Equal("0x5", ByteConversion.HexString((byte)0x05));
            Assert.Equal("AB 01 ", ByteConversion.HexStringNoX(new byte[] { 0xAB, 0x01 }, true));
            Assert.Equal("AB01", ByteConversion.HexStringNoX(new byte[] { 0xAB, 0x01 }, false));
            // Lower-case digits with no separator.
            Assert.Equal("410a", ByteConversion.HexToAsciiString(new byte[] { 0x41, 0x0A }));
        }

        [Fact]
        public void TextToHexText()
        {
            Assert.Equal("41 42", ByteConversion.AsciiStringToHexString("AB"));
        }

        [Fact]
        public void HexTextToBytes()
        {
            Assert.Equal(new byte[] { 0x01, 0x23 }, ByteConversion.HexStringToBytes("0x1, 0x23"));
            // Each character becomes one byte holding its hex digit value; here the three digits
            // give four bytes, with a leading zero.
            Assert.Equal(new byte[] { 0x0, 0x1, 0xA, 0xB }, ByteConversion.StringToBytes("1AB"));
            Assert.Throws<FormatException>(() => ByteConversion.HexStringToBytes("zz"));
        }

        [Fact]
        public void TextAndBytes()
        {
            Assert.Equal("Hi", ByteConversion.ToString(ByteConversion.GetBytes("Hi")));
            // A character outside ASCII becomes a question mark.
            Assert.Equal(new byte[] { (byte)'?' }, ByteConversion.GetBytes("\u00e9"));
        }

        [Fact]
        public void IntegersToBytes()
        {
            // 0x123456 yields just three bytes, least significant first.
            Assert.Equal(new byte[] { 0x56, 0x34, 0x12 }, ByteConversion.GetBytes(0x123456L));
            // With a length given, the value is zero-padded and written most significant byte
            // first.
            Assert.Equal(new byte[] { 0x00, 0x00, 0x12, 0x34 }, ByteConversion.GetBytes(0x1234L, 4));
        }

        [Fact]
        public void BytesToIntegers()
        {
            // ToLong reads eight bytes most significant first, ToInt below reads least significant
            // first, and wrong-length input gives zero rather than an exception.
            Assert.Equal(0x100000002L, ByteConversion.ToLong(new byte[] { 0, 0, 0, 1, 0, 0, 0, 2 }));
            Assert.Equal(0x100000002L, ByteConversion.ToLong("0x0000000100000002"));
            Assert.Equal(0L, ByteConversion.ToLong(new byte[] { 1, 2 }));
            Assert.Equal(0x1234, ByteConversion.ToInt(new byte[] { 0x34, 0x12 }));
            Assert.Equal(0, ByteConversion.ToInt(new byte[] { 1, 2, 3, 4, 5 }));

            byte[] data = { 0x12, 0x34 };
            // Calling twice and then checking the array shows ToShort leaves its input unchanged.
            Assert.Equal(0x1234, ByteConversion.ToShort(data));
            Assert.Equal(0x1234, ByteConversion.ToShort(data));
            Assert.Equal(new byte[] { 0x12, 0x34 }, data);
            Assert.Equal(0, ByteConversion.ToShort(new byte[] { 1, 2, 3 }));
        }

        [Fact]
        public void JoinAndReverse()
        {
            byte[] data = { 0x01, 0x02 };
            Assert.Equal(new byte[] { 0x01, 0x02, 0x03 }, ByteConversion.JoinBytes(data, (byte)0x03));
            Assert.Equal(new byte[] { 0x01, 0x02, 0x03, 0x04 }, ByteConversion.JoinBytes(data, new byte[] { 0x03, 0x04 }));
            Assert.Equal(new byte[] { 0x01, 0x02, 0x03, 0x04 }, ByteConversion.JoinBytes(data, new byte[] { 0x03 }, new byte[] { 0x04 }));
            // Reverse returns a new array; the original keeps its order.
            Assert.Equal(new byte[] { 0x02, 0x01 }, ByteConversion.Reverse(data));
            Assert.Equal(new byte[] { 0x01, 0x02 }, data);
        }

        [Fact]
        public void StationId()
        {
            // A 14-character id encodes to 11 bytes; 13 characters fail the length check, and a
            // space, which has no 6-bit code, is also rejected.
            Assert.Equal("0x08 0x62 0x8E 0x49 0x66 0x9E 0x8A 0x6A 0xAE 0xCB 0x6E",
                ByteConversion.HexString(ByteConversion.EncodedStationId(ByteConversion.GetBytes("ABCDEFGHIJKLMN"))));
            ArgumentException ex = Assert.Throws<ArgumentException>(() => ByteConversion.EncodedStationId(ByteConversion.GetBytes("ABCDEFGHIJKLM")));
            Assert.Equal("Incorrect station id length", ex.Message);
            Assert.Throws<ArgumentException>(() => ByteConversion.EncodedStationId(ByteConversion.GetBytes("ABCDEFG IJKLMN")));
        }

        [Fact]
        public void NibbleSwap()
        {
            // Swaps the two hex digits within each byte.
            Assert.Equal(0x21, ByteConversion.SwapByteEndianness(0x12));
            Assert.Equal(new byte[] { 0x21, 0xBA }, ByteConversion.SwapByteArrayEndianness(new byte[] { 0x12, 0xAB }));
        }
    }
}
