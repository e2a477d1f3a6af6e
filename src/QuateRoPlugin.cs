/*
 * Starts the integration when the host creates the plugin. It checks the license and the terminal
 * and store settings, then builds the HTTP client, API, button, payment processor and cheque task
 * processor, each from the ones before it. It registers them with the host and subscribes to order
 * deletion. Each registration handle goes onto a stack that Dispose releases. Any startup failure
 * is reported and logged, and the plugin shuts itself down instead of letting the exception escape
 * the constructor.
 */
using Resto.Front.Api;
using System;
using System.Collections.Generic;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.QuateRo.Candsts;
using Resto.Front.Api.QuateRo.ChequeTaskProcessors;
using Resto.Front.Api.QuateRo.QuateRo;
using Resto.Front.Api.QuateRo.Helpers;
using Resto.Front.Api.QuateRo.Interface;
using Resto.Front.Api.QuateRo.PaymentProcessor;
using Resto.Front.Api.QuateRo.Resources;
using ISvgImage = Resto.Front.Api.UI.ISvgImage;

namespace Resto.Front.Api.QuateRo
{
    [PluginLicenseModuleId(21072718)]
    class QuateRoPlugin : IFrontPlugin
    {

        private readonly IPaymentProcessor _paymentProcessor;
        private readonly Devices.IChequeTaskProcessor _chequeTaskProcessor;
        private readonly IQuateRoHttpClient _httpClient;
        private readonly IQuateRoApi _quateRoApi;
        private readonly IQuateRoButton _quateRoButton;

        private readonly Stack<IDisposable> _subscriptions = new Stack<IDisposable>();

        public QuateRoPlugin()
        {
            try
            {
                PluginContext.Log.Info("Resto.Front.Api.QuateRo :: started.");

                if (!LicenseValidator.IsLicenseValid())
                {
                    throw new PluginSettingsException(Resource.DeveloperLicenseIsNotSupported);
                }


                // The terminal and store ids are checked here, while the login and password are
                // checked in the QuateRoHttpClient constructor; both kinds of failure end in the
                // catch below.
                if (string.IsNullOrEmpty(Properties.Settings.Default.QuateRoTerminalId))
                {
                    throw new PluginSettingsException("QuateRoTerminalId " + Resource.SettingIsNotSetInAppConfig);
                }

                if (string.IsNullOrEmpty(Properties.Settings.Default.QuateRoStoreId))
                {
                    throw new PluginSettingsException("QuateRoStoreId " + Resource.SettingIsNotSetInAppConfig);
                }

                _httpClient = new QuateRoHttpClient();

                // One QuateRoApi instance is shared by the button, the payment processor and the
                // cheque task processor, so state set through one is seen by the others.
                _quateRoApi = new QuateRoApi(_httpClient);

                _quateRoButton = new QuateRoButton(_quateRoApi);

                _paymentProcessor = new QuateRoPaymentProcessor(_quateRoApi, _quateRoButton);

                _chequeTaskProcessor = new ChequeTaskProcessor(_quateRoApi, _quateRoButton);

                // The button object is pushed with the host registrations, so Dispose releases it
                // along with them.
                _subscriptions.Push(_quateRoButton.ButtonObj);

                _subscriptions.Push(PluginContext.Operations.RegisterPaymentSystem(_paymentProcessor));

                _subscriptions.Push(PluginContext.Operations.RegisterChequeTaskProcessor(_chequeTaskProcessor));

                _subscriptions.Push(PluginContext.Notifications.BeforeDeleteOrder.Subscribe(BeforeDeleteOrderSub));

                PluginContext.Operations.AddNotificationMessage(Resource.PluginStarted,"QuateRo");
            }
            catch (Exception e)
            {
                // Startup errors are not rethrown. Instead they become an error message in the UI,
                // a log entry with the inner message, and a plugin shutdown.
                PluginContext.Operations.AddErrorMessage(Resource.FailedToStartPlugin,"QuateRo");

                PluginContext.Log.ErrorFormat("Error: {0} ", e.Message + Environment.NewLine + e.InnerException?.Message);

                PluginContext.Shutdown();
            }
        }

        /// <summary>
        /// Before an order is deleted, the button is turned off and CleanBonused clears the bonus
        /// state, so the next order starts without it.
        /// </summary>
        private void BeforeDeleteOrderSub((Data.Orders.IOrder, Data.Security.IUser, UI.IViewManager) tuple)
        {
            _quateRoButton.SetButtonState(false,_quateRoApi.PaymentSystemName);

            _quateRoApi.CleanBonused();
        }


        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
        }
    }
}
