using Resto.Front.Api.Devices;
using Resto.Front.Api.QuateRo.Interface;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.QuateRo.ChequeTaskProcessors
{
    /// <summary>
    /// Once the sale cheque is printed, confirms the transaction begun by the payment, then cleans
    /// the bonus state and resets the button.
    /// </summary>
    internal sealed class ChequeTaskProcessor : IChequeTaskProcessor
    {
        private readonly IQuateRoApi _quateRoApi;
        private readonly IQuateRoButton _quateRoButton;

        internal ChequeTaskProcessor(IQuateRoApi quateRoApi, IQuateRoButton quateRoButton)
        {
            _quateRoApi = quateRoApi;
            _quateRoButton = quateRoButton;
        }

        public void BeforeDoCheque(ChequeTask chequeTask, IViewManager viewManager)
        {
        }

        public void AfterDoCheque(ChequeTask chequeTask, IViewManager viewManager)
        {
            if (chequeTask.IsRefund || !_quateRoApi.EndTransaction())
            {
                return;
            }

            _quateRoApi.CleanBonused();
            _quateRoButton.SetButtonState(false, _quateRoApi.PaymentSystemName);
        }
    }
}
