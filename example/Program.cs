/*
 * Walks one order through the Payme receipt calls against the server in payme.json, which is read
 * from beside the executable. It creates a receipt and, only if one came back, sends it by SMS,
 * checks it, fetches it, cancels it and checks it again. Print reports each response and returns
 * it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Clients.PayMe.Clients;
using Clients.PayMe.Extensions;
using Clients.PayMe.Models;
using Newtonsoft.Json;
using Plugin.Extension;
using RestSharp;
using Serilog;

namespace Example
{
    /// <summary>
    /// Runs every receipt call for one order: dotnet run --project example -- &lt;orderId&gt; &lt;amount&gt; &lt;phone&gt;
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var config = JsonConvert.DeserializeObject<PayMeConfig>(
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "payme.json")));
            var logger = new LoggerConfiguration().WriteTo.IikoSink().CreateLogger();
            var client = new ReceiptClient(config, logger);

            var detail = new ReceiptDetail
            {
                Items = new List<ReceiptItem> { new ReceiptItem { Title = "Order " + args[0], Count = 1 } }
            };
            // The amount is parsed with the invariant culture, so "1500.50" means the same on any
            // locale. Because Print returns its argument, the receipt can be read in the same
            // expression.
            var receipt = Print("create", client.CreateReceipt(args[0], decimal.Parse(args[1], CultureInfo.InvariantCulture), detail)).Data?.Result?.Receipt;
            // A transport failure or an RPC error leaves receipt null. Every later call needs its
            // id, so the run stops once the failure has been printed.
            if (receipt == null)
            {
                return;
            }

            Console.Write("pay link: ");
            receipt.GetPayLink(config);
            Print("send", client.SendSmsInvoice(receipt.Id, args[2]));
            Print("check", client.CheckReceipt(receipt.Id));
            Print("get", client.GetReceipt(receipt.Id));
            Print("cancel", client.CancelReceipt(receipt.Id));
            // Checking again after the cancel shows the state that the cancel left.
            Print("check", client.CheckReceipt(receipt.Id));
        }

        private static RestResponse<PayMeResponce> Print(string call, RestResponse<PayMeResponce> response)
        {
            var result = response.Data?.Result;
            // A JSON-RPC error can arrive inside a successful HTTP response, so both are tested.
            // The server's message is preferred over the transport's.
            if (!response.IsSuccessful || response.Data?.Error != null)
            {
                Console.WriteLine($"{call}: failed: {response.Data?.Error?.Message ?? response.ErrorMessage}");
            }
            else if (result?.Receipt != null)
            {
                Console.WriteLine($"{call}: receipt {result.Receipt.Id}, amount {result.Receipt.Amount}, state {result.Receipt.State}");
            }
            else
            {
                // Send and check carry no receipt: send answers with Success and check answers
                // with State.
                Console.WriteLine($"{call}: success {result?.Success}, state {result?.State}");
            }

            return response;
        }
    }
}
