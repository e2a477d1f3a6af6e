/*
 * ISendData carrying only a transaction id, serialized as "transactionId"; left unsealed so
 * SpendRequest can extend it.
 */
namespace Resto.Front.Api.QuateRo.Models.SpendCancels;

using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Interface;

internal record SpendCancelRequest(
    [property: JsonProperty("transactionId")]
    TransactionId TransactionId) : ISendData
{
}
