using System.Reflection;
using Resto.Front.Api.Attributes;

namespace Resto.Front.Api.QuateRo.Candsts
{
    internal static class LicenseValidator
    {
        /// <summary>
        /// Asks the front whether the plugin's licence module holds a full licence; a developer
        /// licence is not enough.
        /// </summary>
        internal static bool IsLicenseValid()
        {
            var moduleId = typeof(QuateRoPlugin).GetCustomAttribute<PluginLicenseModuleIdAttribute>().ModuleId;

            return PluginContext.Operations.HasFullLicense(moduleId);
        }
    }
}
