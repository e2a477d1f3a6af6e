/*
 * Holds a code's number and four amounts, each positional property bound through Newtonsoft.Json
 * to the lowercase JSON key in its attribute.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResults
{
    internal sealed record RedemptionCode(
        [property: JsonProperty("number")] string Number,
        [property: JsonProperty("original")] double Original,
        [property: JsonProperty("spent")] double Spent,
        [property: JsonProperty("redeemed")] double Redeemed,
        [property: JsonProperty("remaining")] double Remaining);
}
