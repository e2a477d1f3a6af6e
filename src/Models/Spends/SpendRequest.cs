/*
 * Adds a decimal "amount" field to the inherited transaction id.
 */
namespace Resto.Front.Api.QuateRo.Models.Spends;

using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Models.SpendCancels;

internal record SpendRequest(TransactionId TransactionId, decimal Amount) : SpendCancelRequest(TransactionId)
{
    /// <summary>
    /// Declaring this explicitly replaces the generated init-only property and makes the setter
    /// private.
    /// </summary>
    [property: JsonProperty("amount")] public decimal Amount { get; private set; } = Amount;
}
