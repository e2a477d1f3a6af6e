/*
 * Adds a bonus payment type to the POS front, and every step of a payment goes to the shared
 * IQuateRoApi. CollectData gathers client data through the view manager unless a client is already
 * attached. Pay then calls ProcessPay and turns the QuateRo button off. The plugin hands the same
 * API and button objects to the cheque task processor, so state set here is visible there too. The
 * silent pay, silent return and silent emergency-cancel calls throw NotSupportedException, and
 * both interactive return paths refuse with PaymentActionFailedException.
 */
using Resto.Front.Api;
using System;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.QuateRo.Interface;
using Resto.Front.Api.QuateRo.Resources;
using Resto.Front.Api.UI;
using IServiceProvider = System.IServiceProvider;
using MethodBase = System.Reflection.MethodBase;

namespace Resto.Front.Api.QuateRo.PaymentProcessor
{
    sealed class QuateRoPaymentProcessor : IPaymentProcessor
    {
        /// <summary>
        /// Shared with the button and the cheque task processor; it exposes HasClient and Bonused,
        /// whose state lasts from CollectData until Pay or order deletion.
        /// </summary>
        private readonly IQuateRoApi _quateRoApi;
        private readonly IQuateRoButton _quateRoButton;

        public void CollectData(Guid orderId, Guid paymentTypeId, IUser cashier, IReceiptPrinter printer, IViewManager viewManager,
            IPaymentDataContext context)
        {
            PluginContext.Log.Info($"{MethodBase.GetCurrentMethod().Name} : orderId : ({orderId}) :: started.");

            // Client data is collected only once: if an earlier CollectData already attached a
            // client, this step is skipped and the existing state is reused for Pay.
            if (!_quateRoApi.HasClient)
            {
                _quateRoApi.CollectData(orderId, viewManager);
            }

            PluginContext.Log.Info($"{MethodBase.GetCurrentMethod().Name} :: finished : _bonused: ({ _quateRoApi.Bonused })");
        }

        public string PaymentSystemKey => "QuateRo";
        /// <summary>
        /// PaymentSystemName is also the name argument Pay passes to SetButtonState, and it appears
        /// in Pay's log lines.
        /// </summary>
        public string PaymentSystemName => "QuateRo";

        internal QuateRoPaymentProcessor(IQuateRoApi quateRoApi, IQuateRoButton quateRoButton)
        {
            _quateRoApi = quateRoApi;

            _quateRoButton = quateRoButton;
        }

        /// <summary>
        /// Always false, which matches PaySilently: that method throws NotSupportedException.
        /// </summary>
        public bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context)
        {
            return false;
        }

        public void EmergencyCancelPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
           
        }

        public void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IPaymentDataContext context)
        {
            throw new NotSupportedException();
        }

        public void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier,
            IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
        }

        public void OnPaymentDeleting(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
        }

        public bool OnPreliminaryPaymentEditing(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
            return false;
        }

        public void PaySilently(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context)
        {
            throw new NotSupportedException();
        }

        public void ReturnPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IPaymentDataContext context)
        {
            throw new NotSupportedException();
        }

        public void ReturnPaymentWithoutOrder(decimal sum, Guid? orderId, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager)
        {
            // The refusal is logged as an error before throwing so that the orderId and payment
            // type are kept; the exception carries the localized CannotBeReturned text.
            PluginContext.Log.Error($"Orders paid with QuateRo bonuses cannot be returned:: orderId {orderId}, paymentTypeId:{paymentTypeId}");

            throw new PaymentActionFailedException(Resource.CannotBeReturned);
        }

        public void Pay(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IOperationService operationService,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
            PluginContext.Log.Info(MethodBase.GetCurrentMethod().Name + " :: " + PaymentSystemName + " Pay : started");

            // ProcessPay works from the state that CollectData set, and it runs before the button
            // reset. If it throws, the button state is left as it was.
            _quateRoApi.ProcessPay(sum, order, context);

            // After a completed pay the button is turned off; the plugin does the same reset when
            // an order is about to be deleted.
            _quateRoButton.SetButtonState(false, PaymentSystemName);

            PluginContext.Log.Info(MethodBase.GetCurrentMethod().Name + " :: finished : deviceCode");
        }

        public void ReturnPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
            PluginContext.Log.Error($"Orders paid with QuateRo bonuses cannot be returned:: orderId {orderId}, paymentTypeId:{paymentTypeId}, transactionId:{transactionId}");

            throw new PaymentActionFailedException(Resource.CannotBeReturned);
        }

    }
}
