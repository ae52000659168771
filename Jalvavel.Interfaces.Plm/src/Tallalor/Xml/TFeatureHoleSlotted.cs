/*
 * Holds the height and width of a slotted hole feature, serialized as the height and width XML
 * attributes through string proxies that format and parse with the invariant culture, so the text
 * does not depend on the machine's regional settings.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    [Serializable]
    [XmlRoot(ElementName = "TypeFeatureHoleSlotted")]
    [XmlType(AnonymousType = false, TypeName = "TypeFeatureHoleSlotted")]
    public class TFeatureHoleSlotted : TFeatureHole
    {
        [XmlIgnore]
        public double Height { get; set; }

        [XmlAttribute("height")]
        public string HeightValue 
        { get 
            { 
                return Height.ToString(CultureInfo.InvariantCulture); 
            }
            set 
            { 
                Height = double.Parse(value, CultureInfo.InvariantCulture); 
            }
        
        }

        [XmlIgnore]
        public double Width { get; set; }

        [XmlAttribute("width")]
        public string WidthValue
        {
            get
            {
                return Width.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                Width = double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Zero is also what a deserialized object keeps for any attribute missing from the XML,
        /// because the proxy setter then never runs.
        /// </summary>
        public TFeatureHoleSlotted() 
        {
            this.Height = 0;
            this.Width = 0;
        }
    }
}
