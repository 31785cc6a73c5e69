/*
 * Derives strings from the config: the X-Auth header value, and a payment link on the server's
 * host.
 */
using System;
using Clients.PayMe.Interfaces;

namespace Clients.PayMe.Extensions
{
    public static class PayMeConfigExtensions
    {
        public static string GetXAuthValue(this IPayMeConfig payMeConfig)
        {
            if (payMeConfig == null)
            {
                throw new ArgumentNullException(nameof(payMeConfig));
            }

            // Id and password joined by a colon: id A and password B give A:B.
            return $"{payMeConfig.CashRegisterId}:{payMeConfig.CashRegisterPassword}";
        }

        public static string GetPayLink(this IPayMeConfig payMeConfig, string receiptId)
        {
            var uriObject = new Uri(payMeConfig.Server);
            // Only the scheme and authority of Server are kept, and any path is dropped. The
            // receipt id is appended after a slash, and a default port is omitted from the
            // authority. The link is also written to the console.
            var result = $"{uriObject.Scheme}://{uriObject.Authority}/{receiptId}";
            Console.WriteLine(result);
            return result;
        }
    }
}
