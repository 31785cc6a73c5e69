/*
 * Merchant and terminal identifiers found under a Merchant's epos field.
 */
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class MerchantEpos
    {
        [JsonProperty("merchantId")] public string MerchantId { get; set; }

        [JsonProperty("terminalId")] public string TerminalId { get; set; }
    }
}
