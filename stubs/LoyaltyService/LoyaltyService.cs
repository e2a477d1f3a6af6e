// Replacement for the outside loyalty service that the plug-in calls at QuateRoServiceUrl, which
// can't be had: a small HTTP server on 127.0.0.1 that checks Basic auth, keeps cards with their
// prepaid and credit balances and the transactions begun on them, and answers every path the
// plug-in sends to, under whatever base path the URL has.
// Start: dotnet run --project stubs/LoyaltyService -- <port> <login> <password> <card>=<credit>[/<prepaid>] ...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LoyaltyService
{
    public sealed class Card
    {
        public decimal Credit { get; set; }
        public decimal Prepaid { get; set; }
    }

    public sealed class Transaction
    {
        public Card Card { get; init; }
        public JObject Begin { get; init; }
        public decimal CreditSpent { get; set; }
        public decimal PrepaidSpent { get; set; }
        public string Status { get; set; } = "NEW";
    }

    public sealed class Service : IDisposable
    {
        private readonly HttpListener _listener = new();
        private readonly string _authorization;

        public Dictionary<string, Card> Cards { get; } = new();
        public Dictionary<string, Transaction> Transactions { get; } = new();
        /// <summary>Method and path of every request received, in order.</summary>
        public List<string> Requests { get; } = new();

        public Service(int port, string login, string password)
        {
            _authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{login}:{password}"));
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                lock (this)
                {
                    Handle(context);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            Requests.Add($"{request.HttpMethod} {path}");
            var status = 200;
            object answer;
            try
            {
                if (request.Headers["Authorization"] != _authorization)
                {
                    status = 403;
                    answer = Error("FORBIDDEN", "Wrong login or password");
                }
                else
                {
                    var body = request.HttpMethod == "GET" ? new JObject() : JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
                    answer = Answer(request.HttpMethod, path, body);
                }
            }
            catch (Exception e)
            {
                status = 400;
                answer = Error("BAD_REQUEST", e.Message);
            }

            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
        }

        private object Answer(string method, string path, JObject body)
        {
            if (path.EndsWith("/buyer-info"))
            {
                var card = FindCard((string)body["bimId"]);
                return new { identifierType = "CARD", prepaidAvailable = card.Prepaid, creditAvailable = card.Credit };
            }

            if (path.EndsWith("/transaction/begin"))
            {
                return BeginTransaction(body);
            }

            if (path.EndsWith("/transaction/credit/spend") || path.EndsWith("/transaction/prepaid/spend"))
            {
                var prepaid = path.EndsWith("/prepaid/spend");
                var transaction = FindTransaction(body["transactionId"]);
                var card = transaction.Card;
                var amount = (decimal)body["amount"];
                if (amount <= 0 || amount > (prepaid ? card.Prepaid : card.Credit))
                {
                    throw new InvalidOperationException($"Not enough {(prepaid ? "prepaid" : "credit")} for {amount}");
                }

                if (prepaid)
                {
                    card.Prepaid -= amount;
                    transaction.PrepaidSpent += amount;
                }
                else
                {
                    card.Credit -= amount;
                    transaction.CreditSpent += amount;
                }

                return Balance(body["transactionId"], transaction);
            }

            if (path.EndsWith("/transaction/prepaid/spending/cancel"))
            {
                var transaction = FindTransaction(body["transactionId"]);
                transaction.Card.Prepaid += transaction.PrepaidSpent;
                transaction.PrepaidSpent = 0;
                return Balance(body["transactionId"], transaction);
            }

            if (path.EndsWith("/transaction/end"))
            {
                var transaction = FindTransaction(body["transactionId"]);
                transaction.Status = (string)body["status"];
                return Balance(body["transactionId"], transaction);
            }

            var parts = path.Split('/');
            if (method == "GET" && parts.Length > 3 && parts[^3] == "transaction")
            {
                var id = new JObject { ["type"] = Uri.UnescapeDataString(parts[^1]), ["typeId"] = Uri.UnescapeDataString(parts[^2]) };
                return Balance(id, FindTransaction(id));
            }

            throw new InvalidOperationException($"Unknown path {path}");
        }

        private object BeginTransaction(JObject body)
        {
            var card = FindCard((string)body["bimId"]);
            var id = Guid.NewGuid().ToString();
            Transactions[id] = new Transaction { Card = card, Begin = body };
            var entries = ((JArray)body["cartEntries"] ?? new JArray()).Select(e => new
            {
                index = (string)e["index"],
                itemCode = (string)e["itemCode"],
                groupCode = (string)e["groupCode"],
                itemName = (string)e["itemName"],
                pricePerUnit = (decimal)e["pricePerUnit"],
                quantity = (decimal)e["quantity"],
                cash = (decimal)e["pricePerUnit"] * (decimal)e["quantity"],
            }).ToList();
            var total = Amount(entries.Sum(e => e.cash));
            return new
            {
                id = new { type = "QUATERO", typeId = id },
                storeId = (string)body["storeId"],
                terminalId = (string)body["terminalId"],
                receiptNumber = (string)body["receiptNumber"],
                buyerInfo = BuyerInfo(card),
                modifiedCart = new { originalAmount = total, cashAmount = total, payableAmount = total, entries },
            };
        }

        private static object Amount(decimal amount) => new { visible = amount.ToString("F2"), precise = amount.ToString() };

        private static object BuyerInfo(Card card) => new
        {
            creditAvailable = card.Credit.ToString(),
            identifierType = "CARD",
            mallPrepaidAvailable = "0",
            prepaidAvailable = card.Prepaid.ToString(),
        };

        private static object Balance(JToken id, Transaction transaction) => new
        {
            id,
            status = transaction.Status,
            creditSpent = transaction.CreditSpent,
            prepaidSpent = transaction.PrepaidSpent,
            buyerInfo = BuyerInfo(transaction.Card),
        };

        private Card FindCard(string number)
            => !string.IsNullOrEmpty(number) && Cards.TryGetValue(number, out var card) ? card : throw new InvalidOperationException($"Card '{number}' is not found");

        private Transaction FindTransaction(JToken transactionId)
        {
            var id = (string)transactionId?["typeId"];
            return id != null && Transactions.TryGetValue(id, out var transaction)
                ? transaction
                : throw new InvalidOperationException($"Transaction '{id}' is not found");
        }

        private static object Error(string errorCode, string message) => new { errorCode, message, cause = "" };

        public void Dispose() => _listener.Close();

        public static void Main(string[] args)
        {
            using var service = new Service(int.Parse(args[0]), args[1], args[2]);
            foreach (var card in args.Skip(3).Select(a => a.Split('=', '/')))
            {
                service.Cards[card[0]] = new Card { Credit = decimal.Parse(card[1]), Prepaid = card.Length > 2 ? decimal.Parse(card[2]) : 0 };
            }

            Console.WriteLine($"Loyalty service on http://127.0.0.1:{args[0]}/ with {service.Cards.Count} card(s); Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
