/*
 * Abstract base for angle intervals, adding a protected unit marker that the degree and radian
 * subclasses set in their constructors.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry
{
    [Serializable]
    [XmlRoot("AngleInterval")]
    public abstract class AngleInterval: Interval
    {
        protected AngleType type;

        public AngleInterval() : base()
        {

        }

        public AngleInterval(double t0, double t1): base(t0, t1)
        {
        }
    }
    
}
