/*
 * Holds the plugin's name as one shared compile-time constant.
 */
using Resto.Front.Api.QuateRo.Properties;

namespace Resto.Front.Api.QuateRo.Helpers
{
    internal class GlobalConst
    {
        internal const string PluginName = "QuateRo";
    }
}
