/*
 * Puts one bonus button on the payment screen and drives it from the shared IQuateRoApi. A press
 * with no buyer loaded first runs the buyer lookup, and every press that gets past it checks the
 * button and shows the buyer's bonuses. The button id the front returns is kept so that later
 * state updates reach the same button, including those ChequeTaskProcessor makes through
 * SetButtonState.
 */
using System;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.QuateRo.Interface;
using Resto.Front.Api.QuateRo.Resources;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.QuateRo.QuateRo
{
    /// <summary>
    /// The bonus button on the payment screen: pressing it looks the buyer up and shows the
    /// buyer's bonuses on it.
    /// </summary>
    internal sealed class QuateRoButton : IQuateRoButton
    {
        private readonly IQuateRoApi _quateRoApi;
        private readonly Guid _buttonId;

        public IDisposable ButtonObj { get; }

        internal QuateRoButton(IQuateRoApi quateRoApi)
        {
            _quateRoApi = quateRoApi;

            (_buttonId, ButtonObj) = PluginContext.Operations.AddButtonToPaymentScreen(quateRoApi.PaymentSystemName, false, true, OnButtonPressed);
        }

        private void OnButtonPressed((IOrder Order, IViewManager ViewManager) args)
        {
            // Later presses reuse the buyer already loaded; if the lookup throws, the caption
            // stays as it was.
            if (!_quateRoApi.HasClient)
            {
                _quateRoApi.CollectData(args.Order.Id, args.ViewManager);
            }

            SetButtonState(true, $"{Resource.TheClientHas} {_quateRoApi.Bonused} {Resource.Bonuses}");
        }

        public void SetButtonState(bool isChecked, string caption)
        {
            PluginContext.Operations.UpdatePaymentScreenButtonState(_buttonId, caption, isChecked);
        }
    }
}
