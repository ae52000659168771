using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.FeatureInfo
{
    /// <summary>
    /// The answer to a feature information query: one feature.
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
