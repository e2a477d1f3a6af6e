/*
 * Sealed Amount whose strings fill the base properties, so the JSON names stay "visible" and
 * "precise".
 */
namespace Resto.Front.Api.QuateRo.Models.DataResults;

internal sealed record CashAmount(string Visible, string Precise) : Amount(Visible, Precise)
{
}
