/*
 * Provides the planar geometry used by the export link together with its option, license and
 * read-only handling. Straight lines are carried either as coefficients a, b, c of a·x + b·y + c =
 * 0 or as slope and intercept, with double.MaxValue as the slope of a vertical line. Arcs are
 * given by centre, radius and start and end angles in degrees. Angle tests go through Modulo360
 * and Angle_In_Arc, and the intersection routines keep the candidate nearest to a reference point,
 * or the farthest when asked. The _exportOptions object set by SetOptions or DeserializeOptions is
 * what GetOptions, SerializeOptions and the options dialog use.
 */
using System;

using ValvoNia.Base.Attributes;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm;
using VelviLor;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

#region Using

using System.Windows.Forms;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin;

#endregion

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public partial class Export : ILinkExport
    {
        #region Autre

        /// <summary>
        /// Starts from p2 and moves by d, half the p1–p2 distance, along the direction angle, then
        /// by hp along the perpendicular. The sign of p2.r decides which way d points.
        /// </summary>
        void Tg(out double xT, out double yT, PathPpc p1, PathPpc p2)
        {
            try
            {
                double d = Math.Sqrt(Math.Pow(p1.x - p2.x, 2) + Math.Pow(p1.y - p2.y, 2)) / 2;

                double hp = 0;
                double angle = 0;

                // hp is the leg of a right triangle with hypotenuse |r| and side d. Abs keeps the
                // root real when |r| is smaller than half the chord.
                hp = Math.Sqrt(Math.Abs((p2.r * p2.r) - (d * d)));
                angle = Angle_2_Points(p1.x, p1.y, p2.x, p2.y);

                angle += 180;

                if (p2.r < 0)
                    d = -d;

                // Angles from Angle_2_Points are in degrees, so each one is converted to radians
                // before Cos and Sin.
                xT = p2.x + d * Math.Cos((angle * Math.PI) / 180) + hp * Math.Sin((angle * Math.PI) / 180);
                yT = p2.y + d * Math.Sin((angle * Math.PI) / 180) - hp * Math.Cos((angle * Math.PI) / 180);
            }
            catch
            {
                throw;
            }
        }

        // Calcul de l'équation de la droite passant par deux points
        public static void Equation(double xA, double yA, double xB, double yB, out double a, out double b, out double c)
        {
            try
            {
                // The line through A and B as a·x + b·y + c = 0. For A(0,0) and B(1,1) this gives
                // a = 1, b = -1, c = 0, which is x - y = 0.
                a = yB - yA;
                b = xA - xB;
                c = xB * yA - xA * yB;
            }
            catch
            {

                throw;
            }
        }

        //Calcul de l'intersection de deux droites
        public static bool Intersection(out double xI, out double yI, double a1, double b1, double c1, double a2, double b2, double c2)
        {
            try
            {
                // The determinant a1·b2 - a2·b1 is compared with a fixed 0.001 that does not scale
                // with the coefficients. Below it the lines count as parallel, and both outputs
                // are zero.
                if (Math.Abs(a1 * b2 - a2 * b1) < 0.001)
                {
                    yI = 0;
                    xI = 0;
                    return false;
                }

                // Cramer's rule with the signs rearranged. The numerator and denominator are both
                // negated compared with the usual form, so the quotient is the same.
                xI = (c1 * b2 - c2 * b1) / (b1 * a2 - b2 * a1);
                yI = (a2 * c1 - a1 * c2) / (b2 * a1 - b1 * a2);
                return true;
            }
            catch
            {

                throw;
            }
        }

        // Determine si deux droites sont les mêmes
        public static bool MemeDroite(double a1, double b1, double c1, double a2, double b2, double c2)
        {
            try
            {
                double xI, yI;
                // Two lines that cross at one point are different lines. Parallel lines are the
                // same only if a point of the first line also satisfies the second.
                if (Intersection(out xI, out yI, a1, b1, c1, a2, b2, c2) == false)
                {

                    if (Math.Abs(a1) > 0.00001)
                    {
                        yI = 0;
                        xI = -c1 / a1;
                        return Math.Abs(a2 * xI + b2 * yI + c2) < 0.01;
                    }
                    else
                    {
                        xI = 0;
                        yI = -c1 / b1;
                        return Math.Abs(a2 * xI + b2 * yI + c2) < 0.01;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {

                throw;
            }
        }

        //Determine si un point appartient au segment défini par les deux points (xA,yA),(xB,yB)
        public static bool Appartient(double x, double y, double xA, double yA, double xB, double yB)
        {
            try
            {
                double a1, b1, c1;
                Equation(xA, yA, x, y, out a1, out b1, out c1);
                double a2, b2, c2;
                Equation(xA, yA, xB, yB, out a2, out b2, out c2);
                // When the point equals A, Equation gives all-zero coefficients, so that case is
                // handled before MemeDroite. A non-positive product of differences means x and y
                // lie between the end values. For A(0,0), B(2,2) and P(1,1), (0-1)(2-1) = -1, so P
                // is inside. P(3,3) gives 3, so it is outside.
                return ((x == xA && y == yA) || MemeDroite(a1, b1, c1, a2, b2, c2)) && ((xA - x) * (xB - x) <= 1e-6) && ((yA - y) * (yB - y) <= 1e-6);
            }
            catch
            {

                throw;
            }
        }

        public static double Distance(double x0, double y0, double x1, double y1)
        {
            try
            {
                return Math.Sqrt(Math.Pow(x1 - x0, 2) + Math.Pow(y1 - y0, 2));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds or subtracts 360 until the value is in [0, 360). For example, -30 gives 330 and 720
        /// gives 0.
        /// </summary>
        public static double Modulo360(double arc)
        {
            try
            {
                while (arc < 0)
                    arc += 360;
                while (arc >= 360)
                    arc -= 360;

                return arc;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true when ang falls on the arc running from ad up to af.
        /// </summary>
        public static bool Angle_In_Arc(double ang, double ad, double af)
        {
            try
            {
                bool arc_inverse = false;

                ang = Modulo360(ang);
                ad = Modulo360(ad);
                af = Modulo360(af);

                // Equal start and end angles count as a full circle.
                if (ad == af)
                    return true;

                // An arc that runs past 0°, such as 350 to 10, is tested through its complement
                // after the ends are swapped.
                if (af < ad)
                {
                    arc_inverse = true;
                    double swap = ad;

                    ad = af;
                    af = swap;
                }

                // For a normal arc the result is f, with both ends included. For a swapped arc it
                // is !f, so its two end angles count as outside. For example, ad 350, af 10 and
                // ang 5 gives f false over [10, 350], so the result is true.
                bool f = (ang >= ad && ang <= af);
                if (!f || arc_inverse)
                    return !f && arc_inverse;
            }
            catch
            {
                throw;
            }
            return true;
        }

        public static double modulo360(double arc)
        {
            try
            {
                while (arc < 0)
                    arc += 360;
                while (arc >= 360)
                    arc -= 360;

                return arc;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same wrapping as modulo360 but into [0, 180), so a direction and its opposite match. For
        /// example, 190 gives 10.
        /// </summary>
        public static double modulo180(double arc)
        {
            try
            {
                while (arc < 0)
                    arc += 180;
                while (arc >= 180)
                    arc -= 180;

                return arc;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each line is put in the form y = slope·x + intercept. A vertical line uses slope
        /// double.MaxValue and keeps its x in the intercept slot.
        /// </summary>
        public static bool Intersection_Line_Line(out double x, out double y, double x0, double y0, double x1, double y1, double x2, double y2, double x3, double y3, bool limite)
        {
            try
            {
                x = 0;
                y = 0;

                double a, b;
                if (Math.Abs(x0 - x1) < 0.0000001)
                {
                    a = double.MaxValue;
                    b = x0;
                }
                else
                {
                    a = (y0 - y1) / (x0 - x1);

                    b = (x0 * y1 - x1 * y0) / (x0 - x1);
                }

                double c, d;
                if (x2 == x3)
                {
                    c = double.MaxValue;
                    d = x2;
                }
                else
                {
                    c = (y2 - y3) / (x2 - x3);

                    d = (x2 * y3 - x3 * y2) / (x2 - x3);
                }

                // Equal slopes, including two vertical lines, mean no single crossing. Otherwise
                // the vertical cases take x from the intercept slot. The general case solves a·x +
                // b = c·x + d. For (0,0)-(2,2) and (0,2)-(2,0), a = 1, b = 0, c = -1 and d = 2,
                // which gives (1,1).
                if (Math.Abs(a - c) > 0.0000001)
                {
                    if (a == double.MaxValue)
                    {
                        x = b;
                        y = c * x + d;
                    }
                    if (c == double.MaxValue)
                    {
                        x = d;
                        y = a * x + b;
                    }

                    if (a != double.MaxValue && c != double.MaxValue)
                    {
                        x = (d - b) / (a - c);
                        y = (a * d - b * c) / (a - c);
                    }
                }
                else
                    return false;

                // With limite set, the dot product of the vectors from the crossing to each end
                // must be at most about zero for both segments. That holds only when the crossing
                // lies between the ends.
                if (limite == true)
                    return !(((x0 - x) * (x1 - x) + (y0 - y) * (y1 - y)) > 1e-10 || ((x2 - x) * (x3 - x) + (y2 - y) * (y3 - y)) > 1e-10);

                return true;
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// Only the angle of the point seen from the centre is tested, not its distance to the
        /// centre.
        /// </summary>
        public static bool Point_sur_Arc(double xc, double yc, double ad, double af, double x, double y)
        {
            try
            {
                return Angle_In_Arc(Angle_2_Points(x, y, xc, yc), ad, af);

            }
            catch
            {
                throw;
            }
        }

        public static bool Intersection_Line_Arc(out double x, out double y, double px, double py, double x0, double y0, double x1, double y1, double xc, double yc, double ad, double af, double r, bool limite, bool loin)
        {
            bool intP1 = true, intP2 = true;
            x = 0;
            y = 0;

            double a, b;
            // Slopes and intercepts within 1e-10 of zero are snapped to zero before the circle
            // equation is solved.
            if (Math.Abs(x0 - x1) < 0.0000001)
            {
                a = Double.MaxValue;
                b = x0;
            }
            else
            {
                a = (y0 - y1) / (x0 - x1);

                b = (x0 * y1 - x1 * y0) / (x0 - x1);

                if (Math.Abs(a) < 0.0000000001)
                    a = 0;

                if (Math.Abs(b) < 0.0000000001)
                    b = 0;
            }

            double Xa, Xb, Ya, Yb;
            if (a == Double.MaxValue)
            {
                if (b < xc - Math.Abs(r) || b > xc + Math.Abs(r))
                    return false;

                // On a vertical line, a is reused as the half chord height sqrt(r² - (xc - x)²)
                // above and below yc.
                a = Math.Sqrt(r * r - Math.Pow(xc - b, 2));
                Xa = x0;
                Xb = x0;
                Ya = yc + a;
                Yb = yc - a;
            }
            else
            {
                // Substituting y = a·x + b into (x-xc)² + (y-yc)² = r² gives a quadratic in x. A
                // tangent whose discriminant is within 1e-7 of zero keeps one double root. For the
                // line y = 0 and the circle at (0,0) with r = 2, delta = 16, so Xa = -2 and Xb =
                // 2.
                double delta = Math.Pow(2 * a * b - 2 * xc - 2 * a * yc, 2) - 4 * (a * a + 1) * (xc * xc + b * b + yc * yc - 2 * yc * b - r * r);

                if (Math.Abs(delta) < 0.0000001)
                    delta = 0;

                if (delta < 0)
                    return false;

                Xa = (2 * xc + 2 * a * yc - 2 * a * b - Math.Sqrt(delta)) / (2 * (a * a + 1));

                Ya = a * Xa + b;

                Xb = (2 * xc + 2 * a * yc - 2 * a * b + Math.Sqrt(delta)) / (2 * (a * a + 1));

                Yb = a * Xb + b;
            }

            // With limite set, each root must lie on the arc's angle range and between the segment
            // ends. Without it, both roots of the full line and circle stay candidates.
            if (limite)
            {
                intP1 = Point_sur_Arc(xc, yc, ad, af, Xa, Ya);
                intP2 = Point_sur_Arc(xc, yc, ad, af, Xb, Yb);

                if (intP1 && (x0 - Xa) * (x1 - Xa) + (y0 - Ya) * (y1 - Ya) > 0.00000001)
                    intP1 = false;

                if (intP2 && (x0 - Xb) * (x1 - Xb) + (y0 - Yb) * (y1 - Yb) > 0.00000001)
                    intP2 = false;
            }

            // When both candidates are kept, the one nearer (px,py) wins, and loin turns the
            // choice to the farther one. A single kept candidate is returned whatever loin is.
            if (intP1 && intP2)
            {
                if (Distance(px, py, Xa, Ya) < Distance(px, py, Xb, Yb))
                {
                    intP2 = false;
                }
                else
                    intP1 = false;

                if (loin)
                {
                    intP1 = !intP1;
                    intP2 = !intP2;
                }
            }
            if (intP1)
            {
                x = Xa;
                y = Ya;
            }
            if (intP2)
            {
                x = Xb;
                y = Yb;
            }

            return intP1 || intP2;
        }

        public static bool Intersection_Arc_Arc(out double x, out double y, double px, double py, double xc0, double yc0, double ad0, double af0, double r0, double xc1, double yc1, double ad1, double af1, double r1, bool loin)
        {
            x = y = 0;
            // Concentric circles either never meet or coincide, so no point is returned.
            if (xc0 == xc1)
                if (yc0 == yc1)
                    return false;

            // Coordinates are taken relative to centre 0. Subtracting the circle equations gives
            // the line A·x + B·y + C + r0² = 0. Substituting that line into x² + y² = r0² gives
            // H·x² + G·x + F = 0, where F = -D·E = (C + r0²)² - B²·r0².
            double A = -2 * (xc1 - xc0);
            double B = -2 * (yc1 - yc0);
            double C = Math.Pow(xc1 - xc0, 2) + Math.Pow(yc1 - yc0, 2) - r1 * r1;
            double D = B * r0 - C - r0 * r0;
            double E = B * r0 + C + r0 * r0;
            double F = -D * E;
            double G = A * (E - D);
            double H = A * A + B * B;
            double I = G * G - 4 * H * F;

            if (I < 0)
                return false;

            double X0 = (-G + Math.Sqrt(I)) / (2 * H);

            double X1 = (-G - Math.Sqrt(I)) / (2 * H);

            double Y0;
            double Y1;
            // When the centres share y, B is zero and the discriminant is zero, so both roots are
            // the same x. y then comes from ±sqrt(r0² - x²). For centres (0,0) and (6,0), both
            // with r = 5, x = 3 and the points are (3,4) and (3,-4).
            if (yc0 != yc1)
            {
                Y0 = -(A * X0 + C + r0 * r0) / B;

                Y1 = -(A * X1 + C + r0 * r0) / B;
            }
            else
            {
                Y0 = Math.Sqrt(r0 * r0 - X0 * X0);
                Y1 = -Y0;
            }
            X0 += xc0;
            X1 += xc0;
            Y0 += yc0;
            Y1 += yc0;

            // Each point must lie in the angle range of both arcs. No segment limit applies here.
            bool intP1 = Point_sur_Arc(xc0, yc0, ad0, af0, X0, Y0) && Point_sur_Arc(xc1, yc1, ad1, af1, X0, Y0);
            bool intP2 = Point_sur_Arc(xc0, yc0, ad0, af0, X1, Y1) && Point_sur_Arc(xc1, yc1, ad1, af1, X1, Y1);

            if (intP1 && intP2)
            {
                if (Distance(px, py, X0, Y0) < Distance(px, py, X1, Y1))
                {
                    intP2 = false;
                }
                else
                    intP1 = false;

                if (loin)
                {
                    intP1 = !intP1;
                    intP2 = !intP2;
                }
            }
            if (intP1)
            {
                x = X0;
                y = Y0;
            }
            if (intP2)
            {
                x = X1;
                y = Y1;
            }
            return intP1 || intP2;
        }

        #endregion

        /// <summary>
        /// The dialog is built from the current options and the read-only flag. It is disposed even
        /// if Load or ShowDialog throws, and its result is returned only on success.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            FormExportOptionsManager fom = null;
            DialogResult r = DialogResult.None;
            try
            {
                fom = new FormExportOptionsManager(_exportOptions, _readOnly);
                fom.Load();
                r = fom.ShowDialog();
            }
            finally
            {
                if (fom != null)
                {
                    fom.Dispose();
                }
            }
            return r;
        }

        /// <summary>
        /// A null argument leaves the current options unchanged. Any other type than ExportOptions
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if(options != null)
            {
                var opt = options as ExportOptions;
                if (opt == null)
                    throw new ArgumentOutOfRangeException();
                _exportOptions = opt;
            }
        }

        public LinkOptions GetOptions()
        {
            return _exportOptions;
        }

        public string SerializeOptions()
        {
            return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(_exportOptions);
        }

        public void DeserializeOptions(string xml)
        {
            // When the result is null or not an ExportOptions, default options are used instead,
            // so _exportOptions is never left null.
            _exportOptions = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (_exportOptions == null)
                _exportOptions = new ExportOptions();
        }

        /// <summary>
        /// A missing license object counts as not valid.
        /// </summary>
        public bool CheckLicense()
        {
            return _licenseInfo != null && _licenseInfo.IsValid;
        }

        /// <summary>
        /// The flag takes effect the next time ShowDialogOptions builds the options form.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }
    }
}
