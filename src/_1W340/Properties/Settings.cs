/*
 * Adds a constructor to the generated settings class that reassigns every setting to itself each
 * time a save begins.
 */
using System.Configuration;

namespace _1W340.Properties {

    internal sealed partial class Settings {

        public Settings() {
            //Mono: Save() 把仍是默认值的设置保存为空值, 保存前重新赋值全部设置
            this.SettingsSaving += delegate { foreach (SettingsProperty p in this.Properties) this[p.Name] = this[p.Name]; };
        }
    }
}
