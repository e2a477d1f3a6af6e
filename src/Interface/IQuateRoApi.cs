using System;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.QuateRo.Interface
{
    internal interface IQuateRoApi
    {
        string PaymentSystemName { get; }

        bool HasClient { get; }

        decimal Bonused { get; }

        void CollectData(Guid orderId, IViewManager viewManager);

        void ProcessPay(decimal sum, IOrder order, IPaymentDataContext context);

        /// <summary>
        /// Confirms the transaction begun by ProcessPay; false when none was begun.
        /// </summary>
        bool EndTransaction();

        void CleanBonused();
    }
}
