using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.LicenseParseInfo
{
    /// <summary>
    /// One client locking node of a decoded licence.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class licenseFeatureNode
    {
    }
}
