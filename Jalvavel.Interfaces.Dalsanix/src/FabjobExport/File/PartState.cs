#region Using Directives

using System;
using System.Xml.Serialization;

#endregion

namespace Jalvavel.Interfaces.Dalsanix.FabjobExport.File
{
    /// <summary>
    /// State of a part in the fabjob file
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
}
