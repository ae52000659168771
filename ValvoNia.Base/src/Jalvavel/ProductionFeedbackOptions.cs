using System;
using System.Xml.Serialization;

namespace ValvoNia.Base
{
    /// <summary>
    /// The options of the production feedback module, read from the "options" element of the
    /// local settings file.
    /// </summary>
    [Serializable]
    [XmlRoot("options")]
    public partial class ProductionFeedbackOptions : ICloneable
    {
        /// <summary>The CNC feedback mode: the options screen sets it from its CNC box, the feedback queries read it.</summary>
        public bool CncMode { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
