// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>A weld between two parts: its seam runs where the secondary part's solid meets the main part's box.</summary>
    [Serializable]
    public class Weld : BaseWeld
    {
        public enum WeldPositionEnum { WELD_POSITION_PLUS_X = 1, WELD_POSITION_MINUS_X = 2, WELD_POSITION_PLUS_Y = 3, WELD_POSITION_MINUS_Y = 4, WELD_POSITION_PLUS_Z = 5, WELD_POSITION_MINUS_Z = 6 }

        public WeldPositionEnum Position { get; set; } = WeldPositionEnum.WELD_POSITION_PLUS_Z;

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.WELD; } }

        internal override List<List<Point>> GetGlobalSeams()
        {
            List<List<Point>> seams = new List<List<Point>>();
            Part main = MainObject == null ? null : MainObject.Stored as Part;
            Part secondary = SecondaryObject == null ? null : SecondaryObject.Stored as Part;
            if (main == null || secondary == null)
                return seams;
            Solid mainSolid = new Solid(main.GetGlobalFaces());
            Point min = mainSolid.MinimumPoint, max = mainSolid.MaximumPoint;
            const double touch = 0.5;
            foreach (List<Point> face in secondary.GetGlobalFaces())
            {
                List<Point> seam = face.FindAll(p => p.X >= min.X - touch && p.X <= max.X + touch && p.Y >= min.Y - touch && p.Y <= max.Y + touch && p.Z >= min.Z - touch && p.Z <= max.Z + touch);
                if (seam.Count >= 2)
                    seams.Add(seam);
            }
            return seams;
        }
    }
}
