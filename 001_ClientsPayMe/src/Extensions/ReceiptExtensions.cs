/*
 * Builds a receipt's pay link from its Id, through the config's GetPayLink.
 */
using System;
using Clients.PayMe.Interfaces;
using Clients.PayMe.Models;

namespace Clients.PayMe.Extensions
{
    public static class ReceiptExtensions
    {
        public static string GetPayLink(this Receipt receipt, IPayMeConfig payMeConfig)
        {
            if (receipt == null)
            {
                throw new ArgumentNullException(nameof(receipt));
            }

            // A null Id gives a link that ends in the slash.
            return payMeConfig.GetPayLink(receipt.Id);
        }
    }
}
