using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.LockcodeInfo
{
    /// <summary>
    /// The machine lock code computed for a lock selector.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class sentinelInfoLockCode
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string value { get; set; }
    }
}
