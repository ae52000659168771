/*
 * Represents a point as three doubles written as the x, y and z attributes of whatever element
 * holds it. The serializer sees only the string proxies, which convert with the invariant culture,
 * so the point (1.5, 0, -2) is written x="1.5" y="0" z="-2" on any machine.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    [Serializable]
    [XmlRoot(ElementName = "TPositionXYZ")]
    public class TPositionXYZ
    {
        [XmlIgnore]
        public double X { get; set; }

        [XmlAttribute("x")]
        public string XValue
        {
            get
            {
                return X.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // The default number styles of double.Parse allow thousands separators, so text
                // written with a comma decimal, such as "1,5", is read here as 15 rather than
                // rejected.
                X = double.Parse(value, CultureInfo.InvariantCulture);
            }
        }



        [XmlIgnore]
        public double Y { get; set; }

        [XmlAttribute("y")]
        public string YValue
        {
            get
            {
                return Y.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                Y = double.Parse(value, CultureInfo.InvariantCulture);
            }
        }



        [XmlIgnore]
        public double Z { get; set; }

        [XmlAttribute("z")]
        public string ZValue
        {
            get
            {
                return Z.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                Z = double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Coordinates missing from the XML stay at these zeros after deserialization.
        /// </summary>
        public TPositionXYZ()
        {
            X = 0.0;
            Y = 0.0;
            Z = 0.0;
        }
    }
}
