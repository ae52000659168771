/*
 * Holds the settings for a conversion: whether back-web toolings are removed, a tool holder
 * diameter, an edge gap, auto-mark and tapping options, and a list of profile names. The default
 * constructor fills in working defaults. The copy constructor builds a copy whose tapping tools
 * and profile list are new objects. Clone goes through that copy constructor.
 */
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Tapping;


namespace ValvoNia.Cad.DDX
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class EwxConverterOptions : ICloneable
    {
        /// <summary>
        /// Every reference property starts non-null here, so callers can read Tools or add profile
        /// names without checking first.
        /// </summary>
        public EwxConverterOptions()
        {
            RemoveBackWebToolings = true;
            ToolHolderDiameter = 45;
            EdgeGap = 5;
            AutoMarkOptions = new Options();
            TappingOptions = new TappingOptions();
            UFlangeUpProfiles = new List<string>();
        }

        public EwxConverterOptions(EwxConverterOptions clone)
        {
            this.RemoveBackWebToolings = clone.RemoveBackWebToolings;
            this.ToolHolderDiameter = clone.ToolHolderDiameter;
            this.EdgeGap = clone.EdgeGap;
            // Whatever Copy returns becomes the copy's auto-mark options.
            this.AutoMarkOptions = clone.AutoMarkOptions.Copy();
            this.TappingOptions = new TappingOptions();
            // Each tapping tool is rebuilt from its tapped diameter, pre-hole diameter and step,
            // so the copy holds new TappingTool objects.
            foreach (var tool in clone.TappingOptions.Tools)
                this.TappingOptions.Tools.Add(new TappingTool(tool.TappedDiameter, tool.PreHoleDiameter, tool.Step));
            // Copying the strings into a fresh list means that adding or removing names on one
            // instance leaves the other unchanged.
            this.UFlangeUpProfiles = new List<string>();
            this.UFlangeUpProfiles.AddRange(clone.UFlangeUpProfiles);
        }

        public bool RemoveBackWebToolings { get; set; }

        public double ToolHolderDiameter { get; set; }

        public double EdgeGap { get; set; }

        public Options AutoMarkOptions { get; set; }

        public TappingOptions TappingOptions { get; set; }

        public List<string> UFlangeUpProfiles { get; set; }

        public object Clone()
        {
            return new EwxConverterOptions(this);
        }
    }
}
