/*
 * Runs the library end to end from the command line: it hex-dumps the file named by the first
 * argument to standard output, prints the encoded station id, then builds an event from the
 * address and state, prints it, parses it back and prints the values read. Any exception prints
 * its message to standard error and returns 1.
 */
using System;
using System.IO;
using Lansano.Library.Component.Utils;
using Lansano.WIFILogger.Management.Utils;

namespace Lansano.Example
{
    /// <summary>
    /// Example: dumps a file, encodes a station id and builds and parses an XML event.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("usage: dotnet run --project example -- FILE STATIONID IPADDRESS STATE");
                return 1;
            }

            try
            {
                byte[] data = Common.LoadFile(args[0]);
                // Disposing the writer flushes the dump before the Console writes that follow.
                using (StreamWriter sw = new StreamWriter(Console.OpenStandardOutput()))
                {
                    Common.HexDump(data, sw, true);
                    sw.WriteLine();
                }

                Console.WriteLine(ByteConversion.HexString(ByteConversion.EncodedStationId(ByteConversion.GetBytes(args[1]))));

                string xml = XMLEvents.CreateEvent(args[2], args[3]);
                Console.WriteLine(xml);
                XMLEvents.Parse(xml);
                Console.WriteLine(XMLEvents.IPAddress);
                Console.WriteLine(XMLEvents.State);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }

            return 0;
        }
    }
}
