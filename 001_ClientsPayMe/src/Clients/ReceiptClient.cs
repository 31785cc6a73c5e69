/*
 * Client for receipt operations. Every call is a POST to the same "api" resource, and the JSON
 * body built by BodyBuilder names the operation, while BaseClient's authenticator adds the
 * credentials. Create, Send and Cancel go through SafeExecute with a count argument, and Check and
 * Get use Execute. Any exception is logged and turned into a response with StatusCode 0 and
 * ErrorException set, so callers inspect the response rather than catching.
 */
using System;
using Clients.General.Extensions;
using Clients.PayMe.Base;
using Clients.PayMe.Enums;
using Clients.PayMe.Interfaces;
using Clients.PayMe.Models;
using LazyCache;
using RestSharp;
using Serilog;

namespace Clients.PayMe.Clients
{
    public class ReceiptClient : BaseClient, IReceiptClient
    {
        private const string UriPathApi = "api";

        public ReceiptClient(IPayMeConfig payMeConfig, ILogger logger, IAppCache appCache = null)
            : base(payMeConfig, logger, appCache)
        {
        }

        /// <summary>
        /// Builds a receipts.create body. The amount is sent in hundredths, and the order id is
        /// copied into all three account fields.
        /// </summary>
        public RestResponse<PayMeResponce> CreateReceipt(string orderId, decimal amount,
            ReceiptDetail detail)
        {
            try
            {
                var request = new RestRequest { Resource = UriPathApi, Method = Method.Post };

                // Casting decimal to int truncates toward zero: an amount of 12.345 becomes 1234.
                // An amount past the int range throws OverflowException, which the catch below
                // returns as an error response.
                var body = new BodyBuilder()
                    .SetMethod(ReceiptsMethod.Create)
                    .SetParams(new BodyParams
                    {
                        Amount = (int)(amount * 100),
                        Detail = detail,
                        Account = new Account
                        {
                            OrderId = orderId,
                            LoanId = orderId,
                            PaymentId = orderId
                        }
                    })
                    .GetBody();

                request.AddJsonBody(body);

                // Passes 3 as the last SafeExecute argument; CancelReceipt passes 2.
                return RestClient.SafeExecute<PayMeResponce>(request, Logger, 3);
            }
            catch (Exception e)
            {
                Logger.Error(e, e.Message);

                // StatusCode default is 0, which marks a failure caught here rather than a status
                // the server replied with.
                return new RestResponse<PayMeResponce>
                {
                    StatusCode = default, ErrorException = e,
                    ErrorMessage = e.Message
                };
            }
        }

        /// <summary>
        /// Asks the server to send the receipt to the given phone. Only Id and Phone are set, so
        /// amount, account and detail are null and their Ignore setting leaves them out of the
        /// JSON.
        /// </summary>
        public RestResponse<PayMeResponce> SendSmsInvoice(string receiptId, string phone)
        {
            try
            {
                var request = new RestRequest { Resource = UriPathApi, Method = Method.Post };
                var body = new BodyBuilder()
                    .SetMethod(ReceiptsMethod.Send)
                    .SetParams(new BodyParams
                    {
                        Id = receiptId,
                        Phone = phone
                    })
                    .GetBody();
                request.AddJsonBody(body);
                return RestClient.SafeExecute<PayMeResponce>(request, Logger, 3);
            }
            catch (Exception e)
            {
                Logger.Error(e, e.Message);

                return new RestResponse<PayMeResponce>
                {
                    StatusCode = default, ErrorException = e,
                    ErrorMessage = e.Message
                };
            }
        }

        /// <summary>
        /// Cancels by receipt id with the same envelope shape as Check and Get. It differs only in
        /// the method name and in passing a count of 2.
        /// </summary>
        public RestResponse<PayMeResponce> CancelReceipt(string receiptId)
        {
            try
            {
                var request = new RestRequest { Resource = UriPathApi, Method = Method.Post };
                var body = new BodyBuilder()
                    .SetMethod(ReceiptsMethod.Cancel)
                    .SetParams(new BodyParams
                    {
                        Id = receiptId
                    })
                    .GetBody();
                request.AddJsonBody(body);
                return RestClient.SafeExecute<PayMeResponce>(request, Logger, 2);
            }
            catch (Exception e)
            {
                Logger.Error(e, e.Message);

                return new RestResponse<PayMeResponce>
                {
                    StatusCode = default, ErrorException = e,
                    ErrorMessage = e.Message
                };
            }
        }

        public RestResponse<PayMeResponce> CheckReceipt(string receiptId)
        {
            try
            {
                // The throw happens inside the try, so a null id is logged and returned as an
                // error response and no request is sent.
                if (receiptId == null)
                {
                    throw new ArgumentNullException(nameof(receiptId));
                }

                var request = new RestRequest { Resource = UriPathApi, Method = Method.Post };
                var body = new BodyBuilder()
                    .SetMethod(ReceiptsMethod.Check)
                    .SetParams(new BodyParams
                    {
                        Id = receiptId
                    })
                    .GetBody();
                request.AddJsonBody(body);
                // Plain Execute with the logger and no count argument, unlike the create, send and
                // cancel calls.
                return RestClient.Execute<PayMeResponce>(request, Logger);
            }
            catch (Exception e)
            {
                Logger.Error(e, e.Message);

                return new RestResponse<PayMeResponce>
                {
                    StatusCode = default, ErrorException = e,
                    ErrorMessage = e.Message
                };
            }
        }

        /// <summary>
        /// Same body as CheckReceipt except for the method name receipts.get. A null id is not
        /// rejected here before sending.
        /// </summary>
        public RestResponse<PayMeResponce> GetReceipt(string receiptId)
        {
            try
            {
                var request = new RestRequest { Resource = UriPathApi, Method = Method.Post };
                var body = new BodyBuilder()
                    .SetMethod(ReceiptsMethod.Get)
                    .SetParams(new BodyParams
                    {
                        Id = receiptId
                    })
                    .GetBody();
                request.AddJsonBody(body);
                return RestClient.Execute<PayMeResponce>(request, Logger);
            }
            catch (Exception e)
            {
                Logger.Error(e, e.Message);

                return new RestResponse<PayMeResponce>
                {
                    StatusCode = default, ErrorException = e,
                    ErrorMessage = e.Message
                };
            }
        }
    }
}
