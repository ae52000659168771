/*
 * Holds an angle interval whose endpoints are plain degrees. Both constructors set the inherited
 * type field to Degrees, and Clone returns a member-wise copy.
 */
using System;
using System.Xml.Serialization;
namespace ValvoNia.Cad.Geometry
{
    [Serializable]
    [XmlRoot("AngleInDegreesInterval")]
    public class AngleInDegreesInterval : AngleInterval, ICloneable
    {
        public double Length
        {
            get {
                // A decreasing interval is read as crossing 0°, so (350, 10) gives 10 + 360 − 350
                // = 20.
                if (IsDecreasing)
                {
                    return t1 + 360 - t0;
                }
                else
                {
                    return t1 - t0;
                }
            }
        }
        public AngleInDegreesInterval()
        {
            type = AngleType.Degrees;
        }

        public AngleInDegreesInterval(double t0, double t1): base(t0, t1)
        {
            type = AngleType.Degrees;
        }
        public override object Clone()
        {
            return this.MemberwiseClone();
        }
    }
    
}
