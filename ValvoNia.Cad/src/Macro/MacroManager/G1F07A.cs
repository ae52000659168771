/*
 * Builds the 2D cut for one end of a profile. It picks a flange from the macro position and the
 * section type, then draws a closed outline on that flange. It also draws one line on a front web
 * region linked to that flange, and adds both regions to the shared regions list.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
  [MacroModeler (RobotName = "G1F07A")]
  internal sealed class G1F07A : MacroManagerBase
  {
    /// <summary>
    /// Метод, добавляющий необходимые вырезы в полку и стенку h-профиля (2D-модель).
    /// </summary>
    protected override void Draw2D()
    {
      bool direction = false;
      if (macro.GetPosition() == PartMacroPosition.Final)
      {
        direction = true;
      }
      // A U section inverts the choice, so the top flange is used for a Final macro on non-U
      // profiles and for a non-Final macro on U profiles; every other case uses the bottom flange.
      if (macro.Part.GetProfile().Type == SectionType.U)
      {
        direction = !direction;
      }

      if (direction)
      {
        MacroRegion bf = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
        MacroRegion w = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bf);

        // ALFA is converted from degrees: Height 200 with ALFA 45 gives shift 200, and ALFA 0
        // gives 0.
        double shift = Height * Math.Tan(ALFA * Math.PI / 180);

        var p1 = new Point2D(0, 0);
        // The edge from p2 to p3 leans by BETA degrees across the full flange width, so BETA 0
        // makes it square at x = shift.
        var p2 = new Point2D(shift + BottomFlangeWidth * Math.Tan(BETA * Math.PI / 180), 0);
        var p3 = new Point2D(shift, BottomFlangeWidth);
        var p4 = new Point2D(0, BottomFlangeWidth);

        bf.DrawLine(p1, p2);
        bf.DrawLine(p2, p3);
        bf.DrawLine(p3, p4);
        bf.DrawLine(p4, p1);

        // The web line runs from (shift, Height) back to the origin.
        w.DrawLine(shift, Height, 0, 0);

        regions.Add(bf);
        regions.Add(w);
      }
      else
      {
        MacroRegion bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
        MacroRegion w = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bf);

        double shift = Height * Math.Tan(ALFA * Math.PI / 180);

        var p1 = new Point2D(0, 0);
        var p2 = new Point2D(C + shift, 0);
        // The five-point outline has a notch point B beyond mid-width, between the C offset on the
        // y = 0 edge and the A offset on the far edge.
        var p3 = new Point2D(shift, BottomFlangeWidth / 2 + B);
        var p4 = new Point2D(A + shift, BottomFlangeWidth);
        var p5 = new Point2D(0, BottomFlangeWidth);

        // In this branch the web line is vertical at x = C + shift instead of slanted.
        w.DrawLine(p2.X, 0, p2.X, Height);

        bf.DrawLine(p1, p2);
        bf.DrawLine(p2, p3);
        bf.DrawLine(p3, p4);
        bf.DrawLine(p4, p5);
        bf.DrawLine(p5, p1);

        regions.Add(bf);
        regions.Add(w);
      }
    }
  }
}
