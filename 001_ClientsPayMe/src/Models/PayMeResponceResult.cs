/*
 * Result payload holding a receipt, a success flag and a state; each is left at its default when
 * absent.
 */
using Clients.PayMe.Enums;

namespace Clients.PayMe.Models
{
    public class PayMeResponceResult
    {
        public Receipt Receipt { get; set; }
        public bool Success { get; set; }
        public ReceiptState State { get; set; }
    }
}
