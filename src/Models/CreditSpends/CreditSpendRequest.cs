using Resto.Front.Api.QuateRo.Models.SpendCancels;
using Resto.Front.Api.QuateRo.Models.Spends;

namespace Resto.Front.Api.QuateRo.Models.CreditSpends
{
    /// <summary>
    /// Запрос на списание на кредит.
    /// </summary>
    /// <param name="TransactionId">Id транзакции.</param>
    /// <param name="Amount">Сумма списания.</param>
    internal record CreditSpendRequest(
        TransactionId TransactionId,
        decimal Amount) : SpendRequest(TransactionId, Amount)
    {
        }
}
