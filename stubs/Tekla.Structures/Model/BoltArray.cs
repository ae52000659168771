// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>Bolts in rows: the X distances run along the group from its start (one bolt per distance), the Y distances across it, centred on its line.</summary>
    [Serializable]
    public class BoltArray : BoltGroup
    {
        private readonly List<double> distX = new List<double>();
        private readonly List<double> distY = new List<double>();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.BOLT_ARRAY; } }

        public bool AddBoltDistX(double DistX) { distX.Add(DistX); return true; }
        public bool AddBoltDistY(double DistY) { distY.Add(DistY); return true; }
        public double GetBoltDistX(int Index) { return Index >= 0 && Index < distX.Count ? distX[Index] : 0; }
        public double GetBoltDistY(int Index) { return Index >= 0 && Index < distY.Count ? distY[Index] : 0; }
        public int GetBoltDistXCount() { return distX.Count; }
        public int GetBoltDistYCount() { return distY.Count; }

        public bool SetBoltDistX(int Index, double DistX)
        {
            if (Index < 0 || Index >= distX.Count)
                return false;
            distX[Index] = DistX;
            return true;
        }

        public bool SetBoltDistY(int Index, double DistY)
        {
            if (Index < 0 || Index >= distY.Count)
                return false;
            distY[Index] = DistY;
            return true;
        }

        public bool RemoveBoltDistX(int Index)
        {
            if (Index < 0 || Index >= distX.Count)
                return false;
            distX.RemoveAt(Index);
            return true;
        }

        public bool RemoveBoltDistY(int Index)
        {
            if (Index < 0 || Index >= distY.Count)
                return false;
            distY.RemoveAt(Index);
            return true;
        }

        internal override List<Point> GetLocalPositions()
        {
            List<double> xs = Cumulative(distX);
            List<double> ys = Cumulative(distY);
            double middle = 0;
            foreach (double y in ys)
                middle += y / ys.Count;
            List<Point> result = new List<Point>();
            foreach (double x in xs)
                foreach (double y in ys)
                    result.Add(new Point(x, y - middle, 0));
            return result;
        }

        private static List<double> Cumulative(List<double> distances)
        {
            List<double> result = new List<double>();
            double at = 0;
            foreach (double d in distances.Count == 0 ? new List<double> { 0 } : distances)
                result.Add(at += d);
            return result;
        }
    }
}
