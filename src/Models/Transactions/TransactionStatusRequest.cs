namespace Resto.Front.Api.QuateRo.Models.Transactions;

using Resto.Front.Api.QuateRo.Interface;

/// <summary>
/// Empty marker type; it exists only to be passed as ISendData.
/// </summary>
internal sealed class TransactionStatusRequest : ISendData
{
}
