// Stand-in for the front application's plug-in API (Resto.Front.Api), which no registry serves:
// only the types and members that the QuateRo plug-in calls, written from those calls.
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Data.View;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable { }

    public interface ILog
    {
        void Info(string message);
        void InfoFormat(string format, params object[] args);
        void Debug(string message);
        void Error(string message);
        void ErrorFormat(string format, params object[] args);
    }

    public interface IOperationService
    {
        IDisposable RegisterPaymentSystem(IPaymentProcessor paymentProcessor);
        IDisposable RegisterChequeTaskProcessor(Devices.IChequeTaskProcessor chequeTaskProcessor);
        void AddNotificationMessage(string message, string source);
        void AddErrorMessage(string message, string source);
        /// <summary>Adds a button to the payment screen; disposing the handle removes it.</summary>
        (Guid ButtonId, IDisposable Button) AddButtonToPaymentScreen(string caption, bool isChecked, bool isEnabled,
            Action<(IOrder Order, IViewManager ViewManager)> callback);
        void UpdatePaymentScreenButtonState(Guid buttonId, string caption, bool isChecked);
        /// <summary>Whether the module licence is a full one, not a developer licence.</summary>
        bool HasFullLicense(int moduleId);
    }

    public interface INotificationService
    {
        IObservable<(IOrder Order, IUser User, IViewManager ViewManager)> BeforeDeleteOrder { get; }
    }

    public interface IReceiptPrinter { }

    public static class PluginContext
    {
        /// <summary>The front that hosts the plug-in; set up before the plug-in is created.</summary>
        public static FrontStandIn Front { get; set; } = new FrontStandIn();
        public static ILog Log => Front;
        public static IOperationService Operations => Front;
        public static INotificationService Notifications => Front;
        public static void Shutdown() => Front.Shutdown();
    }
}

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute(int moduleId) : Attribute
    {
        public int ModuleId { get; } = moduleId;
    }
}

namespace Resto.Front.Api.Exceptions
{
    public class PluginSettingsException(string message) : Exception(message);
    public class ExternalOperationFailedException(string message) : Exception(message);
    public class PaymentActionFailedException(string message) : Exception(message);
}

namespace Resto.Front.Api.Devices
{
    /// <summary>A cheque the front prints; a refund cheque has IsRefund set.</summary>
    public sealed record ChequeTask(Guid OrderId, bool IsRefund);

    /// <summary>Called by the front before and after it prints a cheque.</summary>
    public interface IChequeTaskProcessor
    {
        void BeforeDoCheque(ChequeTask chequeTask, IViewManager viewManager);
        void AfterDoCheque(ChequeTask chequeTask, IViewManager viewManager);
    }
}

namespace Resto.Front.Api.Data.Assortment
{
    public interface IProductTag { string Value { get; } }

    public interface IProduct
    {
        string Number { get; }
        string FastCode { get; }
        string Name { get; }
        string FullName { get; }
        IReadOnlyList<IProductTag> ProductTags { get; }
    }

    public sealed record ProductTag(string Value) : IProductTag;
    public sealed record Product(string Number, string FastCode, string Name, string FullName, IReadOnlyList<IProductTag> ProductTags) : IProduct;
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
        Guid Id { get; }
        int Number { get; }
        IReadOnlyList<IOrderRootItem> Items { get; }
    }

    public interface IOrderRootItem { }

    public interface IOrderProductItem : IOrderRootItem
    {
        IProduct Product { get; }
        decimal Price { get; }
        decimal Amount { get; }
    }

    public interface IOrderCompoundItemComponent
    {
        IProduct Product { get; }
        decimal Price { get; }
    }

    public interface IOrderCompoundItem : IOrderRootItem
    {
        IOrderCompoundItemComponent PrimaryComponent { get; }
        IOrderCompoundItemComponent SecondaryComponent { get; }
        decimal Amount { get; }
    }

    public interface IOrderServiceItem : IOrderRootItem
    {
        IProduct Service { get; }
        decimal Price { get; }
    }

    public sealed record Order(Guid Id, int Number, IReadOnlyList<IOrderRootItem> Items) : IOrder;
    public sealed record OrderProductItem(IProduct Product, decimal Price, decimal Amount) : IOrderProductItem;
    public sealed record OrderCompoundItemComponent(IProduct Product, decimal Price) : IOrderCompoundItemComponent;
    public sealed record OrderCompoundItem(IOrderCompoundItemComponent PrimaryComponent, IOrderCompoundItemComponent SecondaryComponent, decimal Amount) : IOrderCompoundItem;
    public sealed record OrderServiceItem(IProduct Service, decimal Price) : IOrderServiceItem;
}

namespace Resto.Front.Api.Data.Organization
{
    public interface IPointOfSale { }
}

namespace Resto.Front.Api.Data.Security
{
    public interface IUser { }
}

namespace Resto.Front.Api.Data.Payments
{
    public interface IPaymentItem { }

    public interface IPaymentDataContext
    {
        /// <summary>Keeps the plug-in's data with the payment.</summary>
        void SetData(object data);
    }

    public sealed class PaymentDataContext : IPaymentDataContext
    {
        public object Data { get; private set; }
        public void SetData(object data) => Data = data;
    }

    public interface IPaymentProcessor
    {
        string PaymentSystemKey { get; }
        string PaymentSystemName { get; }
        void CollectData(Guid orderId, Guid paymentTypeId, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context);
        void EmergencyCancelPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IPaymentDataContext context);
        void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer,
            IViewManager viewManager, IPaymentDataContext context);
        void OnPaymentDeleting(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer,
            IViewManager viewManager, IPaymentDataContext context);
        bool OnPreliminaryPaymentEditing(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void PaySilently(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IPaymentDataContext context);
        void ReturnPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IPaymentDataContext context);
        void ReturnPaymentWithoutOrder(decimal sum, Guid? orderId, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager);
        void Pay(decimal sum, IOrder order, IPaymentItem paymentItem, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
        void ReturnPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context);
    }
}

namespace Resto.Front.Api.Data.View
{
    public sealed class ExtendedInputDialogSettings
    {
        public bool EnableBarcode { get; set; }
        public string TabTitleBarcode { get; set; }
    }

    public interface IInputDialogResult { }

    public sealed record BarcodeInputDialogResult(string Barcode) : IInputDialogResult;
}

namespace Resto.Front.Api.UI
{
    public interface ISvgImage { }

    public interface IViewManager
    {
        /// <summary>Shows an input dialog; null when the cashier cancels it.</summary>
        IInputDialogResult ShowExtendedInputDialog(string title, string subtitle, ExtendedInputDialogSettings settings);
    }
}
