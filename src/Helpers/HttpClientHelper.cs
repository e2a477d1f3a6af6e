using System;
using System.Net.Http;
using Newtonsoft.Json;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.QuateRo.Models;
using Resto.Front.Api.QuateRo.Resources;

namespace Resto.Front.Api.QuateRo.Helpers
{
    internal static class HttpClientHelper
    {
        /// <summary>
        /// The service URL must be an absolute http or https URL.
        /// </summary>
        internal static Uri VerifyUri(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return uri;
            }

            throw new PluginSettingsException(Resource.Check_QuateRoServiceUrl_setting_in_app_config);
        }

        /// <summary>
        /// The message of the ErrorRequest body, else the body itself, else the status.
        /// </summary>
        internal static string TryGetBadResult(HttpResponseMessage response)
        {
            var body = response.Content.ReadAsStringAsync().Result;
            try
            {
                var error = JsonConvert.DeserializeObject<ErrorRequest>(body);
                if (!string.IsNullOrEmpty(error?.Message))
                {
                    return error.Message;
                }
            }
            catch (JsonException)
            {
            }

            return string.IsNullOrEmpty(body) ? $"{(int)response.StatusCode} {response.ReasonPhrase}" : body;
        }
    }
}
