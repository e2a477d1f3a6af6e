using Newtonsoft.Json;

namespace Resto.Front.Api.QuateRo.Extensions
{
    internal static class ExtensionLogs
    {
        /// <summary>
        /// Logs the message at debug level, followed by the object as JSON when one is given.
        /// </summary>
        internal static void DebugInfo(this ILog log, string message, object data = null)
        {
            log.Debug(data == null ? message : message + " " + JsonConvert.SerializeObject(data));
        }
    }
}
