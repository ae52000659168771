/*
 * Static helpers for CAM programs: plane geometry (direction between two points, a four-corner
 * rectangle test, arc centres and angles), counting notch operations, measuring the longest cut
 * through a profile's flanges, and turning stored program bytes into CAM text and back.
 * CalculNotch rebuilds the program as a CPostCam from its own text and passes it to VerifieNotch.
 * VerifieNotch switches the global lead-cut settings in ValvoNia.Base.Param before AnalyzeCuts
 * runs and restores them afterwards. CheckRectangle and GetMaxCutThickness read only contour
 * points whose niv is 0.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamHelper
    {
        /// <summary>
        /// Direction in degrees, in [0, 360), of the vector from (x1, y1) to (x0, y0). For example
        /// (0,0) seen from (1,0) gives Atan2(0, -1), which is 180.
        /// </summary>
        public static double Angle2Point( double x0, double y0,  double x1, double y1)
        {


            double angle = 0;
            // When the X values differ by less than 1e-06, the direction is taken as straight up
            // (90) or down (270) from the Y values alone, so coincident points give 270.
            if (Math.Abs(x0 - x1) < 1e-06)
            {
                if (y1 < y0)
                    angle = 90;
                else
                    angle = 270;
            }
            else
            {
                angle = Math.Atan2(y0 - y1, x0 - x1) * 180 / Math.PI;
            }

            // Atan2 returns values in (-180, 180], so one pass of either loop is enough to bring
            // the angle into [0, 360).
            while ( angle < 0 )
            {
                angle += 360;
            }
            while (angle >= 360)
            {
                angle -= 360;
            }

            return angle;
        }

        /// <summary>
        /// True when the level-0 outline has exactly four corners whose diagonals are equal and
        /// whose opposite sides are equal, each within tolerance. Those two tests together mean a
        /// rectangle. Lengths are measured in X and Y only. Because the tests use a strict &lt;, a
        /// tolerance of 0 always gives false.
        /// </summary>
        public static bool CheckRectangle(CCam cam, double tolerance)
        {
            CamContour p;
            int i;
            List<double> lg = new List<double>();
            List<double> lh = new List<double>();
            List<CamContour> pts = new List<CamContour>();

            if (cam == null)
                throw new ArgumentNullException("cam");

            // Only points with niv 0 are kept as corners, so points at other levels never count
            // toward the four.
            foreach (var item in cam.Outline)
                if (item.niv == 0)
                    pts.Add(item);

            //Un rectangle doit posséder 4 points, ou 5 avec un point de fermeture
            if ((pts.Count == 5) && (pts[4].X == pts[0].X) && (pts[4].Y == pts[0].Y) && (pts[4].Z == pts[0].Z))
                pts.RemoveAt(4); //On enlève le point de fermeture

            if (pts.Count != 4)
                return false; //Il y a autre chose qu'un rectangle

            //On calcule les longueurs des segments
            for (i = 0; i < 4; i++)
            {
                // The fourth side closes the shape from corner 3 back to corner 0. For corners
                // (0,0), (10,0), (10,5), (0,5) the sides are 10, 5, 10, 5.
                p = pts[(i == 3) ? 0 : i + 1];
                lg.Add(Math.Sqrt(Math.Pow(((p.X) - (pts[i].X)), 2) + Math.Pow(((p.Y) - (pts[i].Y)), 2)));
            }

            //On calcule les valeurs des diagonales
            lh.Add(Math.Sqrt(Math.Pow(((pts[2].X) - (pts[0].X)), 2) + Math.Pow(((pts[2].Y) - (pts[0].Y)), 2)));
            // In that example both diagonals are sqrt(125), about 11.18, so the shape passes.
            lh.Add(Math.Sqrt(Math.Pow(((pts[3].X) - (pts[1].X)), 2) + Math.Pow(((pts[3].Y) - (pts[1].Y)), 2)));


            // Actune tôlerie n'est pas assez précis pour un controle 0.001
            // https://www.solidworks.com/sw/docs/Sheet_Metal_Design_Guide.pdf
            if (!(Math.Abs(lh[0] - lh[1]) < tolerance))
                return false;

            // Sides 0 and 2, then sides 1 and 3, are the opposite pairs.
            if (!(Math.Abs(lg[0] - lg[2]) < tolerance))
                return false;

            if (!(Math.Abs(lg[1] - lg[3]) < tolerance))
                return false;

            return true; //ok
        }

        /// <summary>
        /// Returns the number of notch-type operations found: notches, then bha and bhb macros,
        /// then each non-zero entry of the 2x2 Break.cut table. Sets bad to 1 when the analysis
        /// yields a path or adds scribing, and to 0 otherwise. For example, 3 notches, one bha
        /// macro and only cut[0,0] set give 5.
        /// </summary>
        public static int CalculNotch(CCam cam, int ibase, ref int bad)
        {
            CPostCam p=null;
            string ch=null;
            int bmacro = 0;
            int pb = 0;
            int n = 0;
            int j;

            // The work is done on a CPostCam read from the program's text, with a 4-axis drive and
            // the given base, and not on cam itself.
            cam.Ecrire(ref ch);
            p = new CPostCam();
            p.Lire(ch);
            p.motrice = Motrice.Mot_4;
            p.initialise_postcam(false, true);
            p._base = ibase;
            p.rotation(true, 0);

            // Each outline point gets its coordinates, and its arc when it has a radius. Any
            // positive Y is then mirrored, so every point lies at Y <= 0 before the notch
            // analysis.
            while (pb < p.Outline.Count)
            {
                p.calcul_coordonnees(p.Outline[pb], true);
                if (p.Outline[pb].Radius != 0)
                    p.calcul_arc(p.Outline[pb]);
                if (p.Outline[pb].Y > 0)
                    p.Outline[pb].Y = -p.Outline[pb].Y;
                pb++;
            }

            // The scribing count is taken before VerifieNotch, so that any scribing the analysis
            // adds can be detected below.
            j = p.Scribing.Count;

            VerifieNotch(p);

            n = p.Notch.Count;

            // Macro names are compared with their trailing newline included.
            foreach (CamMacro p1 in p.Macro)
                if ((p1.nom == "bha\n") || (p1.nom == "bhb\n"))
                    n++;
            if (p.Break.cut[0, 0] != 0)
                n++;
            if (p.Break.cut[0, 1] != 0)
                n++;
            if (p.Break.cut[1, 0] != 0)
                n++;
            if (p.Break.cut[1, 1] != 0)
                n++;

            // bad must be computed before the path is cleared by the next step. Otherwise
            // dissociated lead cuts would always report 0.
            if (p.Path.Count > 0 || p.Scribing.Count > j)
                bmacro = 1;

            if (ValvoNia.Base.Param.Leadcut == Leadcut.Dissociated)
                p.Path.Clear();

            bad = bmacro;

            return n;
        }

        /// <summary>
        /// Prepares the profile and runs the cut analysis. Corrugated shapes are turned into a
        /// milled circular mold, with H taken from Width and the contour rebuilt with chamfers.
        /// This change stays on Cam.Shape.
        /// </summary>
        public static void VerifieNotch(CCam Cam)
        {
            Leadcut tch_lead;

            if (Cam.Shape.Category == Profile_Category.Corrugated)
            {
                Cam.Shape.Category = Profile_Category.Milled__circular_mold_;
                Cam.Shape.H = Cam.Shape.Width;
                Cam.UpdateCamContourWithChamfers(true);
            }
            // With dissociated lead cuts, the analysis runs in Purge mode, with cut substitution
            // off and lead-cut analysis on. The three global settings are saved first and restored
            // after AnalyzeCuts, so later callers see the values they set.
            if (ValvoNia.Base.Param.Leadcut == Leadcut.Dissociated)
            {
                tch_lead = ValvoNia.Base.Param.Leadcut;
                bool brdef = ValvoNia.Base.Param.LeadcutAnalysis;
                bool bsubing = ValvoNia.Base.Param.CutSubstitution;

                ValvoNia.Base.Param.Leadcut = Leadcut.Purge;

                ValvoNia.Base.Param.CutSubstitution = false;
                ValvoNia.Base.Param.LeadcutAnalysis = true;
                Cam.AnalyzeCuts(true, true, true);
                ValvoNia.Base.Param.Leadcut = tch_lead;



                ValvoNia.Base.Param.CutSubstitution = bsubing;
                ValvoNia.Base.Param.LeadcutAnalysis = brdef;
            }
            else
                Cam.AnalyzeCuts(true, false, true);
        }


        /// <summary>
        /// Longest cut between a flange edge and the flange's inner limit, along sloped outline
        /// segments, or the starting thickness when it is larger. A negative maxAngleDegree throws.
        /// A maxThickness of 0 starts from the larger of Shape.A and Shape.E.
        /// </summary>
        public static double GetMaxCutThickness(CCam CamPce, double maxThickness = 0, double? maxAngleDegree = null)
        {
            CamContour ptTemp = new CamContour();
            double? delta_x = null;
            double delta_y = 0;
            double tdelta = 0;
            bool first = true;
            int i;

            double C;
            double X;

            double t = 0;
            double? maxAngle = null;

            if (maxAngleDegree != null)
            {
                if (maxAngleDegree.Value < 0)
                    throw new ArgumentOutOfRangeException("maxAngleDegree");
                maxAngle = maxAngleDegree.Value * Math.PI / 180;
            }

            if (maxThickness == 0)
            {
                if (CamPce.Shape.A >= CamPce.Shape.E)
                    maxThickness = CamPce.Shape.A;
                else
                    maxThickness = CamPce.Shape.E;
            }

            // A null program or one of unknown type returns the starting thickness unchanged.
            if ((CamPce == null) || (CamPce.type == CamEntitee.CAM_UNKNOW))
                return maxThickness;



            for (i = 0; i < CamPce.Outline.Count; i++)
            {
                CamContour p = CamPce.Outline[i];
                // The next point wraps to index 0 after the last point, so the closing segment is
                // also measured.
                CamContour ptNext = CamPce.Outline[(i + 1) % CamPce.Outline.Count];

                if (p.niv != 0)
                    continue;

                if (first)
                {
                    first = false;
                    ptTemp = p;
                }

                // When the next point is not at level 0, the first level-0 point stands in for it,
                // which closes the level-0 loop.
                if (ptNext.niv != 0)
                    ptNext = ptTemp;

                int side = 0;

                // Side 1 runs down from Y = 0 to at or below -E, and side 2 is the reverse. Side 3
                // runs up from Y = -H to at or above -(H - E), and side 4 is the reverse.
                if ((p.Y == 0) && (ptNext.Y <= -CamPce.Shape.E))
                    side = 1;
                else if ((ptNext.Y == 0) && (p.Y <= -CamPce.Shape.E))
                    side = 2;
                else if ((p.Y == -CamPce.Shape.H) && (ptNext.Y >= -(CamPce.Shape.H - CamPce.Shape.E)))
                    side = 3;
                else if ((ptNext.Y == -CamPce.Shape.H) && (p.Y >= -(CamPce.Shape.H - CamPce.Shape.E)))
                    side = 4;

                if (side > 0)
                {
                    // Vertical and horizontal segments are skipped, because a slope is needed to
                    // find the crossing.
                    if ((p.X - ptNext.X != 0) && (p.Y - ptNext.Y != 0))
                    {
                        double a = (p.Y - ptNext.Y) / (p.X - ptNext.X);

                        t = p.Y - (a * p.X);

                        if (side <= 2)
                            tdelta = -CamPce.Shape.E;
                        else
                            tdelta = -(CamPce.Shape.H - CamPce.Shape.E);

                        // X is where the segment's line y = a*x + t crosses the limit line Y =
                        // tdelta. With E = 10, p = (0,0) and ptNext = (10,-20), a = -2, t = 0,
                        // tdelta = -10, so X = 5.
                        X = (tdelta - t) / a;

                        C = 0;
                        delta_x = null;
                        delta_y = 0;

                        // The offset is measured from whichever end lies on the edge: p for sides
                        // 1 and 3, ptNext for sides 2 and 4.
                        if (side == 1)
                        {
                            delta_x = X - p.X;
                            delta_y = tdelta - p.Y;
                        }
                        else if (side == 2)
                        {
                            delta_x = X - ptNext.X;
                            delta_y = tdelta - ptNext.Y;
                        }
                        else if (side == 3)
                        {
                            delta_x = X - p.X;
                            delta_y = tdelta - p.Y;
                        }
                        else if (side == 4)
                        {
                            delta_x = X - ptNext.X;
                            delta_y = tdelta - ptNext.Y;
                        }

                        if (delta_x != null)
                        {
                            // Avec Angle
                            if (maxAngle != null)
                            {
                                // angle is the segment's tilt from vertical, capped at maxAngle.
                                // The cut length is then |delta_y| / cos(angle). In the example,
                                // atan(5/10) is about 26.6°; with a 20° cap this gives 10 / cos
                                // 20°, about 10.64, where the plain distance would be sqrt(125),
                                // about 11.18.
                                double angle = Math.Atan(Math.Abs(delta_x.Value) / Math.Abs(delta_y));

                                if (angle < -maxAngle.Value)
                                    angle = -maxAngle.Value;
                                else if (angle > maxAngle.Value)
                                    angle = maxAngle.Value;

                                C = Math.Abs(delta_y) / Math.Cos(angle);
                            }
                            else
                                C = Math.Sqrt(Math.Pow(delta_y, 2) + Math.Pow(delta_x.Value, 2));
                        }

                        if (C > maxThickness)
                            maxThickness = C;
                    }
                }
            }

            return maxThickness;
        }

        /// <summary>
        /// Same as the Point2D overload below, with the centre returned as separate X and Y values.
        /// </summary>
        public static void ConvertToContourAngle(double xs, double ys, double xe, double ye, double radius, bool revert,
                                      out double xc, out double yc, out double startAngle, out double endAngle)
        {
            Point2D ptCenter;

            ConvertToContourAngle(new Point2D(xs, ys), new Point2D(xe, ye), radius, revert, out ptCenter, out startAngle, out endAngle);

            xc = ptCenter.X;
            yc = ptCenter.Y;
        }

        /// <summary>
        /// Arc through ptStart and ptEnd with the given radius. Gives its centre and the signed
        /// angles, from the X axis, of the vectors from the centre to the start and to the end.
        /// </summary>
        public static void ConvertToContourAngle(Point2D ptStart, Point2D ptEnd, double radius, bool revert,
                                      out Point2D ptCenter, out double startAngle, out double endAngle)
        {
            Vector2D vStart;
            Vector2D vEnd;

            // revert flips the sign of the radius passed to GetCenter, which selects the other
            // centre. When no centre is found, both angles are 0.
            ptCenter = Arc2D.GetCenter(ptStart, ptEnd, revert ? -radius : radius);

            if (ptCenter == null)
            {
                startAngle = 0;
                endAngle = 0;
                return;
            }

            // For a radius that is not positive, the two vectors are swapped, so startAngle is
            // measured at ptEnd and endAngle at ptStart.
            if (radius > 0)
            {
                vStart = new Vector2D(ptStart - ptCenter);
                vEnd = new Vector2D(ptEnd - ptCenter);
            }
            else
            {
                vEnd = new Vector2D(ptStart - ptCenter);
                vStart = new Vector2D(ptEnd - ptCenter);
            }

            startAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, vStart);
            endAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, vEnd);

            // revert also mirrors both angles, to match the flipped radius sign used for the
            // centre.
            if (revert)
            {
                startAngle = -startAngle;
                endAngle = -endAngle;
            };
        }

        /// <summary>
        /// Forwards to CCam.RebuildHoleBlocInput.
        /// </summary>
        public static void RegenereHoleBlocInput(CCam cam)
        {
            cam.RebuildHoleBlocInput();
        }

        /// <summary>
        /// CAM text of a stored program: the zipped bytes that CCam.ToByteZip writes, unzipped as
        /// CCam.FromByteZip reads them.
        /// </summary>
        public static string GetCamString(byte[] camBytes)
        {
            return ValvoNia.Base.Tools.ConversionFunctions.ByteToString(ValvoNia.Base.Tools.ConversionFunctions.ByteUnzip(camBytes));
        }

        /// <summary>
        /// Stored form of a program, as CCam.ToByteZip writes it (null when writing fails).
        /// </summary>
        public static byte[] GetCamBytes(CCam cam)
        {
            return cam.ToByteZip();
        }

        /// <summary>
        /// Stored form of a CAM text: the text zipped, the reverse of GetCamString.
        /// </summary>
        public static byte[] GetCamBytes(string camText)
        {
            return ValvoNia.Base.Tools.ConversionFunctions.ByteZip(ValvoNia.Base.Tools.ConversionFunctions.StringToByte(camText));
        }

        /// <summary>
        /// Profile name of a gusset plate: the gusset prefix of the unit followed by the thickness,
        /// rounded to 2 decimals in millimetres and in feet-inches otherwise, as IfcConverter names
        /// plates. The third argument is not read: its role did not come with the commit (the one
        /// caller passes false).
        /// </summary>
        public static string GetGussetProfileName(Unite unit, double thickness, bool option)
        {
            ValvoNia.Base.ProfilePrefix prefix = ValvoNia.Base.Param.GetGussetPrefix(unit);
            // Any unit other than Metrique takes the feet-inches branch.
            if (unit == Unite.Metrique)
                return string.Concat(prefix, string.Format(ValvoNia.Base.Variables.Culture.NumberFormat, "{0}", ValvoNia.Base.Tools.Math.Round(thickness, 2, false)));
            return string.Concat(prefix, string.Format(ValvoNia.Base.Variables.Culture.NumberFormat, "{0}", ValvoNia.Base.Tools.ConversionFunctions.SetPiedPouce(thickness, 3)));
        }

    }
}
