using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.LicenseParseInfo
{
    /// <summary>
    /// A licence string decoded by the licgen parser.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class license
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public licenseFeature feature { get; set; }

        public static license Deserialize(string input)
        {
            return RmsXml.Deserialize<license>(input);
        }
    }
}
