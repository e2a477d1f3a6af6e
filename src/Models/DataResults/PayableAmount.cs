/*
 * Payable amount kept as a visible and a precise string, both passed to the Amount base record.
 */
namespace Resto.Front.Api.QuateRo.Models.DataResults;

internal sealed record PayableAmount(string Visible, string Precise) : Amount(Visible, Precise)
{
}
