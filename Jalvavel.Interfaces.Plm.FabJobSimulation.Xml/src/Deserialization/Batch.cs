/*
 * Describes one input batch for XmlSerializer: ID and LoadingTime come from attributes, and the
 * Transforms wrapper element supplies the list, one Transform item per Transform child element.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <remarks/>
    public class Batch {
        /// <summary>
        /// Starts as an empty string so ID is never null when the attribute is missing.
        /// </summary>
        private string idField = "";
        private double loadingTimeField;
        private Transforms transforms;

        /// <summary>
        /// Initializes a new instance of the <see cref="Batch"/> class.
        /// </summary>
        public Batch()
        {
            // Created here so a batch whose XML has no Transforms element still exposes an empty
            // list rather than null.
            transforms = new Transforms();
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ID")]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("LoadingTime")]
        public double LoadingTime {
            get {
                return this.loadingTimeField;
            }
            set {
                this.loadingTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlArray("Transforms")]
        [System.Xml.Serialization.XmlArrayItem("Transform")]
        public Transforms Transforms
        {
            get
            {
                return this.transforms;
            }
            set
            {
                this.transforms = value;
            }
        }
    }
}
