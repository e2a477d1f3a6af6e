using Newtonsoft.Json;
using Resto.Front.Api.QuateRo.Interface;
using System.Collections.Generic;

namespace Resto.Front.Api.QuateRo.Models.Begins
{
    /// <summary>
    /// Запрос на инициализацию транзакции.
    /// </summary>
    internal sealed record BeginRequest : BaseRequest, ISendData
    {
        public BeginRequest
            (string StoreId, string TerminalId, string ReceiptNumber, string BimId, List<CartEntry> CartEntries) 
            : base(BimId, TerminalId)
        {
            // BimId and TerminalId are set by BaseRequest; only the fields this record declares
            // are assigned here.
            this.StoreId = StoreId;
            this.ReceiptNumber = ReceiptNumber;
            // The list is stored by reference, so changes the caller makes to it afterwards also
            // change what gets serialized.
            this.CartEntries = CartEntries;
        }

        /// <summary>
        ///     id магазина, в котором ведет работу кассир. В формате <see langword="UUIDv4"/>.
        /// </summary>
        [JsonProperty("storeId")]
        public string StoreId { get; private set; }
        /// <summary>
        ///     Номер чека в ПКП. Строка латинских букв и цифр длинной не более 40 символов.
        /// </summary>
        [JsonProperty("receiptNumber")]
        public string ReceiptNumber { get; private set; }
        /// <summary>
        ///     Позиции по чеку.
        /// </summary>
        [JsonProperty("cartEntries")]
        public List<CartEntry> CartEntries { get; private set; }

        /// <summary>
        /// The out order follows the constructor (store, terminal, receipt, BimId, entries), not
        /// the base call order, so positional deconstruction must match it.
        /// </summary>
        public void Deconstruct(out string StoreId, out string TerminalId, out string ReceiptNumber, out string BimId, out List<CartEntry> CartEntries)
        {
            StoreId = this.StoreId;
            TerminalId = this.TerminalId;
            ReceiptNumber = this.ReceiptNumber;
            BimId = this.BimId;
            CartEntries = this.CartEntries;
        }
    }
}
