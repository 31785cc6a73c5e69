/*
 * One entry of a Receipt's account list as returned by the server, with a Main flag.
 */
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class AccountParam
    {
        [JsonProperty("name")] public string Name { get; set; }

        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("value")] public string Value { get; set; }

        [JsonProperty("main")] public bool Main { get; set; }
    }
}
