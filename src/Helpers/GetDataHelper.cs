/*
 * Builds the request objects the QuateRo calls need from order and plugin data, and shows the
 * barcode input dialog. Store and terminal identifiers are read from Settings.Default. The begin
 * request takes its cart lines from PluginCartEntryHelpers. End and credit requests pair the
 * upper-cased payment system name with a transaction id.
 */
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.View;
using Resto.Front.Api.QuateRo.Models.Begins;
using Resto.Front.Api.QuateRo.Models.Buyers;
using Resto.Front.Api.QuateRo.Models.CreditSpends;
using Resto.Front.Api.QuateRo.Models.CustomData;
using Resto.Front.Api.QuateRo.Models.DataResults;
using Resto.Front.Api.QuateRo.Models.Ends;
using Resto.Front.Api.QuateRo.Models.SpendCancels;
using Resto.Front.Api.QuateRo.Properties;
using Resto.Front.Api.QuateRo.Resources;
using Resto.Front.Api.UI;
using System.Linq;

namespace Resto.Front.Api.QuateRo.Helpers
{
    internal sealed class GetDataHelper
    {
        private const string STATUS_CONFIRM = "CONFIRM";

        internal static BuyerRequest GetBuyerRequest(string barcode)
        {
            // A null barcode becomes an empty string. The two identifiers are read from settings
            // on every call.
            var request = new BuyerRequest(barcode ?? string.Empty, 
                Settings.Default.QuateRoStoreId,
                Settings.Default.QuateRoTerminalId);

            // The whole request, barcode included, is logged as indented JSON before it is
            // returned.
            PluginContext.Log.Info(Newtonsoft.Json.JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.Indented));

            return request;
        }

        internal static BarcodeInputDialogResult GetDialogResultBarcode(IViewManager viewManager, string paymentSystemName)
        {
            var dialogSettings = new ExtendedInputDialogSettings
            {
                EnableBarcode = true,
                TabTitleBarcode = "Barcode",
            };

            // The direct cast throws InvalidCastException if the dialog returns another result
            // type, and yields null if the dialog returns null.
            return (BarcodeInputDialogResult) viewManager.ShowExtendedInputDialog(
                paymentSystemName, Resource.EnterCardNumberOrScanBarcode, dialogSettings);
        }

        /// <summary>
        /// Every end request carries the fixed CONFIRM status. ToUpper follows the current culture
        /// and throws on a null name.
        /// </summary>
        internal static EndTransactionRequest GetEndTransactionRequest(string transactionId, string paymentSystemName)
            => new (new (paymentSystemName.ToUpper() ,transactionId), STATUS_CONFIRM);

        internal static BeginRequest GetBeginRequest(IOrder order, string bimId)
        {
            // ToList forces the lazy cart enumeration here, so a NotSupportedException for an
            // unknown item type surfaces before any request exists.
            var cartEntries = PluginCartEntryHelpers.GetCartEntries(order).ToList();

            // The order number is sent as its string form.
            return new BeginRequest(
                Settings.Default.QuateRoStoreId,
                Settings.Default.QuateRoTerminalId,
                order.Number.ToString(),
                bimId,
                cartEntries);
        }

        /// <summary>
        /// The amount is passed on unchanged. The name key is built the same way as for the end
        /// request.
        /// </summary>
        internal static CreditSpendRequest GetCreditRequest(string transactionId, decimal amount, string paymentSystemName)
            => new (new (paymentSystemName.ToUpper(), transactionId), amount);

        /// <summary>
        /// Copies the id, buyer info, store and terminal fields from the result.
        /// </summary>
        internal static CustomDataResult GetCustomRequest(DataResult dataResult)
            => new (dataResult.Id, dataResult.BuyerInfo, dataResult.StoreId, dataResult.TerminalId);
    }
}
