/*
 * Error details from the server: a message, a numeric code and a data string.
 */
namespace Clients.PayMe.Models
{
    public class PayMeError
    {
        public string Message { get; set; }

        public int Code { get; set; }

        public string Data { get; set; }
    }
}
