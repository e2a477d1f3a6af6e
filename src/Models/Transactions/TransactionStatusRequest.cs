namespace Resto.Front.Api.QuateRo.Models.Transactions;

using Resto.Front.Api.QuateRo.Interface;

/// <summary>
/// Asks for the status of the transaction with this id and type.
/// </summary>
internal sealed record TransactionStatusRequest(string Id, string Type) : ISendData
{
}
