/*
 * Holds the totals of a recalculated cart as Newtonsoft.Json maps them. These are the original,
 * cash and payable amounts, the line, cart and total discounts, the balances spent or topped up,
 * and the lines themselves as Entry records.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Resto.Front.Api.QuateRo.Models.DataResults
{
    /// <summary>
    /// The JSON key "cartDiscount" fills the CartDiscount property, whose type is CardDiscount. The
    /// four plain doubles are read as bare numbers, unlike the amount records.
    /// </summary>
    internal sealed record ModifiedCart(
        [property: JsonProperty("originalAmount")] OriginalAmount OriginalAmount,
        [property: JsonProperty("cashAmount")] CashAmount CashAmount,
        [property: JsonProperty("payableAmount")] PayableAmount PayableAmount,
        [property: JsonProperty("entryDiscount")] EntryDiscount EntryDiscount,
        [property: JsonProperty("cartDiscount")] CardDiscount CartDiscount,
        [property: JsonProperty("totalDiscount")] TotalDiscount TotalDiscount,
        [property: JsonProperty("prepaidSpent")] double PrepaidSpent,
        [property: JsonProperty("creditSpent")] double CreditSpent,
        [property: JsonProperty("mallPrepaidSpent")] double MallPrepaidSpent,
        [property: JsonProperty("prepaidTopup")] double PrepaidTopup,
        [property: JsonProperty("prepaidReceived")] PrepaidReceived PrepaidReceived,
        [property: JsonProperty("entries")] List<Entry> Entries
    );
}
