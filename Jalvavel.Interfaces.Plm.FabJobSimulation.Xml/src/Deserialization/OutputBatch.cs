/*
 * Describes one output batch: UnloadingTime and UnloadingArea come from attributes, and the single
 * child Bar element becomes the Bar property.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <summary>
    /// Used for Serializing / Deserializing <see cref="OutputBatches"/>
    /// </summary>
    public class OutputBatch
    {
        private double unloadingTimeField;
        /// <summary>
        /// Defaults to an empty string so the property is non-null when the attribute is absent.
        /// </summary>
        private string unloadingAreaField = "";
        private Bar bar;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputBatch"/> class.
        /// </summary>
        public OutputBatch()
        {
            // Created here so Bar is non-null even when the XML has no Bar child; in that case
            // this default instance keeps ID and SourceBatch at 0.
            bar = new Bar();
        }

        /// <remarks/>
        [XmlAttribute("UnloadingTime")]
        public double UnloadingTime {
            get {
                return this.unloadingTimeField;
            }
            set {
                this.unloadingTimeField = value;
            }
        }
    
        /// <remarks/>
        [XmlAttribute("UnloadingArea")]
        public string UnloadingArea {
            get {
                return this.unloadingAreaField;
            }
            set {
                this.unloadingAreaField = value;
            }
        }
    
        /// <remarks/>
        [XmlElement("Bar")]
        public Bar Bar
        {
            get
            {
                return this.bar;
            }
            set
            {
                this.bar = value;
            }
        }
    }
}
