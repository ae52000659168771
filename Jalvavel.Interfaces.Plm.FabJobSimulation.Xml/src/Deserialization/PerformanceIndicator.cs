/*
 * Holds one named measurement: Name and Unit are attributes, and the element's text content is
 * parsed as a double into Value.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PerformanceIndicator {
    
        private string nameField = "";
    
        private string unitField = "";
    
        /// <summary>
        /// Filled from the text between the tags: text 12.5 gives Value 12.5, and text that is not
        /// a valid double makes deserialization throw.
        /// </summary>
        private double valueField;
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Unit")]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
    
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
