/*
 * One line item of a receipt detail. Price, count, VAT percent and discount are int, so fractions
 * must be scaled or rounded before they are assigned.
 */
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class ReceiptItem
    {
        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("price")] public int Price { get; set; }

        [JsonProperty("count")] public int Count { get; set; }

        [JsonProperty("code")] public string Code { get; set; }

        [JsonProperty("vat_percent")] public int VatPercent { get; set; }

        [JsonProperty("package_code")] public string PackageCode { get; set; }

        [JsonProperty("discount")] public int Discount { get; set; }
    }
}
