/*
 * Sealed Discount passing its Amount and Percent unchanged to the base record.
 */
namespace Resto.Front.Api.QuateRo.Models.DataResults;

internal sealed record CardDiscount(Amount Amount, double Percent) : Discount(Amount, Percent)
{
}
