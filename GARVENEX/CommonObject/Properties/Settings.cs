namespace GARVENEX.CommonObject.Properties {
    using System.Configuration;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    
    
    [DebuggerNonUserCodeAttribute()]
    [CompilerGeneratedAttribute()]
    [GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webservice.example:6800/Service/WS4Client.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string TELSANO_CommonObject_FhWS4Client_WS4Client {
            get {
                return ((string)(this["TELSANO_CommonObject_FhWS4Client_WS4Client"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webservice.example:6800/Service/WS4ClientBijia.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TELSANO_CommonObject_FhWS4ClientBijia_WS4ClientBijia {
            get {
                return ((string)(this["TELSANO_CommonObject_FhWS4ClientBijia_WS4ClientBijia"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webservice.example:6800/Service/WS4ClientCommand.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TELSANO_CommonObject_FhWS4ClientCommand_WS4ClientCommand {
            get {
                return ((string)(this["TELSANO_CommonObject_FhWS4ClientCommand_WS4ClientCommand"]));
            }
        }

        public static Settings Default {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return defaultInstance;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings() {
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        }
    }
}
