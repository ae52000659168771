// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A solid built from faces. The members ValvoNia.Cad calls are added as they come in.</summary>
    public partial class Solid : Entity
    {
        /// <summary>The solid's pieces, each a set of planar faces.</summary>
        public System.Collections.Generic.List<Portion> Portions { get; } = new System.Collections.Generic.List<Portion>();

        /// <summary>The angle in radians above which the edge between two faces is drawn sharp.</summary>
        public double SmoothingAngle { get; set; }

        /// <summary>How a texture is laid over the solid; null while it has none.</summary>
        public TextureMappingData TextureMapping { get; set; }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers null, the failed operation.</summary>
        public static Solid[] Difference(Solid a, Solid b, bool keepColors = false, double tolerance = 0)
        {
            return null;
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers null, the failed operation.</summary>
        public static Solid[] Difference(Solid a, Solid b, double tolerance)
        {
            return null;
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers null, the failed operation.</summary>
        public static Solid[] Intersection(Solid a, Solid b, bool keepColors = false, double tolerance = 0)
        {
            return null;
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers null, the failed operation.</summary>
        public static Solid[] Intersection(Solid a, Solid b, double tolerance)
        {
            return null;
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers null, the failed operation.</summary>
        public static Solid[] Union(Solid a, Solid b, bool keepColors = false, double tolerance = 0)
        {
            return null;
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers null, the failed operation.</summary>
        public static Solid[] Union(System.Collections.Generic.IList<Solid> solids)
        {
            return null;
        }
        /// <summary>The faces are kept exact: only the bounding box is worked out again.</summary>
        public override void Regen(double chordalErr)
        {
            var corners = new System.Collections.Generic.List<devDept.Geometry.Point3D>();
            foreach (Portion portion in Portions)
            {
                portion.Regen(chordalErr);
                if (portion.BoxMin != null)
                {
                    corners.Add(portion.BoxMin);
                    corners.Add(portion.BoxMax);
                }
            }
            if (corners.Count == 0)
                return;
            devDept.Geometry.Point3D min, max;
            CurveMath.Box(corners, out min, out max);
            BoxMin = min;
            BoxMax = max;
        }
    }
}
