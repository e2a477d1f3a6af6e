// Plain stand-in for the front application that hosts the plug-in: it keeps the log, the messages
// shown, the registrations and the payment-screen buttons, delivers order deletion, records
// Shutdown, and never grants a licence. It is no point-of-sale program.
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Data.View;
using Resto.Front.Api.Devices;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public sealed class PaymentScreenButton
    {
        public string Caption { get; set; }
        public bool IsChecked { get; set; }
        public bool IsEnabled { get; set; }
        public Action<(IOrder Order, IViewManager ViewManager)> Callback { get; set; }
    }

    public sealed class FrontStandIn : ILog, IOperationService, INotificationService
    {
        private readonly Subject<(IOrder Order, IUser User, IViewManager ViewManager)> _beforeDeleteOrder = new();

        public List<string> Logged { get; } = new();
        public List<string> Messages { get; } = new();
        public List<object> Registered { get; } = new();
        public Dictionary<Guid, PaymentScreenButton> Buttons { get; } = new();
        public bool IsShutDown { get; private set; }

        /// <summary>
        /// Log lines are only kept in memory with a level prefix, where the front writes them to
        /// the plug-in's log.
        /// </summary>
        public void Info(string message) => Logged.Add("INFO " + message);
        public void InfoFormat(string format, params object[] args) => Info(string.Format(format, args));
        public void Debug(string message) => Logged.Add("DEBUG " + message);
        public void Error(string message) => Logged.Add("ERROR " + message);
        public void ErrorFormat(string format, params object[] args) => Error(string.Format(format, args));

        public IDisposable RegisterPaymentSystem(IPaymentProcessor paymentProcessor) => Register(paymentProcessor);
        public IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor chequeTaskProcessor) => Register(chequeTaskProcessor);

        private IDisposable Register(object registered)
        {
            Registered.Add(registered);
            return Disposable.Create(() => Registered.Remove(registered));
        }

        /// <summary>
        /// Messages are only stored as text with their source; nothing is shown, as the front would
        /// show them to the cashier.
        /// </summary>
        public void AddNotificationMessage(string message, string source) => Messages.Add($"{source}: {message}");
        public void AddErrorMessage(string message, string source) => Messages.Add($"{source} error: {message}");

        public (Guid ButtonId, IDisposable Button) AddButtonToPaymentScreen(string caption, bool isChecked, bool isEnabled,
            Action<(IOrder Order, IViewManager ViewManager)> callback)
        {
            var id = Guid.NewGuid();
            Buttons[id] = new PaymentScreenButton { Caption = caption, IsChecked = isChecked, IsEnabled = isEnabled, Callback = callback };
            return (id, Disposable.Create(() => Buttons.Remove(id)));
        }

        public void UpdatePaymentScreenButtonState(Guid buttonId, string caption, bool isChecked)
        {
            Buttons[buttonId].Caption = caption;
            Buttons[buttonId].IsChecked = isChecked;
        }

        /// <summary>The cashier presses a payment-screen button on an order.</summary>
        public void PressButton(Guid buttonId, IOrder order, IViewManager viewManager) => Buttons[buttonId].Callback((order, viewManager));

        /// <summary>This stand-in grants no licence of any kind.</summary>
        public bool HasFullLicense(int moduleId) => false;

        public IObservable<(IOrder Order, IUser User, IViewManager ViewManager)> BeforeDeleteOrder => _beforeDeleteOrder;

        public void DeleteOrder(IOrder order, IUser user, IViewManager viewManager) => _beforeDeleteOrder.OnNext((order, user, viewManager));

        public void Shutdown() => IsShutDown = true;
    }

    /// <summary>The cashier at the dialogs: enters the barcode given, or cancels when it is null.</summary>
    public sealed class ViewManagerStandIn(string barcode) : IViewManager
    {
        public IInputDialogResult ShowExtendedInputDialog(string title, string subtitle, ExtendedInputDialogSettings settings)
            => barcode == null ? null : new BarcodeInputDialogResult(barcode);
    }
}
