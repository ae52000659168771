using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.LicenseParseInfo
{
    /// <summary>
    /// The server locking information of a decoded licence.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class licenseFeatureServerLockingInfo
    {
    }
}
