/*
 * Maps each ReceiptsMethod to the string that BodyBuilder writes into the body's method field.
 */
using Clients.PayMe.Enums;

namespace Clients.PayMe.Extensions
{
    public static class ReceiptsMethodExtensions
    {
        private const string NameCreateMethod = "receipts.create";
        private const string NamePayMethod = "receipts.pay";
        private const string NameSendMethod = "receipts.send";
        private const string NameCancelMethod = "receipts.cancel";
        private const string NameCheckMethod = "receipts.check";
        private const string NameGetMethod = "receipts.get";

        /// <summary>
        /// Switches over the six defined members, and the names follow a receipts.action pattern.
        /// </summary>
        public static string GetMethodName(this ReceiptsMethod receiptsMethod)
        {
            switch (receiptsMethod)
            {
                case ReceiptsMethod.Create:
                    return NameCreateMethod;

                case ReceiptsMethod.Pay:
                    return NamePayMethod;

                case ReceiptsMethod.Send:
                    return NameSendMethod;

                case ReceiptsMethod.Cancel:
                    return NameCancelMethod;

                case ReceiptsMethod.Check:
                    return NameCheckMethod;

                case ReceiptsMethod.Get:
                    return NameGetMethod;

                default:
                    // A value outside the six members, such as (ReceiptsMethod)9, yields an empty
                    // method name rather than an exception, so the body is still sent.
                    return string.Empty;
            }
        }
    }
}
