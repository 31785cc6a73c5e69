/*
 * Base for API clients. The constructor builds one RestClient aimed at the configured server, with
 * a short timeout, limited redirects, Newtonsoft JSON and the X-Auth authenticator. It also sets
 * up a cache that derived clients reach through AppCache.
 */
using System;
using Clients.PayMe.Interfaces;
using LazyCache;
using RestSharp;
using RestSharp.Serializers.NewtonsoftJson;
using Serilog;

namespace Clients.PayMe.Base
{
    public abstract class BaseClient
    {
        protected BaseClient(IPayMeConfig payMeConfig, ILogger logger = null, IAppCache appCache = null)
        {
            PayMeConfig = payMeConfig;
            Logger = logger;

            // This is a static setting, so each construction changes it for the whole process, not
            // just for this client.
            System.Net.ServicePointManager.UseNagleAlgorithm = false;
            // The timeout is 5000 ms. With ThrowOnDeserializationError off, a body that fails to
            // parse comes back on the response instead of throwing.
            var options = new RestClientOptions(PayMeConfig.Server)
            {
                MaxTimeout = (int)TimeSpan.FromSeconds(5).TotalMilliseconds,
                FollowRedirects = true,
                MaxRedirects = 2,
                ThrowOnDeserializationError = false,
                Expect100Continue = true
            };

            RestClient = new RestClient(options)
            {
                Authenticator = new Authenticator(PayMeConfig, Logger)
            };
            // Switching to Newtonsoft makes the JsonProperty names on the models apply to request
            // and response bodies.
            RestClient.UseNewtonsoftJson();

            AppCache = appCache ?? new CachingService();
        }

        public IPayMeConfig PayMeConfig { get; }

        /// <summary>
        /// Assigning another client here drops the options and the authenticator set up in the
        /// constructor.
        /// </summary>
        public RestClient RestClient { get; set; }
        public IAppCache AppCache { get; }
        public ILogger Logger { get; }
    }
}
