/*
 * Holds a three-part vector with i, j and k components, all starting at zero. Each component is a
 * double for code and is written as an XML attribute through a string twin that uses the invariant
 * culture.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    using System;
		using System.Globalization;
    using System.Xml.Serialization;
    
    
    [Serializable]
    [XmlRoot("TCoordinateVector")]
    public class TCoordinateVector
    {
        
        private double i;
        
        private double j;
        
        private double k;
        
        public TCoordinateVector()
        {
            this.I = 0D;
            this.J = 0D;
            this.K = 0D;
        }
        
        /// <summary>
        /// Kept out of the XML; IValue is its serialized form, and J and K follow the same pattern.
        /// </summary>
        [XmlIgnore()]
        public double I
        {
            get
            {
                return this.i;
            }
            set
            {
                this.i = value;
            }
        }
        
        /// <summary>
        /// Formats with the invariant culture, so 0.5 stays "0.5" under any thread culture. On
        /// read, double.Parse throws on text that is not a number, such as an empty attribute.
        /// </summary>
        [XmlAttribute("i")]
        public string IValue
        {
            get => I.ToString(CultureInfo.InvariantCulture);
            set =>
                I = double.Parse(value, CultureInfo.InvariantCulture);
        }
        
        [XmlIgnore()]
        public double J
        {
            get
            {
                return this.j;
            }
            set
            {
                this.j = value;
            }
        }
        
        [XmlAttribute("j")]
        public string JValue
        {
            get => J.ToString(CultureInfo.InvariantCulture);
            set =>
                J = double.Parse(value, CultureInfo.InvariantCulture);
        }
        
        [XmlIgnore()]
        public double K
        {
            get
            {
                return this.k;
            }
            set
            {
                this.k = value;
            }
        }
        
        [XmlAttribute("k")]
        public string KValue
        {
            get => K.ToString(CultureInfo.InvariantCulture);
            set =>
                K = double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
