/*
 * Receipt as returned by the server, read through the JsonProperty names. ReceiptExtensions builds
 * a pay link from its Id.
 */
using System.Collections.ObjectModel;
using Clients.PayMe.Enums;
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class Receipt
    {
        [JsonProperty("_id")]
        public string Id { get; set; }

        /// <summary>
        /// Parsed into ReceiptState, so the state numbers must match that enum's values.
        /// </summary>
        [JsonProperty("state")]
        public ReceiptState State { get; set; }

        /// <summary>
        /// Type is a plain int rather than the ReceiptType enum, so any number reads in.
        /// </summary>
        [JsonProperty("type")]
        public int Type { get; set; }

        [JsonProperty("external")]
        public bool External { get; set; }

        [JsonProperty("operation")]
        public int Operation { get; set; }

        [JsonProperty("error")]
        public PayMeError Error { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("amount")]
        public int Amount { get; set; }

        [JsonProperty("commission")]
        public decimal Commission { get; set; }

        /// <summary>
        /// Read-only list of account entries that the deserializer fills; callers cannot add to it.
        /// </summary>
        [JsonProperty("account")]
        public ReadOnlyCollection<AccountParam> Account { get; set; }

        [JsonProperty("merchant")]
        public Merchant Merchant { get; set; }
    }
}
