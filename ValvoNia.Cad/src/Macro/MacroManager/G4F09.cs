/*
 * Draws a repeated slot pattern on a part with a web and two flanges. The pattern has one slot
 * outline on the front web, a copy mirrored about mid-height and shifted along X, a run of further
 * slots stepped along the length, end lines, and cross marks on both flanges. Draw2D works out
 * each front point and passes it to CalculateSymmetricPoints to get its mirrored partner. Each
 * feature is added as a separate MacroRegion to the inherited regions list. The repeat loop
 * overwrites the point variables, so the end lines and flange marks use whatever the last slot
 * drawn left in _F and _K.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
  using Geometry.Geometry3D;
  using Cam3D;
  using Geometry.Geometry2D;
  using System.Diagnostics.Eventing.Reader;

  [MacroModeler(RobotName = "G4F09")]
  internal sealed class G4F09 : MacroManagerBase
  {


    #region Geometry3D Properties

    /*
      Mirrors a point across the segment AB and shifts the result by C + R in X
    */
    public Point3D CalculateSymmetricPoints(Point3D P, Point3D A, Point3D B)
    {
      Vector3D AB = new Vector3D(B.X - A.X, B.Y - A.Y, B.Z - A.Z);

      // t places the foot of P on line AB, with 0 at A and 1 at B. When A equals B the divisor is
      // zero and t is NaN, so neither comparison below holds and the last branch runs.
      double t = Vector3D.Dot(new Vector3D(P.X - A.X, P.Y - A.Y, P.Z - A.Z), AB) / Vector3D.Dot(AB, AB);


      Point3D proj;
      // Clamping t keeps the foot point on the segment, so a point beyond either end is reflected
      // through the nearer endpoint.
      if (t < 0)
      {
        proj = A;
      }
      else if (t > 1)
      {
        proj = B;
      }
      else
      {
        proj = new Point3D(A.X + t * AB.X, A.Y + t * AB.Y, A.Z + t * AB.Z);
      }

      Vector3D v = new Vector3D(P.X - proj.X, P.Y - proj.Y, P.Z - proj.Z);
      // proj - v is 2·proj - P, the reflection of P through its foot point, and C + R is then
      // added to X only. Example: A=(0,200), B=(1000,200) and P=(100,50) give t=0.1,
      // proj=(100,200), v=(0,-150) and a result of (100+C+R, 350).
      return new Point3D(proj.X - v.X + C + R, proj.Y - v.Y, proj.Z - v.Z);
    }

    #endregion

    protected override void Draw2D()
    {
      Point3D _A = new Point3D();
      Point3D _B = new Point3D();
      Point3D _C = new Point3D();
      Point3D _D = new Point3D();
      Point3D _E = new Point3D();
      Point3D _F = new Point3D();
      Point3D _G = new Point3D();
      Point3D _H = new Point3D();
      Point3D _I = new Point3D();
      Point3D _J = new Point3D();
      Point3D _K = new Point3D();
      Point3D _N = new Point3D();
      Point3D _T = new Point3D();
      Point3D _T1 = new Point3D();
      Point3D _T2 = new Point3D();

      MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

      // _A lies at x=0 on the line y=B, and the repeat loop measures from it. The outline rises
      // from (A,0) to (A,B), then runs along y=B. _D and _E are 2R apart, so the radius-R arc
      // between them is a half circle.
      _A = new Point3D(0, B);
      _B = new Point3D(A, 0);
      _C = new Point3D(A, B);
      _D = new Point3D(A + C, B);
      _E = new Point3D(A + C + 2 * R, B);
      _F = new Point3D(A + C + 2 * R + (D - E) / 2, B);

      frontWeb.DrawLine(_B, _C);
      frontWeb.DrawLine(_C, _D);
      frontWeb.DrawArc(_D, _E, R, false);
      frontWeb.DrawLine(_E, _F);
      regions.Add(frontWeb);



      MacroRegion backWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

      // Every mirror uses the full-length mid-height line, so a point (x,y) with 0≤x≤Length maps
      // to (x+C+R, Height-y).
      _G = CalculateSymmetricPoints(_B, new Point3D(0, Height / 2), new Point3D(Length, Height / 2));
      _H = CalculateSymmetricPoints(_C, new Point3D(0, Height / 2), new Point3D(Length, Height / 2));
      _I = CalculateSymmetricPoints(_D, new Point3D(0, Height / 2), new Point3D(Length, Height / 2));
      _J = CalculateSymmetricPoints(_E, new Point3D(0, Height / 2), new Point3D(Length, Height / 2));
      _K = CalculateSymmetricPoints(_F, new Point3D(0, Height / 2), new Point3D(Length, Height / 2));

      backWeb.DrawLine(_G, _H);
      backWeb.DrawLine(_H, _I);
      // The endpoints are swapped relative to the front arc (J then I) because reflection reverses
      // the direction in which the arc is traversed.
      backWeb.DrawArc(_J, _I, R, false);
      backWeb.DrawLine(_J, _K);
      regions.Add(backWeb);

      //Geometry for the repeated holes

      double step = 2 * R + E + (D - E);

      // The points are reset to a slot that starts at x=A, with each straight part (D - E)/2 long.
      // The loop shifts them by step before drawing, so the first repeated slot begins at A +
      // step.
      _C = new Point3D(A, B);
      _D = new Point3D(A + (D - E) / 2, B);
      _E = new Point3D(_D.X + 2 * R, B);
      _F = new Point3D(_E.X + (D - E) / 2, B);

      for (int count = 0; count < I; count++)
      {
        MacroRegion frontWeb_trans = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        // _N is where the slot after this one would end. _A and _N both lie at y=B, so only their
        // X positions differ.
        _N = new Point3D(_F.X + step, B);

        // When the next slot would pass Length the loop stops, so no further slots are drawn.
        if (Point3D.Distance(_A, _N, 8) < Length)
        {
          _C = new Point3D(_C.X + step, B);
          _D = new Point3D(_D.X + step, B);
          _E = new Point3D(_E.X + step, B);
          _F = new Point3D(_F.X + step, B);

          frontWeb_trans.DrawLine(_C, _D);
          frontWeb_trans.DrawArc(_D, _E, R, true);
          frontWeb_trans.DrawLine(_E, _F);
          regions.Add(frontWeb_trans);
        }
        else
        {
          break;
        }

        MacroRegion backWeb_trans = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

        // Back slots are mirrored from copies shifted E/2 along X, in addition to the C + R shift
        // that CalculateSymmetricPoints adds. _G is not updated here.
        _H = CalculateSymmetricPoints(new Point3D(_C.X + E / 2, _C.Y), new Point3D(0, Height / 2), new Point3D(Length, Height / 2));
        _I = CalculateSymmetricPoints(new Point3D(_D.X + E / 2, _D.Y), new Point3D(0, Height / 2), new Point3D(Length, Height / 2));
        _J = CalculateSymmetricPoints(new Point3D(_E.X + E / 2, _E.Y), new Point3D(0, Height / 2), new Point3D(Length, Height / 2));
        _K = CalculateSymmetricPoints(new Point3D(_F.X + E / 2, _F.Y), new Point3D(0, Height / 2), new Point3D(Length, Height / 2));

        backWeb_trans.DrawLine(_H, _I);
        backWeb_trans.DrawArc(_J, _I, R, false);
        backWeb_trans.DrawLine(_J, _K);
        regions.Add(backWeb_trans);
      }

      //End lines on the web
      MacroRegion frontWeb_end = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

      // _F is the end of the last front slot drawn, or the value reset before the loop if no slot
      // was drawn. The end line drops from it to y=0.
      _T = new Point3D(_F.X, 0);
      frontWeb_end.DrawLine(_F, _T);
      regions.Add(frontWeb_end);

      MacroRegion backWeb_end = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

      // _K comes from the last back slot, or from the first mirrored outline if the loop drew
      // none. The end line rises from it to Height.
      _T = new Point3D(_K.X, Height);
      backWeb_end.DrawLine(_K, _T);
      regions.Add(backWeb_end);

      //Marking lines on the flanges
      MacroRegion bottomFlangeStart = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

      // The flange marks are cross lines at the start and end X of each outline: _B and _F on the
      // bottom flange, _G and _K on the top flange. Each mark spans 0 to BottomFlangeWidth.
      _T1 = new Point3D(_B.X, 0);
      _T2 = new Point3D(_B.X, BottomFlangeWidth);
      bottomFlangeStart.DrawLine(_T1, _T2);

      MacroRegion bottomFlangeEnd = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

      _T1 = new Point3D(_F.X, 0);
      _T2 = new Point3D(_F.X, BottomFlangeWidth);
      bottomFlangeEnd.DrawLine(_T1, _T2);

      MacroRegion topFlangeStart = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

      _T1 = new Point3D(_G.X, 0);
      _T2 = new Point3D(_G.X, BottomFlangeWidth);
      topFlangeStart.DrawLine(_T1, _T2);

      MacroRegion topFlangeEnd = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

      _T1 = new Point3D(_K.X, 0);
      _T2 = new Point3D(_K.X, BottomFlangeWidth);
      topFlangeEnd.DrawLine(_T1, _T2);

      regions.Add(bottomFlangeStart);
      regions.Add(bottomFlangeEnd);
      regions.Add(topFlangeEnd);
      regions.Add(topFlangeStart);
    }
  }
}
