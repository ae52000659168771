/*
 * Builds the cut outlines of flange subtypes 5/6, 7 and 8 from the macro dimensions, using the ISO
 * 9013 figure 2 shapes. Each method computes intermediate lengths and angles into shared instance
 * fields (a1–a3, b1–b3, ad, aa, xc, yc) and then emits contour vertices and arcs through un_point,
 * so the call order is the order of the outline path. The fields y, sgn, dim, edge and niv set
 * where each vertex goes and which way it is offset. Subtype 5/6 can also rewrite these fields
 * itself, and it stores its end chamfer on face[1] or face[2].
 */
using System;
using ValvoNia.Cad.Macro;
using Math = System.Math;
namespace ValvoNia.Cad.Cam
{
    using ValvoNia.Cad.Cam.Blocs;

    using VMacroC;

    /// <summary>
    /// Macros de bordage pour CAM
    /// </summary>
    namespace VMacroC
    {
        /// <summary>
        /// Classe mère des modules des macros Cam
        /// </summary>
        internal partial class CMacro
        {
            /// <summary>
            /// Macro de sous-type 5 et 6
            /// - Semelle mono
            /// - Dessin de la découpe de type 5 et 6 de la semelle selon la norme ISO 9013 figure 2
            /// </summary>
            internal void DrawGroup2FlangeSubType5_6(CCam Cam)
            {
                double v0Deb = 0, v1Deb = 0, v2Deb = 0, v3Deb = 0;

                // For this category the outline moves to the top at Cam.Shape.H and sgn is flipped
                // to mirror the offsets. Edges 0 and 3 become 3 and every other edge becomes 2.
                // These writes stay on the instance after the method returns.
                if (this.categ == jm.fwd(88239))
                {
                    y = Cam.Shape.H;
                    if (this.edge == 0 || this.edge == 3)
                        this.edge = 3;
                    else
                        this.edge = 2;
                    this.niv = 0;
                    sgn *= -1;
                    this.dim = Cam.Shape.H;
                }
                // a1 is the slope, in degrees, of the left side from (0, dim-d) to (a, dim-b). For
                // example, a=10, b=5, d=2 gives |atan2(3,10)| ≈ 16.7°.
                a1 = Math.Abs(Math.Atan2((macro.b - macro.d), macro.a)) * 180 / Math.PI;
                a2 = CCam.modulo360(Angle_2_Points(0, dim - macro.d, macro.a, dim - macro.b));
                // a3 is 270 - a2 folded into [-180, 180]. For example, a2=45 gives 225, which
                // becomes -135, while a2=300 gives -30 and stays.
                a3 = 270 - a2;
                if (Math.Abs(a3) > 180)
                    if (a3 < 0)
                        a3 += 360;
                    else
                        a3 -= 360;
                int igsty = 0;
                // TryParse leaves igsty at 0 when sstyp is not an integer, so such values take the
                // centred-arc branch below.
                int.TryParse(this.sstyp, out igsty);
                if (igsty == 1)
                {
                    // b1 = r/|tan(a3/2)| is the distance from the corner (a, dim-b) to the fillet
                    // tangent points, and the centre lies on the bisector at sqrt(r²+b1²). For
                    // example, r=2 and a3=-90 give b1=2 and a centre distance of about 2.83.
                    b1 = Math.Sqrt((macro.r * macro.r) / (Math.Tan(a3 / 2 * Math.PI / 180) * Math.Tan(a3 / 2 * Math.PI / 180)));
                    xc = (macro.a) + Math.Cos(((a2 + a3 / 2)) * Math.PI / 180) * Math.Sqrt((macro.r * macro.r) + (b1 * b1));
                    yc = y + sgn * ((dim - macro.b) + Math.Sin(((a2 + a3 / 2)) * Math.PI / 180) * Math.Sqrt((macro.r * macro.r) + (b1 * b1)));
                }
                else
                {
                    // Otherwise the arc is centred on the corner itself, and yc stops r short of
                    // the corner along the sgn direction.
                    b1 = macro.r;
                    xc = macro.a;
                    yc = y + sgn * ((dim - macro.b) - macro.r);
                }
                // (b2, b3) is the point at distance b1 from the corner along direction a2, where
                // the arc meets the sloped side.
                b2 = macro.a + Math.Cos(a2 * Math.PI / 180) * b1;
                b3 = y + sgn * ((dim - macro.b) + Math.Sin(a2 * Math.PI / 180) * b1);
                /* cote droit */

                un_point((Niveau)niv, edge, (macro.a), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The right side runs vertically at x=a from the base y up to yc.
                un_point((Niveau)niv, edge, (macro.a), yc, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // side keeps the edge after any remapping, and it later chooses which face slot
                // receives the chamfer.
                int side = edge, Ecode = 0;
                if (macro.r != 0)
                {
                    /* Angle					 */
                    if (igsty == 1)
                    {
                        // The arc start and end angles depend on the edge. For an edge outside
                        // 0–3, ad and aa keep whatever values they held before.
                        switch (edge)
                        {
                            case 0:
                                ad = 270 + a1;
                                aa = 0;
                                break;
                            case 1:
                                ad = 180;
                                aa = 270 - a1;
                                break;
                            case 2:
                                ad = 90 + a1;
                                aa = 180;
                                break;
                            case 3:
                                ad = 0;
                                aa = 90 - a1;
                                break;
                        }
                        un_point((Niveau)niv, edge, (xc), yc, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                    {
                        switch (edge)
                        {
                            case 0:
                                ad = 180 + this.a1;
                                aa = 90;
                                break;
                            case 1:
                                ad = 90;
                                aa = 360 - this.a1;
                                break;
                            case 2:
                                ad = 0 + this.a1;
                                aa = 270;
                                break;
                            case 3:
                                ad = 270;
                                aa = 180 - this.a1;
                                break;
                        }
                        // This arc is centred on the corner (a, dim-b), not on (xc, yc).
                        un_point((Niveau)niv, edge, xc, y + sgn * (dim - macro.b), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    un_point((Niveau)niv, edge, b2, b3, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }

                /* cote gauche */
                if (macro.e != 0)
                    un_point((Niveau)niv, edge, (macro.e), y + sgn * (dim - macro.d - macro.e * Math.Tan(this.a1 * Math.PI / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // When e is nonzero, the vertex just before this one lies at x=e on the slope line
                // dim-d-e·tan(a1). The outline then ends at x=0, offset by c beyond dim-d.
                un_point((Niveau)niv, edge, 0, y + sgn * ((dim - macro.d) + (macro.c)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                v0Deb = macro.alpha;
                v1Deb = macro.beta;
                v2Deb = macro.i;
                v3Deb = macro.h;
                // The chamfer values are passed in the order alpha, beta, h, i, with h before i,
                // together with Cam.Shape.E to get the machining code.
                Ecode = GetStandardChamferUsiFromValue(v0Deb, v1Deb, v3Deb, v2Deb, Cam.Shape.E);
                // Edge 0 sets the start of face[1] and edge 1 its end. Edge 2 sets the end of
                // face[2] and edge 3 its start. Any other edge stores nothing.
                switch (side)
                {
                    case 0:
                        this.face[1].usiDeb = Ecode;
                        this.face[1].v0Deb = v0Deb;
                        this.face[1].v1Deb = v1Deb;
                        this.face[1].v2Deb = v2Deb;
                        this.face[1].v3Deb = v3Deb;
                        break;
                    case 1:
                        this.face[1].usiFin = Ecode;
                        this.face[1].v0Fin = v0Deb;
                        this.face[1].v1Fin = v1Deb;
                        this.face[1].v2Fin = v2Deb;
                        this.face[1].v3Fin = v3Deb;
                        break;
                    case 2:
                        this.face[2].usiFin = Ecode;
                        this.face[2].v0Fin = v0Deb;
                        this.face[2].v1Fin = v1Deb;
                        this.face[2].v2Fin = v2Deb;
                        this.face[2].v3Fin = v3Deb;
                        break;
                    case 3:
                        this.face[2].usiDeb = Ecode;
                        this.face[2].v0Deb = v0Deb;
                        this.face[2].v1Deb = v1Deb;
                        this.face[2].v2Deb = v2Deb;
                        this.face[2].v3Deb = v3Deb;
                        break;
                }
            }

            /// <summary>
            /// Semelle bi, sous-type 7
            /// Dessin de la découpe de type 7 de la semelle selon la norme ISO 9013 figure 2
            /// </summary>
            internal void DrawGroup2FlangeSubType7(CCam Cam)
            {
                int iside = 0;
                // In this method a1 is a length, r·cos(alpha), rather than an angle.
                a1 = macro.r * Math.Cos(this.macro.alpha * Math.PI / 180);
                this.a2 = (this.dim - this.macro.b) * Math.Tan(this.macro.alpha * Math.PI / 180);
                this.b1 = this.macro.r * Math.Sin(this.macro.alpha * Math.PI / 180);
                this.b2 = this.dim - this.macro.b - this.macro.r;
                this.a3 = (this.b1 + this.b2) * Math.Tan(this.macro.alpha * Math.PI / 180);
                // b3 reduces to r·(1 - sin alpha). For example, r=4 and alpha=30 give a1≈3.46,
                // b1=2 and b3=2.
                this.b3 = this.dim - this.macro.b - this.b1 - this.b2;
                // The first vertex is shifted right by a2. The later vertices use -sgn offsets
                // from zero, not offsets added to y.
                this.un_point((Niveau)niv, this.edge, this.macro.a + this.a2, this.y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)niv, this.edge, this.macro.a + this.a2 - this.a3, -this.sgn * (this.macro.b + this.b3), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // a1 is zero when r is zero or alpha is ±90. The arc is then skipped, which also
                // keeps b1/a1 from being evaluated.
                if (this.a1 != 0.0)
                {
                    iside = this.edge;
                    switch (iside)
                    {
                        case 0:
                            this.ad = 270.0;
                            // atan(b1/a1) equals alpha for alpha in (-90, 90). For example,
                            // alpha=30 on edge 0 gives an arc from 270 to 330.
                            this.aa = 360.0 - Math.Atan(this.b1 / this.a1) * 180.0 / Math.PI;
                            break;
                        case 1:
                            this.ad = Math.Atan(this.b1 / this.a1) * 180.0 / Math.PI + 180.0;
                            this.aa = 270.0;
                            break;
                        case 2:
                            this.ad = 90.0;
                            this.aa = 180.0 - Math.Atan(this.b1 / this.a1) * 180.0 / Math.PI;
                            break;
                        case 3:
                            this.ad = Math.Atan(this.b1 / this.a1) * 180.0 / Math.PI;
                            this.aa = 90.0;
                            break;
                    }
                    this.un_point((Niveau)niv, this.edge, this.macro.a + this.a2 - this.a3 - this.a1, -this.sgn * (this.macro.b + this.b1 + this.b3), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0, 0, 0, 0);
                }
                // This vertex drops from the arc end down to depth b at the same x.
                this.un_point((Niveau)niv, this.edge, this.macro.a + this.a2 - this.a3 - this.a1, -this.sgn * this.macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (this.macro.e != 0.0)
                {
                    // a1 is recomputed here as the left slope angle for the vertex at x=e.
                    this.a1 = Math.Abs(Math.Atan2(this.macro.b - this.macro.d, this.macro.a)) * 180 / Math.PI;
                    // For this category the x=e vertex comes from a linear interpolation across a,
                    // shifted by Cam.Shape.B.
                    if (categ == jm.fwd(88225))
                        un_point((Niveau)niv, edge, macro.e, (macro.d - macro.b) * macro.e / macro.a + Cam.Shape.B - macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    else
                        un_point((Niveau)niv, edge, macro.e, -sgn * (macro.d - macro.e * Math.Tan(a1 * Math.PI / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                // The outline ends at x=0, at depth d minus c.
                un_point((Niveau)niv, edge, 0, -sgn * (macro.d - macro.c), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            /// <summary>
            /// Semelle bi, sous-type 8
            /// Dessin de la découpe de type 8 de la semelle selon la norme ISO 9013 figure 2
            /// </summary>
            internal void DrawGroup2FlangeSubType8(CCam Cam)
            {
                int chanfrein = 0;
                // a1 is the horizontal offset that a bevel of angle alpha produces over the height
                // Cam.Shape.A - c.
                a1 = (Cam.Shape.A - macro.c) * Math.Tan(macro.alpha * Math.PI / 180);
                // The chamfer kind is 0 when alpha is zero, 1 when only alpha is set, and 2 when c
                // is also nonzero.
                if (this.macro.alpha != 0.0)
                {
                    if (this.macro.c != 0.0)
                        chanfrein = 2;
                    else
                        chanfrein = 1;
                }
                this.un_point((Niveau)niv, this.edge, this.macro.a + this.a1, this.y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The second vertex carries the chamfer, with alpha and c as its parameters.
                this.un_point((Niveau)niv, this.edge, 0 + this.a1, this.y + this.sgn * (this.dim - this.macro.b), 0, 0, 0, (ContourChamfer)chanfrein, this.macro.alpha, this.macro.c, 0.0, 0.0);
                // This branch needs the category match, a positive a and a b smaller than
                // Cam.Shape.A before it adds the two web-level points.
                if (categ == jm.fwd(88227) && this.macro.a > 0.0 && this.macro.b < Cam.Shape.A)
                {
                    chanfrein = 4;
                    this.un_point(Niveau.AME, this.edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // 3 - edge picks the opposite edge (0 with 3, 1 with 2), and a and b are
                    // passed with chamfer kind 4.
                    this.un_point(Niveau.AME, 3 - this.edge, 0, Cam.Shape.H, 0, 0, 0, (ContourChamfer)chanfrein, 0, this.macro.a, this.macro.b, 0);
                }
            }
        }
    }
}
