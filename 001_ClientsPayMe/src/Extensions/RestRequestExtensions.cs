/*
 * Query-parameter helpers that skip null reference values and format dates as year-month-day. Each
 * helper throws ArgumentNullException for a null request and returns the request for chaining.
 */
using System;
using Newtonsoft.Json;
using RestSharp;

namespace Clients.PayMe.Extensions
{
    public static class RestRequestExtensions
    {
        private const string PayMeDateFormat = "yyyy-MM-dd";

        public static RestRequest AddQueryParameterIfNotNull(this RestRequest request, string name, string value)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Only null is skipped; an empty string is still added as a parameter.
            return value == null ? request : request.AddQueryParameter(name, value);
        }

        public static RestRequest AddQueryParameterIfNotNull(this RestRequest request, string name,
            object value)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Object values are sent as compact JSON, so 5 becomes 5. A string passed as object
            // would get quotes, so a string-typed argument binds to the overload above instead.
            return value == null
                ? request
                : request.AddQueryParameter(name, JsonConvert.SerializeObject(value, Formatting.None));
        }

        public static RestRequest AddQueryParameterIfNotNull(this RestRequest request, string name, DateTime value)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // A DateTime cannot be null, so despite the name this overload always adds the
            // parameter. The time of day is dropped.
            return request.AddQueryParameter(name, value.ToString(PayMeDateFormat));
        }

        public static RestRequest AddQueryParameterIfNotNull(this RestRequest request, string name,
            DateTimeOffset value)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Formats the clock date in the value's own offset without converting to UTC, so near
            // midnight it can differ from the UTC date.
            return request.AddQueryParameter(name, value.ToString(PayMeDateFormat));
        }
    }
}
