/*
 * Models a C-shaped section whose two flanges and web all share one wall thickness a, with height
 * h, width b and a single radius r used for both the inner and outer corners. The constructors
 * fill h, b, a and r in that order. The thickness getters and GetThickness derive every value from
 * a and r, so flange thickness is always a and the maximum values are a + r. GetContour lays out
 * the filleted cross-section in the X = 0 plane, with Y across the height, Z across the width, the
 * web's outer face at Z = b/2 and the flange tips at Z = −b/2. Each tooling-solid override draws a
 * rectangle on one face of that same layout and extrudes it by a through the wall, pulling its
 * edges back by edgeGap, by wsGap or, where a fillet lies, by r or a + r.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.BaseData {
  /// <summary>
  /// Ip: [ h,  b,  a, r]
  /// </summary>
  public class C1_Profile : C_Profile {
    #region protected Members

    /// <summary>
    /// Corner radius, kept beside the inherited h, b and a. It starts at 0, so a profile built
    /// without a fourth value has square corners and GetContour adds no arcs.
    /// </summary>
    protected double r;

    #endregion protected Members

    #region Public Properties

    /// <summary>
    /// None of the members below cache r, so setting R after construction changes every later
    /// thickness, contour and tooling result.
    /// </summary>
    public double R {
      get => this.r; set => r = value;
    }

    #endregion Public Properties

    #region Public Constructors

    /// <summary>
    /// Sets the subtype tag to C1 and clears r; h, b and a keep whatever the base constructor gives
    /// them.
    /// </summary>
    public C1_Profile() {
      this.subType = SectionSubType.C1;
      this.r = 0;
    }

    /// <summary>
    /// Values are read by position as h, b, a, r, matching the class summary. A null or empty array
    /// leaves the defaults from the parameterless constructor. A shorter array fills only the
    /// leading fields, so new C1_Profile(200, 80) sets h = 200 and b = 80 and keeps a and r at
    /// their defaults.
    /// </summary>
    public C1_Profile(params double[] values) : this() {
      if (values != null)
        if (values.Length > 0) {
          this.h = values.Length >= 1 ? values[0] : 0;
          this.b = values.Length >= 2 ? values[1] : this.b;
          this.a = values.Length >= 3 ? values[2] : this.a;
          this.r = values.Length >= 4 ? values[3] : this.r;
        }
    }

    /// <summary>
    /// The base copy constructor copies the inherited dimensions; r is declared in this class, so
    /// only this line copies it.
    /// </summary>
    public C1_Profile(C1_Profile clone) : base(clone) {
      this.r = clone.R;
    }

    #endregion Public Constructors

    #region Methods

    /// <summary>
    /// Returns true for every instance; GetContour below supplies the filleted outline when
    /// useRealProfile is set.
    /// </summary>
    public override bool HasRealProfile() {
      return true;
    }

    #endregion Methods

    /// <summary>
    /// Web thickness is a, and includeRadius adds the fillet radius. For example, a = 6 and r = 8
    /// give 14, the distance from the web's outer face at Z = b/2 to the point where the inner
    /// fillet meets the flange's inner face.
    /// </summary>
    public override double GetWebThickness(bool includeRadius) {
      if (includeRadius)
        return a + r;
      else
        return a;
    }

    /// <summary>
    /// Every wall has thickness a, so removeRadius has no effect and the result equals
    /// GetWebThickness(false).
    /// </summary>
    public override double GetFlangeThickness(bool removeRadius) {
      return a;
    }

    /// <summary>
    /// The minimum is the plain wall thickness a as well; the flag does not change it.
    /// </summary>
    public override double GetMinFlangeThickness(bool removeRadius) {
      return a;
    }

    /// <summary>
    /// Gives the same result as GetWebThickness: a + r with the flag, otherwise a. GetThickness
    /// uses it to size the band of the web that lies next to each flange.
    /// </summary>
    public override double GetMaxFlangeThickness(bool includeRadius) {
      if (includeRadius)
        return a + r;
      else
        return a;
    }

    /// <summary>
    /// GetContour uses this one radius for both the inner and the outer corners, so it is also the
    /// outer corner radius.
    /// </summary>
    public override double GetWebRadius() {
      return r;
    }

    /// <summary>
    /// Picks the material thickness a tool meets at a point of radius radius on the given face. Web
    /// planes test Y and flange planes test Z. With useRealProfile off, every web and flange face
    /// reports a whatever the point.
    /// </summary>
    public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile) {
      double th = 0;
      switch (plane) {
        case PartPlane.BackWeb:
        case PartPlane.FrontWeb:
          if (useRealProfile) {
            // For web faces |Y| is used, so both ends of the web share one limit. With h = 200,
            // a = 6 and r = 8 a tool edge must stay at or below 100 - 14 = 86 to count as plain web.
            if (Math.Abs(point.Y) + radius <= h / 2 - GetMaxFlangeThickness(true)) {
              th = GetFlangeThickness(false);
            } else {
              // Past the limit the result is a + r. With the numbers above, a point at Y = −90
              // with radius 0 has |Y| = 90 > 86 and gets 14.
              th = GetMaxFlangeThickness(true);
            }
          } else {
            th = GetFlangeThickness(false);
          }
          break;
        case PartPlane.TopFlange:
        case PartPlane.BottomFlange:
          if (useRealProfile) {
            // For flange faces the distance is measured along Z. For example, with b = 80, a = 6 and
            // r = 8 the limit is 40 - 14 = 26, so a point at Z = 20 with radius 5 reaches 25,
            // stays under the limit and gets a.
            if (point.Z + radius <= (b / 2 - GetWebThickness(true))) {
              th = GetWebThickness(false);
            } else {
              // Here Z keeps its sign, unlike the web case. Points toward the free tips (negative
              // Z) always fall under the limit and get a, and only points toward the web side can
              // get a + r. For example, Z = 30 with radius 0 exceeds 26 and gets 14.
              th = GetWebThickness(true);
            }
          } else {
            th = GetWebThickness(false);
          }
          break;
      }
      // Any plane other than the four web and flange faces falls through the switch and returns 0.
      return th;
    }

    #region IClone

    /// <summary>
    /// Only another C1_Profile, or a subtype of it since the test uses is, can compare equal. It
    /// must pass the base comparison and differ in r by strictly less than precision. With the
    /// default 0.0001, radii 8 and 8.00005 match but 8 and 8.0002 do not.
    /// </summary>
    public override bool IsEqual(Profile otherProfile, double precision = 0.0001) {
      if (otherProfile is C1_Profile) {
        C1_Profile o = (C1_Profile)otherProfile;
        return base.IsEqual(otherProfile, precision) && Math.Abs(this.r - o.R) < precision;
      }
      return false;
    }

    #endregion IClone

    #region Protected Methods

    /// <summary>
    /// Without the real-profile flag the base class outline is returned unchanged. Otherwise it
    /// builds eight segments plus four arcs when the rounded r is positive, or the eight segments
    /// alone otherwise. The outline starts at the bottom flange tip, follows the inner faces round
    /// the web, comes back out along the top flange, then returns over the outer faces to the
    /// start.
    /// </summary>
    protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06) {
      if (!useRealProfile)
        return base.GetContour(useRealProfile, precision);
      Face3D fc = new Face3D();
      List<ICurve3D> crvs = new List<ICurve3D>();
      // Half height, half width, thickness and radius are passed once through
      // ValvoNia.Base.Tools.Math.Round with 1e-06, and every corner below is built only from these
      // four values.
      double dH = ValvoNia.Base.Tools.Math.Round(this.H / 2, 1e-06, false);
      double dB = ValvoNia.Base.Tools.Math.Round(this.B / 2, 1e-06, false);
      double dA = ValvoNia.Base.Tools.Math.Round(this.A, 1e-06, false);
      double dR = ValvoNia.Base.Tools.Math.Round(this.R, 1e-06, false);

      // Bottom flange tip at Z = −b/2, rising from the outer face Y = −h/2 to the inner face Y =
      // −h/2 + a.
      crvs.Add(new Segment3D(0, -dH, -dB, 0, -dH + dA, -dB));
      // Inner face of the bottom flange, stopping r short of the web's inner face at Z = b/2 − a.
      // With h = 200, b = 80, a = 6 and r = 8 it runs at Y = −94 from Z = −40 to 26.
      crvs.Add(new Segment3D(0, -dH + dA, -dB, 0, -dH + dA, dB - dA - dR));
      // Inner bottom fillet, centred r inside both inner faces at (Y, Z) = (−h/2 + a + r, b/2 − a
      // − r). When r is 0 it is skipped, and the neighbouring segments already meet at (−h/2 + a,
      // b/2 − a).
      if (dR > 0)
        crvs.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -dH + dA + dR, dB - dA - dR), dR, Math.PI * 1.5, Math.PI * 2));
      // Inner face of the web at Z = b/2 − a, between the two inner fillets; with the numbers
      // above, Y runs from −86 to 86.
      crvs.Add(new Segment3D(0, -dH + dA + dR, dB - dA, 0, dH - dA - dR, dB - dA));
      // Inner top fillet, the mirror of the bottom one about Y = 0.
      if (dR > 0)
        crvs.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, dH - dA - dR, dB - dA - dR), dR, 0, Math.PI / 2));
      // Inner face of the top flange back to its tip at Z = −b/2, followed by the tip itself up to
      // the outer face Y = h/2.
      crvs.Add(new Segment3D(0, dH - dA, dB - dA - dR, 0, dH - dA, -dB));
      crvs.Add(new Segment3D(0, dH - dA, -dB, 0, dH, -dB));
      // Outer face of the top flange, ending r before the web's outer face. The outer corner that
      // follows uses the same r, centred at (h/2 − r, b/2 − r).
      crvs.Add(new Segment3D(0, dH, -dB, 0, dH, dB - dR));
      if (dR > 0)
        crvs.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, dH - dR, dB - dR), dR, 0, Math.PI / 2));
      // Outer face of the web at Z = b/2, between the two outer corners. The bottom outer corner
      // and the bottom flange's outer face follow and bring the path back to its start (−h/2,
      // −b/2).
      crvs.Add(new Segment3D(0, dH - dR, dB, 0, -dH + dR, dB));
      if (dR > 0)
        crvs.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -dH + dR, dB - dR), dR, Math.PI * 1.5, Math.PI * 2));
      crvs.Add(new Segment3D(0, -dH, dB - dR, 0, -dH, -dB));
      // After the path is assembled, its coordinates are rounded to the caller's precision and it
      // becomes the face outline.
      fc.Outline = new Path3D(crvs, false);
      fc.Outline.Round(precision);
      return fc;
    }

    #endregion Protected Methods

    /// <summary>
    /// Reports the C category for this subtype too.
    /// </summary>
    public override Profile_Category GetProfileCategory() {
      return Profile_Category.C;
    }

    /// <summary>
    /// Builds one solid on the web's inner face Z = b/2 − a, extruded +Z by a so it spans the whole
    /// web wall. The rectangle runs in X from edgeGap to length − edgeGap and in Y between ±(h/2 −
    /// num). Here num clears the inner fillet, a + r beyond edgeGap, unless wsGap is larger.
    /// </summary>
    protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.BackWeb);
      tSol.ToolingType = ToolingSolidType.All;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, 0.0, this.GetWebThickness(false));
      extrudedSolid1.Extrusion.Round(precision, false);
      // Example with h = 200, a = 6, r = 8 and edgeGap = 0: wsGap = 10 gives num = 14 and Y from
      // −86 to 86, the flat part of the inner web face. wsGap = 20 gives num = 20 and Y from −80
      // to 80.
      double num = Math.Max(edgeGap + this.a + this.r, wsGap);
      Path3D path3D = new Path3D();
      // The four segments run along +X at the upper edge, down the far end, back along −X and up
      // the near end, closing the rectangle at its start; every rectangle below follows the same
      // order.
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - num, this.b / 2.0 - this.a, length - edgeGap, this.h / 2.0 - num, this.b / 2.0 - this.a));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - num, this.b / 2.0 - this.a, length - edgeGap, -this.h / 2.0 + num, this.b / 2.0 - this.a));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + num, this.b / 2.0 - this.a, 0.0 + edgeGap, -this.h / 2.0 + num, this.b / 2.0 - this.a));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + num, this.b / 2.0 - this.a, 0.0 + edgeGap, this.h / 2.0 - num, this.b / 2.0 - this.a));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    /// <summary>
    /// Possible only for WebTooling
    /// </summary>
    /// <param name="length"></param>
    /// <param name="edgeGap">For "frame" stiffners</param>
    /// <param name="wsGap"></param>
    /// <param name="precision"></param>
    /// <param name="breaks"></param>
    /// <returns></returns>
    protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      // Surface tooling on the web's outer face Z = b/2, extruded −Z by a into the wall.
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.FrontWeb);
      tSol.ToolingType = ToolingSolidType.SurfaceTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, 0.0, -this.GetWebThickness(false));
      extrudedSolid1.Extrusion.Round(precision, false);
      // Only r is cleared here, because the outer face is flat between the outer corners at Y =
      // ±(h/2 − r). With h = 200, r = 8 and no gaps, the rectangle spans Y from −92 to 92.
      double num = Math.Max(edgeGap + this.r, wsGap);
      Path3D path3D = new Path3D();
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - num, this.b / 2.0, length - edgeGap, this.h / 2.0 - num, this.b / 2.0));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - num, this.b / 2.0, length - edgeGap, -this.h / 2.0 + num, this.b / 2.0));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + num, this.b / 2.0, 0.0 + edgeGap, -this.h / 2.0 + num, this.b / 2.0));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + num, this.b / 2.0, 0.0 + edgeGap, this.h / 2.0 - num, this.b / 2.0));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    /// <summary>
    /// Surface tooling on the top flange's outer face Y = h/2, extruded −Y by a into the flange.
    /// </summary>
    protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.TopFlange);
      tSol.ToolingType = ToolingSolidType.SurfaceTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, -this.GetFlangeThickness(false), 0.0);
      extrudedSolid1.Extrusion.Round(precision, false);
      // num1 is the margin on the web side (Z near b/2) and also clears the outer corner radius.
      // num2 is the margin at the free tip (Z = −b/2), where only edgeGap or wsGap applies. With b
      // = 80, r = 8, edgeGap = 2 and wsGap = 0, Z runs from −38 to 30.
      double num1 = Math.Max(edgeGap + this.r, wsGap);
      double num2 = Math.Max(edgeGap, wsGap);
      Path3D path3D = new Path3D();
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0, -this.b / 2.0 + num2, length - edgeGap, this.h / 2.0, -this.b / 2.0 + num2));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0, -this.b / 2.0 + num2, length - edgeGap, this.h / 2.0, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0, this.b / 2.0 - num1, 0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - num1, 0.0 + edgeGap, this.h / 2.0, -this.b / 2.0 + num2));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    /// <summary>
    /// Mirror of the top flange case on Y = −h/2, extruded +Y by a into the bottom flange, with the
    /// Z margins computed the same way.
    /// </summary>
    protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.BottomFlange);
      tSol.ToolingType = ToolingSolidType.SurfaceTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, this.GetFlangeThickness(false), 0.0);
      extrudedSolid1.Extrusion.Round(precision, false);
      double num1 = Math.Max(edgeGap + this.r, wsGap);
      double num2 = Math.Max(edgeGap, wsGap);
      Path3D path3D = new Path3D();
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0, -this.b / 2.0 + num2, length - edgeGap, -this.h / 2.0, -this.b / 2.0 + num2));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0, -this.b / 2.0 + num2, length - edgeGap, -this.h / 2.0, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0, this.b / 2.0 - num1, 0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - num1, 0.0 + edgeGap, -this.h / 2.0, -this.b / 2.0 + num2));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    /// <summary>
    /// Through tooling starts on the same outer web face as the surface case but clears a + r
    /// instead of r. This keeps the rectangle within Y = ±(h/2 − a − r), where the inner web face
    /// is flat too, so the full depth a meets no fillet. With h = 200, a = 6, r = 8 and no gaps, Y
    /// runs from −86 to 86.
    /// </summary>
    protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.FrontWeb);
      tSol.ToolingType = ToolingSolidType.ThroughTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, 0.0, -this.GetWebThickness(false));
      extrudedSolid1.Extrusion.Round(precision, false);
      double num = Math.Max(edgeGap + this.a + this.r, wsGap);
      Path3D path3D = new Path3D();
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - num, this.b / 2.0, length - edgeGap, this.h / 2.0 - num, this.b / 2.0));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - num, this.b / 2.0, length - edgeGap, -this.h / 2.0 + num, this.b / 2.0));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + num, this.b / 2.0, 0.0 + edgeGap, -this.h / 2.0 + num, this.b / 2.0));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + num, this.b / 2.0, 0.0 + edgeGap, this.h / 2.0 - num, this.b / 2.0));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    /// <summary>
    /// Uses the same face and extrusion as the top flange surface case, but the web-side margin
    /// num1 adds a. The rectangle therefore ends at Z = b/2 − a − r, where the inner fillet starts.
    /// With b = 80, a = 6, r = 8 and no gaps, Z runs from −40 to 26.
    /// </summary>
    protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.TopFlange);
      tSol.ToolingType = ToolingSolidType.ThroughTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, -this.GetFlangeThickness(false), 0.0);
      extrudedSolid1.Extrusion.Round(precision, false);
      double num1 = Math.Max(edgeGap + this.a + this.r, wsGap);
      double num2 = Math.Max(edgeGap, wsGap);
      Path3D path3D = new Path3D();
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0, -this.b / 2.0 + num2, length - edgeGap, this.h / 2.0, -this.b / 2.0 + num2));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0, -this.b / 2.0 + num2, length - edgeGap, this.h / 2.0, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0, this.b / 2.0 - num1, 0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - num1, 0.0 + edgeGap, this.h / 2.0, -this.b / 2.0 + num2));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    /// <summary>
    /// Mirror of the top flange through case on Y = −h/2, extruded +Y by a.
    /// </summary>
    protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.BottomFlange);
      tSol.ToolingType = ToolingSolidType.ThroughTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, this.GetFlangeThickness(false), 0.0);
      extrudedSolid1.Extrusion.Round(precision, false);
      double num1 = Math.Max(edgeGap + this.a + this.r, wsGap);
      double num2 = Math.Max(edgeGap, wsGap);
      Path3D path3D = new Path3D();
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0, -this.b / 2.0 + num2, length - edgeGap, -this.h / 2.0, -this.b / 2.0 + num2));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0, -this.b / 2.0 + num2, length - edgeGap, -this.h / 2.0, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0, this.b / 2.0 - num1, 0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - num1, 0.0 + edgeGap, -this.h / 2.0, -this.b / 2.0 + num2));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    /// <summary>
    /// Starts from the top flange's inner face Y = h/2 − a and extrudes +Y by a up to the outer
    /// face. It covers the same Z range as the through case but lies on the inside of the section.
    /// </summary>
    protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalTopFlange)
      {
        ToolingType = ToolingSolidType.All
      };
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, this.GetFlangeThickness(false), 0.0);
      extrudedSolid1.Extrusion.Round(precision, false);
      double num1 = Math.Max(edgeGap + this.a + this.r, wsGap);
      double num2 = Math.Max(edgeGap, wsGap);
      Path3D path3D = new Path3D();
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.a, -this.b / 2.0 + num2, length - edgeGap, this.h / 2.0 - this.a, -this.b / 2.0 + num2));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - this.a, -this.b / 2.0 + num2, length - edgeGap, this.h / 2.0 - this.a, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - this.a, this.b / 2.0 - num1, 0.0 + edgeGap, this.h / 2.0 - this.a, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.a, this.b / 2.0 - num1, 0.0 + edgeGap, this.h / 2.0 - this.a, -this.b / 2.0 + num2));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      toolingSolid.Solid = extrudedSolid1;
      list.Add(toolingSolid);
      return list;
    }

    /// <summary>
    /// Mirror on the bottom flange's inner face Y = −h/2 + a, extruded −Y by a toward the outer
    /// face Y = −h/2.
    /// </summary>
    protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalBottomFlange)
      {
        ToolingType = ToolingSolidType.All
      };
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, -this.GetFlangeThickness(false), 0.0);
      extrudedSolid1.Extrusion.Round(precision, false);
      double num1 = Math.Max(edgeGap + this.a + this.r, wsGap);
      double num2 = Math.Max(edgeGap, wsGap);
      Path3D path3D = new Path3D();
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.a, -this.b / 2.0 + num2, length - edgeGap, -this.h / 2.0 + this.a, -this.b / 2.0 + num2));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + this.a, -this.b / 2.0 + num2, length - edgeGap, -this.h / 2.0 + this.a, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + this.a, this.b / 2.0 - num1, 0.0 + edgeGap, -this.h / 2.0 + this.a, this.b / 2.0 - num1));
      path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.a, this.b / 2.0 - num1, 0.0 + edgeGap, -this.h / 2.0 + this.a, -this.b / 2.0 + num2));
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      toolingSolid.Solid = extrudedSolid1;
      list.Add(toolingSolid);
      return list;
    }

    /// <summary>
    /// Returns two strips on the web's outer face Z = b/2, one at each end of the height, both
    /// extruded −Z by a. Each strip's height is the larger of r and a, shrunk by edgeGap on both
    /// long sides, so it covers the band of the face nearest each flange. Only edgeGap trims these
    /// strips; the signature has no wsGap.
    /// </summary>
    protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid toolingSolid1 = new ToolingSolid(PartPlane.FrontWeb);
      toolingSolid1.ToolingType = ToolingSolidType.FaceThicknessTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, 0.0, -this.GetWebThickness(false));
      extrudedSolid1.Extrusion.Round(precision, false);
      Path3D path3D = new Path3D();
      // The test picks r as the band height when r > a, otherwise a, and when r equals a both
      // branches give the same strip. With h = 200, a = 6, r = 8 and edgeGap = 1, the top strip
      // spans Y from 99 down to 93 (100 − 8 + 1).
      if (this.r > this.a) {
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0, length - edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0, length - edgeGap, this.h / 2.0 - this.r + edgeGap, this.b / 2.0));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - this.r + edgeGap, this.b / 2.0, 0.0 + edgeGap, this.h / 2.0 - this.r + edgeGap, this.b / 2.0));
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.r + edgeGap, this.b / 2.0, 0.0 + edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0));
      } else {
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0, length - edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0, length - edgeGap, this.h / 2.0 - this.a + edgeGap, this.b / 2.0));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - this.a + edgeGap, this.b / 2.0, 0.0 + edgeGap, this.h / 2.0 - this.a + edgeGap, this.b / 2.0));
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.a + edgeGap, this.b / 2.0, 0.0 + edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0));
      }
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      toolingSolid1.Solid = extrudedSolid1;
      list.Add(toolingSolid1);
      ToolingSolid toolingSolid2 = new ToolingSolid(PartPlane.FrontWeb);
      toolingSolid2.ToolingType = ToolingSolidType.FaceThicknessTooling;
      ExtrudedSolid extrudedSolid2 = new ExtrudedSolid();
      extrudedSolid2.Extrusion = new Vector3D(0.0, 0.0, -this.GetWebThickness(false));
      extrudedSolid2.Extrusion.Round(precision, false);
      Path3D path3D1 = new Path3D();
      // Bottom strip, mirrored about Y = 0; with the same numbers it spans Y from −99 to −93.
      if (this.r > this.a) {
        path3D1.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0, length - edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0));
        path3D1.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0, length - edgeGap, -this.h / 2.0 + this.r - edgeGap, this.b / 2.0));
        path3D1.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + this.r - edgeGap, this.b / 2.0, 0.0 + edgeGap, -this.h / 2.0 + this.r - edgeGap, this.b / 2.0));
        path3D1.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.r - edgeGap, this.b / 2.0, 0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0));
      } else {
        path3D1.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0, length - edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0));
        path3D1.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0, length - edgeGap, -this.h / 2.0 + this.a - edgeGap, this.b / 2.0));
        path3D1.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + this.a - edgeGap, this.b / 2.0, 0.0 + edgeGap, -this.h / 2.0 + this.a - edgeGap, this.b / 2.0));
        path3D1.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.a - edgeGap, this.b / 2.0, 0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0));
      }
      path3D1.Round(precision);
      extrudedSolid2.Face = new Face3D(path3D1);
      toolingSolid2.Solid = extrudedSolid2;
      list.Add(toolingSolid2);
      return list;
    }

    /// <summary>
    /// Builds the same two strips as the front-web version, placed on the web's inner face Z = b/2
    /// − a and extruded +Z by a through the wall to the outer face.
    /// </summary>
    protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid toolingSolid1 = new ToolingSolid(PartPlane.BackWeb);
      toolingSolid1.ToolingType = ToolingSolidType.FaceThicknessTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, 0.0, this.GetWebThickness(false));
      extrudedSolid1.Extrusion.Round(precision, false);
      Path3D path3D = new Path3D();
      // The band height is again max(r, a) less 2·edgeGap, and the Y limits match the front-web
      // strips; only the Z plane differs.
      if (this.r > this.a) {
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0 - this.a, length - edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0 - this.a));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0 - this.a, length - edgeGap, this.h / 2.0 - this.r + edgeGap, this.b / 2.0 - this.a));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - this.r + edgeGap, this.b / 2.0 - this.a, 0.0 + edgeGap, this.h / 2.0 - this.r + edgeGap, this.b / 2.0 - this.a));
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.r + edgeGap, this.b / 2.0 - this.a, 0.0 + edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0 - this.a));
      } else {
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0 - this.a, length - edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0 - this.a));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0 - this.a, length - edgeGap, this.h / 2.0 - this.a + edgeGap, this.b / 2.0 - this.a));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0 - this.a + edgeGap, this.b / 2.0 - this.a, 0.0 + edgeGap, this.h / 2.0 - this.a + edgeGap, this.b / 2.0 - this.a));
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.a + edgeGap, this.b / 2.0 - this.a, 0.0 + edgeGap, this.h / 2.0 - edgeGap, this.b / 2.0 - this.a));
      }
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      toolingSolid1.Solid = extrudedSolid1;
      list.Add(toolingSolid1);
      ToolingSolid toolingSolid2 = new ToolingSolid(PartPlane.BackWeb);
      toolingSolid2.ToolingType = ToolingSolidType.FaceThicknessTooling;
      ExtrudedSolid extrudedSolid2 = new ExtrudedSolid();
      // The second strip also starts on the inner web surface and extrudes toward +Z, like the first.
      extrudedSolid2.Extrusion = new Vector3D(0.0, 0.0, this.GetWebThickness(false));
      extrudedSolid2.Extrusion.Round(precision, false);
      Path3D path3D1 = new Path3D();
      if (this.r > this.a) {
        path3D1.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0 - this.a, length - edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0 - this.a));
        path3D1.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0 - this.a, length - edgeGap, -this.h / 2.0 + this.r - edgeGap, this.b / 2.0 - this.a));
        path3D1.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + this.r - edgeGap, this.b / 2.0 - this.a, 0.0 + edgeGap, -this.h / 2.0 + this.r - edgeGap, this.b / 2.0 - this.a));
        path3D1.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.r - edgeGap, this.b / 2.0 - this.a, 0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0 - this.a));
      } else {
        path3D1.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0 - this.a, length - edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0 - this.a));
        path3D1.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0 - this.a, length - edgeGap, -this.h / 2.0 + this.a - edgeGap, this.b / 2.0 - this.a));
        path3D1.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0 + this.a - edgeGap, this.b / 2.0 - this.a, 0.0 + edgeGap, -this.h / 2.0 + this.a - edgeGap, this.b / 2.0 - this.a));
        path3D1.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.a - edgeGap, this.b / 2.0 - this.a, 0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.b / 2.0 - this.a));
      }
      path3D1.Round(precision);
      extrudedSolid2.Face = new Face3D(path3D1);
      toolingSolid2.Solid = extrudedSolid2;
      list.Add(toolingSolid2);
      return list;
    }

    /// <summary>
    /// Builds one strip on the top flange's outer face Y = h/2 at its web end, extruded −Y by a.
    /// Its Z width is max(r, a) less 2·edgeGap. With b = 80, a = 6, r = 8 and edgeGap = 1, it runs
    /// from Z = 39 to 33.
    /// </summary>
    protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.TopFlange);
      tSol.ToolingType = ToolingSolidType.FaceThicknessTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, -this.GetFlangeThickness(false), 0.0);
      extrudedSolid1.Extrusion.Round(precision, false);
      Path3D path3D = new Path3D();
      if (this.r > this.a) {
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - edgeGap, length - edgeGap, this.h / 2.0, this.b / 2.0 - edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0, this.b / 2.0 - edgeGap, length - edgeGap, this.h / 2.0, this.b / 2.0 - this.r + edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0, this.b / 2.0 - this.r + edgeGap, 0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - this.r + edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - this.r + edgeGap, 0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - edgeGap));
      } else {
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - edgeGap, length - edgeGap, this.h / 2.0, this.b / 2.0 - edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0, this.b / 2.0 - edgeGap, length - edgeGap, this.h / 2.0, this.b / 2.0 - this.a + edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, this.h / 2.0, this.b / 2.0 - this.a + edgeGap, 0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - this.a + edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - this.a + edgeGap, 0.0 + edgeGap, this.h / 2.0, this.b / 2.0 - edgeGap));
      }
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    /// <summary>
    /// Mirror on the bottom flange's outer face Y = −h/2, extruded +Y by a, over the same Z band as
    /// on the top flange.
    /// </summary>
    protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null) {
      List<ToolingSolid> list = new List<ToolingSolid>();
      ToolingSolid tSol = new ToolingSolid(PartPlane.BottomFlange);
      tSol.ToolingType = ToolingSolidType.FaceThicknessTooling;
      ExtrudedSolid extrudedSolid1 = new ExtrudedSolid();
      extrudedSolid1.Extrusion = new Vector3D(0.0, this.GetFlangeThickness(false), 0.0);
      extrudedSolid1.Extrusion.Round(precision, false);
      Path3D path3D = new Path3D();
      if (this.r > this.a) {
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - edgeGap, length - edgeGap, -this.h / 2.0, this.b / 2.0 - edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0, this.b / 2.0 - edgeGap, length - edgeGap, -this.h / 2.0, this.b / 2.0 - this.r + edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0, this.b / 2.0 - this.r + edgeGap, 0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - this.r + edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - this.r + edgeGap, 0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - edgeGap));
      } else {
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - edgeGap, length - edgeGap, -this.h / 2.0, this.b / 2.0 - edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0, this.b / 2.0 - edgeGap, length - edgeGap, -this.h / 2.0, this.b / 2.0 - this.a + edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(length - edgeGap, -this.h / 2.0, this.b / 2.0 - this.a + edgeGap, 0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - this.a + edgeGap));
        path3D.Curves.Add((ICurve3D)new Segment3D(0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - this.a + edgeGap, 0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 - edgeGap));
      }
      path3D.Round(precision);
      extrudedSolid1.Face = new Face3D(path3D);
      tSol.Solid = extrudedSolid1;
      list.Add(tSol);
      return list;
    }

    #region IClone

    /// <summary>
    /// Builds the copy through the copy constructor, so the inherited dimensions and r are both
    /// carried over.
    /// </summary>
    public override object Clone() {
      return new C1_Profile(this);
    }

    #endregion IClone
  }
}
