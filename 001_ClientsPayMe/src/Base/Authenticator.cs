/*
 * Adds the cash-register credentials to each request as an X-Auth header. BaseClient attaches it
 * to its RestClient, and RestSharp calls Authenticate before a request is sent.
 */
using System;
using System.Threading.Tasks;
using Clients.PayMe.Extensions;
using Clients.PayMe.Interfaces;
using RestSharp;
using RestSharp.Authenticators;
using Serilog;

namespace Clients.PayMe.Base
{
    public class Authenticator : IAuthenticator
    {
        private const string AuthHeaderName = "X-Auth";
        private readonly ILogger _logger;
        private readonly IPayMeConfig _payMeConfig;

        public Authenticator(IPayMeConfig payMeConfig, ILogger logger)
        {
            _payMeConfig = payMeConfig;
            _logger = logger;
        }

        public ValueTask Authenticate(RestClient client, RestRequest request)
        {
            // A null client or request ends here with a completed ValueTask, and no header is
            // added.
            if (client == null)
            {
                return default;
            }

            if (request == null)
            {
                return default;
            }

            try
            {
                // AddOrUpdateHeader replaces any existing X-Auth value, so a request that is sent
                // again still carries only one header.
                request.AddOrUpdateHeader(AuthHeaderName, _payMeConfig.GetXAuthValue());
                return default;
            }
            catch (Exception e)
            {
                // A failure while building the value, such as a null config, is logged, and the
                // request then goes out without X-Auth.
                _logger.Error(e, e.Message);
                return default;
            }
        }
    }
}
