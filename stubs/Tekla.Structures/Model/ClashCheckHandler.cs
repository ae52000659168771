// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>Checks the parts of the model for clashes: two parts clash where their solids' boxes overlap.</summary>
    public class ClashCheckHandler
    {
        internal ClashCheckHandler() { }

        public bool RunClashCheck()
        {
            List<Part> parts = new List<Part>();
            foreach (ModelObject o in ModelStore.Open.Stored)
                if (o is Part)
                    parts.Add((Part)o);
            int count = 0;
            for (int i = 0; i < parts.Count; i++)
                for (int j = i + 1; j < parts.Count; j++)
                {
                    Solid a = new Solid(parts[i].GetGlobalFaces()), b = new Solid(parts[j].GetGlobalFaces());
                    double overlap = Overlap(a.MinimumPoint.X, a.MaximumPoint.X, b.MinimumPoint.X, b.MaximumPoint.X);
                    overlap = Math.Min(overlap, Overlap(a.MinimumPoint.Y, a.MaximumPoint.Y, b.MinimumPoint.Y, b.MaximumPoint.Y));
                    overlap = Math.Min(overlap, Overlap(a.MinimumPoint.Z, a.MaximumPoint.Z, b.MinimumPoint.Z, b.MaximumPoint.Z));
                    if (overlap <= 0)
                        continue;
                    count++;
                    ClashCheckData data = new ClashCheckData { Object1 = ModelStore.Open.Read(parts[i]), Object2 = ModelStore.Open.Read(parts[j]), Overlap = overlap, Type = ClashCheckData.ClashTypeEnum.CLASH_TYPE_CLASH };
                    foreach (Events e in Events.Registered.ToArray())
                        e.RaiseClashDetected(data);
                }
            foreach (Events e in Events.Registered.ToArray())
                e.RaiseClashCheckDone(count);
            return true;
        }

        private static double Overlap(double min1, double max1, double min2, double max2) { return Math.Min(max1, max2) - Math.Max(min1, min2); }

        /// <summary>The check runs to its end within RunClashCheck: there is nothing left to stop.</summary>
        public bool StopClashCheck() { return false; }
    }
}
