/*
 * Amount-and-percent discount pair, left unsealed so EntryDiscount can extend it with display
 * fields.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.DataResults;

internal record Discount(Amount Amount, double Percent)
{
    [JsonProperty("amount")] 
    public Amount Amount { get; private set; } = Amount;

    [JsonProperty("percent")] 
    public double Percent { get; private set; } = Percent;
}
