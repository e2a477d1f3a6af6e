using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Enums;

namespace Resto.Front.Api.QuateRo.Models.Begins
{
    /// <summary>
    /// it is used for processing order's products to json
    /// </summary>
    internal sealed record CartEntry(
        [property: JsonProperty("index")]                   string Index,
        [property: JsonProperty("itemCode")]                string ItemCode,
        [property: JsonProperty("groupCode")]               GroupCode GroupCode,
        [property: JsonProperty("itemName")]                string ItemName,
        [property: JsonProperty("pricePerUnit")]            double PricePerUnit,
        [property: JsonProperty("quantity")]                decimal Quantity,
        [property: JsonProperty("cash")]                    string Cash);
}
