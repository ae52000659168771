namespace NormeLin.Plm.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dev-pc.example\\SP_SQLEXP2022;Initial Catalog=RnD-DBA-MINONIX;User ID=sysdba" +
            ";Password=<password>;Encrypt=False")]
        public string SettingDBA {
            get {
                return ((string)(this["SettingDBA"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db-server.example\\MSSQL2008R2ENT;Initial Catalog=AZUR;Persist Security Info" +
            "=True;User ID=sysdba;Password=<password>")]
        public string AZURConnectionString {
            get {
                return ((string)(this["AZURConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db-server.example\\MSSQL2008R2ENT;Initial Catalog=NASCC;Integrated Securit" +
            "y=True")]
        public string NASCCConnectionString {
            get {
                return ((string)(this["NASCCConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db-server.example\\MSSQL2008R2ENT;Initial Catalog=GALMETRA;Integrated Securit" +
            "y=True")]
        public string GALMETRAConnectionString {
            get {
                return ((string)(this["GALMETRAConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=workstation.example\\SP_SQLEXP2017;Initial Catalog=RnD-DBA-GARTATRO-1-20-1;Persist" +
            " Security Info=True;User ID=sysdba;Password=<password>")]
        public string RnD_CM_1110_SOLLAVIO_16_2_R_1 {
            get {
                return ((string)(this["RnD_CM_1110_SOLLAVIO_16_2_R_1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dev-pc.example\\SP_SQLEXP2022;Initial Catalog=RnD-DBA-MINONIX;Integrated Secu" +
            "rity=True;Encrypt=False")]
        public string marche {
            get {
                return ((string)(this["marche"]));
            }
        }
    }
}
