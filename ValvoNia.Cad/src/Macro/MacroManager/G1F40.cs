/*
 * Builds the 2D cut outlines for this macro from its type. Drill types get one slot on the bottom
 * flange, milling types get a pair of rounded notches on the bottom and top flanges, and any other
 * type adds nothing. Each outline is a chain of lines and arcs in a MacroRegion, appended to the
 * shared regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager {

  /// <summary>
  /// Macro Modeler G1F40
  /// </summary>
  [MacroModeler(MillName = "EST40", RobotName = "G1F40")]
  internal sealed class G1F40 : MacroManagerBase {

    protected override void Draw2D() {

      switch (macro.Type) {

        case PartMacroType.Drill: this.DrillCalc(); break;
        case PartMacroType.Milling: this.MillingCalc(); break;
      }
    }

    private void MillingCalc() {

      if (Math.Abs(R) > 0) {
        
        // Skipped entirely when R is zero. Both arcs round the corner at (A - R, -B) and are drawn
        // end-to-start, and the outline closes along x = 0 between y = -B - R and -B + R.
        Arc2D arc = MacroRegion.GetArcFromLines(A - R, B + R, A - R, -B, A, -B, R);
        Arc2D arc2 = MacroRegion.GetArcFromLines(A, -B, A - R, -B, A - R, -B - R, R);

        MacroRegion mr;
        mr = new MacroRegion(PartPlane.BottomFlange, OriginType.TopLeft);
        mr.DrawLine(0, -B - R, arc2.EndPoint.X, arc2.EndPoint.Y);
        mr.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius, false);
        mr.DrawArc(arc.EndPoint, arc.StartPoint, arc.Radius, false);
        mr.DrawLine(arc.StartPoint.X, arc.StartPoint.Y, 0, -B + R);
        mr.DrawLine(0, -B + R, 0, -B - R);
        regions.Add(mr);

        // Top flange copy with each y shifted by -BottomFlangeWidth, so width 200 and B 50 centre
        // the notch at y = -150.
        arc = MacroRegion.GetArcFromLines(A - R, -this.BottomFlangeWidth + B + R, A - R, -this.BottomFlangeWidth + B, A, -this.BottomFlangeWidth + B, R);
        arc2 = MacroRegion.GetArcFromLines(A, -this.BottomFlangeWidth + B, A - R, -this.BottomFlangeWidth + B, A - R, -this.BottomFlangeWidth + B - R, R);

        MacroRegion r;
        r = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft);
        r.DrawLine(0, -this.BottomFlangeWidth + B - R, arc2.EndPoint.X, arc2.EndPoint.Y);
        r.DrawArc(arc2.EndPoint, arc2.StartPoint, arc2.Radius, false);
        r.DrawArc(arc.EndPoint, arc.StartPoint, arc.Radius, false);
        r.DrawLine(arc.StartPoint.X, arc.StartPoint.Y, 0, -BottomFlangeWidth + B + R);
        r.DrawLine(0, -this.BottomFlangeWidth + B + R, 0, -this.BottomFlangeWidth + B - R);
        regions.Add(r);
      }
    }

    private void DrillCalc() {

      MacroRegion region1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, this.Height);

      // Slot centred at y = BottomFlangeWidth - B, 2R wide at x = A - R and widened by C on each
      // side at x = 0. For example, width 200, B 50, R 10 and C 5 give p1 (0,135), p2 (A-10,140),
      // p3 (A-10,160) and p4 (0,165).
      Point2D p1 = new Point2D(),
      p2 = new Point2D(A - R, this.BottomFlangeWidth - B - R),
            p3 = new Point2D(A - R, this.BottomFlangeWidth - B + R),
            p4 = new Point2D();

      if (C == 0) {
        p1 = new Point2D(0, this.BottomFlangeWidth - B - R);
        p4 = new Point2D(0, this.BottomFlangeWidth - B + R);
      }

      if (C > 0) {
        p1 = new Point2D(0, this.BottomFlangeWidth - B - R - C);
        p4 = new Point2D(0, this.BottomFlangeWidth - B + R + C);
      }

      region1.DrawLine(p1, p2);

      // With R zero, p2 equals p3, so the arc is skipped and the chain stays closed.
      if (R != 0) {
        region1.DrawArc(p2, p3, R, false);
      }

      region1.DrawLine(p3, p4);
      region1.DrawLine(p4, p1);

      regions.Add(region1);
    }
  }
}
