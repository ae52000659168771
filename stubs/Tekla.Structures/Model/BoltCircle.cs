// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>Bolts on a circle of the given diameter about the group's first position.</summary>
    [Serializable]
    public class BoltCircle : BoltGroup
    {
        public double Diameter { get; set; }
        public double NumberOfBolts { get; set; }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.BOLT_CIRCLE; } }

        internal override List<Point> GetLocalPositions()
        {
            List<Point> result = new List<Point>();
            int count = (int)NumberOfBolts;
            for (int i = 0; i < count; i++)
            {
                double angle = 2 * Math.PI * i / count;
                result.Add(new Point(Diameter / 2 * Math.Cos(angle), Diameter / 2 * Math.Sin(angle), 0));
            }
            return result;
        }
    }
}
