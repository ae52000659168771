/*
 * Draws mid-height marking on the front web. The marking is a V whose point lies at mid-height, an
 * arm running on from that point, dashes repeating every E, and a closing dash that ends at
 * Length. Each piece is a separate MacroRegion added to the inherited regions list. The loop
 * advances _F and _G in place until the next period would pass Length - C - D.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
  using Geometry.Geometry3D;
  using Cam3D;
  using Geometry.Geometry2D;
  using System.Diagnostics.Eventing.Reader;

  [MacroModeler(RobotName = "G4F10")]
  internal sealed class G4F10 : MacroManagerBase
  {

    protected override void Draw2D()
    {
      Point3D _A;
      Point3D _B = new Point3D();
      Point3D _C = new Point3D();
      Point3D _D = new Point3D();
      Point3D _E = new Point3D();
      Point3D _F = new Point3D();
      Point3D _G = new Point3D();
      Point3D _N = new Point3D();
      double count = 0;

      MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
      MacroRegion frontWeb_arm = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
      MacroRegion frontWeb_trans = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

      // _B and _D lie at x=A, just inside the bottom and top flange thicknesses. The lines from
      // them to _C, which is B further along at mid-height, form the V.
      _A = new Point3D(0, Height / 2);
      _B = new Point3D(A, BottomFlangeThickness);
      _C = new Point3D(A + B, Height / 2);
      _D = new Point3D(A, Height - TopFlangeThickness);
      _E = new Point3D(_C.X + C, Height / 2);
      // The first dash runs from D to E past the end of the arm, so each dash is E - D long.
      _F = new Point3D(_E.X + D, Height / 2);
      _G = new Point3D(_E.X + E, Height / 2);

      frontWeb.DrawLine(_B, _C);
      frontWeb.DrawLine(_C, _D);
      frontWeb_arm.DrawLine(_C, _E);
      frontWeb_trans.DrawLine(_F, _G);
      regions.Add(frontWeb);
      regions.Add(frontWeb_arm);
      regions.Add(frontWeb_trans);

      count = 0;

      // The body always runs once when Length - C - D is positive. Example: A=50, B=30, C=100,
      // D=20, E=60 and Length=1000 put the first dash at 200–240. The loop stops after the dash at
      // 800–840, when _N reaches 900.
      while (count < Length - C - D)
      {
        MacroRegion frontWeb_inter = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        _F = new Point3D(_F.X + E, Height / 2);
        _G = new Point3D(_G.X + E, Height / 2);

        frontWeb_inter.DrawLine(_F, _G);
        regions.Add(frontWeb_inter);

        _N = new Point3D(_G.X + E, Height / 2);
        count = Point3D.Distance(_A, _N, 8);
      }

      MacroRegion frontWeb_end = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

      // The closing dash covers the last C of the length, wherever the loop stopped.
      _F = new Point3D(Length - C, Height / 2);
      _G = new Point3D(Length, Height / 2);

      frontWeb_end.DrawLine(_F, _G);
      regions.Add(frontWeb_end);
    }
  }
}
