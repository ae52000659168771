/*
 * Builds 2D cut outlines for three macros, each as a Draw2D override that computes corner points
 * from the macro's dimension parameters and the part's section sizes. The points are joined by
 * lines, and sometimes arcs, into MacroRegion objects on the front-web and top-flange planes. Each
 * region is added to the inherited regions collection. Some regions get another region or an
 * offset as a third constructor argument, so the region they depend on is created first. G2F03 and
 * G2F04 first branch on the profile's SectionType, and each branch draws a different outline.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// The attribute binds this manager to the G2F02 robot name and to SCAI02 for the mill and DDX
    /// names. The G2F03 and G2F04 classes below set only a robot name.
    /// </summary>
    [MacroModeler(RobotName = "G2F02", MillName = "SCAI02", DDXName = "SCAI02")]
    internal sealed class G2F02 : MacroManagerBase
    {
        /// <summary>
        /// Draws a closed front-web outline that runs A, B, D, E, then F or J, then G and back to
        /// A. It also draws one straight top-flange line and an optional circle at corner D, then
        /// adds all three regions.
        /// </summary>
        protected override void Draw2D()
        {

            MacroRegion macroFrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // The top-flange region takes the front-web region as its third argument, so the
            // front-web region must be built first.
            MacroRegion macroTopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroFrontWeb);
            // A separate front-web region holds only the circle, keeping it out of the closed
            // contour in macroFrontWeb.
            MacroRegion macroHole = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            #region POINST ON THE FRONT WEB

            Point2D A_G2F02_FrontWeb = new Point2D(0, Height - D - C);
            // Point B lies on the straight line from (0, Height - D) to (A, Height - B),
            // interpolated at x = E. For example, with Height 300, D 50, B 30, A 100 and E 40, y =
            // 250 + 20 * 40 / 100 = 258.
            Point2D B_G2F02_FrontWeb = new Point2D((E), (D - B) * E / A + Height - D);
            Point2D D_G2F02_FrontWeb = new Point2D(A, Height - B);
            Point2D E_G2F02_FrontWeb = new Point2D(A, Height - BottomFlangeThickness + F);
            // ALFA is converted from degrees to radians before the tangent is taken. F is shifted
            // right of A by (BottomFlangeThickness - F) * tan(ALFA) on the Height edge. For
            // example, with thickness 10, F 2 and ALFA 45, F sits at x = A + 8.
            Point2D F_G2F02_FrontWeb = new Point2D(A + ((BottomFlangeThickness - F) * Math.Tan(ALFA * Math.PI / 180)), Height - 0);
            Point2D G_G2F02_FrontWeb = new Point2D(0, Height - 0);
            // J takes E's x and F's y, giving the corner (A, Height) used when ALFA is 0.
            Point2D J_G2F02_FrontWeb = new Point2D(E_G2F02_FrontWeb.X, F_G2F02_FrontWeb.Y);
            #endregion

            #region DRAW LINE ON THE FRONT WEB

            macroFrontWeb.DrawLine(A_G2F02_FrontWeb, B_G2F02_FrontWeb);

            #region DRAW CIRCLE ON THE FRONT WEB
            // The circle is drawn only for a nonzero R, centred on corner D, and goes into
            // macroHole rather than the contour.
            if (R != 0) macroHole.DrawCircle(D_G2F02_FrontWeb, R);
            #endregion

            macroFrontWeb.DrawLine(B_G2F02_FrontWeb, D_G2F02_FrontWeb);
            macroFrontWeb.DrawLine(D_G2F02_FrontWeb, E_G2F02_FrontWeb);
            // With ALFA 0 the edge from E rises vertically through J; otherwise it runs at an
            // angle to F. Either way it then returns along the Height edge to G.
            if (ALFA == 0)
            {
                macroFrontWeb.DrawLine(E_G2F02_FrontWeb, J_G2F02_FrontWeb);
                macroFrontWeb.DrawLine(J_G2F02_FrontWeb, G_G2F02_FrontWeb);
            }
            else
            {
                macroFrontWeb.DrawLine(E_G2F02_FrontWeb, F_G2F02_FrontWeb);
                macroFrontWeb.DrawLine(F_G2F02_FrontWeb, G_G2F02_FrontWeb);
            }
            macroFrontWeb.DrawLine(G_G2F02_FrontWeb, A_G2F02_FrontWeb);
            #endregion

            #region DRAW LINE ON THE TOP FLANGE
            // The top-flange line is vertical at F's x and spans the full flange width, from 0 to
            // TopFlangeWidth.
            macroTopFlange.DrawLine(F_G2F02_FrontWeb.X, 0, F_G2F02_FrontWeb.X, TopFlangeWidth);
            #endregion

            #region ADD REGION
            // All three regions are added even when R is 0, in which case macroHole stays without
            // geometry.
            regions.Add(macroFrontWeb);
            regions.Add(macroTopFlange);
            regions.Add(macroHole);
            #endregion
        }
    }


    [MacroModeler(RobotName = "G2F03")]
    internal sealed class G2F03 : MacroManagerBase
    {
        /// <summary>
        /// U and L profiles get plain straight-line outlines. Every other profile gets the same
        /// outline shapes, but with optional corner arcs of radius R on the front web and S on the
        /// top flange, and a centred slot on the top flange.
        /// </summary>
        protected override void Draw2D()
        {

            if (macro.Part.GetProfile().Type == SectionType.U || macro.Part.GetProfile().Type == SectionType.L)
            {

                // For U and L, the front-web region gets WebRadius as its third argument and the
                // top flange gets TopFlangeThickness + WebRadius.
                MacroRegion macroFrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebRadius);
                MacroRegion macroTopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);

                #region POINST ON THE FRONT WEB

                Point2D A_G2F03_FrontWeb = new Point2D(0, Height - B - C);
                Point2D B_G2F03_FrontWeb = new Point2D((E), Height - B);
                Point2D C_G2F03_FrontWeb = new Point2D(A, Height - B);
                #endregion

                #region DRAW LINE ON THE FRONT WEB

                macroFrontWeb.DrawLine(A_G2F03_FrontWeb, B_G2F03_FrontWeb);
                // A nonzero D closes the front-web outline at Height - BottomFlangeThickness; a
                // zero D closes it at the full Height.
                if (D != 0)
                    #region
                    {
                        Point2D D_G2F03_FrontWeb = new Point2D(A, Height - BottomFlangeThickness);
                        Point2D E_G2F03_FrontWeb = new Point2D(0, Height - BottomFlangeThickness);

                        macroFrontWeb.DrawLine(B_G2F03_FrontWeb, C_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(C_G2F03_FrontWeb, D_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(D_G2F03_FrontWeb, E_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(E_G2F03_FrontWeb, A_G2F03_FrontWeb);
                    }
                    #endregion
                else
                    #region 
                    {
                        Point2D F_G2F03_FrontWeb = new Point2D(A, Height);
                        Point2D G_G2F03_FrontWeb = new Point2D(0, Height);

                        macroFrontWeb.DrawLine(B_G2F03_FrontWeb, C_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(C_G2F03_FrontWeb, F_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(F_G2F03_FrontWeb, G_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(G_G2F03_FrontWeb, A_G2F03_FrontWeb);
                    }
                #endregion
                #endregion

                #region DRAW LINE ON THE TOP FLANGE
                // With a nonzero D the top flange gets a six-point stepped outline: x runs out to
                // A up to WebThickness, then to A + D across the rest of the width.
                if (D != 0)
                {
                    #region POINST ON THE TOP FLANGE
                    Point2D H_G2F03_TopFlange = new Point2D(0, 0);
                    Point2D I_G2F03_TopFlange = new Point2D(A, 0);
                    Point2D J_G2F03_TopFlange = new Point2D(A, WebThickness);
                    Point2D K_G2F03_TopFlange = new Point2D(A + D, WebThickness);
                    Point2D L_G2F03_TopFlange = new Point2D(A + D, TopFlangeWidth);
                    Point2D M_G2F03_TopFlange = new Point2D(0, TopFlangeWidth);
                    #endregion

                    macroTopFlange.DrawLine(H_G2F03_TopFlange, I_G2F03_TopFlange);
                    macroTopFlange.DrawLine(I_G2F03_TopFlange, J_G2F03_TopFlange);
                    macroTopFlange.DrawLine(J_G2F03_TopFlange, K_G2F03_TopFlange);
                    macroTopFlange.DrawLine(K_G2F03_TopFlange, L_G2F03_TopFlange);
                    macroTopFlange.DrawLine(L_G2F03_TopFlange, M_G2F03_TopFlange);
                    macroTopFlange.DrawLine(M_G2F03_TopFlange, H_G2F03_TopFlange);
                }
                else
                {
                    macroTopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroFrontWeb);

                    #region POINST ON THE TOP FLANGE
                    Point2D N_G2F03_TopFlange = new Point2D(0, 0);
                    Point2D O_G2F03_TopFlange = new Point2D(A + D, 0);
                    Point2D P_G2F03_TopFlange = new Point2D(A + D, TopFlangeWidth);
                    Point2D Q_G2F03_TopFlange = new Point2D(0, TopFlangeWidth);
                    #endregion

                    macroTopFlange.DrawLine(N_G2F03_TopFlange, O_G2F03_TopFlange);
                    macroTopFlange.DrawLine(O_G2F03_TopFlange, P_G2F03_TopFlange);
                    macroTopFlange.DrawLine(P_G2F03_TopFlange, Q_G2F03_TopFlange);
                    macroTopFlange.DrawLine(Q_G2F03_TopFlange, N_G2F03_TopFlange);
                }
                #endregion

                #region ADD REGION
                regions.Add(macroFrontWeb);
                regions.Add(macroTopFlange);
                #endregion
            }
            else
            {
                #region PARAMETRID MACRO FOR FRONTWEB REGION
                // For other profiles the top-flange geometry is split over two regions.
                // macroTopFlange is tied to macroFrontWeb, and macroTopFlangeContour is offset by
                // WebRadius.
                MacroRegion macroFrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion macroTopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroFrontWeb);
                MacroRegion macroTopFlangeContour = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, WebRadius);

                #region POINST ON THE FRONT WEB

                Point2D A_G2F03_FrontWeb = new Point2D(0, Height - B - C);
                Point2D B_G2F03_FrontWeb = new Point2D((E), Height - B);
                Point2D C_G2F03_FrontWeb = new Point2D(A, Height - B);
                #endregion

                #region DRAW LINE ON THE FRONT WEB

                macroFrontWeb.DrawLine(A_G2F03_FrontWeb, B_G2F03_FrontWeb);


                if (D != 0)
                #region
                {
                    Point2D D_G2F03_FrontWeb = new Point2D(A, Height - BottomFlangeThickness);
                    Point2D E_G2F03_FrontWeb = new Point2D(0, Height - BottomFlangeThickness);
                    // The arc for corner C is computed from lines B-C and C-D with radius R before
                    // R is tested. Its StartPoint and EndPoint then stand in for C in the drawn
                    // chain.
                    Arc2D C_G2F03_FrontWeb_Arc = MacroRegion.GetArcFromLines(B_G2F03_FrontWeb, C_G2F03_FrontWeb, D_G2F03_FrontWeb, R);
                    // With R 0 the computed arc is ignored and the outline passes through the
                    // sharp corner C.
                    if (R != 0)
                    {
                        macroFrontWeb.DrawLine(B_G2F03_FrontWeb, C_G2F03_FrontWeb_Arc.StartPoint);
                        macroFrontWeb.DrawArc(C_G2F03_FrontWeb_Arc.StartPoint, C_G2F03_FrontWeb_Arc.EndPoint, C_G2F03_FrontWeb_Arc.Radius);
                        macroFrontWeb.DrawLine(C_G2F03_FrontWeb_Arc.EndPoint, D_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(D_G2F03_FrontWeb, E_G2F03_FrontWeb);
                    }
                    else
                    {
                        macroFrontWeb.DrawLine(B_G2F03_FrontWeb, C_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(C_G2F03_FrontWeb, D_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(D_G2F03_FrontWeb, E_G2F03_FrontWeb);
                    }
                    macroFrontWeb.DrawLine(E_G2F03_FrontWeb, A_G2F03_FrontWeb);
                }
                #endregion
                else
                    #region 
                    {
                        Point2D F_G2F03_FrontWeb = new Point2D(A, Height);
                        Point2D G_G2F03_FrontWeb = new Point2D(0, Height);
                        // Same arc construction as the D branch, but the second leg runs from C up
                        // to F at the full Height.
                        Arc2D C_G2F03_FrontWeb_Arc = MacroRegion.GetArcFromLines(B_G2F03_FrontWeb, C_G2F03_FrontWeb, F_G2F03_FrontWeb, R);
                        if (R != 0)
                        {
                            macroFrontWeb.DrawLine(B_G2F03_FrontWeb, C_G2F03_FrontWeb_Arc.StartPoint);
                            macroFrontWeb.DrawArc(C_G2F03_FrontWeb_Arc.StartPoint, C_G2F03_FrontWeb_Arc.EndPoint, C_G2F03_FrontWeb_Arc.Radius);
                            macroFrontWeb.DrawLine(C_G2F03_FrontWeb_Arc.EndPoint, F_G2F03_FrontWeb);
                        }
                        else
                        {
                            macroFrontWeb.DrawLine(B_G2F03_FrontWeb, C_G2F03_FrontWeb);
                            macroFrontWeb.DrawLine(C_G2F03_FrontWeb, F_G2F03_FrontWeb);
                        }
                        macroFrontWeb.DrawLine(F_G2F03_FrontWeb, G_G2F03_FrontWeb);
                        macroFrontWeb.DrawLine(G_G2F03_FrontWeb, A_G2F03_FrontWeb);
                    }
                #endregion
                #endregion
                #endregion

                #region DRAW LINE ON THE TOP FLANGE
                if (D != 0)
                {
                    // The single line sits at x = 0, centred on TopFlangeWidth / 2, with
                    // half-length WebRadius + WebThickness / 2. For example, width 200, WebRadius
                    // 10 and WebThickness 8 give y from 114 down to 86. The region is added here,
                    // so it precedes the front web in regions.
                    macroTopFlange.DrawLine(0, TopFlangeWidth / 2 + WebRadius + WebThickness / 2, 0, TopFlangeWidth / 2 - WebRadius - WebThickness / 2);
                    regions.Add(macroTopFlange);

                    #region POINST ON THE TOP FLANGE
                    Point2D H_G2F03_TopFlange = new Point2D(0, 0);
                    Point2D I_G2F03_TopFlange = new Point2D(A + D, 0);
                    // J, K, L and M outline a slot centred on TopFlangeWidth / 2, with half-width
                    // WebThickness / 2 + F, cut from x = A + D back to x = A. For example, width
                    // 200, WebThickness 8 and F 5 put the slot edges at y 91 and 109.
                    Point2D J_G2F03_TopFlange = new Point2D(A + D, TopFlangeWidth / 2 - WebThickness / 2 - F);
                    Point2D K_G2F03_TopFlange = new Point2D(A, TopFlangeWidth / 2 - WebThickness / 2 - F);
                    Point2D L_G2F03_TopFlange = new Point2D(A, TopFlangeWidth / 2 + WebThickness / 2 + F);
                    Point2D M_G2F03_TopFlange = new Point2D(A + D, TopFlangeWidth / 2 + WebThickness / 2 + F);
                    Point2D N_G2F03_TopFlange = new Point2D(A + D, TopFlangeWidth);
                    Point2D O_G2F03_TopFlange = new Point2D(0, TopFlangeWidth);
                    #endregion

                    // Both slot corners at the A + D end get arcs of radius S. They are computed
                    // even when S is 0, but used only when S is nonzero.
                    Arc2D J_G2F03_TopFlange_Arc = MacroRegion.GetArcFromLines(I_G2F03_TopFlange, J_G2F03_TopFlange, K_G2F03_TopFlange, S);
                    Arc2D M_G2F03_TopFlange_Arc = MacroRegion.GetArcFromLines(L_G2F03_TopFlange, M_G2F03_TopFlange, N_G2F03_TopFlange, S);

                    macroTopFlangeContour.DrawLine(H_G2F03_TopFlange, I_G2F03_TopFlange);

                    if (S != 0)
                    {
                        macroTopFlangeContour.DrawLine(I_G2F03_TopFlange, J_G2F03_TopFlange_Arc.StartPoint);
                        macroTopFlangeContour.DrawArc(J_G2F03_TopFlange_Arc.StartPoint, J_G2F03_TopFlange_Arc.EndPoint, J_G2F03_TopFlange_Arc.Radius);
                        macroTopFlangeContour.DrawLine(J_G2F03_TopFlange_Arc.EndPoint, K_G2F03_TopFlange);
                        macroTopFlangeContour.DrawLine(K_G2F03_TopFlange, L_G2F03_TopFlange);
                        macroTopFlangeContour.DrawLine(L_G2F03_TopFlange, M_G2F03_TopFlange_Arc.StartPoint);
                        macroTopFlangeContour.DrawArc(M_G2F03_TopFlange_Arc.StartPoint, M_G2F03_TopFlange_Arc.EndPoint, M_G2F03_TopFlange_Arc.Radius);
                        macroTopFlangeContour.DrawLine(M_G2F03_TopFlange_Arc.EndPoint, N_G2F03_TopFlange);
                    }
                    else
                    {
                        macroTopFlangeContour.DrawLine(I_G2F03_TopFlange, J_G2F03_TopFlange);
                        macroTopFlangeContour.DrawLine(J_G2F03_TopFlange, K_G2F03_TopFlange);
                        macroTopFlangeContour.DrawLine(K_G2F03_TopFlange, L_G2F03_TopFlange);
                        macroTopFlangeContour.DrawLine(L_G2F03_TopFlange, M_G2F03_TopFlange);
                        macroTopFlangeContour.DrawLine(M_G2F03_TopFlange, N_G2F03_TopFlange);
                    }

                    macroTopFlangeContour.DrawLine(N_G2F03_TopFlange, O_G2F03_TopFlange);
                    macroTopFlangeContour.DrawLine(O_G2F03_TopFlange, H_G2F03_TopFlange);
                }
                else
                {
                    // With D zero, the WebRadius-offset contour is replaced by a region tied to
                    // macroFrontWeb, and a plain A-wide rectangle is drawn. In this branch
                    // macroTopFlange is never added to regions.
                    macroTopFlangeContour = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroFrontWeb);

                    #region POINST ON THE TOP FLANGE
                    Point2D H_G2F03_TopFlange = new Point2D(0, 0);
                    Point2D I_G2F03_TopFlange = new Point2D(A + D, 0);
                    Point2D N_G2F03_TopFlange = new Point2D(A + D, TopFlangeWidth);
                    Point2D O_G2F03_TopFlange = new Point2D(0, TopFlangeWidth);
                    #endregion

                    macroTopFlangeContour.DrawLine(H_G2F03_TopFlange, I_G2F03_TopFlange);
                    macroTopFlangeContour.DrawLine(I_G2F03_TopFlange, N_G2F03_TopFlange);
                    macroTopFlangeContour.DrawLine(N_G2F03_TopFlange, O_G2F03_TopFlange);
                    macroTopFlangeContour.DrawLine(O_G2F03_TopFlange, H_G2F03_TopFlange);
                }
                #endregion

                #region ADD REGION
                // Regions are added only after both outlines are complete.
                regions.Add(macroFrontWeb);
                regions.Add(macroTopFlangeContour);
                #endregion
            }
        }
    }

    [MacroModeler(RobotName = "G2F04")]
    internal sealed class G2F04 : MacroManagerBase
    {
        /// <summary>
        /// BF profiles get one four-sided front-web region. Other profiles get a front-web outline,
        /// with a slot for I, U and L, plus a single top-flange line.
        /// </summary>
        protected override void Draw2D()
        {

            if (macro.Part.GetProfile().Type == SectionType.BF)
            {
                #region FRONT WEB
                // The origin is TopLeft here, so the outline is drawn with negative y, downward
                // from the top edge.
                MacroRegion macroRegionFront03 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

                // The quadrilateral runs (0,0), (A,0), (A,-C), (0,-B), so its lower edge slopes
                // when B and C differ.
                macroRegionFront03.DrawLine(0, 0, A, 0);
                macroRegionFront03.DrawLine(A, 0, A, -C);
                macroRegionFront03.DrawLine(A, -C, 0, -B);
                macroRegionFront03.DrawLine(0, -B, 0, 0);


                #endregion

                regions.Add(macroRegionFront03);
            }
            else
            {
                //FRONT WEB

                MacroRegion macroRegionFront04 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion macroRegionTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, macroRegionFront04);

                #region POINT ON MACRORegion
                // The slot points keep their default values unless the profile is I, U or L. The
                // same condition guards their only use below.
                Point2D C_front04 = new Point2D();
                Point2D D_front04 = new Point2D();
                Point2D E_front04 = new Point2D();
                Point2D F_front04 = new Point2D();
                Point2D A_front04 = new Point2D(0, Height - B - C);
                Point2D B_front04 = new Point2D((E), Height - B);

                #endregion

                #region SLOT DIMENSION

                if (macro.Part.GetProfile().Type == SectionType.I || macro.Part.GetProfile().Type == SectionType.U || macro.Part.GetProfile().Type == SectionType.L)
                {
                    // The slot spans x from F - R to F + R and hangs G deep below Height - B. For
                    // example, F 50 and R 10 give a slot from x 40 to 60.
                    C_front04 = new Point2D((F - R), Height - B);
                    D_front04 = new Point2D((F - R), Height - B - G);
                    E_front04 = new Point2D((F + R), Height - B - G);
                    F_front04 = new Point2D((F + R), Height - B);
                }
                #endregion

                Point2D G_front04 = new Point2D(A, Height - B);
                // After G the edge slants to (A + D, Height), then closes along y = Height + 20,
                // 20 units past the Height edge, back to x = 0.
                Point2D H_front04 = new Point2D(A + D, Height);
                Point2D I_front04 = new Point2D(A + D, Height + 20);
                Point2D J_front04 = new Point2D(0, Height + 20);

                #region DRAW LINE ON THE FRONT WEB
                macroRegionFront04.DrawLine(A_front04, B_front04);

                if (macro.Part.GetProfile().Type == SectionType.I || macro.Part.GetProfile().Type == SectionType.U || macro.Part.GetProfile().Type == SectionType.L)
                {
                    macroRegionFront04.DrawLine(B_front04, C_front04);

                    // A nonzero R closes the slot bottom with an arc of radius R from D to E. With
                    // R 0 the outline joins C directly to F.
                    if (R != 0)
                    {
                        macroRegionFront04.DrawLine(C_front04, D_front04);
                        macroRegionFront04.DrawArc(D_front04, E_front04, R);
                        macroRegionFront04.DrawLine(E_front04, F_front04);
                    }
                    else
                        macroRegionFront04.DrawLine(C_front04, F_front04);

                    macroRegionFront04.DrawLine(F_front04, G_front04);
                }
                else
                {
                    macroRegionFront04.DrawLine(B_front04, G_front04);
                }

                macroRegionFront04.DrawLine(G_front04, H_front04);
                macroRegionFront04.DrawLine(H_front04, I_front04);
                macroRegionFront04.DrawLine(I_front04, J_front04);
                macroRegionFront04.DrawLine(J_front04, A_front04);

                #endregion

                #region TOP FLANGE 
                // At the Initial macro position the top-flange line is drawn at x = 0. At any
                // other position it is drawn at H's x, which is A + D.
                if (macro.GetPosition() == PartMacroPosition.Initial)
                {
                    macroRegionTop.DrawLine(0, 0, 0, TopFlangeWidth);
                } else
                    macroRegionTop.DrawLine(H_front04.X, 0, H_front04.X, TopFlangeWidth);
                #endregion

                // The front-web region is added before the top-flange region that was built with
                // it as an argument.
                regions.Add(macroRegionFront04);
                regions.Add(macroRegionTop);
            }
        }

    }
}
