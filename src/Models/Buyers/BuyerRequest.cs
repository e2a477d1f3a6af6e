/*
 * Holds a request that adds a store id to the BimId and TerminalId handed to the base constructor.
 * Newtonsoft.Json writes the store id under the key "storeId".
 */
using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Interface;

namespace Resto.Front.Api.QuateRo.Models.Buyers
{
    /// <summary>
    /// Запрос на получение информации о доступных средствах.
    /// </summary>
    internal sealed record BuyerRequest : BaseRequest, ISendData
    {
        public BuyerRequest(string BimId, string StoreId, string TerminalId) : base(BimId, TerminalId)
        {
            this.StoreId = StoreId;
        }

        /// <summary>
        /// Id магазина.
        /// </summary>
        [JsonProperty("storeId")]
        public string StoreId { get; private set; }

        /// <summary>
        /// Outputs follow the constructor's parameter order, so deconstruction matches how the
        /// request was built.
        /// </summary>
        public void Deconstruct(out string BimId, out string StoreId, out string TerminalId)
        {
            BimId = this.BimId;
            StoreId = this.StoreId;
            TerminalId = this.TerminalId;
        }
    }
}
