/*
 * Config with both JSON and XML attributes, so it can be loaded from either format. Default
 * supplies a preset set of values.
 */
using System.Xml.Serialization;
using Clients.PayMe.Interfaces;
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class PayMeConfig : IPayMeConfig
    {
        [JsonProperty("server")]
        [XmlElement]
        public string Server { get; set; }

        [JsonProperty("cash_register_id")]
        [XmlElement]
        public string CashRegisterId { get; set; }

        [JsonProperty("cash_register_password")]
        [XmlElement]
        public string CashRegisterPassword { get; set; }

        /// <summary>
        /// Builds a new instance on each read, so changing one copy does not affect later reads of
        /// Default.
        /// </summary>
        public static PayMeConfig Default
        {
            get
            {
                return new PayMeConfig
                {
                    Server = "https://checkout.paycom.uz",
                    CashRegisterId = "_",
                    CashRegisterPassword = "_"
                };
            }
        }
    }
}
