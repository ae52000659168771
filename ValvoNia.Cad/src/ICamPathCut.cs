/*
 * Value struct grouping the parameters of one CAM path cut: plane, thickness, compensation and cut
 * type, base, cut and reversed points with radii, and chamfer settings. It holds no logic.
 */
namespace ValvoNia.Cad
{
    /// <summary>
    /// Being a struct, it is copied whole on every assignment or pass, so changing a copy leaves
    /// the original as it was. Default fields are zero or false.
    /// </summary>
    public struct ICamPathCut
    {
        public int Plane { get; set; }
        public double Thickness { get; set; }
        public int Compensation { get; set; }
        public int CutType { get; set; }
        public bool Execute{ get; set; }

        public double BaseX { get; set; }
        public double BaseY { get; set; }
        public double BaseRadius { get; set; }
        public double CutX { get; set; }
        public double CutY { get; set; }
        public double CutRadius { get; set; }

        public double ReversedX { get; set; }
        public double ReversedY { get; set; }
        public double ReversedRadius { get; set; }

        public int ChamferType { get; set; }
        public double Angle { get; set; }
        public double Depth { get; set; }
        public double Heel { get; set; }

    }

}
