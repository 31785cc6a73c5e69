/*
 * Integration tests of ReceiptClient against the in-process Payme server. The fixture starts that
 * server once for the whole class on a fixed loopback port and stops it afterward. Each test
 * creates its own receipt, so no test depends on another's state. The last test uses its own
 * listener, which answers every request with 500, to count how often each call retries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Clients.PayMe.Clients;
using Clients.PayMe.Enums;
using Clients.PayMe.Models;
using Newtonsoft.Json;
using PaymeServer;
using RestSharp;
using Serilog;
using Xunit;

namespace Tests
{
    public sealed class PaymeServerFixture : IDisposable
    {
        /// <summary>
        /// The URL has no trailing slash, but the listener prefix needs one, so it is added below.
        /// The credentials must match those in the client config.
        /// </summary>
        public const string Server = "http://127.0.0.1:38461";
        private readonly PaymeReceiptsServer _server = new PaymeReceiptsServer(Server + "/", "cash-1", "secret");

        public PaymeServerFixture()
        {
            _server.Start();
        }

        public void Dispose()
        {
            _server.Stop();
        }
    }

    public class ReceiptClientTests : IClassFixture<PaymeServerFixture>
    {
        private static readonly ILogger Logger = new LoggerConfiguration().CreateLogger();

        /// <summary>
        /// The tests rely on PayMeConfig reading the snake_case keys server, cash_register_id and
        /// cash_register_password from JSON.
        /// </summary>
        private readonly ReceiptClient _client = new ReceiptClient(JsonConvert.DeserializeObject<PayMeConfig>(
            $"{{\"server\":\"{PaymeServerFixture.Server}\",\"cash_register_id\":\"cash-1\",\"cash_register_password\":\"secret\"}}"),
            Logger);

        private Receipt Create(string orderId = "order-1")
        {
            var detail = new ReceiptDetail
            {
                Items = new List<ReceiptItem>
                {
                    new ReceiptItem { Title = "Tea", Price = 50000, Count = 1 },
                    new ReceiptItem { Title = "Cake", Price = 100050, Count = 1 }
                }
            };
            // Item prices are in hundredths: 50000 + 100050 = 150050, which equals the 1500.50
            // amount.
            return _client.CreateReceipt(orderId, 1500.50m, detail).Data.Result.Receipt;
        }

        [Fact]
        public void CreateSendsAmountInHundredthsAndOrderIdAsEveryAccountValue()
        {
            var receipt = Create("order-7");

            // 1500.50 × 100 = 150050, so the client sends the amount in hundredths, and the server
            // stores it as given.
            Assert.Equal(150050, receipt.Amount);
            Assert.Equal(ReceiptState.Created, receipt.State);
            // The server makes one account entry per property it receives. Three entries all
            // holding "order-7" show that the client puts the order id into three account fields.
            Assert.Equal(new[] { "order-7", "order-7", "order-7" }, receipt.Account.Select(a => a.Value));
        }

        [Fact]
        public void SendSmsInvoiceSucceeds()
        {
            Assert.True(_client.SendSmsInvoice(Create().Id, "998901234567").Data.Result.Success);
        }

        [Fact]
        public void CancelReturnsCanceledReceipt()
        {
            // The server sets state 50 on cancel, and the client reads that as Canceled.
            Assert.Equal(ReceiptState.Canceled, _client.CancelReceipt(Create().Id).Data.Result.Receipt.State);
        }

        [Fact]
        public void CheckReturnsCurrentState()
        {
            var id = Create().Id;
            _client.CancelReceipt(id);

            // Check reports the stored state, so it sees the cancel made just before.
            Assert.Equal(ReceiptState.Canceled, _client.CheckReceipt(id).Data.Result.State);
        }

        [Fact]
        public void GetReturnsWholeReceipt()
        {
            var created = Create();
            var receipt = _client.GetReceipt(created.Id).Data.Result.Receipt;

            Assert.Equal(created.Id, receipt.Id);
            Assert.Equal(150050, receipt.Amount);
        }

        [Fact]
        public void WrongCredentialsComeBackAsErrorInResponse()
        {
            var config = new PayMeConfig
            {
                Server = PaymeServerFixture.Server, CashRegisterId = "cash-1", CashRegisterPassword = "wrong"
            };
            var response = new ReceiptClient(config, Logger).CreateReceipt("order-1", 1m, new ReceiptDetail());

            // A wrong password still gets HTTP 200; the failure shows only as a JSON-RPC error
            // with no result.
            Assert.NotNull(response.Data.Error);
            Assert.Null(response.Data.Result);
        }

        [Fact]
        public void FailedCallsAreAttemptedAsOftenAsEachCallAllowsAndReturned()
        {
            const string prefix = "http://127.0.0.1:38462/";
            var requests = 0;
            // This second listener, on another port, counts every request and answers each with
            // 500, so retries can be measured without the Payme server.
            using (var listener = new HttpListener { Prefixes = { prefix } })
            {
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var response = listener.GetContext().Response;
                            // Interlocked is used because the listener thread writes the count
                            // while the test thread reads it.
                            Interlocked.Increment(ref requests);
                            response.StatusCode = 500;
                            response.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // The listener is closed at the end of the test.
                    }
                }) { IsBackground = true }.Start();
                var client = new ReceiptClient(new PayMeConfig { Server = prefix }, Logger);

                // The count is taken before the response is sent and the call is synchronous, so
                // all of its attempts are counted by the time it returns.
                int Count(Func<RestResponse<PayMeResponce>> call)
                {
                    var before = requests;
                    Assert.False(call().IsSuccessful);
                    return requests - before;
                }

                // Failing calls are attempted three times for create, twice for cancel and once
                // for check.
                Assert.Equal(3, Count(() => client.CreateReceipt("order-1", 1m, new ReceiptDetail())));
                Assert.Equal(2, Count(() => client.CancelReceipt("r1")));
                Assert.Equal(1, Count(() => client.CheckReceipt("r1")));
                Assert.Equal(0, Count(() =>
                {
                    // A null id fails inside the client before any request is sent. The exception
                    // comes back in ErrorException instead of being thrown, and the listener
                    // counts nothing.
                    var response = client.CheckReceipt(null);
                    Assert.IsType<ArgumentNullException>(response.ErrorException);
                    return response;
                }));
            }
        }
    }
}
