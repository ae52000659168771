// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>Bolts at listed places: the i-th X and the i-th Y.</summary>
    [Serializable]
    public class BoltXYList : BoltGroup
    {
        private readonly List<double> xs = new List<double>();
        private readonly List<double> ys = new List<double>();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.BOLT_XYLIST; } }

        public bool AddBoltDistX(double DistX) { xs.Add(DistX); return true; }
        public bool AddBoltDistY(double DistY) { ys.Add(DistY); return true; }
        public double GetBoltDistX(int Index) { return Index >= 0 && Index < xs.Count ? xs[Index] : 0; }
        public double GetBoltDistY(int Index) { return Index >= 0 && Index < ys.Count ? ys[Index] : 0; }
        public int GetBoltDistXCount() { return xs.Count; }
        public int GetBoltDistYCount() { return ys.Count; }

        internal override List<Point> GetLocalPositions()
        {
            List<Point> result = new List<Point>();
            for (int i = 0; i < Math.Min(xs.Count, ys.Count); i++)
                result.Add(new Point(xs[i], ys[i], 0));
            return result;
        }
    }
}
