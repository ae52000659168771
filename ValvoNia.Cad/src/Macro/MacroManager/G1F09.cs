using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
  [MacroModeler (RobotName = "G1F09")]
  internal sealed class G1F09 : MacroManagerBase
  {
    /// <summary>
    /// Метод, добавляющий необходимые вырезы в полку и стенку h-профиля (2D-модель).
    /// </summary>
    protected override void Draw2D()
    {
      if (macro.Part.GetProfile().Type == SectionType.L || macro.Part.GetProfile().Type == SectionType.U)
      {
        // This web region takes BottomFlangeWidth as its last argument instead of a linked region.
        MacroRegion h = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

        var p1 = new Point2D(0, 0);
        var p2 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), 0);

        var p3 = new Point2D(0, Height);

        h.DrawLine(p1, p2);
        h.DrawLine(p2, p3);
        h.DrawLine(p3, p1);

        regions.Add(h);
      }

      // This is a second independent check, not an else branch.
      if (macro.Part.GetProfile().Type == SectionType.I || macro.Part.GetProfile().Type == SectionType.M)
      {
        MacroRegion h = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        MacroRegion bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, h);

        // gamma is the complement of BETA in radians, so BETA 90 gives gamma 0 and makes s 0.
        double gamma = Math.PI / 2 - BETA * Math.PI / 180;
        double alpha = ALFA * Math.PI / 180;
        // A of 0 also gives s of 0, placing p3 at the origin.
        double s = A * Math.Tan(gamma) / (A * Math.Tan(gamma) + 1 / Math.Tan(alpha));

        var p1 = new Point2D(0, 0);
        var p2 = new Point2D(A, 0d);
        // p3 lies on the line x = y times tan alpha, which the outline follows up to p4.
        var p3 = new Point2D(s, s / Math.Tan(alpha));
        var p4 = new Point2D(Height * Math.Tan(alpha), Height);
        var p5 = new Point2D(0d, Height);

        h.DrawLine(p1, p2);
        h.DrawLine(p2, p3);
        h.DrawLine(p3, p4);
        h.DrawLine(p4, p5);
        h.DrawLine(p5, p1);

        // A vertical line at x = A across the full flange width.
        bf.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);

        regions.Add(h);
        regions.Add(bf);
      }
    }
  }
}
