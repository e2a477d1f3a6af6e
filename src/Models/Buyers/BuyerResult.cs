using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Models.Buyers
{
    /// <summary>
    /// Информация о покупателе.
    /// </summary>
    /// <param name="IdentifierType">Тип идентификатора.</param>
    /// <param name="PrepaidAvailable">Доступный баланс с депозитного счета.</param>
    /// <param name="CreditAvailable">Доступный баланс с кредитного счета.</param>
    internal sealed record BuyerResult(
        string IdentifierType,
        decimal PrepaidAvailable,
        double CreditAvailable)
    {
        [JsonProperty("identifierType")]
        public string IdentifierType { get; private set; } = IdentifierType;

        /// <summary>
        /// Prepaid balance is decimal but credit balance is double, so comparing or adding the two
        /// needs an explicit conversion.
        /// </summary>
        [JsonProperty("prepaidAvailable")]
        public decimal PrepaidAvailable { get; private set; } = PrepaidAvailable;

        /// <summary>
        /// Being a double, the credit amount can carry binary rounding error; a value such as 0.1
        /// is not stored exactly.
        /// </summary>
        [JsonProperty("creditAvailable")]
        public double CreditAvailable { get; private set; } = CreditAvailable;
    }
}
