/*
 * Draws a single end cut with no orientation choice. A five-point outline on the bottom flange has
 * its notch B above mid-width, and a slanted line is drawn on a front web region linked to that
 * flange. Both regions are added to the shared regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
  [MacroModeler (RobotName = "G1F08A")]
  internal sealed class G1F08A : MacroManagerBase
  {
    /// <summary>
    /// Метод, добавляющий необходимые вырезы в полку и стенку h-профиля (2D-модель).
    /// </summary>
    protected override void Draw2D()
    {
      MacroRegion bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
      MacroRegion w = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bf);

      var p1 = new Point2D(0, 0);
      var p2 = new Point2D(0d, BottomFlangeWidth);

      // Height times the tangent of ALFA in degrees shifts p3, p4 and p5 by the same amount along
      // x.
      var p3 = new Point2D(A + Height * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
      var p4 = new Point2D(C + Height * Math.Tan(ALFA * Math.PI / 180), 0);

      var p5 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2 + B);

      bf.DrawLine(p2, p3);
      bf.DrawLine(p3, p5);
      bf.DrawLine(p5, p4);
      bf.DrawLine(p4, p1);
      bf.DrawLine(p1, p2);

      // The line ends at minus the notch's x, so Height 100 and ALFA 45 end it at (-100, 100).
      w.DrawLine(0, 0, -p5.X, Height);

      regions.Add(bf);
      regions.Add(w);
    }
  }
}
