using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace Lansano.Library.Component.Utils
{
    public class Common
    {

        public static string UserName
        {
            get
            {
               return Environment.UserName;
            }
        }

        public static string UserDomainName
        {
            get
            {
                return Environment.UserDomainName;
            }
        }

        public static string FullUserName
        {
            get
            {
                return Environment.UserDomainName + "\\" + Environment.UserName;
            }
        }

        public static string Version
        {
            get
            {
                // GetExecutingAssembly is the assembly that holds this code, so this is the
                // library's version, which may differ from the program's.
                Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                AssemblyName name = assembly.GetName();
                return name.Version.ToString();
            }
        }

        /// <summary>
        /// Get the relative path to the exe
        /// </summary>
        /// <param name="upCount">This is how far up from the executable the path is to be based on</param>
        /// <param name="subfolder">The sub folder to load up</param>
        /// <returns>filepath</returns>
        public static string GetRelativePathFromAssembly(int upCount,string subfolder)
        {
            // Location includes the file name, so upCount 1 gives the assembly's own folder. For
            // C:\app\bin\Lib.dll, upCount 2 with "config" gives C:\app\config.
            string loadPath = Assembly.GetExecutingAssembly().Location;

            for (int i = 0; i < upCount; i++)
            {
                int index = loadPath.LastIndexOf(Path.DirectorySeparatorChar);
                // Once no separator is left, further passes change nothing.
                if (index != -1)
                {
                    loadPath = loadPath.Substring(0, index);
                }
            }

            return loadPath + Path.DirectorySeparatorChar + subfolder;
        }

        public static string CopyRight
        {
            get
            {
                string copyright = "";
                Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                object[] info = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true);
                if(info != null && info.Length > 0 )
                {
                    AssemblyCopyrightAttribute cRight = info[0] as AssemblyCopyrightAttribute;
                    if (cRight != null)
                    {
                        copyright = cRight.Copyright;
                    }
                }

                return copyright;
            }
        }

        public static string GetVersionFromAssembly( string path)
        {
            string version = "";

            try
            {
                // LoadFrom loads the assembly into the current process in order to read its name,
                // so the file must be a valid .NET assembly.
                Assembly assembly = System.Reflection.Assembly.LoadFrom(path);
                if (assembly != null)
                {
                    AssemblyName name = assembly.GetName();
                    version = name.Version.ToString();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to get version from assembly: " + ex.Message);
            }

            return version;

        }

        /// <summary>
        /// Two nulls count as equal and a single null as different; otherwise the lengths must
        /// match and then every byte must match.
        /// </summary>
        public static bool Compare(byte[] byte1, byte[] byte2)
        {
            if ((byte1 == null) && (byte2 == null))
                return true;

            if (byte1 == null)
                return false;

            if (byte2 == null)
                return false;

            if (byte1.Length != byte2.Length)
                return false;

            for (int i = 0; i < byte1.Length; i++)
            {
                if (byte1[i] != byte2[i])
                    return false;
            }

            return true;
        }

        public static byte[] LoadFile(string fileName)
        {
            byte[] loadedData = null;
            try
            {
                // File.OpenRead asks for read access only and shares the file with other readers,
                // so the file must exist and be readable.
                using(BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
                {
                    loadedData = reader.ReadBytes((int)reader.BaseStream.Length);
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load file: " + fileName + ": " + ex.Message );
            }

            return loadedData;
        }

        /// <summary>
        /// ReadBytes stops at the end of the file, so a file shorter than length gives a shorter
        /// array.
        /// </summary>
        public static byte[] LoadFile(string fileName, int length)
        {
            byte[] loadedData = null;
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
                {
                    loadedData = reader.ReadBytes(length);
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to load file: " + fileName + ": " + ex.Message);
            }

            return loadedData;
        }

        public static bool WriteFile(string fileName, byte[] data)
        {
            bool completed = false;
            try
            {
                // FileMode.Create replaces any existing file. The method either returns true or
                // throws.
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    using (BinaryWriter wr = new BinaryWriter(fs))
                    {
                        wr.Write(data);
                        completed = true;
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Failed to write file: " + fileName + ": " + ex.Message);
            }

            return completed;

        }

        /// <summary>
        /// Reads one byte from the first two hex characters of every four-character group, so "41
        /// 42  " gives {0x41, 0x42}. Length / 4 rounds down, so a trailing group shorter than four
        /// characters is dropped, and a message shorter than four characters returns null.
        /// </summary>
        public static byte[] ConvertMessageStringToArray(string message)
        {
            byte[] data = null;

            try
            {

                int length = message.Length / 4;

                if (length > 0)
                {
                    int index = 0;
                    data = new byte[length];
                    for (int i = 0; i < length; i++)
                    {
                        string byteString = message.Substring(index, 2);
                        data[i] = Convert.ToByte(byteString, 16);
                        index += 4;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to convert message string: " + ex.Message);
            }

            return data;
        }

        /// <summary>
        /// Null data returns before any file is created. Otherwise the file is created or
        /// truncated, and the writer is closed before the stream.
        /// </summary>
        public static void HexDump(byte[] data, string file, bool midDivider)
        {
            if (data == null)
                return;

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                fs = File.Open(file, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fs);
                sw.AutoFlush = true;

                HexDump(data, sw, midDivider);
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to dump hex values " + ex.Message);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Writes 16 bytes per line as an offset, the hex bytes and a text column. The final
        /// partial line is not ended with a newline, and empty data writes nothing.
        /// </summary>
        public static void HexDump(byte[] data, StreamWriter sw, bool midDivider)
        {

            try
            {
                byte[] hexdump = new byte[16];
                int index = 0;
                int offset = 0;
                for (int loop = 0; loop < data.Length; loop++)
                {
                    // write the line number
                    if (index % 16 == 0)
                    {
                        sw.Write("{0:X7}0 : ", offset);
                    }

                    sw.Write("{0:X2} ", data[loop]);
                    // hexdump holds the current line for the text column. It is zeroed after each
                    // full line, so the unused slots of a final partial line print as dots.
                    hexdump[index] = data[loop];
                    index++;

                    // write middle divider
                    if (index == 8 && midDivider)
                    {
                        sw.Write(" ");
                    }

                    if (index == 16)
                    {
                        sw.Write("  " + ToHexDumpString(hexdump));
                        sw.WriteLine();
                        index = 0;
                        offset += 1;

                        for (int i = 0; i < 16; i++)
                        {
                            hexdump[i] = 0;
                        }
                    }
                }

                //Print trailing content in last line
                if (index > 0 && index < 16)
                {
                    // Each missing byte would have taken three characters, plus two for the gap
                    // before the text. If the line stopped before byte 8, the divider space was
                    // never written, so one more space is added. For example, 5 bytes with the
                    // divider on give 11 * 3 + 2 + 1 = 36 spaces.
                    int paddingChars = ((16 - index) * 3) + 2;

                    if (index < 8 && midDivider)
                        paddingChars += 1;

                    sw.Write(Padding(paddingChars) + ToHexDumpString(hexdump));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to dump hex values to file: " + ex.Message);
            }


        }

        public static string ToHexDumpString(byte[] data)
        {
            string dump = "";

            for (int i = 0; i < data.Length; i++)
            {
                int value = data[i];
                char c;

                // Only printable ASCII from 32 to 126 is shown as itself; every other value prints
                // as a dot.
                if ((value >= 32) && (value <= 126))
                {
                    c = Convert.ToChar(value);
                }
                else
                {
                    c = '.';
                }

                dump += c.ToString();

            }

            return dump;
        }

        /// <summary>
        /// A count of zero or below gives an empty string.
        /// </summary>
        public static string Padding(int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                sb.Append(" ");
            }

            return sb.ToString();

        }

        public static bool StartProcess(string name)
        {
            bool completed = false;
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = name;
            // Shell execution lets name be a document or other file, which opens in its associated
            // program, not only an executable.
            info.UseShellExecute = true;

            using (Process process = new Process())
            {
                process.StartInfo = info;

                try
                {
                    // Start returns false when no new process was started, and an exception is
                    // written to the console and also gives false. Disposing the Process object
                    // afterwards does not end the started program.
                    completed = process.Start();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Failed to start process: " + ex.Message);
                }
            }

            return completed;

        }

    }

}
