/*
 * Adds no members; passes amount and percent unchanged to the Discount base record.
 */
namespace Resto.Front.Api.QuateRo.Models.DataResults
{
    internal sealed record TotalDiscount(Amount Amount, double Percent) : Discount(Amount, Percent);
}
