using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// Root of the saved screen settings, one entry per graphic manager (as
    /// ValvoNia.UI.Cad.Controls.GraphicControlConfiguration).
    /// </summary>
    [XmlRoot("GraphicConfiguration", IsNullable = false)]
    public class GraphicControlConfiguration
    {
        [XmlArray("Managers")]
        public List<GraphicManagerConfiguration> Managers { get; set; }

        public GraphicControlConfiguration()
        {
            // Starts with an empty list so a new or deserialized object with no Managers element
            // never has a null list.
            Managers = new List<GraphicManagerConfiguration>();
        }
    }
}
