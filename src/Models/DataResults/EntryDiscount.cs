/*
 * Per-entry discount that passes Amount and Percent to the Discount base and adds Visible and
 * Precise strings.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResults;

/// <summary>
/// Never equal to a plain Discount, because record equality also checks the runtime type.
/// </summary>
internal sealed record EntryDiscount(Amount Amount, double Percent, string Visible, string Precise) : Discount(Amount, Percent)
{
    [JsonProperty("visible")] 
    public string Visible { get; private set; } = Visible;

    [JsonProperty("precise")] 
    public string Precise { get; private set; } = Precise;
}
