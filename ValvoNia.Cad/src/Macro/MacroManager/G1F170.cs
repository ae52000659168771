/*
 * Builds the 2D cut outlines for a milling macro at one end of a part with top and bottom flanges
 * and a web. Draw2D sends milling macros to DrawMilling. DrawMilling reads the single-letter
 * dimensions and flange sizes, takes a web angle from the part's breaks, and adds MacroRegion
 * outlines to the shared regions list. With a nonzero angle it draws one front-web outline with a
 * slanted left edge, plus a top flange rectangle. With no angle it draws separate regions for the
 * top notch, top flange, slot, bottom notch and bottom flange.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Macro.MacroManager;

/// <summary>
/// Inherits the macro, the regions list and every dimension it reads (A to T, Height, flange
/// thicknesses and widths) from MacroManagerBase; only Draw2D is overridden here.
/// </summary>
[MacroModeler(MillName = "ESTx170")]
internal sealed class G1F170 : MacroManagerBase
{
  protected override void Draw2D()
  {
    // Type 0 goes to DrawDefault and Milling goes to DrawMilling; any other type returns without
    // adding a region.
    if (this.macro.Type == 0)
    {
      this.DrawDefault();
    }
    else
    {
      if (this.macro.Type != PartMacroType.Milling)
        return;
      this.DrawMilling();
    }
  }

  private void DrawMilling()
  {
    // && binds tighter than ||, so this returns when R and S are both zero, or when the slot
    // corner radius S is more than half of R; for example R = 20 and S = 11 exceeds 10, so nothing
    // is drawn.
    if (this.R == 0.0 && this.S == 0.0 || this.S > this.R / 2.0)
      return;
    // val is the smaller notch radius, fixed at R/3.5; R = 35 gives val = 10.
    double val = this.R / 3.5;
    // num1 = sqrt((R - val)² - val²), the leg of a right triangle with hypotenuse R - val; with
    // val = R/3.5 it equals R·sqrt(3/7), about 0.655R, so the root is real for any R. R = 35 gives
    // sqrt(525) ≈ 22.91, which puts point3 at I - 32.91.
    double num1 = Math.Sqrt(this.R * this.R - 2.0 * this.R * val);
    List<PartBreak> breaks = this.macro.GetPart().GetToolings().Breaks;
    double num2 = 0.0;
    if (breaks != null && breaks.Count > 0)
    {
      // Only a Back break counts for a Final macro and only a Front break for an Initial one; the
      // loop does not stop early, so the last matching WebAngle wins, and with no match num2 stays
      // 0 and the unangled branch runs.
      foreach (PartBreak partBreak in breaks)
      {
        if (this.macro.GetPosition() == PartMacroPosition.Final && partBreak.Side == PartBreakSide.Back || this.macro.GetPosition() == PartMacroPosition.Initial && partBreak.Side == PartBreakSide.Front)
          num2 = partBreak.WebAngle;
      }
    }
    // A nonzero angle, in degrees, puts the top notch, slot and bottom notch into one TopLeft
    // outline whose left edge follows the angle.
    if (Math.Abs(num2) > 0.0)
    {
      double num3 = 0.0;
      double num4 = 0.0;
      // num3 shifts the top notch and num4 shifts the bottom notch by Height·tan(|angle|); which
      // end moves depends on position and sign, and a Final macro also flips the sign of num2.
      // Height = 300 and 10° give 300·0.1763 ≈ 52.9.
      if (this.macro.GetPosition() == PartMacroPosition.Final)
      {
        if (num2 > 0.0)
        {
          num3 = this.Height * Math.Tan(Math.Abs(num2) * Math.PI / 180.0);
          num4 = 0.0;
        }
        else
        {
          num4 = this.Height * Math.Tan(Math.Abs(num2) * Math.PI / 180.0);
          num3 = 0.0;
        }
        num2 *= -1.0;
      }
      else if (num2 > 0.0)
      {
        num3 = 0.0;
        num4 = this.Height * Math.Tan(Math.Abs(num2) * Math.PI / 180.0);
      }
      else
      {
        num4 = 0.0;
        num3 = this.Height * Math.Tan(Math.Abs(num2) * Math.PI / 180.0);
      }
      // The slanted edge is drawn at x = num5 + depth·tan(num2), which equals num3 at depth 0 and
      // num4 at depth Height in every branch above; for num2 = -10° and Height = 300, x runs from
      // 52.9 at the top to 0 at the bottom.
      double num5 = 0.0;
      if (num2 < 0.0)
        num5 = this.Height * Math.Tan(Math.Abs(num2) * Math.PI / 180.0);
      // Top notch points in TopLeft coordinates, with y negative downward and x shifted right by
      // num3: point1 is O below the flange, point2 is val lower at x = I, and point3 is R plus O
      // below the flange, val + num1 left of I.
      double num6 = this.I - val + num3;
      double num10 = -this.TopFlangeThickness - this.O;
      double num14 = this.I + num3;
      double num11 = -this.TopFlangeThickness - val - this.O;
      double num12 = this.I - (val + num1) + num3;
      double num13 = -this.TopFlangeThickness - this.R - this.O;
      // Arcs of radius S that round the slot's upper and lower corners at x = Q; the slot is D
      // high and centred T above the bottom edge.
      Arc2D startMacro1Arc = MacroRegion.GetArcFromLines(this.Q - this.S, -this.Height + this.T + this.D / 2.0, this.Q - this.S, -this.Height + this.T + this.D / 2.0 - this.S, this.Q, -this.Height + this.T + this.D / 2.0 - this.S, this.S);
      Arc2D endMacro1Arc = MacroRegion.GetArcFromLines(this.Q, -this.Height + this.T - this.D / 2.0 + this.S, this.Q - this.S, -this.Height + this.T - this.D / 2.0 + this.S, this.Q - this.S, -this.Height + this.T - this.D / 2.0, this.S);
      Point2D point1 = new Point2D(num6, num10);
      Point2D point2 = new Point2D(num14, num11);
      Point2D point3 = new Point2D(num12, num13);
      // num8 and num9 are the horizontal runs of the two sloped cuts through the top flange: over
      // depth TopFlangeThickness - K - L at angle M, and over L at angle N. Thickness 20, K = L =
      // 5 and M = 30° give num8 ≈ 5.77.
      double num8 = (this.TopFlangeThickness - this.K - this.L) * Math.Tan(this.M * Math.PI / 180.0);
      double num9 = this.L * Math.Tan(this.N * Math.PI / 180.0);
      MacroRegion macro1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
      // The outline starts at the origin and runs along the top. It steps down through the flange
      // cut and the flange underside, follows the val and R arcs of the top notch, and returns
      // horizontally to the slanted edge at depth TopFlangeThickness + R + O.
      macro1.DrawLine(0.0, 0.0, this.I - this.J + num8 + num3, 0.0);
      macro1.DrawLine(this.I - this.J + num8 + num3, 0.0, this.I - this.J + num3, -this.TopFlangeThickness + this.L + this.K);
      macro1.DrawLine(this.I - this.J + num3, -this.TopFlangeThickness + this.L + this.K, this.I - this.J + num3, -this.TopFlangeThickness + this.L);
      macro1.DrawLine(this.I - this.J + num3, -this.TopFlangeThickness + this.L, this.I - this.J + num9 + num3, -this.TopFlangeThickness);
      macro1.DrawLine(this.I - this.J + num9 + num3, -this.TopFlangeThickness, this.I - val + num3, -this.TopFlangeThickness);
      macro1.DrawLine(this.I - val + num3, -this.TopFlangeThickness, num6, num10);
      macro1.DrawArc(point2, point1, val);
      macro1.DrawArc(point3, point2, this.R);
      macro1.DrawLine(num12, num13, num5 + (this.TopFlangeThickness + this.R + this.O) * Math.Tan(num2 * Math.PI / 180.0), num13);
      // A slot with rounded corners needs S, T, D and Q nonzero and both arcs built. Without S it
      // falls back to a square slot, and without T, D or Q the slanted edge runs straight to B
      // above the bottom flange.
      if (Math.Abs(this.S) > 0.0 && endMacro1Arc != null && startMacro1Arc != null && Math.Abs(this.T) > 0.0 && Math.Abs(this.D) > 0.0 && Math.Abs(this.Q) > 0.0)
      {
        macro1.DrawLine(num5 + (this.TopFlangeThickness + this.R + this.O) * Math.Tan(num2 * Math.PI / 180.0), num13, num5 + (this.Height - this.T - this.D / 2.0) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.T + this.D / 2.0);
        macro1.DrawLine(num5 + (this.Height - this.T - this.D / 2.0) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.T + this.D / 2.0, startMacro1Arc.StartPoint.X, startMacro1Arc.StartPoint.Y);
        macro1.DrawArc(endMacro1Arc.EndPoint, endMacro1Arc.StartPoint, endMacro1Arc.Radius);
        macro1.DrawLine(startMacro1Arc.EndPoint.X, startMacro1Arc.EndPoint.Y, endMacro1Arc.StartPoint.X, endMacro1Arc.StartPoint.Y);
        macro1.DrawArc(startMacro1Arc.EndPoint, startMacro1Arc.StartPoint, startMacro1Arc.Radius);
        macro1.DrawLine(endMacro1Arc.EndPoint.X, endMacro1Arc.EndPoint.Y, num5 + (this.Height - this.T + this.D / 2.0) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.T - this.D / 2.0);
      }
      else if (Math.Abs(this.T) > 0.0 && Math.Abs(this.D) > 0.0 && Math.Abs(this.Q) > 0.0)
      {
        macro1.DrawLine(num5 + (this.TopFlangeThickness + this.R + this.O) * Math.Tan(num2 * Math.PI / 180.0), num13, num5 + (this.Height - this.T - this.D / 2.0) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.T + this.D / 2.0);
        macro1.DrawLine(num5 + (this.Height - this.T - this.D / 2.0) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.T + this.D / 2.0, this.Q, -this.Height + this.T + this.D / 2.0);
        macro1.DrawLine(this.Q, -this.Height + this.T + this.D / 2.0, this.Q, -this.Height + this.T - this.D / 2.0);
        macro1.DrawLine(this.Q, -this.Height + this.T - this.D / 2.0, num5 + (this.Height - this.T + this.D / 2.0) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.T - this.D / 2.0);
      }
      else
      {
        macro1.DrawLine(num5 + (this.TopFlangeThickness + this.R + this.O) * Math.Tan(num2 * Math.PI / 180.0), num13, num5 + (this.Height - this.BottomFlangeThickness - this.B) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.BottomFlangeThickness + this.B);
      }
      // The bottom notch reuses the same names with A, P, BottomFlangeThickness and num4, measured
      // up from y = -Height.
      num6 = this.A - val + num4;
      num10 = this.BottomFlangeThickness + this.P;
      num14 = this.A + num4;
      num11 = this.BottomFlangeThickness + val + this.P;
      num12 = this.A - (val + num1) + num4;
      num13 = this.BottomFlangeThickness + this.R + this.P;
      point1 = new Point2D(num6, -this.Height + num10);
      point2 = new Point2D(num14, -this.Height + num11);
      point3 = new Point2D(num12, -this.Height + num13);
      // num7 and the reused num9 are the horizontal runs of the bottom flange cuts at angles G and
      // H.
      double num7 = (this.BottomFlangeThickness - this.F - this.E) * Math.Tan(this.G * Math.PI / 180.0);
      num9 = this.F * Math.Tan(this.H * Math.PI / 180.0);
      // The connection from the slot down to the bottom notch is added when a slot was drawn.
      // Otherwise the no-slot edge, which ends at the bottom flange thickness plus B, is joined to
      // num13.
      if (Math.Abs(this.T) > 0.0 && Math.Abs(this.D) > 0.0 && Math.Abs(this.Q) > 0.0)
        macro1.DrawLine(num5 + (this.Height - this.T + this.D / 2.0) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.T - this.D / 2.0, num5 + (this.Height - num13) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + num13);
      else
        macro1.DrawLine(num5 + (this.Height - this.BottomFlangeThickness - this.B) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + this.BottomFlangeThickness + this.B, num5 + (this.Height - num13) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + num13);
      // Runs across to point3, then the R and val arcs in the reverse order of the top notch, and
      // down to the flange. It continues through the flange cut, along the bottom edge to x = 0,
      // and up x = 0 to close at the origin.
      macro1.DrawLine(num5 + (this.Height - num13) * Math.Tan(num2 * Math.PI / 180.0), -this.Height + num13, num12, -this.Height + num13);
      macro1.DrawArc(point2, point3, this.R);
      macro1.DrawArc(point1, point2, val);
      macro1.DrawLine(num6, -this.Height + num10, this.A - val + num4, -this.Height + this.BottomFlangeThickness);
      macro1.DrawLine(this.A - val + num4, -this.Height + this.BottomFlangeThickness, this.A - this.C + num9 + num4, -this.Height + this.BottomFlangeThickness);
      macro1.DrawLine(this.A - this.C + num9 + num4, -this.Height + this.BottomFlangeThickness, this.A - this.C + num4, -this.Height + this.BottomFlangeThickness - this.F);
      macro1.DrawLine(this.A - this.C + num4, -this.Height + this.BottomFlangeThickness - this.F, this.A - this.C + num4, -this.Height + this.BottomFlangeThickness - this.F - this.E);
      macro1.DrawLine(this.A - this.C + num4, -this.Height + this.BottomFlangeThickness - this.F - this.E, this.A - this.C + num7 + num4, -this.Height);
      macro1.DrawLine(this.A - this.C + num7 + num4, -this.Height, 0.0, -this.Height);
      macro1.DrawLine(0.0, -this.Height, 0.0, 0.0);
      this.regions.Add(macro1);
      // Top flange rectangle of length I - J + num8, centred across TopFlangeWidth and built with
      // the web outline; its length has no num3 term.
      MacroRegion macro2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, macro1);
      macro2.DrawLine(0.0, this.TopFlangeWidth / 2.0, this.I - this.J + num8, this.TopFlangeWidth / 2.0);
      macro2.DrawLine(this.I - this.J + num8, this.TopFlangeWidth / 2.0, this.I - this.J + num8, -this.TopFlangeWidth / 2.0);
      macro2.DrawLine(this.I - this.J + num8, -this.TopFlangeWidth / 2.0, 0.0, -this.TopFlangeWidth / 2.0);
      macro2.DrawLine(0.0, -this.TopFlangeWidth / 2.0, 0.0, this.TopFlangeWidth / 2.0);
      this.regions.Add(macro2);
    }
    else
    {
      // Unangled case: each cut is its own closed region, so the top notch closes horizontally at
      // depth num13 back to x = 0 instead of continuing down the web.
      double num6 = this.I - val;
      double num10 = -this.TopFlangeThickness - this.O;
      double num14 = this.I;
      double num11 = -this.TopFlangeThickness - val - this.O;
      double num12 = this.I - (val + num1);
      double num13 = -this.TopFlangeThickness - this.R - this.O;
      Point2D point1 = new Point2D(num6, num10);
      Point2D point2 = new Point2D(num14, num11);
      Point2D point3 = new Point2D(num12, num13);
      double num8 = (this.TopFlangeThickness - this.K - this.L) * Math.Tan(this.M * Math.PI / 180.0);
      double num9 = this.L * Math.Tan(this.N * Math.PI / 180.0);
      MacroRegion macro1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
      macro1.DrawLine(0.0, 0.0, this.I - this.J + num8, 0.0);
      macro1.DrawLine(this.I - this.J + num8, 0.0, this.I - this.J, -this.TopFlangeThickness + this.L + this.K);
      macro1.DrawLine(this.I - this.J, -this.TopFlangeThickness + this.L + this.K, this.I - this.J, -this.TopFlangeThickness + this.L);
      macro1.DrawLine(this.I - this.J, -this.TopFlangeThickness + this.L, this.I - this.J + num9, -this.TopFlangeThickness);
      macro1.DrawLine(this.I - this.J + num9, -this.TopFlangeThickness, this.I - val, -this.TopFlangeThickness);
      macro1.DrawLine(this.I - val, -this.TopFlangeThickness, num6, num10);
      macro1.DrawArc(point2, point1, val);
      macro1.DrawArc(point3, point2, this.R);
      macro1.DrawLine(num12, num13, 0.0, num13);
      macro1.DrawLine(0.0, num13, 0.0, 0.0);
      this.regions.Add(macro1);
      MacroRegion macro2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, macro1);
      macro2.DrawLine(0.0, this.TopFlangeWidth / 2.0, this.I - this.J + num8, this.TopFlangeWidth / 2.0);
      macro2.DrawLine(this.I - this.J + num8, this.TopFlangeWidth / 2.0, this.I - this.J + num8, -this.TopFlangeWidth / 2.0);
      macro2.DrawLine(this.I - this.J + num8, -this.TopFlangeWidth / 2.0, 0.0, -this.TopFlangeWidth / 2.0);
      macro2.DrawLine(0.0, -this.TopFlangeWidth / 2.0, 0.0, this.TopFlangeWidth / 2.0);
      this.regions.Add(macro2);
      // Slot arcs in BottomLeft coordinates, where y grows upward from the bottom edge, so no
      // -Height term appears.
      Arc2D endMacro1Arc = MacroRegion.GetArcFromLines(this.Q, this.T - this.D / 2.0 + this.S, this.Q - this.S, this.T - this.D / 2.0 + this.S, this.Q - this.S, this.T - this.D / 2.0, this.S);
      Arc2D startMacro1Arc = MacroRegion.GetArcFromLines(this.Q - this.S, this.T + this.D / 2.0, this.Q - this.S, this.T + this.D / 2.0 - this.S, this.Q, this.T + this.D / 2.0 - this.S, this.S);
      // The slot region is built whatever T, D and Q are. Its right side uses the S arcs when S is
      // nonzero and both arcs exist, and square corners at x = Q otherwise; both paths close along
      // x = 0.
      MacroRegion macro3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
      if (Math.Abs(this.S) > 0.0 && endMacro1Arc != null && startMacro1Arc != null)
      {
        macro3.DrawLine(0.0, this.T - this.D / 2.0, endMacro1Arc.EndPoint.X, endMacro1Arc.EndPoint.Y);
        macro3.DrawArc(endMacro1Arc.EndPoint, endMacro1Arc.StartPoint, endMacro1Arc.Radius);
        macro3.DrawLine(endMacro1Arc.StartPoint.X, endMacro1Arc.StartPoint.Y, startMacro1Arc.EndPoint.X, startMacro1Arc.EndPoint.Y);
        macro3.DrawArc(startMacro1Arc.EndPoint, startMacro1Arc.StartPoint, startMacro1Arc.Radius);
        macro3.DrawLine(startMacro1Arc.StartPoint.X, startMacro1Arc.StartPoint.Y, 0.0, this.T + this.D / 2.0);
      }
      else
      {
        macro3.DrawLine(0.0, this.T - this.D / 2.0, this.Q, this.T - this.D / 2.0);
        macro3.DrawLine(this.Q, this.T - this.D / 2.0, this.Q, this.T + this.D / 2.0);
        macro3.DrawLine(this.Q, this.T + this.D / 2.0, 0.0, this.T + this.D / 2.0);
      }
      macro3.DrawLine(0.0, this.T + this.D / 2.0, 0.0, this.T - this.D / 2.0);
      this.regions.Add(macro3);
      // The bottom notch mirrors the top one in BottomLeft coordinates, with num8 and num9 reused
      // for the bottom flange cuts at angles G and H.
      num6 = this.A - val;
      num10 = this.BottomFlangeThickness + this.P;
      num14 = this.A;
      num11 = this.BottomFlangeThickness + val + this.P;
      num12 = this.A - (val + num1);
      num13 = this.BottomFlangeThickness + this.R + this.P;
      point1 = new Point2D(num6, num10);
      point2 = new Point2D(num14, num11);
      point3 = new Point2D(num12, num13);
      num8 = (this.BottomFlangeThickness - this.F - this.E) * Math.Tan(this.G * Math.PI / 180.0);
      num9 = this.F * Math.Tan(this.H * Math.PI / 180.0);
      MacroRegion macro4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
      macro4.DrawLine(0.0, 0.0, this.A - this.C + num8, 0.0);
      macro4.DrawLine(this.A - this.C + num8, 0.0, this.A - this.C, this.BottomFlangeThickness - this.F - this.E);
      macro4.DrawLine(this.A - this.C, this.BottomFlangeThickness - this.F - this.E, this.A - this.C, this.BottomFlangeThickness - this.F);
      macro4.DrawLine(this.A - this.C, this.BottomFlangeThickness - this.F, this.A - this.C + num9, this.BottomFlangeThickness);
      macro4.DrawLine(this.A - this.C + num9, this.BottomFlangeThickness, this.A - val, this.BottomFlangeThickness);
      macro4.DrawLine(this.A - val, this.BottomFlangeThickness, num6, num10);
      macro4.DrawArc(point1, point2, val);
      macro4.DrawArc(point2, point3, this.R);
      macro4.DrawLine(num12, num13, 0.0, num13);
      macro4.DrawLine(0.0, num13, 0.0, 0.0);
      this.regions.Add(macro4);
      // Bottom flange rectangle of length A - C + num8 across BottomFlangeWidth, built with the
      // bottom notch region in the same way the top flange rectangle takes the top notch.
      MacroRegion macro5 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, macro4);
      macro5.DrawLine(0.0, this.BottomFlangeWidth / 2.0, this.A - this.C + num8, this.BottomFlangeWidth / 2.0);
      macro5.DrawLine(this.A - this.C + num8, this.BottomFlangeWidth / 2.0, this.A - this.C + num8, -this.BottomFlangeWidth / 2.0);
      macro5.DrawLine(this.A - this.C + num8, -this.BottomFlangeWidth / 2.0, 0.0, -this.BottomFlangeWidth / 2.0);
      macro5.DrawLine(0.0, -this.BottomFlangeWidth / 2.0, 0.0, this.BottomFlangeWidth / 2.0);
      this.regions.Add(macro5);
    }
  }

  private void DrawDefault()
  {
  }
}
