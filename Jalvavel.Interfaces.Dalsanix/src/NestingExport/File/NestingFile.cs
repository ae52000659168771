#region Using Directives

using System;
using System.Xml.Serialization;

#endregion

namespace Jalvavel.Interfaces.Dalsanix.NestingExport.File
{
    /// <summary>
    /// State of a beam in the nesting file
    /// </summary>
    [Serializable]
    public enum BeamState
    {
        /// <remarks/>
        [XmlEnum(Name = "0")]
        Stock = 0,

        /// <remarks/>
        [XmlEnum(Name = "1")]
        Appro = 1,
    }

    /// <summary>
    /// State of a part in the nesting file
    /// </summary>
    [Serializable]
    public enum PartState
    {
        /// <remarks/>
        [XmlEnum(Name = "1")]
        FinishedPart = 1,

        /// <remarks/>
        [XmlEnum(Name = "0")]
        SemiFinishedPart = 0,
    }

    /// <summary>
    /// Category of a profile in the nesting file
    /// </summary>
    [Serializable]
    public enum ProfileCategory
    {
        /// <remarks/>
        [XmlEnum(Name = "")]
        Undefined = -1,

        /// <remarks/>
        [XmlEnum(Name = "I")]
        I = 0,

        /// <remarks/>
        [XmlEnum(Name = "U")]
        U = 1,

        /// <remarks/>
        [XmlEnum(Name = "L")]
        L = 2,

        /// <remarks/>
        [XmlEnum(Name = "M")]
        M = 3,

        /// <remarks/>
        [XmlEnum(Name = "RO")]
        RO = 4,

        /// <remarks/>
        [XmlEnum(Name = "RU")]
        RU = 5,

        /// <remarks/>
        [XmlEnum(Name = "B")]
        B = 6,

        /// <remarks/>
        [XmlEnum(Name = "C")]
        C = 7,

        /// <remarks/>
        [XmlEnum(Name = "T")]
        T = 8,
    }
}
