using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Scopes.LicenseInfo
{
    /// <summary>
    /// The scope of a licence information query: a licence by index within a feature.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class sentinelScope
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public sentinelScopeFeature feature { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public sentinelScopeLicense license { get; set; }

        public virtual string Serialize()
        {
            return RmsXml.Serialize(this);
        }
    }
}
