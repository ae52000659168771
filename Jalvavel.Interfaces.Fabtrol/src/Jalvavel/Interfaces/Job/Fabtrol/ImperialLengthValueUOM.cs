using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Job.Fabtrol
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum ImperialLengthValueUOM
    {
        /// <remarks/>
        FT,

        /// <remarks/>
        IN,

        /// <remarks/>
        FRAC,
    }
}
