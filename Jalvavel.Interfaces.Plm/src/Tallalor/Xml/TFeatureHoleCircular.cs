/*
 * A circular hole that adds a radius to the base hole data. The base constructor runs first, so
 * the inherited members get their defaults before Radius is set to zero.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    using System;
    using System.Xml.Serialization;
		using System.Globalization;
    
    
    [Serializable()]
    [XmlRoot("TypeFeatureHoleCircular")]
    [XmlType("TypeFeatureHoleCircular")]
    public class TFeatureHoleCircular : TFeatureHole
    {
        
        private double radius;
        
        public TFeatureHoleCircular()
        {
            this.Radius = 0D;
        }
        
        [XmlIgnore()]
        public double Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }
        
        /// <summary>
        /// Written as a radius attribute beside the inherited ones, with the same invariant-culture
        /// formatting and parsing as Depth.
        /// </summary>
        [XmlAttribute("radius")]
        public string RadiusValue
        {
					get => Radius.ToString(CultureInfo.InvariantCulture);
					set =>
						Radius = double.Parse(value, CultureInfo.InvariantCulture);
				}
    }
}
