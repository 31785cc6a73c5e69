/*
 * One params shape serves every method: create uses amount, account and detail, send uses id and
 * phone, and the rest use only id.
 */
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class BodyParams
    {
        [JsonProperty("id")] public string Id { get; set; }

        [JsonProperty("phone")] public string Phone { get; set; }

        /// <summary>
        /// Amount is nullable, so with NullValueHandling.Ignore it is left out of non-create bodies
        /// instead of being sent as 0.
        /// </summary>
        [JsonProperty("amount", NullValueHandling = NullValueHandling.Ignore)]
        public int? Amount { get; set; }

        [JsonProperty("account", NullValueHandling = NullValueHandling.Ignore)]
        public Account Account { get; set; }

        [JsonProperty("detail", NullValueHandling = NullValueHandling.Ignore)]
        public ReceiptDetail Detail { get; set; }
    }
}
