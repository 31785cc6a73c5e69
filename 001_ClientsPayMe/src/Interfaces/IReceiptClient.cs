/*
 * Receipt operations keyed by receipt id, except CreateReceipt, which takes an order id.
 * ReceiptClient implements them and returns failures inside the RestResponse instead of throwing.
 */
using Clients.PayMe.Enums;
using Clients.PayMe.Models;
using RestSharp;

namespace Clients.PayMe.Interfaces
{
    public interface IReceiptClient
    {
        RestResponse<PayMeResponce> CancelReceipt(string receiptId);
        RestResponse<PayMeResponce> CheckReceipt(string receiptId);

        RestResponse<PayMeResponce> CreateReceipt(string orderId, decimal amount,
            ReceiptDetail detail);

        RestResponse<PayMeResponce> GetReceipt(string receiptId);
        RestResponse<PayMeResponce> SendSmsInvoice(string receiptId, string phone);
    }
}
