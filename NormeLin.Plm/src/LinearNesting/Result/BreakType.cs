/*
 * Serializable break kinds 0 to 3 whose XmlEnum names fix the XML text, so renaming a member
 * leaves saved XML readable.
 */
using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.LinearNesting.Result
{
    /// <summary>
    /// Type of break
    /// </summary>
    [Serializable()]
    public enum BreakType
    {
        [XmlEnum(Name = "Unknown")]
        Unknown = 0,
        [XmlEnum(Name = "WebBreak")]
        WebBreak = 1,
        [XmlEnum(Name = "FlangeBreak")]
        FlangeBreak = 2,
        [XmlEnum(Name = "BothBreak")]
        BothBreak = 3
    }

}
