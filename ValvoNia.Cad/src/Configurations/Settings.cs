using System;

namespace ValvoNia.Cad.Configurations
{
    /// <summary>
    /// The values of the CAD settings, looked up by key (ElnoRa.Graphics' Eyeshot viewport reads the tags of its snap
    /// markers and dimensions here). No part holds this class and nothing shows where its values come from.
    /// </summary>
    public class Settings
    {
        /// <summary>The settings in use.</summary>
        public static Settings Current { get; } = new Settings();

        public string GetValue(string key)
        {
            throw new NotSupportedException("Settings.GetValue: its body did not come with the commit");
        }
    }
}
