using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.StatusInfo
{
    /// <summary>
    /// The status document that a failed licensing call carries as its message.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class sentinelInfo
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public sentinelInfoStatus status { get; set; }

        public static sentinelInfo Deserialize(string input)
        {
            return RmsXml.Deserialize<sentinelInfo>(input);
        }
    }
}
