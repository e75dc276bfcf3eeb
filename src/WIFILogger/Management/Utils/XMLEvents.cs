/*
 * Writes and reads small XML events made of an Event element with IPAddress and State children.
 * Parse stores both values in static fields shared by every caller, which are read back through
 * IPAddress and State.
 */
using System.Xml.Linq;

namespace Lansano.WIFILogger.Management.Utils
{
    public class XMLEvents
    {
        static string m_ipAddress = "";
        static string m_state = "";

        public static string IPAddress { get { return m_ipAddress; } }
        public static string State { get { return m_state; } }

        public static string CreateEvent( string ipaddress, string state)
        {
            XElement xml = new XElement( "Event",
                        new XElement( "IPAddress", ipaddress),
                        new XElement( "State", state));

            return xml.ToString();

        }

        /// <summary>
        /// Throws if xml is malformed or either element is missing.
        /// </summary>
        public static void Parse(string xml)
        {
            XElement xElement = XElement.Parse(xml);
            XElement ipaddressElement = xElement.Element( "IPAddress" );
            m_ipAddress = ipaddressElement.Value;

            XElement stateElement = xElement.Element("State");
            m_state = stateElement.Value;
        }

     
    }
}
