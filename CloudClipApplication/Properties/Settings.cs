/*
 * Supplies the hand-written part of the settings class: a parameterless constructor and two empty
 * handlers for setting-change and save events.
 */
namespace CloudClipApplication.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
        }
    }
}
