using System.Diagnostics;

namespace Jalvavel.Interfaces.Ralnenex.Import.FileBLM
{
    /// <summary>
    /// One hole of a bill-of-materials row on one face (written from Part.FillHole, its one caller; no piece holds it):
    /// the face, the diameter (round and slot holes), the X position along the part, the Y gauge, the element type and
    /// the slot length or the square's two sides.
    /// </summary>
    [DebuggerDisplay("Side={this.Side}, X={this.X}, Y={this.Y}, Type={this.Type}, Diameter={this.Diameter}")]
    class Hole
    {
        public Side Side { get; set; }
        public double Diameter { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public ElemType Type { get; set; }
        public double LenX { get; set; }
        public double LenY { get; set; }

        public Hole(Side side, double diameter, double x, double y, ElemType type, double lenX, double lenY)
        {
            Side = side;
            Diameter = diameter;
            X = x;
            Y = y;
            Type = type;
            LenX = lenX;
            LenY = lenY;
        }
    }
}
