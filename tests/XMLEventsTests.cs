/*
 * Round-trips an event through XMLEvents: the built text is compared after XElement parsing so
 * formatting is ignored, Parse stores values in static properties read afterwards, and XML lacking
 * State makes Parse throw.
 */
using System;
using System.Xml.Linq;
using Lansano.WIFILogger.Management.Utils;
using Xunit;

namespace Lansano.Library.Tests
{
    public class XMLEventsTests
    {
        [Fact]
        public void CreateAndParseEvent()
        {
            string xml = XMLEvents.CreateEvent("127.0.0.1", "Connected");
            Assert.Equal("<Event><IPAddress>127.0.0.1</IPAddress><State>Connected</State></Event>", XElement.Parse(xml).ToString(SaveOptions.DisableFormatting));

            XMLEvents.Parse(xml);
            Assert.Equal("127.0.0.1", XMLEvents.IPAddress);
            Assert.Equal("Connected", XMLEvents.State);

            Assert.ThrowsAny<Exception>(() => XMLEvents.Parse("<Event><IPAddress>127.0.0.2</IPAddress></Event>"));
        }
    }
}
