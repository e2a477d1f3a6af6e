/*
 * Holds four string fields about a buyer, each read or written by Newtonsoft.Json under its
 * camel-case JSON name, such as "creditAvailable".
 */
namespace Resto.Front.Api.QuateRo.Models.DataResults;

using Newtonsoft.Json;

internal sealed record BuyerInfo(
    [property: JsonProperty("creditAvailable")]
    string CreditAvailable,
    [property: JsonProperty("identifierType")]
    string IdentifierType,
    [property: JsonProperty("mallPrepaidAvailable")]
    string MallPrepaidAvailable,
    [property: JsonProperty("prepaidAvailable")]
    string PrepaidAvailable)
{
}
