/*
 * Serializable part kinds; the XmlEnum names NestItem and NestBar fix the XML text, independent of
 * member names.
 */
using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.LinearNesting.Result
{
    /// <summary>
    /// Nature of produced part
    /// </summary>
    [Serializable()]
    public enum PartType
    {
        [XmlEnum(Name = "NestItem")]
        NestItem = 0,
        [XmlEnum(Name = "NestBar")]
        NestBar = 1,
    }

}
