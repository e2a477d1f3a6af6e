/*
 * Carries extra data tied to a transaction: its Id, optional buyer details and the store and
 * terminal ids. Each value is filled from the positional parameters and mapped to a JSON key by
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Models.DataResults;

namespace Resto.Front.Api.QuateRo.Models.CustomData
{
    /// <summary>
    /// Дополнительные данные.
    /// </summary>
    /// <param name="IdTransaction">Id транзакции.</param>
    /// <param name="BuyerInfo">Информация о покупателе.</param>
    /// <param name="StoreId">Id магазина.</param>
    /// <param name="TerminalId">Id кассы.</param>
    internal sealed record CustomDataResult(
        Id IdTransaction,
        BuyerInfo? BuyerInfo,
        string StoreId,
        string TerminalId)
    {
        /// <summary>
        /// Written under the key "id"; although internal, it is still serialized because it has
        /// JsonProperty.
        /// </summary>
        [JsonProperty("id")]
        internal Id IdTransaction { get; private set; } = IdTransaction;

        [JsonProperty("buyerInfo")]
        internal BuyerInfo? BuyerInfo { get; private set; } = BuyerInfo;

        [JsonProperty("storeId")]
        public string StoreId { get; private set; } = StoreId;

        [JsonProperty("terminalId")]
        public string TerminalId { get; private set; } = TerminalId;
    }
}
