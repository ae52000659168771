/*
 * Models a straight cut from a previous point (XPrec, YPrec) to an end point (X, Y), carrying a
 * technology type, per-torch gaps and a tube offset. Its length is the straight-line distance
 * between the two points.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElnoRa.ToolPath.File
{
    public class ToolPathLine : ToolPathType
    {
        double xPrec;

        public double XPrec
        {
            get { return xPrec; }
            set { xPrec = value; }
        }
        double yPrec;

        public double YPrec
        {
            get { return yPrec; }
            set { yPrec = value; }
        }
        ToolPathTechnology typeLine;

        public ToolPathTechnology TypeLine
        {
            get { return typeLine; }
            set { typeLine = value; }
        }

        public ToolPathLine(double X, double Y, double XPrec, double YPrec, ToolPathTechnology typeLine, int nbTorche = 0, List<double> gaps = null, double tubeOffset = 0) : base(ToolPathTypeLine.Cut)
        {
            this.X = X;
            NbTorch = nbTorche;
            this.Y = Y;
            this.XPrec = XPrec;
            this.YPrec = YPrec;
            TypeLine = typeLine;
            // Only the first nbTorche gaps are used, so extra entries are ignored; if gaps is null
            // or too short, the remaining torches get no SetGapTorch call.
            for (int i = 0; i < nbTorche; i++)
            {
                if (gaps != null && i < gaps.Count)
                {
                    SetGapTorch(i, gaps[i]);
                }
            }
            TubeOffset = tubeOffset;
        }

        public override double GetDistance()
        {
            // For example, a cut from (3,4) to (0,0) gives 5.
            return Math.Sqrt(Math.Pow((XPrec - X), 2) + Math.Pow((YPrec - Y), 2));
        }
    }
}
