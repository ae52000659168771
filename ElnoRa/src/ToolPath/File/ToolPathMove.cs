/*
 * Represents a tool-path move from a previous point to a new point, carrying a torch count and
 * optional per-torch gaps, and reports the straight length travelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElnoRa.ToolPath.File
{
    public class ToolPathMove : ToolPathType
    {
        public double XPrec { get; set; }
        public double YPrec { get; set; }

        public ToolPathMove(double X, double Y, double XPrec, double YPrec, int nbTorche = 0, List<double> gaps = null) : base(ToolPathTypeLine.Move)
        {
            this.X = X;
            this.Y = Y;
            this.XPrec = XPrec;
            this.YPrec = YPrec;
            this.NbTorch = nbTorche;
            // Only the first nbTorche gaps are applied; a null or short list leaves the remaining
            // torches without a gap call.
            for (int i = 0; i < nbTorche; i++)
            {
                if (gaps != null && i < gaps.Count)
                    SetGapTorch(i, gaps[i]);
            }
        }


        public override double GetDistance()
        {
            // Euclidean distance, e.g. previous point (0,0) to (3,4) gives sqrt(9+16) = 5.
            return Math.Sqrt(Math.Pow(XPrec - X, 2) + Math.Pow(YPrec - Y, 2));
        }


    }
}
