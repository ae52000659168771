namespace ValvoNia.Cad.Dstv.Graphics
{
    /// <summary>
    /// The weld preparation written on a contour point of an AK/IK block: W1/W2 are the bevel
    /// angles of the two sides (a negative angle opens on the bottom face) and Y1/Y2 the heights
    /// measured from the top face.
    /// </summary>
    internal class DstvChamferPoint
    {
        public double W1 { get; set; }

        public double Y1 { get; set; }

        public double W2 { get; set; }

        public double Y2 { get; set; }

        internal DstvChamferPoint(double width1, double height1, double width2, double height2)
        {
            W1 = width1;
            Y1 = height1;
            W2 = width2;
            Y2 = height2;
        }
    }
}
