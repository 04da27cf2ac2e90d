namespace Tflash.Properties {
    /// <summary>
    ///默认设置。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.6.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public Settings() {
        }

        /// <summary>
        ///获取Settings类的默认实例。
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
