/*
 * Groups the performance indicators for one resource. ResourceId is read from an attribute named
 * after the property, and each PerformanceIndicator child element, with no wrapper element,
 * becomes one array entry.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PerformancesIndicators {
    
        private string resourceIdField = "";
    
        /// <summary>
        /// Not initialized, so it is null on a new instance until an array is assigned.
        /// </summary>
        private PerformanceIndicator[] performanceIndicatorField;
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ResourceId {
            get {
                return this.resourceIdField;
            }
            set {
                this.resourceIdField = value;
            }
        }
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PerformanceIndicator")]
        public PerformanceIndicator[] PerformanceIndicator {
            get {
                return this.performanceIndicatorField;
            }
            set {
                this.performanceIndicatorField = value;
            }
        }
    }
}
