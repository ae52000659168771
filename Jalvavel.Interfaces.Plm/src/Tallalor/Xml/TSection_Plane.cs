/*
 * Extends the common section profile with a height and width, serialized as the capitalised Height
 * and Width attributes, and with a list of points under a Dimension element. The numeric
 * attributes go through invariant-culture string proxies like the other profile types.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    [Serializable]
    [XmlRoot(ElementName = "TSection_Plane")]
    public class TSection_Plane : TSection_Profile
    {
        [XmlIgnore]
        public double Height { get; set; }

        /// <summary>
        /// XML attribute names are case-sensitive, so this Height does not match the lowercase
        /// height used by the hole features.
        /// </summary>
        [XmlAttribute("Height")]
        public string HeightValue
        {
            get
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

        [XmlAttribute("Width")]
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
        /// Each point becomes a Dimension child inside a Dimension wrapper element, carrying its
        /// own x, y and z attributes.
        /// </summary>
        [XmlArray("Dimension")]
        [XmlArrayItem("Dimension", typeof(TPositionXYZ))]
        public List<TPositionXYZ> Dimension;
        public TSection_Plane() 
        {
            // Creating the list here lets callers add points without a null check; an empty list
            // is written as an empty wrapper element.
            Dimension = new List<TPositionXYZ>();
            this.Width = 0;
            this.Height = 0;
        }

    }
}
