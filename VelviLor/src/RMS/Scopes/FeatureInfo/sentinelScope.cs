using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Scopes.FeatureInfo
{
    /// <summary>
    /// The scope of a feature information query: a feature by index, or by name and version.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class sentinelScope
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public sentinelScopeFeature feature { get; set; }

        public virtual string Serialize()
        {
            return RmsXml.Serialize(this);
        }
    }
}
