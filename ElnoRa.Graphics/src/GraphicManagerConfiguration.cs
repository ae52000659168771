using System.Xml;
using System.Xml.Serialization;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// The saved dock layout of one graphic manager (as ValvoNia.UI.Cad.Controls.GraphicManagerConfiguration).
    /// </summary>
    [XmlRoot("ManagerConfiguration", IsNullable = false)]
    public class GraphicManagerConfiguration
    {
        /// <summary>
        /// Stored as the "type" attribute; it stays Unknown when the attribute is absent.
        /// </summary>
        [XmlAttribute("type")]
        public ManagerType Type { get; set; }

        /// <summary>
        /// Kept as raw XML; null leaves the Layout element out.
        /// </summary>
        [XmlElement("Layout")]
        public XmlElement Layout { get; set; }

        public GraphicManagerConfiguration()
        {
            Type = ManagerType.Unknown;
            Layout = null;
        }
    }
}
