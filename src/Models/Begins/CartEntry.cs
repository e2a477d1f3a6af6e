using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Enums;

namespace Resto.Front.Api.QuateRo.Models.Begins
{
    /// <summary>
    /// it is used for processing order's products to json
    /// </summary>
    internal sealed record CartEntry(
        [JsonProperty("index")]                   string Index,
        [JsonProperty("itemCode")]                string ItemCode,
        [JsonProperty("groupCode")]               GroupCode GroupCode,
        [JsonProperty("itemName")]                string ItemName,
        [JsonProperty("pricePerUnit")]            double PricePerUnit,
        [JsonProperty("quantity")]                int Quantity,
        [JsonProperty("cash")]                    string Cash);
}
