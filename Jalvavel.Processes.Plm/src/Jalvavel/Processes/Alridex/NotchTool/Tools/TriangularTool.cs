/*
 * Models a triangular notch tool by its width, height and origin gap, and turns a straight macro
 * run into CAM holes. GetPoints steps along the tool's slant side, each step being the side length
 * less the overlap. GetWebCamNotch or GetFlangeCamNotch then turns each point into a pair of holes
 * on the web or flange.
 */
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Processes.Plm.NotchTool;

namespace Jalvavel.Processes.Alridex.NotchTool.Tools
{
    [Serializable]
    public class TriangularTool : Tool
    {
        /// <summary>
        /// The constructor registers these parameters, and the properties read and write their
        /// Value, so registration must come first.
        /// </summary>
        private IToolParameter height;
        private IToolParameter width;
        private IToolParameter originGap;

        public double Height
        {
            get => this.height.Value;
            set => this.height.Value = value;
        }
        public double Width
        {
            get => this.width.Value;
            set => this.width.Value = value;
        }
        public double OriginGap
        {
            get => this.originGap.Value;
            set => this.originGap.Value = value;
        }

        public TriangularTool() : base(ToolShape.Triangle)
        {
            this.width = this.RegisterParameter("width", "Width");
            this.height = this.RegisterParameter("height", "Height");
            this.originGap = this.RegisterParameter("OriginGap", "OriginGap");
        }

        /// <summary>
        /// Half the apex angle in degrees, measured between the height and a slant side.
        /// </summary>
        public double GetAngle() => Math.Atan(Width / 2 / Height) * 180 / Math.PI;

        /// <summary>
        /// Splits one notch step, the slant length less Overlap, into X and Y along the slant side;
        /// Width 60, Height 40 and Overlap 10 give a step of 40, or (24, 32).
        /// </summary>
        public Tuple<double, double> GetUtilDim()
        {
            var dimUtile = this.GetLength() - this.Overlap;

            var beta = Math.Atan(this.Height / (this.Width / 2));
            var x = Math.Cos(beta) * dimUtile;
            var y = Math.Sin(beta) * dimUtile;

            return new Tuple<double, double>(x, y);
        }
        /// <summary>
        /// Slant side length from half the width and the height; 60 wide by 40 high gives 50.
        /// </summary>
        public double GetLength()
        {
            var demiWidth = Width / 2;

            return Math.Sqrt(Math.Pow(demiWidth, 2) + Math.Pow(Height, 2));
        }

        /// <summary>
        /// xFactor and yFactor must each be -1 or 1, and they flip the stepping direction on their
        /// axis.
        /// </summary>
        public Point2D[] GetPoints(double macroLength, Point2D macroPointStart, int xFactor, int yFactor)
        {
            if (xFactor != -1 && xFactor != 1)
                throw new ArgumentOutOfRangeException(nameof(xFactor));

            if (yFactor != -1 && yFactor != 1)
                throw new ArgumentOutOfRangeException(nameof(yFactor));

            var points = new List<Point2D>();

            var dimU = GetLength() - this.Overlap;

            // Rounding the count up adds a notch for any remainder; length 12 with a step
            // of 5 gives 3 notches.
            var nbNotch = (int)Math.Ceiling(macroLength / dimU);

            var utilDims = this.GetUtilDim();

            var dx = utilDims.Item1;
            var dy = utilDims.Item2;

            // The first point is already one step from the start and is lowered by OriginGap;
            // start (100, -200), step (24, 32) and gap 5 give (124, -173), and a macro length of
            // 50 adds (148, -141).
            var currentPoint = new Point2D(macroPointStart.X + xFactor * dx, macroPointStart.Y + yFactor * dy - this.OriginGap);

            for (int i = 0; i < nbNotch; i++)
            {
                points.Add(currentPoint);

                currentPoint = new Point2D(currentPoint.X + xFactor * dx, currentPoint.Y + yFactor * dy);
            }

            return points.ToArray();
        }

        public CamHole[] GetWebCamNotch(Point2D point, Origine origine)
            => this.GetCamHoles(new Point3D(point.X, point.Y, 0), Niveau.Web, origine);

        /// <summary>
        /// On the flange the 2D Y becomes Z and Y is zero; the web version keeps Y and sets Z to
        /// zero.
        /// </summary>
        public CamHole[] GetFlangeCamNotch(Point2D point, Origine origine)
            => this.GetCamHoles(new Point3D(point.X, 0, point.Y), Niveau.Flange, origine);

        CamHole[] GetCamHoles(Point3D point3d, Niveau niveau, Origine origine)
        {
            if (point3d == null)
                throw new ArgumentNullException(nameof(point3d));

            // Both holes sit at the same point: the first selects the tool by its number, and the
            // second carries Width, Height and OriginGap in V0 to V2 and is marked Found.
            var excHole = new CamHole[2];

            excHole[0] = new CamHole();
            excHole[0].niv = niveau;
            excHole[0].X = point3d.X;
            excHole[0].Y = point3d.Y;
            excHole[0].Z = point3d.Z;
            excHole[0].Type = CamHoleType.KHB_ExcMac;
            excHole[0].V0 = (double)this.ToolNumber;
            excHole[0].Ref = CCam.GetDefaultHoleReference(niveau, origine);
            excHole[0].HoleType = HoleType.Internal;
            excHole[0].Status = default(HoleStatus);

            excHole[1] = new CamHole();
            excHole[1].niv = niveau;
            excHole[1].X = point3d.X;
            excHole[1].Y = point3d.Y;
            excHole[1].Z = point3d.Z;
            excHole[1].Type = CamHoleType.P_PERCAGE;
            excHole[1].V0 = this.Width;
            excHole[1].V1 = this.Height;
            excHole[1].V2 = this.OriginGap;
            excHole[1].Ref = CCam.GetDefaultHoleReference(niveau, origine);
            excHole[1].HoleType = HoleType.Internal;
            excHole[1].Status = HoleStatus.Found;

            return excHole;
        }
    }
}
