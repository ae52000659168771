// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class SurfaceTreatment : ModelObject
    {
        public enum SurfaceColorEnum { WHITE = 1, RED = 2, GREEN = 3, BLUE = 4, CYAN = 5, YELLOW = 6, MAGENTA = 7 }
        public enum SurfaceTypeEnum { CONCRETE_FINISH = 1, SPECIAL_MIX = 2, TILE_SURFACE = 3, STEEL_FINISH = 4 }
        public string Name { get; set; } = string.Empty;
        public string Class { get; set; } = string.Empty;
        public SurfaceColorEnum Color { get; set; }
        public bool CutByFatherBooleans { get; set; }
        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();
        public Part Father { get; set; }
        public Material Material { get; set; } = new Material();
        public Contour Polygon { get; set; } = new Contour();
        public Position Position { get; set; } = new Position();
        public double Thickness { get; set; }
        public SurfaceTypeEnum Type { get; set; }
        public string TypeName { get; set; } = string.Empty;

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.SURFACE_TREATMENT; } }
    }
}
