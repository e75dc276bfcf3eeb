using System;

namespace Lansano.Library.Component.Utils
{
    /// <summary>
    /// Maps 8-bit character codes to 6-bit codes through a table built once per instance.
    /// </summary>
    public class Ascii8BitTo6BitLookup
    {
        public byte[] EightBitValue { get { return eightBitValue; } }
        public byte[] SixBitValue { get { return sixBitValue; } }

        /// <summary>
        /// Both tables have 256 entries, one for each byte value from 0 to 255.
        /// </summary>
        private byte[] eightBitValue = new byte[256];
        private byte[] sixBitValue = new byte[256];
        /// <summary>
        /// Every mapped value is at most 0x3F, so this marker never collides with a real code.
        /// </summary>
        private int nonConvertable = 255;

        public Ascii8BitTo6BitLookup()
        {
            BuildTables();
        }


        private void BuildTables()
        {

            // Examples: 'A' (0x41) maps to 0x21, '0' (0x30) to 0x10 and 0 to 0x20.
            for (int i = 0; i < eightBitValue.Length; i++)
            {
                eightBitValue[i] = (byte)i;

                if (i == 0)
                {
                    sixBitValue[i] = (byte)(i + 0x20);
                }
                else if ((i >= 1) && (i <= 7))
                {
                    sixBitValue[i] = (byte)(i + 0x8);
                }
                else if ((i >= 0x24) && (i <= 0x27))
                {
                    sixBitValue[i] = (byte)(i - 0x8);
                }
                else if ((i >= 0x28) && (i <= 0x39))
                {
                    sixBitValue[i] = (byte)(i - 0x20);
                }
                else if ((i >= 0x41) && (i <= 0x5B))
                {
                    sixBitValue[i] = (byte)(i - 0x20);
                }
                else if (i == 0xA3)
                {
                    sixBitValue[i] = (byte)0x3C;
                }
                else if (i == 0x5D)
                {
                    sixBitValue[i] = (byte)0x3D;
                }
                else if (i == 0x1B)
                {
                    sixBitValue[i] = (byte)0x3E;
                }
                else if (i == 0x7F)
                {
                    sixBitValue[i] = (byte)0x3F;
                }
                else
                {
                    sixBitValue[i] = (byte)nonConvertable;
                }
            }
        }

        public bool NotConvertable(int eightBitAsciiCode)
        {
            // The code is used as an index without a range check.
            return (sixBitValue[eightBitAsciiCode] == nonConvertable);            
        }


        /// <summary>
        /// given an 8 bit acsci code, return the character it would map to in 6 bit ascii table
        /// </summary>
        /// <param name="eightBitAsciiIndex">8 bit char value to find the corrisponding 6 bit value for</param>
        /// <returns>sixBitAsciiTable A character</returns>
        public byte Get6BitFrom8Bit(byte eightBitAsciiIndex)
        {
            if (sixBitValue[eightBitAsciiIndex] == nonConvertable)
            {
                throw new ArgumentException("The 8 bit character code " + eightBitAsciiIndex.ToString() + " does not have a translation in the 6 bit ascii table");
            }

            return sixBitValue[eightBitAsciiIndex];
        }

        /// <summary>
        /// function used to convert a 8 Bit ASCII array to a 6 Bit ASCII Array
        /// assumes each element in the source array is going to be 8 bit ascii.
        /// </summary>
        /// <param name="eightBitAsciiIndex">Source Array</param>
        /// <returns>targetArray</returns>
        public Byte[] Get6BitFrom8Bit(Byte[] eightBitAsciiIndex)
        {
            Byte[] targetArray = new Byte[eightBitAsciiIndex.Length];

            for (int i = 0; i < eightBitAsciiIndex.Length; ++i)
            {
                // The first unmapped code throws, and no partial result is returned.
                if (sixBitValue[eightBitAsciiIndex[i]] == nonConvertable)
                {
                    throw new ArgumentException("The 8 bit character code " + eightBitAsciiIndex[i].ToString() + " does not have a translation in the 6 bit ascii table");
                }

                targetArray[i] = sixBitValue[eightBitAsciiIndex[i]];
            }

            return targetArray;

        }

    }
}
