using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.LicenseInfo
{
    /// <summary>
    /// The answer to a licence information query: one licence of a feature.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class sentinelInfo
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public sentinelInfoFeature feature { get; set; }

        public static sentinelInfo Deserialize(string input)
        {
            return RmsXml.Deserialize<sentinelInfo>(input);
        }
    }
}
