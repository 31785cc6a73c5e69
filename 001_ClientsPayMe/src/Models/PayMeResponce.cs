/*
 * Response envelope with no JsonProperty names, so Newtonsoft matches JSON fields such as jsonrpc
 * case-insensitively.
 */
namespace Clients.PayMe.Models
{
    public class PayMeResponce
    {
        public string JsonRpc { get; set; }
        public string Id { get; set; }
        public PayMeResponceResult Result { get; set; }
        public PayMeError Error { get; set; }
    }
}
