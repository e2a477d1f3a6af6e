using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResult
{
    /// <summary>
    /// Attributes here lack the property target, so they may not apply to the generated properties.
    /// </summary>
    internal record Id(
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)] string? Type,
        [JsonProperty("typeId", NullValueHandling = NullValueHandling.Ignore)] string? TypeId
    );
}
