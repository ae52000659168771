using System.Xml.Serialization;

namespace VelviLor.RMS.Scopes.LicenseInfo
{
    [XmlType(AnonymousType = true)]
    public class sentinelScopeLicense
    {
        [XmlAttribute]
        public int index { get; set; }
    }
}
