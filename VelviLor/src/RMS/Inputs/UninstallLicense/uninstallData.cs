using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Inputs.UninstallLicense
{
    /// <summary>
    /// What to uninstall: licences given as a licence string or as its hash, one kind per item
    /// (Items and ItemsElementName run side by side).
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class uninstallData
    {
        [XmlElement("license", typeof(string), Form = XmlSchemaForm.Unqualified)]
        [XmlElement("licenseHash", typeof(string), Form = XmlSchemaForm.Unqualified)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }

        public virtual string Serialize()
        {
            return RmsXml.Serialize(this);
        }
    }
}
