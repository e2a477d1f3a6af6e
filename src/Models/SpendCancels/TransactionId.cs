/*
 * Unsealed Id subtype passing Type and TypeId unchanged to the base record.
 */
namespace Resto.Front.Api.QuateRo.Models.SpendCancels;

internal record TransactionId(
    string Type,
    string TypeId) : Resto.Front.Api.QuateRo.Models.DataResults.Id(Type, TypeId)
{
}
