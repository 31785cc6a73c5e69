/*
 * Receipt types sent as receipt_type in ReceiptDetail; the only one is CancelOrPay, 0.
 */
namespace Clients.PayMe.Enums
{
    public enum ReceiptType
    {
        CancelOrPay = 0
    }
}
