/*
 * Merchant data inside a returned Receipt. The id is read from _id, and epos holds the merchant
 * and terminal identifiers.
 */
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class Merchant
    {
        [JsonProperty("_id")] public string Id { get; set; }

        [JsonProperty("name")] public string Name { get; set; }

        [JsonProperty("organization")] public string Organization { get; set; }

        [JsonProperty("address")] public string Address { get; set; }

        [JsonProperty("epos")] public MerchantEpos Epos { get; set; }

        [JsonProperty("type")] public string Type { get; set; }
    }
}
