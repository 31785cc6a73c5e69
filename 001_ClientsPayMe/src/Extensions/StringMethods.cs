/*
 * UTF-8 Base64 helpers that round-trip: "hi" encodes to aGk= and decodes back to "hi".
 */
using System;

namespace Clients.PayMe.Extensions
{
    public static class StringMethods
    {
        public static string EncodeBase64(this string value)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
        }

        public static string DecodeBase64(this string value)
        {
            // Throws FormatException when the input is not valid Base64.
            var bytes = Convert.FromBase64String(value);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
    }
}
