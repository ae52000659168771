using System;

namespace ValvoNia.Cad.Configurations
{
    /// <summary>
    /// The CAD environment settings (ElnoRa.Graphics' Eyeshot viewport reads the font of its labels here). No part
    /// holds this class and nothing shows where its values come from.
    /// </summary>
    public class Environment
    {
        /// <summary>The environment in use.</summary>
        public static Environment Current { get; } = new Environment();

        public string FontName => throw new NotSupportedException("Environment.FontName: its body did not come with the commit");
    }
}
