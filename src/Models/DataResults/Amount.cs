/*
 * Carries an amount as two strings, serialized as "visible" and "precise".
 */
namespace Resto.Front.Api.QuateRo.Models.DataResults;

using Newtonsoft.Json;

internal record Amount(
    [property: JsonProperty("visible")] string Visible,
    [property: JsonProperty("precise")] string Precise)
{
}
