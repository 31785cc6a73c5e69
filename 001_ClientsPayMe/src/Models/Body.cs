/*
 * Request envelope serialized as id, method and params; BodyBuilder fills it.
 */
using Newtonsoft.Json;

namespace Clients.PayMe.Models
{
    public class Body
    {
        [JsonProperty("id")] public string Id { get; set; }

        [JsonProperty("method")] public string Method { get; set; }

        [JsonProperty("params")] public BodyParams Params { get; set; }
    }
}
