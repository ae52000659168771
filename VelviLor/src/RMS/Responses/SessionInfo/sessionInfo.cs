using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.SessionInfo
{
    /// <summary>
    /// The state of a login session: time left on the key, refresh status and last error.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class sessionInfo
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public long keyTimeLeftInSecs { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string refreshStatus { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public long lastErrorStatus { get; set; }

        public static sessionInfo Deserialize(string input)
        {
            return RmsXml.Deserialize<sessionInfo>(input);
        }
    }
}
