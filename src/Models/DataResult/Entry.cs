/*
 * Describes one cart line as Newtonsoft.Json reads or writes it, with each JSON key named by the
 * attribute on its property. It is a positional record, so its constructor takes every value at
 * once and equality compares all of them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Resto.Front.Api.QuateRo.Models.DataResults;

namespace Resto.Front.Api.QuateRo.Models.DataResult
{
    /// <summary>
    /// The nullable members are the ones the type lets be absent. EntryDiscount is the only
    /// discount here typed as non-nullable.
    /// </summary>
    internal sealed record Entry(
        [property: JsonProperty("index")] string Index,
        [property: JsonProperty("itemCode")] string? ItemCode,
        [property: JsonProperty("groupCode")] string? GroupCode,
        [property: JsonProperty("itemName")] string ItemName,
        [property: JsonProperty("pricePerUnit")] double PricePerUnit,
        [property: JsonProperty("quantity")] int Quantity,
        [property: JsonProperty("cash")] double Cash,
        [property: JsonProperty("entryDiscount")] EntryDiscount EntryDiscount,
        [property: JsonProperty("discount")] Discount? Discount,
        [property: JsonProperty("prepaidReceived")] double PrepaidReceived,
        [property: JsonProperty("flags")] List<string>? Flags,
        [property: JsonProperty("usedDiscounts")] List<UsedDiscount>? UsedDiscounts
    );
}
