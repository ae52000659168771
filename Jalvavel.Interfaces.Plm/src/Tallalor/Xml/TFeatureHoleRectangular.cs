/*
 * Holds the size of a rectangular hole feature for XML serialization, on top of the members
 * inherited from TFeatureHole. Height, width and fillet radius are doubles for code, and the
 * serializer sees them only through string attribute proxies. Each proxy formats and parses with
 * the invariant culture, so a width of 12.5 is written as width="12.5" even where the thread
 * culture uses a comma decimal.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    [Serializable]
    [XmlRoot(ElementName = "TypeFeatureHoleRectangular")]
    [XmlType(AnonymousType = false, TypeName = "TypeFeatureHoleRectangular")]
    public class TFeatureHoleRectangular : TFeatureHole
    {
        [XmlIgnore]
        public double Height { get; set; }

        /// <summary>
        /// Parsing throws on text that is not a number; an absent height attribute never calls this
        /// setter and leaves Height at the constructor's 0.
        /// </summary>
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




        [XmlIgnore]
        public double FilletRadius { get; set; }

        /// <summary>
        /// The attribute name is camel-cased filletRadius and must match the XML exactly, since
        /// attribute names are case-sensitive.
        /// </summary>
        [XmlAttribute("filletRadius")]
        public string FilletRadiusValue
        {
            get
            {
                return FilletRadius.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                FilletRadius = double.Parse(value, CultureInfo.InvariantCulture);
            }

        }

        public TFeatureHoleRectangular()
        {
            this.Height = 0;
            this.Width = 0;
            this.FilletRadius = 0;
        }
    }
}
