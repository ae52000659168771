using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager {

  /// <summary>
  /// Macro Modeler G1F41A
  /// </summary>
  [MacroModeler(RobotName = "G1F41A")]
  internal sealed class G1F41A : MacroManagerBase {

    protected override void Draw2D() {

      switch (macro.Part.GetProfile().Type) {

        case SectionType.I:

          MacroRegion front_mr = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

          // The v2 to v3 edge slopes by B over C, v3 to v4 runs perpendicular to it, and v4 to v11
          // runs parallel back up to the top edge. For example, A 100, B 20, C 40, D 10 and Height
          // 100 give v3 (80,40), v4 (90,45) and v11 (62.5,100). C divides every B / C, so it must
          // be nonzero.
          Point2D v1 = new Point2D(0, 0),
                  v2 = new Point2D(A, 0),
                  v3 = new Point2D(A - B, C),
                  v4 = new Point2D(A - B + D, C + D * (B / C)),
                  v8 = new Point2D(A + E, BottomFlangeWidth),
                  v9 = new Point2D(0, BottomFlangeWidth),
                  v10 = new Point2D(0, Height),
                  v11 = new Point2D(A - B + D - (Height - v4.Y) * (B / C), Height);
                         
          front_mr.DrawLine(v1, v2);
          front_mr.DrawLine(v2, v3);

          if (R == 0) {

            front_mr.DrawLine(v3, v4);
            front_mr.DrawLine(v4, v11);

          } else {

            Arc2D arc = MacroRegion.GetArcFromLines(v3, v4, v11, R);

            front_mr.DrawLine(v3, arc.StartPoint);
            front_mr.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
            front_mr.DrawLine(arc.EndPoint, v11);
          }

          front_mr.DrawLine(v11, v10);
          front_mr.DrawLine(v10, v1);


          MacroRegion bottom_mr = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

          // v12 and v15 sit where the v2 to v3 slope reaches height BottomFlangeThickness, at A -
          // BottomFlangeThickness * (B / C). With S zero, v5 equals v6 and v13 equals v16, so the
          // corner arcs are skipped.
          Point2D v14 = new Point2D(0, 0),
                  v5 = new Point2D(A + G, BottomFlangeWidth / 2 - H - S),
                  v6 = new Point2D(A + G - S, BottomFlangeWidth / 2 - H),
                  v7 = new Point2D(A + G, 0),
                  v12 = new Point2D(A - BottomFlangeThickness * (B / C), BottomFlangeWidth / 2 - H),
                  v13 = new Point2D(A + E - S, BottomFlangeWidth / 2 + F),
                  v15 = new Point2D(A - BottomFlangeThickness * (B / C), BottomFlangeWidth / 2 + F),
                  v16 = new Point2D(A + E, BottomFlangeWidth / 2 + F + S);

          bottom_mr.DrawLine(v14, v7);
          bottom_mr.DrawLine(v7, v5);
          if (S != 0) {
            bottom_mr.DrawArc(v5, v6, S, false);
          }
          bottom_mr.DrawLine(v6, v12);
          bottom_mr.DrawLine(v12, v15);
          bottom_mr.DrawLine(v15, v13);
          if (S != 0) {
            bottom_mr.DrawArc(v13, v16, S, false);
          }
          bottom_mr.DrawLine(v16, v8);
          bottom_mr.DrawLine(v8, v9);
          bottom_mr.DrawLine(v9, v14);


          // Upper part of the bottom outline, closed by a straight line from v9 back to v15. m4
          // below is the matching lower part, closed from v12 to v14.
          MacroRegion lateral_mr = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

          lateral_mr.DrawLine(v15, v13);
          if (S != 0) {
            lateral_mr.DrawArc(v13, v16, S, false);
          }
          lateral_mr.DrawLine(v16, v8);
          lateral_mr.DrawLine(v8, v9);
          lateral_mr.DrawLine(v9, v15);


          MacroRegion m4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

          m4.DrawLine(v14, v7);
          m4.DrawLine(v7, v5);
          if (S != 0) {
            m4.DrawArc(v5, v6, S, false);
          }
          m4.DrawLine(v6, v12);
          m4.DrawLine(v12, v14);

          
          // A single open line across the full flange width at x = A, built with front_mr passed
          // to the constructor.
          MacroRegion lateral_mr2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, front_mr);

          lateral_mr2.DrawLine(v2.X, 0, v2.X, BottomFlangeWidth);


          regions.Add(front_mr);
          regions.Add(bottom_mr);
          regions.Add(lateral_mr);
          regions.Add(m4);
          regions.Add(lateral_mr2);

          break;

        case SectionType.U:

          MacroRegion front_mru = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

          // U points are measured down from y = Height, and the step from v3u to v4u is again
          // perpendicular to the v2u to v3u edge. v6u and v10u lie 5 above BottomFlangeThickness,
          // and v8u is v5u moved left by TopFlangeThickness * (B / C) onto y = 0.
          Point2D v1u = new Point2D(0, Height),
                  v2u = new Point2D(A, Height),
                  v3u = new Point2D(A - B, Height - C),
                  v4u = new Point2D(A - B + D, Height - C - D * (B / C)),
                  v10u = new Point2D(0, BottomFlangeThickness + 5),
                  v5u = new Point2D(A - B + D - v4u.Y * (B / C) + TopFlangeThickness * (B / C), BottomFlangeThickness),
                  v13u = new Point2D(0, BottomFlangeThickness),
                  v6u = new Point2D(A - B + D - v4u.Y * (B / C) + TopFlangeThickness * (B / C), BottomFlangeThickness + 5),
                  v8u = new Point2D(A - B + D - v4u.Y * (B / C) + TopFlangeThickness * (B / C) - TopFlangeThickness * (B / C), 0),
                  v16u = new Point2D(v5u.X, BottomFlangeThickness),
                  v7u = new Point2D(0, TopFlangeWidth),
                  v9u = new Point2D(A + (TopFlangeWidth - E) * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth),
                  v11u = new Point2D(A, E),
                  v12u = new Point2D(0,0),
                  v14u = new Point2D(A, 0),
                  v15u = new Point2D(0, 0);

          front_mru.DrawLine(v1u, v2u);
          front_mru.DrawLine(v2u, v3u);

          if (R == 0) {

            front_mru.DrawLine(v3u, v4u);
            front_mru.DrawLine(v4u, v5u);

          } else {

            // Points are passed from v5u up to v3u, so the lines join v3u to arc.EndPoint and
            // arc.StartPoint to v5u.
            Arc2D arc = MacroRegion.GetArcFromLines(v5u, v4u, v3u, R);

            front_mru.DrawLine(v3u, arc.EndPoint);
            front_mru.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
            front_mru.DrawLine(arc.StartPoint, v5u);
          }

          front_mru.DrawLine(v5u, v13u);
          front_mru.DrawLine(v13u, v1u);


          // Strip from y = 0 to BottomFlangeThickness + 5 whose right edge slants from v8u up to
          // v16u, which equals v5u.
          MacroRegion side_mr = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

          side_mr.DrawLine(v15u, v8u);
          side_mr.DrawLine(v8u, v16u);
          side_mr.DrawLine(v16u, v6u);
          side_mr.DrawLine(v6u, v10u);
          side_mr.DrawLine(v10u, v15u);


          // The edge leaves x = A at y = E and leans out by ALFA degrees from the flange-width
          // direction, converted to radians for Math.Tan. For example, TopFlangeWidth 150, E 50
          // and ALFA 45 put v9u at x = A + 100.
          MacroRegion top_mr = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front_mru);

          top_mr.DrawLine(v12u, v14u);
          top_mr.DrawLine(v14u, v11u);
          top_mr.DrawLine(v11u, v9u);
          top_mr.DrawLine(v9u, v7u);
          top_mr.DrawLine(v7u, v12u);

          regions.Add(front_mru);
          regions.Add(top_mr);
          regions.Add(side_mr);

          break;
      }
    }
  }
}
