/*
 * Static helpers that turn bytes into hex text and back, build and read multi-byte integers, join
 * and reverse arrays, and pack a 14-byte station id into 11 bytes of 6-bit codes. None of the
 * methods keeps state, and none writes into an input array; array results are new arrays.
 * GetBytes(long, int) builds on GetBytes(long) and Reverse, ToLong builds on Reverse and ToInt,
 * ToLong(string) builds on HexStringToBytes, and EncodedStationId builds on the
 * Ascii8BitTo6BitLookup table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lansano.Library.Component.Utils
{
    public static class ByteConversion
    {
        
        /// <summary>
        /// Formats each byte as 0x plus two uppercase digits, separated by single spaces, so {0x0A,
        /// 0xFF} gives "0x0A 0xFF". An empty array gives an empty string, and null gives the fixed
        /// message text instead of throwing.
        /// </summary>
        public static string HexString(byte[] data)
        {

            string str = "";
            bool firstOne = true;

            if (data != null)
            {

                foreach (byte b in data)
                {
                    if (firstOne)
                    {
                        str += "0x";
                        firstOne = false;
                    }
                    else
                    {
                        str += " 0x";
                    }

                    str += b.ToString("X2");
                }
            }
            else
            {
                str = "No valid data recieved";
            }

            return str;
        }

        /// <summary>
        /// Writes each character's code as at least two lowercase hex digits with a space between,
        /// so "Ab" gives "41 62". Codes above 0xFF take more digits, because x2 is only a minimum
        /// width.
        /// </summary>
        public static string AsciiStringToHexString(string asciiString)
        {
            string hex = string.Empty;
            foreach (char c in asciiString)
            {
                int tmp = c;
                hex += string.Format("{0:x2} ", tmp);
            }
            return hex.Trim();
        }

        /// <summary>
        /// Produces hex text rather than characters: each byte becomes two lowercase digits with no
        /// separator, so {0x0A, 0xFF} gives "0aff".
        /// </summary>
        public static string HexToAsciiString(byte[] input)
        { 
         string ascii = string.Empty; 

         for (int i = 0; i <= input.GetUpperBound(0); i++)
         { 
          int value = input[i];
          ascii += value.ToString("x").PadLeft(2, '0'); 
         } 
         return ascii; 
        } 

        /// <summary>
        /// Writes uppercase, zero-padded pairs with no 0x prefix. When spaces is set, every pair is
        /// followed by a space, the last one included, so {0x0A, 0xFF} gives "0A FF ".
        /// </summary>
        public static string HexStringNoX(byte[] data, bool spaces)
        {

            string str = "";
            if (data != null)
            {
                foreach (byte b in data)
                {
                    str += b.ToString("X").PadLeft(2, '0');

                    if (spaces)
                    {
                        str += " ";
                    }
                }
            }
            else
            {
                str = "No valid data recieved";
            }

            return str;
        }

        /// <summary>
        /// There is no zero padding here, so 0x05 gives "0x5" and 0xAB gives "0xAB".
        /// </summary>
        public static string HexString(byte data)
        {
            string str = "";
            str += "0x";
            str += data.ToString("X");
            return str;
        }

        public static byte[] HexStringToBytes(string hexString)
        {
            // Strips commas, 0x or 0X prefixes and whitespace, so "0x0A, 0xFF" and "0AFF" both
            // yield {0x0A, 0xFF}.
            const string regexHex = @",|0x|0X|\s";
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(regexHex);
            hexString = r.Replace(hexString, "");

            // Padding in case the string length isn't a multiple of 2
            if ((hexString.Length & 1) != 0)
                hexString = "0" + hexString;

            // After padding, "ABC" becomes "0ABC" and gives {0x0A, 0xBC}. Any leftover character
            // that is not a hex digit makes Convert.ToByte throw FormatException.
            int numOfBytes = hexString.Length;
            byte[] bytes = new byte[numOfBytes / 2];

            for (int i = 0; i < numOfBytes; i += 2)
                bytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);

            return bytes;
        }


        /// <summary>
        /// Uses the same cleanup as HexStringToBytes, but each hex digit becomes its own byte, so
        /// "1A" gives {0x01, 0x0A}.
        /// </summary>
        public static byte[] StringToBytes(string hexString)
        {

            string regexHex = ",|0x|0X|\\s";
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(regexHex);
            hexString = r.Replace(hexString, "");

            // Padding in case the string length isn't a multiple of 2
            if ((hexString.Length & 1) != 0)
                hexString = "0" + hexString;

            // The odd-length padding adds a leading zero digit, and so a leading zero byte: "ABC"
            // gives {0x00, 0x0A, 0x0B, 0x0C}.
            int numOfBytes = hexString.Length;
            byte[] bytes = new byte[numOfBytes];

            for (int i = 0; i < numOfBytes; i++)
                bytes[i] = Convert.ToByte(hexString.Substring(i, 1), 16);

            return bytes;
        }

        /// <summary>
        /// Maps each byte to the char with the same code, so 0x41 gives 'A' and bytes 0x80 to 0xFF
        /// give the matching Latin-1 characters.
        /// </summary>
        public static string ToString(byte[] data)
        {
            string retData = "";
            for (int i = 0; i < data.Length; ++i)
            {
                int value = data[i];
                char c = Convert.ToChar(value);
                retData += c.ToString();
            }

            return retData;
        }

        public static byte[] GetBytes(string data)
        {
            // ASCIIEncoding replaces any character above 0x7F with '?'.
            System.Text.Encoding encoding = new System.Text.ASCIIEncoding();
            byte[] opData = encoding.GetBytes(data);
            return opData;
        }

        /// <summary>
        /// Emits the value little-endian, using as many bytes as it needs and at least one, so
        /// 0x1234 gives {0x34, 0x12} and 0 gives {0x00}.
        /// </summary>
        public static byte[] GetBytes(long data)
        {
            int byteCount = 1;
            byte[] outBytes = new byte[byteCount];
            outBytes[0] = (byte)(data);

            do
            {


                data >>= 8;

                if (data == 0)
                {
                    // In a do-while loop, continue jumps to the condition; data is zero at that
                    // point, so the loop ends without adding a byte.
                    continue;
                }

                byteCount++;
                Array.Resize(ref outBytes, byteCount);
                outBytes[byteCount - 1] = (byte)(data);
            }
            while (data > 0);

            return outBytes;
        }

        /// <summary>
        /// Convert the value to an array of bytes
        /// </summary>
        /// <param name="value">Value to be converted to bytes</param>
        /// <param name="numberOfBytes">number of bytes the value should converted to</param>
        /// <returns>An array of bytes repsenting the value</returns>
        /// <remarks>
        /// Example usage
        ///     long data = 36123456356;
        ///     byte[] bytes = ByteConversion.GetBytes(data);
        /// </remarks>
        public static byte[] GetBytes(long value, int numberOfBytes)
        {
            // Returns the value big-endian, left-padded with zeros to numberOfBytes, so 0x1234
            // with 4 gives {0x00, 0x00, 0x12, 0x34}. When the value already needs numberOfBytes or
            // more bytes, the unpadded big-endian array is returned, so the result can be longer
            // than requested.
            byte[] newBytes = new byte[numberOfBytes];

            try
            {
                byte[] tmpBytes = Reverse(GetBytes(value));
                if (tmpBytes.Length < numberOfBytes)
                {
                    int count = newBytes.Length - tmpBytes.Length;
                    Array.Copy(tmpBytes, 0, newBytes, count, tmpBytes.Length);
                }
                else
                {
                    newBytes = tmpBytes;
                }

            }
            catch (Exception ex)
            {
                // Failures reach the caller as a plain Exception that carries only the original
                // message text.
                throw new Exception("Failed to get bytes: " + ex.Message);
            }

            return newBytes;

        }

        /// <summary>
        /// Fills a new array back to front and leaves the input unchanged, so {1, 2, 3} gives {3,
        /// 2, 1}.
        /// </summary>
        public static byte[] Reverse(byte[] dataIn)
        {
            byte[] reversedData = new byte[dataIn.Length];
            for (int i = 0; i < dataIn.Length; i++)
            {
                reversedData[(reversedData.Length - 1) - i] = dataIn[i];
            }

            return reversedData;

        }

        /// <summary>
        /// Joins two arrays of bytes together
        /// </summary>
        /// <param name="leadingData">Leading data before the join</param>
        /// <param name="trailingData">Data that will follow the leading data</param>
        /// <returns>Combined bytes</returns>
        public static byte[] JoinBytes(byte[] leadingData, byte[] trailingData)
        {
            // The result is a new array of the combined length, and neither input is changed.
            byte[] Data = new byte[leadingData.Length + trailingData.Length];
            leadingData.CopyTo(Data, 0);
            trailingData.CopyTo(Data, leadingData.Length);
            return Data;
        }

        /// <summary>
        /// Concatenates bytes
        /// </summary>
        /// <param name="leadingData">Leading Data</param>
        /// <param name="middleData">Middle Data</param>
        /// <param name="trailingData">Trailing Data</param>
        /// <returns>Combined bytes</returns>
        public static byte[] JoinBytes(byte[] leadingData, byte[] middleData, byte[] trailingData)
        {
            byte[] Data = new byte[leadingData.Length + middleData.Length + trailingData.Length];
            leadingData.CopyTo(Data, 0);
            middleData.CopyTo(Data, leadingData.Length);
            trailingData.CopyTo(Data, leadingData.Length + middleData.Length);
            return Data;
        }

        /// <summary>
        /// Appends a single byte; ToInt and ToShort use it to add zero high bytes one at a time.
        /// </summary>
        public static byte[] JoinBytes(byte[] leadingData, byte trailingData)
        {
            byte[] Data = new byte[leadingData.Length + 1];
            leadingData.CopyTo(Data, 0);

            Data[leadingData.Length] = trailingData;
            return Data;
        }

        public static long ToLong(byte[] data)
        {

            long result = 0;

            try
            {

                // Reads exactly eight bytes big-endian; input of any other length returns 0.
                if (data.Length == 8)
                {

                    byte[] hi = new byte[4];
                    Array.Copy(data, hi, 4);

                    byte[] low = new byte[4];
                    Array.Copy(data, 4, low, 0, 4);

                    // Each half is reversed so that ToInt, which reads through BitConverter in
                    // machine byte order, sees it low byte first on little-endian hardware. The
                    // mask stops a negative int from sign-extending into the high 32 bits. For
                    // example, {0,0,0,1, 0x80,0,0,0} gives hi64 1 and lo64 0x80000000, so the
                    // result is 0x0000000180000000.
                    long hi64 = ToInt(Reverse(hi)) & 0xFFFFFFFFL;
                    long lo64 = ToInt(Reverse(low)) & 0xFFFFFFFFL;

                    result = (hi64 << 32) | lo64;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to convert byte data to long: " + ex.Message);

            }

            return result;
        }

        public static long ToLong(string byteString)
        {
            byte[] data = HexStringToBytes(byteString);
            return ToLong(data);
        }

        /// <summary>
        /// Reads up to four bytes in BitConverter's machine byte order after padding the high end
        /// with zeros, so on little-endian hardware {0x34, 0x12} gives 0x1234. A single byte is
        /// returned as is, an empty array pads to four zeros and gives 0, and more than four bytes
        /// return 0.
        /// </summary>
        public static int ToInt(byte[] data)
        {

            int result = 0;

            if (data.Length == 1)
            {
                result = data[0];
            }
            else
            {
                if (data.Length <= 4)
                {
                    int missingBytes = 4 - data.Length;
                    if (missingBytes > 0)
                    {
                        for (int i = 0; i < missingBytes; ++i)
                        {
                            // JoinBytes returns a new array, so the caller's array is never
                            // padded.
                            data = ByteConversion.JoinBytes(data, (byte)0);
                        }
                    }

                    result = BitConverter.ToInt32(data, 0);

                }
            }


            return (result);
        }

        public static short ToShort(byte[] data)
        {

            short result = 0;
            // Reads a reversed copy, so input is big-endian: {0x12, 0x34} gives 0x1234 and the
            // caller's array is left as it was. More than two bytes return 0.
            data = Reverse(data);

            if (data.Length == 1)
            {
                result = data[0];
            }
            else
            {
                if (data.Length <= 2)
                {
                    int missingBytes = 2 - data.Length;
                    if (missingBytes > 0)
                    {
                        for (int i = 0; i < missingBytes; ++i)
                        {
                            data = ByteConversion.JoinBytes(data, (byte)0);
                        }
                    }

                    result = BitConverter.ToInt16(data, 0);

                }
            }


            return (result);
        }


        /// <summary>
        /// Packs 14 ASCII bytes into 11 bytes. Each byte is first mapped to a 6-bit code by
        /// Ascii8BitTo6BitLookup, which throws ArgumentException for a byte with no mapping; input
        /// of any other length is rejected up front.
        /// </summary>
        public static byte[] EncodedStationId(byte[] dataIn)
        {

            int stationidLength = 14;
            if (dataIn.Length != stationidLength)
            {
                throw new ArgumentException("Incorrect station id length");
            }

            int BitsPerCharAfterEncoding = 6;
            int BitsPerCharBeforeEncoding = 8;
            int ExtraBytesToAccountForConvertibleBulking = 2;

            // For 14 input bytes, (14 - 2) * 6 / 8 = 9 packed bytes hold the last twelve codes,
            // plus 2 bytes for the first two codes, so requiredByteCount is 11.
            int convertedHeaderSize = ((dataIn.Length - ExtraBytesToAccountForConvertibleBulking) * BitsPerCharAfterEncoding) / BitsPerCharBeforeEncoding;
            int requiredByteCount = ExtraBytesToAccountForConvertibleBulking + convertedHeaderSize;

            byte[] encoding = new byte[requiredByteCount];
            byte[] sixBitEncoding;

            Ascii8BitTo6BitLookup encodingLookup = new Ascii8BitTo6BitLookup();

            try
            {
                sixBitEncoding = encodingLookup.Get6BitFrom8Bit(dataIn);
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }

            // The first two codes take two bytes: byte 0 holds the top four bits of code 0, and
            // byte 1 holds its low two bits above the six bits of code 1. For example, 'A' maps to
            // 0x21, so byte 0 is 0x08 and byte 1 starts as 0x40 before code 1 is ORed in.
            encoding[0] = (byte)(sixBitEncoding[0] >> 2);
            encoding[1] = (byte)((sixBitEncoding[0] << 6) | sixBitEncoding[1]);

            // Runs (11 - 2) / 3 = 3 times; pass i fills output bytes 3i+2 to 3i+4 from codes 4i+2
            // to 4i+5, four 6-bit codes in three bytes.
            for (int i = 0; i < ((requiredByteCount - ExtraBytesToAccountForConvertibleBulking) / 3); ++i)
            {
                int encodingIndex = i * 3 + 2;
                int encodingIndexMiddle = i * 3 + 3;
                int encodingIndexEnd = i * 3 + 4;
                int codeIndex = i * 4 + 2;
                encoding[encodingIndex] = (byte)(sixBitEncoding[codeIndex] << 2);
                encoding[encodingIndex] = (byte)(encoding[encodingIndex] | (sixBitEncoding[codeIndex + 1] >> 4));
                encoding[encodingIndexMiddle] = (byte)(sixBitEncoding[codeIndex + 1] << 4);
                encoding[encodingIndexMiddle] = (byte)(encoding[encodingIndexMiddle] | (sixBitEncoding[codeIndex + 2] >> 2));
                encoding[encodingIndexEnd] = (byte)(sixBitEncoding[codeIndex + 2] << 6);
                encoding[encodingIndexEnd] = (byte)(encoding[encodingIndexEnd] | sixBitEncoding[codeIndex + 3]);
            }

            return encoding;
        }

        /// <summary>
        /// Swaps the two 4-bit halves of the byte and keeps the bit order inside each half, so 0x1F
        /// gives 0xF1 and 0xA5 gives 0x5A.
        /// </summary>
        public static byte SwapByteEndianness(byte currentEndianByte)
        {
            int val = ((currentEndianByte & 128) >> 4);
            val = val | ((currentEndianByte & 64) >> 4);
            val = val | ((currentEndianByte & 32) >> 4);
            val = val | ((currentEndianByte & 16) >> 4);
            val = val | ((currentEndianByte & 8) << 4);
            val = val | ((currentEndianByte & 4) << 4);
            val = val | ((currentEndianByte & 2) << 4);
            val = val | ((currentEndianByte & 1) << 4);

            return (byte)val;
        }

        /// <summary>
        /// Swaps the halves within each byte and keeps the order of the bytes, so {0x12, 0x34}
        /// gives {0x21, 0x43}.
        /// </summary>
        public static byte[] SwapByteArrayEndianness(byte[] currentEndianBytes)
        {
            byte[] swappedBytes = new byte[currentEndianBytes.Length];
            int newArrayIndex = 0;

            foreach (byte b in currentEndianBytes)
            {
                swappedBytes[newArrayIndex] = SwapByteEndianness(b);
                ++newArrayIndex;
            }

            return swappedBytes;

        }
    }
}
