/*
 * Sends the plugin's requests to the loyalty service over HTTP, using Basic authentication built
 * from the application settings. SendData chooses the endpoint path and HTTP method from the
 * request's runtime type, and Send serializes the request to JSON with Newtonsoft. SendAsync then
 * sends it and returns the raw response body as a string for the caller to parse. The caller's
 * thread blocks until the response arrives or the 30-second timeout ends. Any failure, including a
 * non-OK status, is logged and surfaces as ExternalOperationFailedException.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Resto.Front.Api;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.QuateRo.Extensions;
using Resto.Front.Api.QuateRo.Helpers;
using Resto.Front.Api.QuateRo.Interface;
using Resto.Front.Api.QuateRo.Models.Begins;
using Resto.Front.Api.QuateRo.Models.Buyers;
using Resto.Front.Api.QuateRo.Models.CreditSpends;
using Resto.Front.Api.QuateRo.Models.Ends;
using Resto.Front.Api.QuateRo.Models.Spends;
using Resto.Front.Api.QuateRo.Models.SpendCancels;
using Resto.Front.Api.QuateRo.Models.Transactions;
using Resto.Front.Api.QuateRo.Properties;
using Resto.Front.Api.QuateRo.Resources;

namespace Resto.Front.Api.QuateRo
{
    internal sealed class QuateRoHttpClient : IQuateRoHttpClient
    {
        private readonly HttpClient _httpClient;
        /// <summary>
        /// VerifyUri runs as a field initializer, so it is applied before the constructor body and
        /// before the login and password checks.
        /// </summary>
        private readonly Uri _serverQuateRoUrl = HttpClientHelper.VerifyUri(Settings.Default.QuateRoServiceUrl);
        private readonly string _login = Settings.Default.QuateRoLogin;
        private readonly string _password = Settings.Default.QuateRoPassword;

        internal QuateRoHttpClient()
        {
            PluginContext.Log.InfoFormat("Initializing QuateRoHttpClient http client...");

            // Проверка и использование значений
            if (string.IsNullOrEmpty(_login))
            {
                // An empty login or password stops construction; the plugin constructor catches
                // this and shuts the plugin down.
                throw new PluginSettingsException("QuateRoLogin " + Resource.SettingIsNotSetInAppConfig);
            }

            if (string.IsNullOrEmpty(_password))
            {
                throw new PluginSettingsException("QuateRoPassword " + Resource.SettingIsNotSetInAppConfig);
            }

            // One HttpClient is created per instance and reused for every request; its Timeout
            // bounds each call.
            _httpClient = new HttpClient
            {
                BaseAddress = _serverQuateRoUrl,
                Timeout = TimeSpan.FromSeconds(30)
            };

            // Basic scheme: login and password joined by a colon, UTF-8 encoded, then Base64; for
            // example "a:b" becomes "YTpi".
            var authString = $"{_login}:{_password}";
            var authBytes = Encoding.UTF8.GetBytes(authString);
            var authBase64 = Convert.ToBase64String(authBytes);

            // Added to DefaultRequestHeaders, so the header goes out with every request this
            // client sends.
            _httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + authBase64);

            PluginContext.Log.InfoFormat("QuateRoHttpClient initialized");
        }

        public string SendData(ISendData request)
        {
            // Dispatch is by runtime type, so case order matters only if one request type derives
            // from another. An unlisted type or a null request falls to default and throws.
            switch (request)
            {
                case BuyerRequest d:
                    return Send("/buyer-info", HttpMethod.Post, d);

                case TransactionStatusRequest c:
                    // A GET with no body; the transaction's id and type go in the path.
                    return SendAsync($"/transaction/{Uri.EscapeDataString(c.Id)}/{Uri.EscapeDataString(c.Type)}", HttpMethod.Get).GetAwaiter().GetResult();

                case BeginRequest b:
                    return Send("/transaction/begin", HttpMethod.Post, b);

                case EndTransactionRequest e:
                    return Send("/transaction/end", HttpMethod.Post, e);
                    
                    case CreditSpendRequest cs:
                    return Send("/transaction/credit/spend", HttpMethod.Post, cs);

                case SpendRequest g:
                    return Send("/transaction/prepaid/spend", HttpMethod.Post, g);
                    
                case SpendCancelRequest h:
                    return Send("/transaction/prepaid/spending/cancel", HttpMethod.Post, h);

                default:
                    throw new NotSupportedException(request?.GetType().Name + " " + Resource.NotSupported);
            }
        }



        private string Send(string url, HttpMethod httpMethod, ISendData request)
        {
            ExtensionLogs.DebugInfo(PluginContext.Log, "Start::content is", request);

            // Serialized with the models' [JsonProperty] names; for example, BaseRequest's BimId
            // goes out as "bimId".
            var json = JsonConvert.SerializeObject(request);

            // Blocks on the async call, unwrapped so that its own exception reaches the caller; the
            // calling thread waits up to the 30-second timeout.
            return SendAsync(url, httpMethod, json).GetAwaiter().GetResult();
        }

        private async Task<string> SendAsync(string url, HttpMethod httpMethod, string content = null)
        {
            try
            {
                ExtensionLogs.DebugInfo(PluginContext.Log, "Start");
                // The path is appended to BaseAddress as text rather than resolved as a relative
                // URI, so the base path survives: a base ending in /v1 plus "/buyer-info" gives
                // .../v1/buyer-info.
                var request = new HttpRequestMessage(httpMethod, _httpClient.BaseAddress + url);
                if (content != null)
                {
                    request.Content = new StringContent(content, Encoding.UTF8, "application/json");
                }

                var response = await _httpClient.SendAsync(request);

                // The status is checked before the body is read, so on failure the caller never
                // receives the body, only the error text.
                ValidateResultAndThrow(response);

                var resultResponse = await response.Content.ReadAsStringAsync();

                ExtensionLogs.DebugInfo(PluginContext.Log, "Finished:: resultResponse is", resultResponse);

                return resultResponse;
            }
            catch (Exception e)
            {
                // Every exception in the try block is logged and rewrapped, including those thrown
                // by ValidateResultAndThrow. Callers therefore see one exception type carrying the
                // message plus one level of inner message.
                PluginContext.Log.ErrorFormat("An error has occurred while requesting QuateRo API: {0} ", e.Message + Environment.NewLine + e.InnerException?.Message);
                throw new ExternalOperationFailedException(e.Message + Environment.NewLine + e.InnerException?.Message);
            }
        }

        private void ValidateResultAndThrow(HttpResponseMessage response)
        {
            if (response == null)
            {
                throw new ExternalOperationFailedException("Empty response received");
            }

            // Only 200 OK counts as success. For 400 and 403 the error text comes from the
            // response via TryGetBadResult. Any other status, including other 2xx codes such as
            // 201 or 204, throws with the HTTP reason phrase.
            switch (response.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.Forbidden:
                    var errorMessage = HttpClientHelper.TryGetBadResult(response);

                    PluginContext.Log.Error(errorMessage);

                    throw new ExternalOperationFailedException(errorMessage);
                case HttpStatusCode.OK:
                    return;
            }

            throw new ExternalOperationFailedException(response.ReasonPhrase);
        }
    }
}
