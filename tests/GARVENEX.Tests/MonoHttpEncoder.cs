namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace GARVENEX.Tests
{
    internal static class MonoHttpEncoder
    {
        /// <summary>
        /// On Mono the first System.Web.HttpUtility call looks up the encoder through System.Web's
        /// configuration, which takes over the app's configuration: ConfigurationManager.AppSettings
        /// reads empty from then on. Setting the encoder first (as program start has to) avoids it.
        /// A SOAP call (System.Web.Services) takes it over too; the SolleLin collection, which pays
        /// through the SOAP services, runs after the others, and Web.config (a copy of App.config)
        /// serves the settings after that.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
        }
    }
}
