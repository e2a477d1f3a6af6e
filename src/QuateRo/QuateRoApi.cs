/*
 * Holds one buyer's loyalty session across the payment flow. CollectData asks the cashier for a
 * card barcode and loads that buyer's available credit. ProcessPay begins a service transaction
 * for the order and spends credit on it. EndTransaction later confirms that transaction. The
 * stored card and transaction id are the state these calls share, so ProcessPay needs CollectData
 * to have run first, and CleanBonused drops the card and zeroes the balance, which makes HasClient
 * false again.
 */
using System;
using Newtonsoft.Json;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.QuateRo.Helpers;
using Resto.Front.Api.QuateRo.Interface;
using Resto.Front.Api.QuateRo.Models.Buyers;
using Resto.Front.Api.QuateRo.Models.DataResults;
using Resto.Front.Api.QuateRo.Resources;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.QuateRo.QuateRo
{
    /// <summary>
    /// Keeps the buyer looked up for the current order and the transaction begun by a payment,
    /// until they are cleaned.
    /// </summary>
    internal sealed class QuateRoApi : IQuateRoApi
    {
        private readonly IQuateRoHttpClient _httpClient;
        private string _card;
        private string _transactionId;

        internal QuateRoApi(IQuateRoHttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public string PaymentSystemName => GlobalConst.PluginName;

        public bool HasClient => _card != null;

        public decimal Bonused { get; private set; }

        public void CollectData(Guid orderId, IViewManager viewManager)
        {
            var dialogResult = GetDataHelper.GetDialogResultBarcode(viewManager, PaymentSystemName);

            // Cancelling throws before any request is sent, so the card and balance from an
            // earlier lookup stay as they were.
            if (dialogResult == null)
            {
                throw new PaymentActionFailedException(Resource.DialogResultIsCancel);
            }

            var buyer = JsonConvert.DeserializeObject<BuyerResult>(_httpClient.SendData(GetDataHelper.GetBuyerRequest(dialogResult.Barcode)));

            // The card is stored only after the buyer lookup has returned; a lookup that throws
            // leaves HasClient unchanged.
            _card = dialogResult.Barcode;
            Bonused = (decimal)buyer.CreditAvailable;
        }

        public void ProcessPay(decimal sum, IOrder order, IPaymentDataContext context)
        {
            // With 150 bonuses loaded, paying 200 throws before any request is sent, while paying
            // 150 goes ahead.
            if (sum > Bonused)
            {
                throw new PaymentActionFailedException(Resource.NotEnoughBonuses);
            }

            var dataResult = JsonConvert.DeserializeObject<DataResult>(_httpClient.SendData(GetDataHelper.GetBeginRequest(order, _card)));

            _httpClient.SendData(GetDataHelper.GetCreditRequest(dataResult.Id.TypeId, sum, PaymentSystemName));

            // The id is recorded only once the credit request has returned, so a spend that throws
            // leaves EndTransaction nothing new to confirm.
            _transactionId = dataResult.Id.TypeId;

            context.SetData(GetDataHelper.GetCustomRequest(dataResult));
        }

        public bool EndTransaction()
        {
            if (_transactionId == null)
            {
                return false;
            }

            _httpClient.SendData(GetDataHelper.GetEndTransactionRequest(_transactionId, PaymentSystemName));
            // Clearing the id makes a second call return false instead of ending the same
            // transaction twice.
            _transactionId = null;
            return true;
        }

        public void CleanBonused()
        {
            _card = null;
            Bonused = 0;
        }
    }
}
