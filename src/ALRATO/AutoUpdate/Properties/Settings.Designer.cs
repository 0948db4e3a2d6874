namespace ALRATO.AutoUpdate.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        ///   Representiert die Standardinstanz der Einstellungsklasse.
        /// </summary>
        public static Settings Default {
            get => defaultInstance;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8080/UpdateInfos.xml")]
        public string UpdateInfosUri {
            get => ((string)(this["UpdateInfosUri"]));
        }
    }
}
