/*
 * Pairs a type with a type id as a value-compared record for Newtonsoft JSON.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResults
{
    /// <summary>
    /// Null members are left out of the written JSON instead of appearing as null.
    /// </summary>
    internal record Id(
        [property: JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)] string? Type,
        [property: JsonProperty("typeId", NullValueHandling = NullValueHandling.Ignore)] string? TypeId
    );
}
