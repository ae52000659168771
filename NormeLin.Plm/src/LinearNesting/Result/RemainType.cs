using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.LinearNesting.Result
{
    /// <summary>
    /// Position dans la barre creee, exprimee en sens de plus grande longueur ou de plus petite longueur
    /// </summary>
    [Serializable()]
    public enum RemainType
    {
        /// <summary>
        /// Front and Back are written to XML under these names, so the names must not change; Front
        /// is 0.
        /// </summary>
        [XmlEnum(Name = "Front")]
        Front = 0,
        [XmlEnum(Name = "Back")]
        Back = 1
    }

}
