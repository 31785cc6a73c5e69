/*
 * Unit tests of the PayMe extension methods that need no server. They cover the X-Auth value and
 * pay link built from a PayMeConfig, query parameters added to a RestRequest, and Base64 of UTF-8
 * text.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Clients.PayMe.Extensions;
using Clients.PayMe.Models;
using RestSharp;
using Xunit;

namespace Tests
{
    public class PayMeExtensionsTests
    {
        [Fact]
        public void XAuthJoinsIdAndPasswordOfConfigLoadedFromXml()
        {
            const string xml = "<PayMeConfig><Server>https://checkout.test</Server><CashRegisterId>cash-1</CashRegisterId>"
                + "<CashRegisterPassword>secret</CashRegisterPassword></PayMeConfig>";
            // Loading through XmlSerializer shows that PayMeConfig reads these element names.
            var config = (PayMeConfig)new XmlSerializer(typeof(PayMeConfig)).Deserialize(new StringReader(xml));

            // X-Auth is the id and the password joined by a colon. A null config gives
            // ArgumentNullException, not NullReferenceException.
            Assert.Equal("cash-1:secret", config.GetXAuthValue());
            Assert.Throws<ArgumentNullException>(() => ((PayMeConfig)null).GetXAuthValue());
        }

        [Fact]
        public void PayLinkIsServerSchemeAndAuthorityWithReceiptId()
        {
            var config = new PayMeConfig { Server = "https://checkout.test:8443/api/v1" };

            // Only the scheme, host and port of Server are kept. The /api/v1 path is dropped
            // before the receipt id is appended.
            Assert.Equal("https://checkout.test:8443/r1", config.GetPayLink("r1"));
            Assert.Equal("https://checkout.test:8443/r2", new Receipt { Id = "r2" }.GetPayLink(config));
            Assert.Throws<ArgumentNullException>(() => ((Receipt)null).GetPayLink(config));
        }

        [Fact]
        public void QueryParametersSkipNullAndFormatObjectsAndDates()
        {
            var request = new RestRequest()
                .AddQueryParameterIfNotNull("none", (string)null)
                .AddQueryParameterIfNotNull("noneObject", (object)null)
                .AddQueryParameterIfNotNull("empty", "")
                .AddQueryParameterIfNotNull("ids", new[] { 1, 2 })
                .AddQueryParameterIfNotNull("from", new DateTime(2020, 1, 2, 23, 59, 0))
                .AddQueryParameterIfNotNull("to", new DateTimeOffset(2020, 1, 3, 1, 0, 0, TimeSpan.FromHours(5)));

            // Null string and null object add nothing, but an empty string is kept. The array
            // becomes its JSON text. Each date gives only its own yyyy-MM-dd, so 01:00 +05:00
            // stays 2020-01-03 and is not moved to the UTC date 2020-01-02.
            Assert.Equal(new[] { "empty=", "ids=[1,2]", "from=2020-01-02", "to=2020-01-03" },
                request.Parameters.Select(p => $"{p.Name}={p.Value}"));
        }

        [Fact]
        public void Base64RoundTripsUtf8AndRejectsInvalidInput()
        {
            Assert.Equal("0J/RgNC40LLQtdGC", "Привет".EncodeBase64());
            Assert.Equal("Привет", "0J/RgNC40LLQtdGC".DecodeBase64());
            // Text that is not Base64 throws FormatException rather than returning null.
            Assert.Throws<FormatException>(() => "not base64!".DecodeBase64());
        }
    }
}
