// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class EdgeChamfer : Boolean
    {
        public enum ChamferEndTypeEnum { FULL, STRAIGHT, BEVELLED }
        public string Name { get; set; } = string.Empty;
        public Chamfer Chamfer { get; set; } = new Chamfer();
        public Point FirstEnd { get; set; } = new Point();
        public Point SecondEnd { get; set; } = new Point();
        public ChamferEndTypeEnum FirstChamferEndType { get; set; }
        public ChamferEndTypeEnum SecondChamferEndType { get; set; }
        public double FirstBevelDimension { get; set; }
        public double SecondBevelDimension { get; set; }

        public EdgeChamfer() { }
        public EdgeChamfer(Point FirstEnd, Point SecondEnd) { this.FirstEnd = FirstEnd; this.SecondEnd = SecondEnd; }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.EDGE_CHAMFER; } }
    }
}
