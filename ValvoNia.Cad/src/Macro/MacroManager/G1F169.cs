/*
 * Builds the 2D outline of a slot milled into a profile's web, plus a flange strip wherever the
 * end is bevelled. Draw2D dispatches on the macro type. For milling, DrawMilling reads the web
 * angle from the part's breaks and turns it into a signed angle and a top offset. It then traces a
 * closed contour on the front web: a slot of width C, centred B from one flange edge and reaching
 * depth A, with rounded ends of radius R when both arcs exist. Flange strips are appended to the
 * inherited regions list before the web body.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using static System.Math;

namespace ValvoNia.Cad.Macro.MacroManager {

  [MacroModeler(MillName = "ESTx169I")]
  internal sealed class G1F169 : MacroManagerBase {



  #region DRAW
    /// <summary>
    /// Only Marking and Milling lead anywhere; any other macro type leaves regions untouched.
    /// </summary>
    protected override void Draw2D() {

      if (this.macro.Type == PartMacroType.Marking) {
        DrawMarking();
        return;
      }

      if (this.macro.Type == PartMacroType.Milling) {
        DrawMilling();
      }
    }

    private void DrawMilling() {
      var lArc = MacroRegion.GetArcFromLines(A + R, B + (R - C / 2.0), A, B + (R - C / 2.0), A, B - C / 2.0, R);
      var rArc = MacroRegion.GetArcFromLines(A, B + C / 2.0, A, B - R + C / 2.0, A + R, B - R + C / 2.0, R);

      MacroRegion body = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

      List<PartBreak> breaks = this.macro.GetPart().GetToolings().Breaks;

      double alfa = 0;

      // Every matching break overwrites alfa, so the last match in the list wins; with no breaks
      // or no match alfa stays 0 and the end is square. Since && binds tighter than ||, the test
      // reads (final and back) or (initial and front).
      if (breaks != null && breaks.Count > 0) {

        foreach (var vbreak in breaks) {

          if (this.macro.GetPosition() == PartMacroPosition.Final && vbreak.Side == PartBreakSide.Back ||
              this.macro.GetPosition() == PartMacroPosition.Initial && vbreak.Side == PartBreakSide.Front) {
            alfa = vbreak.WebAngle;
          }
        }

      }

      // After this flip, a positive alfa widens the cut toward the bottom edge and a negative one
      // toward the top, whichever end the macro is on.
      if (this.macro.GetPosition() == PartMacroPosition.Final) {
        alfa *= -1;
      }

      double offset = 0;
      // Example: WebAngle 10 at a final end gives alfa -10, and Height 200 gives offset = 200 ×
      // tan 10° ≈ 35.3, the x where the slanted left edge meets the top. For alfa ≥ 0 offset stays
      // 0.
      if (alfa < 0) {
        offset = this.Height * Tan(Abs(alfa) * System.Math.PI / 180);
      }

      // Profile types outside these five leave body empty, yet it is still added at the end.
      switch (this.macro.Part.GetProfile().Type) {
        case SectionType.U:
        case SectionType.L:
        case SectionType.B:

          // For U, L and B the slot centre sits B below the top edge, at y = Height - B.
          lArc = MacroRegion.GetArcFromLines(A + R, this.Height - B + (R - C / 2.0), A, this.Height - B + (R - C / 2.0), A, this.Height - B - C / 2.0, R);
          rArc = MacroRegion.GetArcFromLines(A, this.Height - B + C / 2.0, A, this.Height - B - R + C / 2.0, A + R, this.Height - B - R + C / 2.0, R);

          // Both branches follow the slanted edge x = offset + (Height - y)·tan alfa. Continuing
          // the example with B 50 and C 20, the lower slot edge is at y = 140 and x = 35.3 + 60 ×
          // (-0.176) ≈ 24.7. The else branch handles a positive alfa, where the edge leaves the
          // bottom at x = Height·tan alfa, so it first draws that bottom segment.
          if (offset > 0 || alfa == 0) {
            body.DrawLine(0, 0, offset + (B + C / 2.0) * Tan(alfa * System.Math.PI / 180), this.Height - B - C / 2.0);
            body.DrawLine(offset + (B + C / 2.0) * Tan(alfa * System.Math.PI / 180), this.Height - B - C / 2.0, A, this.Height - B - C / 2.0);
          } else {
            body.DrawLine(0, 0, Tan(alfa * System.Math.PI / 180) * this.Height, 0);
            body.DrawLine(Tan(alfa * System.Math.PI / 180) * this.Height, 0, (B + C / 2.0) * Tan(alfa * System.Math.PI / 180), this.Height - B - C / 2.0);
            body.DrawLine((B + C / 2.0) * Tan(alfa * System.Math.PI / 180), this.Height - B - C / 2.0, A, this.Height - B - C / 2.0);
          }
          // The rounded end is used only when both arcs were built and R is non-zero. Each arc is
          // drawn from end to start, so the contour runs along the lower slot edge, around the
          // end, and back along the upper edge. Otherwise the end is square at depth A.
          if (rArc != null && lArc != null && Abs(R) > 0) {
            body.DrawArc(lArc.EndPoint, lArc.StartPoint, lArc.Radius);
            body.DrawLine(lArc.StartPoint.X, lArc.StartPoint.Y, rArc.EndPoint.X, rArc.EndPoint.Y);
            body.DrawArc(rArc.EndPoint, rArc.StartPoint, rArc.Radius);
            body.DrawLine(rArc.StartPoint.X, rArc.StartPoint.Y, offset + (B - C / 2.0) * Tan(alfa * System.Math.PI / 180), this.Height - B + C / 2.0);
          } else {
            body.DrawLine(A, this.Height - B - C / 2.0, A, this.Height - B + C / 2.0);
            body.DrawLine(A, this.Height - B + C / 2.0, offset + (B - C / 2.0) * Tan(alfa * System.Math.PI / 180), this.Height - B + C / 2.0);
          }
          // Closes the contour: back to the slanted edge, along the top, then down x = 0. With a
          // positive alfa offset is 0, so the top segment has zero length.
          body.DrawLine(offset + (B - C / 2.0) * Tan(alfa * System.Math.PI / 180), this.Height - B + C / 2.0, offset, this.Height);
          body.DrawLine(offset, this.Height, 0, this.Height);
          body.DrawLine(0, this.Height, 0, 0);

          // The bottom flange strip is a rectangle Height·tan alfa long and TopFlangeWidth wide,
          // centred on 0, created with body as its third argument.
          if (alfa > 0) {
            var bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, body);
            bottomFlange.DrawLine(0, this.TopFlangeWidth / 2.0, this.Height * Tan(Abs(alfa) * System.Math.PI / 180), this.TopFlangeWidth / 2.0);
            bottomFlange.DrawLine(this.Height * Tan(Abs(alfa) * System.Math.PI / 180), this.TopFlangeWidth / 2.0, this.Height * Tan(Abs(alfa) * System.Math.PI / 180), -this.TopFlangeWidth / 2.0);
            bottomFlange.DrawLine(this.Height * Tan(Abs(alfa) * System.Math.PI / 180), -this.TopFlangeWidth / 2.0, 0, -this.TopFlangeWidth / 2.0);
            bottomFlange.DrawLine(0, -this.TopFlangeWidth / 2.0, 0, this.TopFlangeWidth / 2.0);
            this.regions.Add(bottomFlange);
          }

          // The top flange strip is offset long; both strips take their width from TopFlangeWidth.
          if (alfa < 0) {
            var topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, body);
            topFlange.DrawLine(0, this.TopFlangeWidth / 2.0, offset, this.TopFlangeWidth / 2.0);
            topFlange.DrawLine(offset, this.TopFlangeWidth / 2.0, offset, -this.TopFlangeWidth / 2.0);
            topFlange.DrawLine(offset, -this.TopFlangeWidth / 2.0, 0, -this.TopFlangeWidth / 2.0);
            topFlange.DrawLine(0, -this.TopFlangeWidth / 2.0, 0, this.TopFlangeWidth / 2.0);
            this.regions.Add(topFlange);
          }
          break;
        case SectionType.I:
        case SectionType.M:

          if (offset > 0 || alfa == 0) {
            body.DrawLine(0, 0, offset + (this.Height - B + C / 2.0) * Tan(alfa * System.Math.PI / 180), B - C / 2.0);
            body.DrawLine(offset + (this.Height - B + C / 2.0) * Tan(alfa * System.Math.PI / 180), B - C / 2.0, A, B - C / 2.0);
          } else {
            body.DrawLine(0, 0, Tan(alfa * System.Math.PI / 180) * this.Height, 0);
            body.DrawLine(Tan(alfa * System.Math.PI / 180) * this.Height, 0, (this.Height - B + C / 2.0) * Tan(alfa * System.Math.PI / 180), B - C / 2.0);
            body.DrawLine((this.Height - B + C / 2.0) * Tan(alfa * System.Math.PI / 180), B - C / 2.0, A, B - C / 2.0);
          }

          if (lArc != null && rArc != null && Abs(R) > 0) {
            body.DrawArc(lArc.EndPoint, lArc.StartPoint, lArc.Radius);
            body.DrawLine(lArc.StartPoint.X, lArc.StartPoint.Y, rArc.EndPoint.X, rArc.EndPoint.Y);
            body.DrawArc(rArc.EndPoint, rArc.StartPoint, rArc.Radius);
            body.DrawLine(rArc.StartPoint.X, rArc.StartPoint.Y, offset + (this.Height - B - C / 2.0) * Tan(alfa * System.Math.PI / 180), B + C / 2.0);
          } else {
            body.DrawLine(A, B - C / 2.0, A, B + C / 2.0);
            body.DrawLine(A, B + C / 2.0, offset + (this.Height - B - C / 2.0) * Tan(alfa * System.Math.PI / 180), B + C / 2.0);
          }
          body.DrawLine(offset + (this.Height - B - C / 2.0) * Tan(alfa * System.Math.PI / 180), B + C / 2.0, offset, this.Height);
          body.DrawLine(offset, this.Height, 0, this.Height);
          body.DrawLine(0, this.Height, 0, 0);

          if (alfa > 0) {
            var bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, body);
            bottomFlange.DrawLine(0, this.TopFlangeWidth / 2.0, this.Height * Tan(Abs(alfa) * System.Math.PI / 180), this.TopFlangeWidth / 2.0);
            bottomFlange.DrawLine(this.Height * Tan(Abs(alfa) * System.Math.PI / 180), this.TopFlangeWidth / 2.0, this.Height * Tan(Abs(alfa) * System.Math.PI / 180), -this.TopFlangeWidth / 2.0);
            bottomFlange.DrawLine(this.Height * Tan(Abs(alfa) * System.Math.PI / 180), -this.TopFlangeWidth / 2.0, 0, -this.TopFlangeWidth / 2.0);
            bottomFlange.DrawLine(0, -this.TopFlangeWidth / 2.0, 0, this.TopFlangeWidth / 2.0);
            this.regions.Add(bottomFlange);
          }

          if (alfa < 0) {
            var topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, body);
            topFlange.DrawLine(0, this.TopFlangeWidth / 2.0, offset, this.TopFlangeWidth / 2.0);
            topFlange.DrawLine(offset, this.TopFlangeWidth / 2.0, offset, -this.TopFlangeWidth / 2.0);
            topFlange.DrawLine(offset, -this.TopFlangeWidth / 2.0, 0, -this.TopFlangeWidth / 2.0);
            topFlange.DrawLine(0, -this.TopFlangeWidth / 2.0, 0, this.TopFlangeWidth / 2.0);
            this.regions.Add(topFlange);
          }
          break;
      }

      // The body is added after any flange strip.
      this.regions.Add(body);
    }

    /// <summary>
    /// Empty, so marking macros add no regions.
    /// </summary>
    private void DrawMarking() {
    }
    #endregion DRAW
  }
}
