/*
 * Pairs a transaction id with a status string, serialized as "transactionId" and "status".
 */
namespace Resto.Front.Api.QuateRo.Models.Ends;

using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Interface;

/// <summary>
/// Sealed TransactionId subtype; both strings pass unchanged to the base.
/// </summary>
internal sealed record EndTransactionId(
    string Type,
    string TypeId) : Resto.Front.Api.QuateRo.Models.SpendCancels.TransactionId(Type, TypeId);

internal sealed record EndTransactionRequest(
    [property: JsonProperty("transactionId")] EndTransactionId TransactionId,
    [property: JsonProperty("status")] string Status) : ISendData
{
}
