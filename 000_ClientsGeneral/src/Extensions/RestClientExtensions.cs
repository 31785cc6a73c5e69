using RestSharp;
using Serilog;

namespace Clients.General.Extensions
{
    /// <summary>
    /// Executes requests without throwing; a failed response is logged and returned.
    /// </summary>
    public static class RestClientExtensions
    {
        /// <summary>
        /// One attempt.
        /// </summary>
        public static RestResponse<T> Execute<T>(this RestClient restClient, RestRequest request, ILogger logger)
        {
            var response = restClient.Execute<T>(request);
            if (!response.IsSuccessful)
            {
                logger.Error(response.ErrorException, "{Method} {Resource} failed: {StatusCode} {ErrorMessage}",
                    request.Method, request.Resource, response.StatusCode, response.ErrorMessage);
            }

            return response;
        }

        /// <summary>
        /// Sends the same request again while it fails, attempts times at most in all, and returns the last
        /// response.
        /// </summary>
        public static RestResponse<T> SafeExecute<T>(this RestClient restClient, RestRequest request, ILogger logger,
            int attempts)
        {
            var response = restClient.Execute<T>(request, logger);
            for (var attempt = 1; attempt < attempts && !response.IsSuccessful; attempt++)
            {
                response = restClient.Execute<T>(request, logger);
            }

            return response;
        }
    }
}
