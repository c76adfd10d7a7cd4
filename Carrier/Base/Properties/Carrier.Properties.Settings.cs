/*
 * Exposes three web service addresses as read-only, application-scoped settings through one shared
 * instance. Each property reads its value by string key from the settings store. The value comes
 * from the application configuration file when an entry exists there; otherwise the default in the
 * property's attribute is used.
 */
namespace Carrier.Base.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once by the static initializer and wrapped with Synchronized, so every caller
        /// that goes through Default shares one instance whose access is synchronized across
        /// threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Returns the same shared instance on every call; use it rather than constructing another
        /// Settings object.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://pay.booking-hub.example/GARVENEXService.asmx")]
        public string Carrier_Base_ClientPay_GARVENEXService {
            get {
                return ((string)(this["Carrier_Base_ClientPay_GARVENEXService"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://platform.booking-hub.example/PlatFormService.asmx")]
        public string Carrier_Base_WS_GARVENEX_PlatformService_PlatFormService {
            get {
                return ((string)(this["Carrier_Base_WS_GARVENEX_PlatformService_PlatFormService"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://10.11.12.233:3333/GARVENEXService.asmx")]
        public string Carrier_Base_ClientPay_test_GARVENEXService {
            get {
                return ((string)(this["Carrier_Base_ClientPay_test_GARVENEXService"]));
            }
        }
    }
}
