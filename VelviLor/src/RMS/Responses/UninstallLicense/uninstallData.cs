using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.UninstallLicense
{
    /// <summary>
    /// The answer to an uninstall: the revocation proof of the removed licence.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class uninstallData
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string license { get; set; }

        public static uninstallData Deserialize(string input)
        {
            return RmsXml.Deserialize<uninstallData>(input);
        }
    }
}
