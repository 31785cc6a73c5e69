/*
 * Account block for receipts.create. Its JSON names mix snake_case with paymentId, and
 * ReceiptClient fills all three fields with the order id.
 */
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class Account
    {
        [JsonProperty("order_id")] public string OrderId { get; set; }

        [JsonProperty("loan_id")] public string LoanId { get; set; }

        [JsonProperty("paymentId")] public string PaymentId { get; set; }
    }
}
