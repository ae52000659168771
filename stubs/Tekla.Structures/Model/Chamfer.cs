// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>
    /// Holds a chamfer's Type, X, Y, DZ1 and DZ2 as plain properties; the constructor only stores
    /// its three arguments.
    /// </summary>
    [Serializable]
    public class Chamfer
    {
        public enum ChamferTypeEnum
        {
            CHAMFER_NONE = 0, CHAMFER_ARR = 13, CHAMFER_D = 15, CHAMFER_DD = 16, CHAMFER_D_45 = 17, CHAMFER_D_135 = 18, CHAMFER_RP = 18, CHAMFER_RR = 18,
            CHAMFER_ARC_ROUNDING = 27, CHAMFER_CIRCULAR = 31, CHAMFER_RAD = 32, CHAMFER_RDD = 33, CHAMFER_RDR = 34, CHAMFER_RRN = 35
        }

        public ChamferTypeEnum Type { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double DZ1 { get; set; }
        public double DZ2 { get; set; }

        public Chamfer() { }
        public Chamfer(double X, double Y, ChamferTypeEnum Type) { this.X = X; this.Y = Y; this.Type = Type; }
    }
}
