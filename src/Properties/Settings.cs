namespace IconDeveloper.Properties {
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        // Mono writes a setting still at its default as an empty value, so a string came back
        // empty instead of its default (the locations lost their default marker). Assigning the
        // value marks it as set, and every provider then writes it as it is.
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                if (value.UsingDefaultValue && value.PropertyValue != null) {
                    value.PropertyValue = value.PropertyValue;
                }
            }
        }
    }
}
