/*
 * Draws a notched five-point cut on one flange and a slanted line on a front web region linked to
 * it. The flange is chosen by macro position, and a U section flips that choice. Both regions go
 * into the shared regions list, and the two branches mirror each other's notch and web slant.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
  [MacroModeler (RobotName = "G1F07B")]
  internal sealed class G1F07B : MacroManagerBase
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
      // Final picks the top flange and a U section flips that, so a Final macro on a U section and
      // a non-Final macro on any other section both use the bottom flange.
      if (macro.Part.GetProfile().Type == SectionType.U)
      {
        direction = !direction;
      }

      if (direction)
      {
        MacroRegion tf = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
        MacroRegion w = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, tf);

        // Height times the tangent of ALFA in degrees: Height 100 and ALFA 30 give a shift of
        // about 57.7.
        double shift = Height * Math.Tan(ALFA * Math.PI / 180);

        var p1 = new Point2D(0, 0);
        var p2 = new Point2D(shift + A, 0);
        // On the top flange the notch point sits B above mid-width, with A applied at the y = 0
        // edge and C at the far edge.
        var p3 = new Point2D(shift, BottomFlangeWidth / 2 + B);
        var p4 = new Point2D(shift + C, BottomFlangeWidth);
        var p5 = new Point2D(0, BottomFlangeWidth);

        tf.DrawLine(p1, p2);
        tf.DrawLine(p2, p3);
        tf.DrawLine(p3, p4);
        tf.DrawLine(p4, p5);
        tf.DrawLine(p5, p1);

        // Slants from (shift, Height) down to the origin.
        w.DrawLine(shift, Height, 0, 0);

        regions.Add(tf);
        regions.Add(w);
      }
      else
      {
        MacroRegion bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
        MacroRegion w = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bf);

        double shift = Height * Math.Tan(ALFA * Math.PI / 180);

        var p1 = new Point2D(0, 0);
        var p2 = new Point2D(C + shift, 0);
        // Here the notch sits B below mid-width and A and C swap edges, mirroring the top-flange
        // outline.
        var p3 = new Point2D(shift, BottomFlangeWidth / 2 - B);
        var p4 = new Point2D(A + shift, BottomFlangeWidth);
        var p5 = new Point2D(0, BottomFlangeWidth);

        // Runs from (shift, 0) to (0, Height), the opposite slant to the top-flange branch.
        w.DrawLine(shift, 0, 0, Height);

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
