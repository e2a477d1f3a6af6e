/*
 * Drives the QuateRo payment plug-in against a local Service that listens on a free loopback port,
 * with PluginContext.Front set to a FrontStandIn so that front calls are recorded. Each test
 * builds its parts through Parts, which hands one QuateRoApi to the button, the payment processor
 * and the cheque processor, so buyer and bonus state set through one part is seen by the others.
 * The tests follow the order the front uses: CollectData reads the card and its bonuses, Pay
 * begins a transaction on the order's cart and spends credit, and AfterDoCheque confirms it. The
 * constructor rewrites Settings.Default for every test, so a setting changed in one test does not
 * carry into the next.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using LoyaltyService;
using Resto.Front.Api;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Devices;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.QuateRo;
using Resto.Front.Api.QuateRo.ChequeTaskProcessors;
using Resto.Front.Api.QuateRo.Enums;
using Resto.Front.Api.QuateRo.Helpers;
using Resto.Front.Api.QuateRo.Models.CustomData;
using Resto.Front.Api.QuateRo.Models.Transactions;
using Resto.Front.Api.QuateRo.PaymentProcessor;
using Resto.Front.Api.QuateRo.Properties;
using Resto.Front.Api.QuateRo.QuateRo;
using Resto.Front.Api.QuateRo.Resources;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuateRo.Tests;

/// <summary>
/// The plug-in in the front stand-in, against the loyalty service replacement on 127.0.0.1.
/// </summary>
public sealed class QuateRoTests : IDisposable
{
    /// <summary>
    /// The field initializer assigns PluginContext.Front before the constructor body runs, so every
    /// part created during the test reports to this instance.
    /// </summary>
    private readonly FrontStandIn _front = PluginContext.Front = new FrontStandIn();
    private readonly Service _service;

    public QuateRoTests()
    {
        // Port 0 makes the OS choose a free port. The listener is stopped right away so that
        // Service can bind to the same port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        _service = new Service(port, "cashier", "secret");
        // Card "300" has 300 credit and card "250" has 250. Later assertions compare balances
        // against these starting values.
        _service.Cards["300"] = new Card { Credit = 300 };
        _service.Cards["250"] = new Card { Credit = 250 };
        // The /one/pos/v1 path prefix shows up in recorded requests such as "POST
        // /one/pos/v1/buyer-info".
        Settings.Default["QuateRoServiceUrl"] = $"http://127.0.0.1:{port}/one/pos/v1";
        Settings.Default["QuateRoLogin"] = "cashier";
        Settings.Default["QuateRoPassword"] = "secret";
    }

    /// <summary>
    /// xUnit creates a new class instance for each test, so each test gets its own service, which
    /// is disposed here.
    /// </summary>
    public void Dispose() => _service.Dispose();

    /// <summary>The parts that QuateRoPlugin creates behind its licence check, joined as it joins them.</summary>
    private static (QuateRoApi Api, QuateRoButton Button, QuateRoPaymentProcessor Processor, ChequeTaskProcessor Cheque) Parts()
    {
        // A single api instance is shared, so pressing the button sets HasClient on the same
        // object that Pay and AfterDoCheque later read.
        var api = new QuateRoApi(new QuateRoHttpClient());
        var button = new QuateRoButton(api);
        return (api, button, new QuateRoPaymentProcessor(api, button), new ChequeTaskProcessor(api, button));
    }

    /// <summary>
    /// A fresh Guid per order keeps payments and cheques from matching across tests.
    /// </summary>
    private static Order Order(params IOrderRootItem[] items) => new(Guid.NewGuid(), 7, items);

    /// <summary>
    /// The item code becomes "F" plus the number, and the first tag appears as groupCode in the
    /// cart. Product("1", "3") yields groupCode 3, while a product without tags yields 0.
    /// </summary>
    private static Product Product(string number, params string[] tags)
        => new(number, "F" + number, "Dish " + number, "", tags.Select(tag => new ProductTag(tag)).ToList());

    /// <summary>
    /// Only the sum, the order, a new payment id and the context are passed. Every other argument
    /// is null.
    /// </summary>
    private static void Pay(QuateRoPaymentProcessor processor, decimal sum, IOrder order, PaymentDataContext context)
        => processor.Pay(sum, order, null, Guid.NewGuid(), null, null, null, null, null, context);

    [Fact]
    public void StartEndsInLicenceRefusal()
    {
        // Plug-in start-up fails its licence check here. It shows one error, logs it, shuts the
        // front down, and registers nothing.
        new QuateRoPlugin().Dispose();

        Assert.Equal(["QuateRo error: " + Resource.FailedToStartPlugin], _front.Messages);
        Assert.Contains(_front.Logged, line => line.StartsWith("ERROR") && line.Contains(Resource.DeveloperLicenseIsNotSupported));
        Assert.True(_front.IsShutDown);
        Assert.Empty(_front.Registered);
        Assert.Empty(_front.Buttons);
    }

    [Fact]
    public void ButtonShowsBuyerBonusesAndResets()
    {
        var (api, button, _, _) = Parts();
        // Parts created exactly one button, and Single fails if there are more.
        var (id, shown) = _front.Buttons.Single();

        // Pressing with card "250" fetches the buyer. The caption then shows 250 bonuses and the
        // button becomes checked.
        _front.PressButton(id, Order(), new ViewManagerStandIn("250"));
        Assert.Equal($"{Resource.TheClientHas} 250 {Resource.Bonuses}", shown.Caption);
        Assert.True(shown.IsChecked);
        Assert.True(api.HasClient);

        // Resetting restores the given caption and unchecks the button.
        button.SetButtonState(false, "QuateRo");
        Assert.Equal("QuateRo", shown.Caption);
        Assert.False(shown.IsChecked);

        button.ButtonObj.Dispose();
        Assert.Empty(_front.Buttons);
    }

    [Fact]
    public void CollectDataKeepsBuyerAndBonuses()
    {
        var (api, _, processor, _) = Parts();

        // CollectData sends exactly one buyer-info request. Bonused takes the card's full credit
        // of 300.
        processor.CollectData(Guid.NewGuid(), Guid.NewGuid(), null, null, new ViewManagerStandIn("300"), new PaymentDataContext());

        Assert.True(api.HasClient);
        Assert.Equal(300m, api.Bonused);
        Assert.Equal(["POST /one/pos/v1/buyer-info"], _service.Requests);
    }

    [Fact]
    public void CollectDataStopsOnCancelRefusalAndBadSettings()
    {
        var api = Parts().Api;

        // A null card number acts as a cancelled dialog, so no request is made.
        var cancelled = Assert.Throws<PaymentActionFailedException>(() => api.CollectData(Guid.Empty, new ViewManagerStandIn(null)));
        Assert.Equal(Resource.DialogResultIsCancel, cancelled.Message);

        var unknown = Assert.Throws<ExternalOperationFailedException>(() => api.CollectData(Guid.Empty, new ViewManagerStandIn("999")));
        Assert.StartsWith("Card '999' is not found", unknown.Message);
        // A failed lookup leaves the api without a client.
        Assert.False(api.HasClient);

        // A new api and client are built after the change, so the wrong password is used for this
        // request only.
        Settings.Default["QuateRoPassword"] = "wrong";
        var forbidden = Assert.Throws<ExternalOperationFailedException>(() => new QuateRoApi(new QuateRoHttpClient()).CollectData(Guid.Empty, new ViewManagerStandIn("300")));
        Assert.StartsWith("Wrong login or password", forbidden.Message);

        // A non-http URL is rejected in the client constructor, before any request is sent.
        Settings.Default["QuateRoServiceUrl"] = "ftp://127.0.0.1/one/pos/v1";
        Assert.Equal(Resource.Check_QuateRoServiceUrl_setting_in_app_config, Assert.Throws<PluginSettingsException>(() => new QuateRoHttpClient()).Message);
    }

    [Fact]
    public void PaySpendsCreditOnTheOrdersCart()
    {
        var (api, _, processor, _) = Parts();
        var context = new PaymentDataContext();
        // Cart: 100 × 2.5, a compound of two components at 40 and 30 with quantity 1, and a
        // service item at 15.
        var order = Order(
            new OrderProductItem(Product("1", "3"), 100, 2.5m),
            new OrderCompoundItem(new OrderCompoundItemComponent(Product("2"), 40), new OrderCompoundItemComponent(Product("3", "5"), 30), 1),
            new OrderServiceItem(Product("4"), 15));
        api.CollectData(order.Id, new ViewManagerStandIn("300"));

        // Paying 120 from a credit of 300 leaves 180.
        Pay(processor, 120, order, context);

        Assert.Equal(180m, _service.Cards["300"].Credit);
        var (transactionId, transaction) = _service.Transactions.Single();
        // Each compound component becomes its own entry with the compound's quantity. Index
        // follows the product number, so the four items yield entries 1 to 4.
        Assert.Equal(
            ["1 F1 3 Dish 1 100 2.5", "2 F2 0 Dish 2 40 1", "3 F3 5 Dish 3 30 1", "4 F4 0 Dish 4 15 1"],
            transaction.Begin["cartEntries"].Select(e => $"{e["index"]} {e["itemCode"]} {e["groupCode"]} {e["itemName"]} {e["pricePerUnit"]} {e["quantity"]}"));
        // CreditAvailable holds the credit read by CollectData (300), not the balance after
        // payment.
        var data = Assert.IsType<CustomDataResult>(context.Data);
        Assert.Equal(("QUATERO", transactionId), (data.IdTransaction.Type, data.IdTransaction.TypeId));
        Assert.Equal("300", data.BuyerInfo.CreditAvailable);
        Assert.Equal("QuateRo", _front.Buttons.Values.Single().Caption);
    }

    [Fact]
    public void PayOverBonusesAndRefundsAreRefused()
    {
        var (api, _, processor, _) = Parts();
        var order = Order(new OrderProductItem(Product("1"), 500, 1));
        api.CollectData(order.Id, new ViewManagerStandIn("300"));

        // Paying 400 against 300 bonuses is refused before any transaction begins, so the card
        // keeps its credit.
        var over = Assert.Throws<PaymentActionFailedException>(() => Pay(processor, 400, order, new PaymentDataContext()));
        Assert.Equal(Resource.NotEnoughBonuses, over.Message);
        Assert.Equal(300m, _service.Cards["300"].Credit);
        Assert.Empty(_service.Transactions);

        // Refunds are refused with or without an order.
        var refund = Assert.Throws<PaymentActionFailedException>(() => processor.ReturnPayment(50, order.Id, Guid.Empty, Guid.Empty, null, null, null, null, null));
        Assert.Equal(Resource.CannotBeReturned, refund.Message);
        var refundWithoutOrder = Assert.Throws<PaymentActionFailedException>(() => processor.ReturnPaymentWithoutOrder(50, null, Guid.Empty, null, null, null, null));
        Assert.Equal(Resource.CannotBeReturned, refundWithoutOrder.Message);
    }

    [Fact]
    public void CartTakesTheFirstPartAloneAndStopsOnUnsupportedLines()
    {
        // With a null second component, only the first becomes an entry. The tag "x" gives
        // GroupCode.None, and the quantity 3 comes from the compound.
        var entry = Assert.Single(PluginCartEntryHelpers.GetCartEntries(
            Order(new OrderCompoundItem(new OrderCompoundItemComponent(Product("2", "x"), 40), null, 3))));
        Assert.Equal(("2", GroupCode.None, 3m), (entry.Index, entry.GroupCode, entry.Quantity));

        // An item type that the cart builder does not handle throws NotSupportedException.
        Assert.Throws<NotSupportedException>(() => GetDataHelper.GetBeginRequest(Order(new OrderProductItem(Product("1"), 10, 1), new UnsupportedItem()), "300"));
    }

    [Fact]
    public void ChequeAfterPaymentConfirmsTheTransaction()
    {
        var (api, _, processor, cheque) = Parts();
        var order = Order(new OrderProductItem(Product("1"), 60, 1));

        // With no payment on this order, AfterDoCheque sends nothing.
        cheque.AfterDoCheque(new ChequeTask(order.Id, false), null);
        Assert.Empty(_service.Requests);

        api.CollectData(order.Id, new ViewManagerStandIn("300"));
        Pay(processor, 50, order, new PaymentDataContext());
        // After paying 50, the cheque confirms the transaction, the credit drops from 300 to 250,
        // and both the client and the button are reset.
        cheque.AfterDoCheque(new ChequeTask(order.Id, false), null);

        Assert.Equal("CONFIRM", _service.Transactions.Values.Single().Status);
        // A fresh client queries the transaction status directly, and the reply is JSON text.
        var status = new QuateRoHttpClient().SendData(new TransactionStatusRequest(_service.Transactions.Keys.Single(), "QUATERO"));
        Assert.Contains("\"status\":\"CONFIRM\"", status);
        Assert.Equal(250m, _service.Cards["300"].Credit);
        Assert.False(api.HasClient);
        Assert.False(_front.Buttons.Values.Single().IsChecked);
    }

    /// <summary>
    /// An IOrderRootItem that none of the cart builder's known item types match.
    /// </summary>
    private sealed class UnsupportedItem : IOrderRootItem
    {
    }
}
