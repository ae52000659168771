using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Scopes.FeatureInfo
{
    [XmlType(AnonymousType = true)]
    public class sentinelScopeFeature
    {
        [XmlAttribute]
        public int index { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string version { get; set; }
    }
}
