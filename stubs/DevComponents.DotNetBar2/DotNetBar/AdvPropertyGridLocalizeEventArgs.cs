// Stand-in for DevComponents.DotNetBar.AdvPropertyGridLocalizeEventArgs of the DevComponents DotNetBar
// control library (not served by any registry): a text of the grid to translate.
using System;

namespace DevComponents.DotNetBar
{
    public class AdvPropertyGridLocalizeEventArgs : EventArgs
    {
        public AdvPropertyGridLocalizeEventArgs(string key, ePropertyGridLocalizationType localizationType)
        {
            Key = key;
            LocalizationType = localizationType;
        }

        public string Key { get; }

        public ePropertyGridLocalizationType LocalizationType { get; }

        /// <summary>The translated text; null keeps the key.</summary>
        public string LocalizedValue { get; set; }
    }
}
