using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Scopes.LockcodeInfo
{
    /// <summary>
    /// The scope of a lock code query: the lock selector (hex mask) and an optional fingerprint.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class sentinelScope
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string lockSelector { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string fingerprint { get; set; }

        public virtual string Serialize()
        {
            return RmsXml.Serialize(this);
        }
    }
}
