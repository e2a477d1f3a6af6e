/*
 * Holds an error's code, message and cause as strings under the JSON names "errorCode", "message"
 * and "cause".
 */
namespace Resto.Front.Api.QuateRo.Models;

using Newtonsoft.Json;

internal sealed record ErrorRequest(
    [property: JsonProperty("errorCode")] string ErrorCode,
    [property: JsonProperty("message")] string Message,
    [property: JsonProperty("cause")] string Cause)
{
}
