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
    public class ProductionFeedbackOptions : ICloneable
    {
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
