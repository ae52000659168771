/*
 * Emits one profile contour as a chain of un_point calls, using the macro values a through h, r
 * and s, the cam height Cam.Shape.H, and the current y, sgn, niv and edge. When a and b are both
 * nonzero, angle num gives a direction u parallel to the edge from (a, 0) to (0, b), and num2 =
 * num + 90° gives a perpendicular direction v. Steps d, e, f, h and g along v or u lay out the
 * profile, with an optional three-point rounding of size s or r at selected corners. Type 0 runs
 * from local y 0 up to H; any other type draws the same shape mirrored about H/2 in reverse order.
 * The method ends by writing start or end values into face[1] and face[2], chosen by edge, and
 * each rounding group overwrites the shared ad and aa fields.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Returns early on a null Cam; otherwise type 0 takes the first block and any other value
        /// takes the second. Every y passed to un_point is this.y + sgn times a local value, so sgn
        /// flips the profile about this.y while x is used as computed.
        /// </summary>
        private void DrawGroup1SubType147(CCam Cam, int type)
        {
            // The expression is 0 only when Cam is null, so nothing is emitted and no face value
            // is written in that case.
            if ((Cam == null != true ? 1 : 0) == 0)
            {
                return;
            }

            // Type 0 draws from (a, 0) to (c, H); every other type value falls through to the
            // mirrored block after this one.
            if ((type == 0 ? 0 : 1) == 0)
            {
                double num = 0.0;
                double num2 = 0.0;
                // If a or b is zero, num and num2 both stay 0, so u and v become the same
                // direction (0, -1) instead of being perpendicular.
                if (Math.Abs(this.macro.a) > 0.0 && Math.Abs(this.macro.b) > 0.0)
                {
                    num = Math.Atan(this.macro.a / this.macro.b);
                    // Converts to degrees, adds 90 and converts back, so num2 = num + π/2.
                    // Example: a = 3, b = 4 gives num ≈ 36.87° and num2 ≈ 126.87°, so v = (sin
                    // num2, -cos num2) = (0.8, 0.6) and u = (sin num, -cos num) = (0.6, -0.8).
                    num2 = (num * 180.0 / Math.PI + 90.0) / 180.0 * Math.PI;
                }
                double num3 = 0.0;
                double num4 = 0.0;
                // The first line passes through the corner point G = (c, H) - g·v and runs along
                // u; num7 and num8 are offset 3 units along -u. The 3.0 only fixes a second point
                // on the line, so any nonzero length would give the same line.
                double num5 = this.macro.c - this.macro.g * Math.Sin(num2);
                double num6 = Cam.Shape.H + this.macro.g * Math.Cos(num2);
                double num7 = this.macro.c - this.macro.g * Math.Sin(num2) - 3.0 * Math.Sin(num);
                double num8 = Cam.Shape.H + this.macro.g * Math.Cos(num2) + 3.0 * Math.Cos(num);
                // The second line starts at the point K2 - h·u (see the point emitted after the
                // rounding block), where K2 is the corner reached after the d, e and f steps, and
                // it runs 3 units along v.
                double num9 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.f * Math.Sin(num2) - this.macro.h * Math.Sin(num);
                double num10 = this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.f * Math.Cos(num2) + this.macro.h * Math.Cos(num);
                double num11 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.f * Math.Sin(num2) - this.macro.h * Math.Sin(num) + 3.0 * Math.Sin(num2);
                double num12 = this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.f * Math.Cos(num2) + this.macro.h * Math.Cos(num) - 3.0 * Math.Cos(num2);
                // num3 and num4 are handed by ref to Intersection_Line_Line and are emitted later
                // as the local point where the two lines meet.
                Intersection_Line_Line(ref num3, ref num4, num5, num6, num7, num8, num9, num10, num11, num12, false);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // From (0, b) the path steps d along v to the next point, which is perpendicular
                // to the first edge. With a = 3, b = 4 and d = 5, that point is (4, 7) in local
                // coordinates.
                this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Sin(num2), this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // A rounding of size s is applied at corner K = (0, b) + d·v + e·u and at K2 = K +
                // f·v only when s is positive.
                if (this.macro.s > 0.0)
                {
                    // When 2s is within 0.01 of f, the two roundings would meet, so one combined
                    // group replaces them. Example: f = 10 and s = 5 take the else branch, while s
                    // = 4 gives |8 - 10| = 2 and two separate groups.
                    if (Math.Abs(2.0 * this.macro.s - this.macro.f) > 0.01)
                    {
                        // First group at K: num49 = K - s·u lies before the corner, num45 = K +
                        // s·v lies after it, and num47 = K - s·u + s·v lies s from both, because u
                        // and v are perpendicular.
                        double num45 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.s * Math.Sin(num2);
                        double num46 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.s * Math.Cos(num2));
                        double num47 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.s * Math.Sin(num2) - this.macro.s * Math.Sin(num);
                        double num48 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.s * Math.Cos(num2) + this.macro.s * Math.Cos(num));
                        double num49 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) - this.macro.s * Math.Sin(num);
                        double num50 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) + this.macro.s * Math.Cos(num));
                        // ad and aa are shared fields reset for each group. For edge 0 or 3 they
                        // are negated values from Angle_2_Points. For any other edge they are that
                        // value minus 180, with the two side points exchanged.
                        this.ad = 0.0;
                        this.aa = 0.0;
                        // For edge 0 or 3, aa comes from the side point emitted after the middle
                        // point, and ad comes from the one emitted before it.
                        if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                        {
                            this.aa = -Angle_2_Points(num45, num46, num47, num48);
                            this.ad = -Angle_2_Points(num49, num50, num47, num48);
                        }
                        else
                        {
                            this.ad = -180.0 + Angle_2_Points(num45, num46, num47, num48);
                            this.aa = -180.0 + Angle_2_Points(num49, num50, num47, num48);
                        }
                        // Emission order is the point before the corner, the middle point carrying
                        // s with ad and aa, and the point after the corner. The side points carry
                        // zeros in those slots.
                        this.un_point((Niveau)this.niv, this.edge, num49, num50, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        this.un_point((Niveau)this.niv, this.edge, num47, num48, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        this.un_point((Niveau)this.niv, this.edge, num45, num46, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        // Second group at K2 = K + f·v, where the path turns from v to -u: num49 =
                        // K2 - s·v, num45 = K2 - s·u, and num47 = K2 - s·v - s·u.
                        num45 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.f * Math.Sin(num2) - this.macro.s * Math.Sin(num);
                        num46 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.f * Math.Cos(num2) + this.macro.s * Math.Cos(num));
                        num47 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.f * Math.Sin(num2) - this.macro.s * Math.Sin(num) - this.macro.s * Math.Sin(num2);
                        num48 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.f * Math.Cos(num2) + this.macro.s * Math.Cos(num) + this.macro.s * Math.Cos(num2));
                        num49 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.f * Math.Sin(num2) - this.macro.s * Math.Sin(num2);
                        num50 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.f * Math.Cos(num2) + this.macro.s * Math.Cos(num2));
                        this.ad = 0.0;
                        this.aa = 0.0;
                        if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                        {
                            this.aa = -Angle_2_Points(num45, num46, num47, num48);
                            this.ad = -Angle_2_Points(num49, num50, num47, num48);
                        }
                        else
                        {
                            this.ad = -180.0 + Angle_2_Points(num45, num46, num47, num48);
                            this.aa = -180.0 + Angle_2_Points(num49, num50, num47, num48);
                        }
                        this.un_point((Niveau)this.niv, this.edge, num49, num50, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        this.un_point((Niveau)this.niv, this.edge, num47, num48, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        this.un_point((Niveau)this.niv, this.edge, num45, num46, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                    else
                    {
                        // Combined group: num55 = K - s·u, num53 = K - s·u + s·v, and num51 = K -
                        // s·u + f·v. With f ≈ 2s, the middle point lies about s from both ends, on
                        // one line along v.
                        double num51 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.f * Math.Sin(num2) - this.macro.s * Math.Sin(num);
                        double num52 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.f * Math.Cos(num2) + this.macro.s * Math.Cos(num));
                        double num53 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.s * Math.Sin(num2) - this.macro.s * Math.Sin(num);
                        double num54 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.s * Math.Cos(num2) + this.macro.s * Math.Cos(num));
                        double num55 = this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) - this.macro.s * Math.Sin(num);
                        double num56 = this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) + this.macro.s * Math.Cos(num));
                        this.ad = 0.0;
                        this.aa = 0.0;
                        if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                        {
                            this.aa = -Angle_2_Points(num51, num52, num53, num54);
                            this.ad = -Angle_2_Points(num55, num56, num53, num54);
                        }
                        else
                        {
                            this.ad = -180.0 + Angle_2_Points(num51, num52, num53, num54);
                            this.aa = -180.0 + Angle_2_Points(num55, num56, num53, num54);
                        }
                        this.un_point((Niveau)this.niv, this.edge, num55, num56, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        // Because the two side points lie in opposite directions from num53, the
                        // second angle is passed as ad + 180 instead of the aa just computed.
                        this.un_point((Niveau)this.niv, this.edge, num53, num54, this.macro.s, this.ad, this.ad + 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                        this.un_point((Niveau)this.niv, this.edge, num51, num52, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                }
                else
                {
                    // Without rounding, the sharp corners K and K2 are emitted directly.
                    this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num), this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.f * Math.Sin(num2), this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.f * Math.Cos(num2)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // K2 - h·u: the path steps h back along u before heading along v to the
                // intersection point. This is the same point the second line was built from.
                this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Sin(num2) + this.macro.e * Math.Sin(num) + this.macro.f * Math.Sin(num2) - this.macro.h * Math.Sin(num), this.y + (double)this.sgn * (this.macro.b - this.macro.d * Math.Cos(num2) - this.macro.e * Math.Cos(num) - this.macro.f * Math.Cos(num2) + this.macro.h * Math.Cos(num)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The intersection joins the h step to the line through G along u.
                this.un_point((Niveau)this.niv, this.edge, num3, this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // A positive r rounds corner G, where the path turns from the line along u onto
                // the last g step along v.
                if (this.macro.r > 0.0)
                {
                    // num43 = G - r·u lies before the corner, num39 = G + r·v lies after it, and
                    // num41 = G - r·u + r·v lies r from both.
                    double num39 = this.macro.c - (this.macro.g - this.macro.r) * Math.Sin(num2);
                    double num40 = this.y + (double)this.sgn * (Cam.Shape.H + (this.macro.g - this.macro.r) * Math.Cos(num2));
                    double num41 = this.macro.c - this.macro.g * Math.Sin(num2) - this.macro.r * Math.Sin(num) + this.macro.r * Math.Sin(num2);
                    double num42 = this.y + (double)this.sgn * (Cam.Shape.H + this.macro.g * Math.Cos(num2) + this.macro.r * Math.Cos(num) - this.macro.r * Math.Cos(num2));
                    double num43 = this.macro.c - this.macro.g * Math.Sin(num2) - this.macro.r * Math.Sin(num);
                    double num44 = this.y + (double)this.sgn * (Cam.Shape.H + this.macro.g * Math.Cos(num2) + this.macro.r * Math.Cos(num));
                    this.ad = 0.0;
                    this.aa = 0.0;
                    if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                    {
                        this.aa = -Angle_2_Points(num39, num40, num41, num42);
                        this.ad = -Angle_2_Points(num43, num44, num41, num42);
                    }
                    else
                    {
                        this.ad = -180.0 + Angle_2_Points(num39, num40, num41, num42);
                        this.aa = -180.0 + Angle_2_Points(num43, num44, num41, num42);
                    }
                    this.un_point((Niveau)this.niv, this.edge, num43, num44, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, num41, num42, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, num39, num40, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // With r not positive, the corner G = (c - g·sin num2, H + g·cos num2) is
                    // emitted directly.
                    this.un_point((Niveau)this.niv, this.edge, this.macro.c - this.macro.g * Math.Sin(num2), this.y + (double)this.sgn * (Cam.Shape.H + this.macro.g * Math.Cos(num2)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The closing point (c, H) is emitted with edge 3 - edge, which maps 0 to 3, 3 to
                // 0, 1 to 2 and 2 to 1.
                this.un_point((Niveau)this.niv, 3 - this.edge, this.macro.c, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Edge 0 or 3 fills the Deb fields and returns; any other edge fills the Fin
                // fields.
                if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                {
                    // Convert.ToInt32 of the bool stores 1 when the value is positive and 0
                    // otherwise. v0Deb is atan(a/b) in degrees, recomputed from a/b directly; a =
                    // 3, b = 4 gives about 36.87.
                    this.face[1].usiDeb = Convert.ToInt32(this.macro.a > 0.0);
                    this.face[1].v0Deb = Math.Atan(this.macro.a / this.macro.b) * 180.0 / Math.PI;
                    this.face[2].usiDeb = Convert.ToInt32(this.macro.c > 0.0);
                    // The value stored here is num2 converted to degrees, the same unit as
                    // face[1].v0Deb.
                    this.face[2].v0Deb = num2 * 180.0 / Math.PI;
                    return;
                }
                this.face[1].usiFin = Convert.ToInt32(this.macro.a > 0.0);
                this.face[1].v0Fin = Math.Atan(this.macro.a / this.macro.b) * 180.0 / Math.PI;
                this.face[2].usiFin = Convert.ToInt32(this.macro.c > 0.0);
                this.face[2].v0Fin = num2 * 180.0 / Math.PI;
                return;
            }
            // Mirrored profile: every local y here equals H minus the matching local y of the type
            // 0 block, x is unchanged, and points come in reverse order, from (c, 0) to (a, H).
            double num27 = 0.0;
            double num28 = 0.0;
            if (Math.Abs(this.macro.a) > 0.0 && Math.Abs(this.macro.b) > 0.0)
            {
                num27 = Math.Atan(this.macro.a / this.macro.b);
                num28 = (num27 * 180.0 / Math.PI + 90.0) / 180.0 * Math.PI;
            }
            double num29 = 0.0;
            double num30 = 0.0;
            // These are the same two lines as in type 0, reflected: num32 = H - (H + g·cos num28),
            // and num36 = H - (b - d·cos ...).
            double num31 = this.macro.c - this.macro.g * Math.Sin(num28);
            double num32 = -this.macro.g * Math.Cos(num28);
            double num33 = this.macro.c - this.macro.g * Math.Sin(num28) - 3.0 * Math.Sin(num27);
            double num34 = -this.macro.g * Math.Cos(num28) - 3.0 * Math.Cos(num27);
            double num35 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28) - this.macro.h * Math.Sin(num27);
            double num36 = Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28) - this.macro.h * Math.Cos(num27);
            double num37 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28) - this.macro.h * Math.Sin(num27) + 3.0 * Math.Sin(num28);
            double num38 = Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28) - this.macro.h * Math.Cos(num27) + 3.0 * Math.Cos(num28);
            Intersection_Line_Line(ref num29, ref num30, num31, num32, num33, num34, num35, num36, num37, num38, false);
            // Starts at (c, 0), which mirrors the type 0 closing point (c, H).
            this.un_point((Niveau)this.niv, this.edge, this.macro.c, this.y + (double)this.sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (this.macro.r > 0.0)
            {
                double num39 = this.macro.c - (this.macro.g - this.macro.r) * Math.Sin(num28);
                double num40 = this.y + (double)this.sgn * (-(this.macro.g - this.macro.r) * Math.Cos(num28));
                double num41 = this.macro.c - this.macro.g * Math.Sin(num28) - this.macro.r * Math.Sin(num27) + this.macro.r * Math.Sin(num28);
                double num42 = this.y + (double)this.sgn * (-this.macro.g * Math.Cos(num28) - this.macro.r * Math.Cos(num27) + this.macro.r * Math.Cos(num28));
                double num43 = this.macro.c - this.macro.g * Math.Sin(num28) - this.macro.r * Math.Sin(num27);
                double num44 = this.y + (double)this.sgn * (-this.macro.g * Math.Cos(num28) - this.macro.r * Math.Cos(num27));
                this.ad = 0.0;
                this.aa = 0.0;
                // Because the order of travel is reversed, the point emitted first is now num39.
                // So for edge 0 or 3, ad still comes from the point emitted before the middle, and
                // aa from the one after.
                if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                {
                    this.ad = -Angle_2_Points(num39, num40, num41, num42);
                    this.aa = -Angle_2_Points(num43, num44, num41, num42);
                }
                else
                {
                    this.aa = -180.0 + Angle_2_Points(num39, num40, num41, num42);
                    this.ad = -180.0 + Angle_2_Points(num43, num44, num41, num42);
                }
                this.un_point((Niveau)this.niv, this.edge, num39, num40, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, num41, num42, this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, num43, num44, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point((Niveau)this.niv, this.edge, this.macro.c - this.macro.g * Math.Sin(num28), this.y + (double)this.sgn * (-this.macro.g * Math.Cos(num28)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // After the intersection come K2 - h·u and then the rounding groups, visited in
            // reverse order, K2 before K.
            this.un_point((Niveau)this.niv, this.edge, num29, this.y + (double)this.sgn * num30, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28) - this.macro.h * Math.Sin(num27), this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28) - this.macro.h * Math.Cos(num27)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (this.macro.s > 0.0)
            {
                // Same 0.01 tolerance on 2s against f as in type 0.
                if (Math.Abs(2.0 * this.macro.s - this.macro.f) > 0.01)
                {
                    // Group at mirrored K2 first: num45 = K2 - s·u is emitted before the middle
                    // point num47 and num49 = K2 - s·v after it.
                    double num45 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28) - this.macro.s * Math.Sin(num27);
                    double num46 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28) - this.macro.s * Math.Cos(num27));
                    double num47 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28) - this.macro.s * Math.Sin(num27) - this.macro.s * Math.Sin(num28);
                    double num48 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28) - this.macro.s * Math.Cos(num27) - this.macro.s * Math.Cos(num28));
                    double num49 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28) - this.macro.s * Math.Sin(num28);
                    double num50 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28) - this.macro.s * Math.Cos(num28));
                    this.ad = 0.0;
                    this.aa = 0.0;
                    if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                    {
                        this.ad = -Angle_2_Points(num45, num46, num47, num48);
                        this.aa = -Angle_2_Points(num49, num50, num47, num48);
                    }
                    else
                    {
                        this.aa = -180.0 + Angle_2_Points(num45, num46, num47, num48);
                        this.ad = -180.0 + Angle_2_Points(num49, num50, num47, num48);
                    }
                    this.un_point((Niveau)this.niv, this.edge, num45, num46, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, num47, num48, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, num49, num50, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Group at mirrored K: num45 = K + s·v is emitted first and num49 = K - s·u
                    // last, the reverse of type 0.
                    num45 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.s * Math.Sin(num28);
                    num46 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.s * Math.Cos(num28));
                    num47 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.s * Math.Sin(num28) - this.macro.s * Math.Sin(num27);
                    num48 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.s * Math.Cos(num28) - this.macro.s * Math.Cos(num27));
                    num49 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) - this.macro.s * Math.Sin(num27);
                    num50 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) - this.macro.s * Math.Cos(num27));
                    this.ad = 0.0;
                    this.aa = 0.0;
                    if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                    {
                        this.ad = -Angle_2_Points(num45, num46, num47, num48);
                        this.aa = -Angle_2_Points(num49, num50, num47, num48);
                    }
                    else
                    {
                        this.aa = -180.0 + Angle_2_Points(num45, num46, num47, num48);
                        this.ad = -180.0 + Angle_2_Points(num49, num50, num47, num48);
                    }
                    this.un_point((Niveau)this.niv, this.edge, num45, num46, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, num47, num48, this.macro.s, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, num49, num50, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    // Combined group as in type 0, emitted from the f end (num51) back to num55.
                    double num51 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28) - this.macro.s * Math.Sin(num27);
                    double num52 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28) - this.macro.s * Math.Cos(num27));
                    double num53 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28) - this.macro.s * Math.Sin(num27) - this.macro.s * Math.Sin(num28);
                    double num54 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28) - this.macro.s * Math.Cos(num27) - this.macro.s * Math.Cos(num28));
                    double num55 = this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) - this.macro.s * Math.Sin(num27);
                    double num56 = this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) - this.macro.s * Math.Cos(num27));
                    this.ad = 0.0;
                    this.aa = 0.0;
                    if ((this.edge == 0 ? 1 : 0) != 0 || this.edge == 3)
                    {
                        this.ad = -Angle_2_Points(num51, num52, num53, num54);
                        this.aa = -Angle_2_Points(num55, num56, num53, num54);
                    }
                    else
                    {
                        this.aa = -180.0 + Angle_2_Points(num51, num52, num53, num54);
                        this.ad = -180.0 + Angle_2_Points(num55, num56, num53, num54);
                    }
                    this.un_point((Niveau)this.niv, this.edge, num51, num52, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // With the direction of travel reversed, the second angle is ad - 180 instead
                    // of ad + 180.
                    this.un_point((Niveau)this.niv, this.edge, num53, num54, this.macro.s, this.ad, this.ad - 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point((Niveau)this.niv, this.edge, num55, num56, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
            }
            else
            {
                // Sharp corners come in reverse order here, K2 before K.
                this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27) + this.macro.f * Math.Sin(num28), this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27) + this.macro.f * Math.Cos(num28)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Sin(num28) + this.macro.e * Math.Sin(num27), this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28) + this.macro.e * Math.Cos(num27)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The path steps back along v to the mirrored point after (0, b) and then to (0, H -
            // b).
            this.un_point((Niveau)this.niv, this.edge, this.macro.d * Math.Sin(num28), this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.d * Math.Cos(num28)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The closing point (a, H) mirrors the type 0 start (a, 0) and uses edge 3 - edge in
            // the same way.
            this.un_point((Niveau)this.niv, 3 - this.edge, this.macro.a, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The face roles are swapped from type 0: face[2] takes the a-based values and face[1]
            // takes the c and num28 values, still in Deb fields for edge 0 or 3.
            int num57 = (this.edge == 0) ? 1 : 0;
            if (num57 != 0 || this.edge == 3)
            {
                this.face[2].usiDeb = Convert.ToInt32(this.macro.a > 0.0);
                this.face[2].v0Deb = Math.Atan(this.macro.a / this.macro.b) * 180.0 / Math.PI;
                this.face[1].usiDeb = Convert.ToInt32(this.macro.c > 0.0);
                this.face[1].v0Deb = num28 * 180.0 / Math.PI;
                return;
            }
            this.face[2].usiFin = Convert.ToInt32(this.macro.a > 0.0);
            this.face[2].v0Fin = Math.Atan(this.macro.a / this.macro.b) * 180.0 / Math.PI;
            this.face[1].usiFin = Convert.ToInt32(this.macro.c > 0.0);
            this.face[1].v0Fin = num28 * 180.0 / Math.PI;
        }

    }
}
