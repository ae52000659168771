/*
 * Contract for a cloneable contour element that carries a Niveau and holds an X, Y, Z position, a
 * radius with start and end angles, an End flag, a technology, a status and a tool description.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam {

    public interface ICamContour : ICloneable, ICamBNiv {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        double Radius { get; set; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        bool End { get; set; }
        ContourProcess Technology { get; set; }
        ContourStatus Status { get; set; }
        string ToolDescription { get; set; }
    }

}
