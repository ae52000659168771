/*
 * Holds a Z3 cross-section: it adds a fillet radius R and the lip lengths C1 and B1 to the
 * inherited H, B, A, E and C. The thickness queries return A for the web and for the flanges, and
 * add R near the fillet when asked. GetThickness picks one of these from a point's position and a
 * tool radius. GetContour traces the closed outline in the ZY plane, drawing fillets only when R
 * is used and lips only when C1 or B1 exceed E. The copy constructor copies the three added
 * dimensions, and IsEqual compares them.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.BaseData
{
  public class Z3_Profile : Z_Profile
  {
    /// <summary>
    /// Lip length on the +Y flange in GetContour; the lip is drawn only when it exceeds E.
    /// </summary>
    protected double c1;
    public double C1 { get { return c1; } set { c1 = value; } }
    /// <summary>
    /// Lip length on the -Y flange in GetContour; the lip is drawn only when it exceeds E.
    /// </summary>
    protected double b1;
    public double B1 { get { return b1; } set { b1 = value; } }
    /// <summary>
    /// Fillet radius, added by the thickness queries when asked and used by GetContour only for the
    /// real profile.
    /// </summary>
    protected double r;
    public double R { get { return r; } set { r = value; } }

    //-------------------------------------------------------------------------
    public Z3_Profile() : base()
    {
      subType = SectionSubType.Z3;
      R = 0;
      C1 = 0;
      B1 = 0;
    }

    //-------------------------------------------------------------------------
    public Z3_Profile(params double[] values) : this()
    {
      // A null or empty array keeps the zeros set by this().
      if (values != null && values.Length > 0)
      {
        H = values.Length > 0 ? values[0] : 0;
        // Each missing trailing entry takes the fallback on its line; for example, {200, 80, 6}
        // gives H = 200, B = 80, A = 6, E = 3, C = 4, R = 5, C1 = 6 and B1 = 7.
        B = values.Length > 1 ? values[1] : 1;
        A = values.Length > 2 ? values[2] : 2;
        E = values.Length > 3 ? values[3] : 3;
        C = values.Length > 4 ? values[4] : 4;
        R = values.Length > 5 ? values[5] : 5;
        C1 = values.Length > 6 ? values[6] : 6;
        B1 = values.Length > 7 ? values[7] : 7;

      }
    }

    //-------------------------------------------------------------------------
    public Z3_Profile(Z3_Profile clone) : base(clone)
    {
      // base(clone) copies the inherited dimensions, so only the three added here are copied.
      this.C1 = clone.C1;
      this.B1 = clone.B1;
      this.R = clone.R;
    }

    //-------------------------------------------------------------------------
    public override bool HasRealProfile()
    {
      return true;
    }

    //-------------------------------------------------------------------------
    public override double GetWebThickness(bool includeRadius)
    {
      // For example, A = 3 and R = 4 give 7 with includeRadius and 3 without.
      return this.A + (includeRadius ? this.R : 0);
    }

    //-------------------------------------------------------------------------
    public override double GetFlangeThickness(bool removeRadius)
    {
      // The flag is ignored, and the result is A in every case.
      return this.A;
    }

    //-------------------------------------------------------------------------
    public override double GetMinFlangeThickness(bool removeRadius)
    {
      return this.A;
    }

    //-------------------------------------------------------------------------
    public override double GetMaxFlangeThickness(bool includeRadius)
    {
      return this.A + (includeRadius ? this.R : 0);
    }

    //-------------------------------------------------------------------------
    public override double GetWebRadius()
    {
      return this.R;
    }

    //-------------------------------------------------------------------------
    public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
    {
      double result = 0;
      switch (plane)
      {
        // Bottom-flange points whose Z, reduced by the tool radius, is at least A + R get A, and
        // otherwise A + R; with A = 3, R = 4 and radius 1, Z = 10 gives 3 and Z = 7 gives 7.
        case PartPlane.BottomFlange:
          if (useRealProfile)
          {
            if (point.Z - radius >= GetWebThickness(true))
              result = GetFlangeThickness(false);
            else
              result = GetMaxFlangeThickness(true);
          }
          else
            result = GetFlangeThickness(false);
          break;
        // Mirrors the bottom-flange test on the negative Z side.
        case PartPlane.TopFlange:
          if (useRealProfile)
          {
            if (point.Z + radius <= -GetWebThickness(true))
              result = GetFlangeThickness(false);
            else
              result = GetMaxFlangeThickness(true);
          }
          else
            result = GetFlangeThickness(false);
          break;
        case PartPlane.FrontWeb:
        case PartPlane.BackWeb:
          if (useRealProfile)
          {
            // Web points within +-(H/2 - (A + R)) get thickness A; nearer either flange, the
            // fillet adds R. Example: H = 200, A = 3, R = 4 gives limits of 93 and -93.
            if (point.Y + radius <= H / 2 - GetMaxFlangeThickness(true) && point.Y - radius >= -H / 2 + GetMaxFlangeThickness(true))
              result = GetWebThickness(false);
            else
              result = GetWebThickness(true);
          }
          else
            result = GetWebThickness(false);
          break;
      }
      // Planes other than the four handled above return 0.
      return result;
    }

    //-------------------------------------------------------------------------
    public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
    {
      // Any other profile type, or null, fails the is-check and gives false.
      if (otherProfile is Z3_Profile)
      {
        Z3_Profile op = (Z3_Profile)otherProfile;
        // Each added dimension must differ by strictly less than precision.
        if (base.IsEqual(op, precision) &&
          Math.Abs(B1 - op.B1) < precision &&
          Math.Abs(R - op.R) < precision &&
          Math.Abs(C1 - op.C1) < precision)
          return true;
        else
          return false;
      }
      else
        return false;
    }

    //-------------------------------------------------------------------------
    protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
    {
      Face3D result = new Face3D();
      List<ICurve3D> l = new List<ICurve3D>();
      // Y is half the height and Z is half of A, so the web is centred on Z = 0 between -A/2 and
      // A/2.
      double Y = ValvoNia.Base.Tools.Math.Round(H / 2.0, 1e-06, false);
      double W = ValvoNia.Base.Tools.Math.Round(B, 1e-06, false);
      double D = ValvoNia.Base.Tools.Math.Round(C, 1e-06, false);
      double Z = ValvoNia.Base.Tools.Math.Round(A / 2.0, 1e-06, false);
      double T = ValvoNia.Base.Tools.Math.Round(E, 1e-06, false);
      // For the idealized profile RT stays 0, so every arc is skipped and the segments meet at
      // sharp corners.
      double RT = 0;
      if (useRealProfile)
        RT = ValvoNia.Base.Tools.Math.Round(R, 1e-06, false);
      double D1T = ValvoNia.Base.Tools.Math.Round(C1, 1e-06, false);
      double W1T = ValvoNia.Base.Tools.Math.Round(B1, 1e-06, false);
      // Starts on the web face at Z = -A/2 and runs from the -Y outer corner up to the inner
      // corner of the +Y flange.
      l.Add(new Segment3D(0, -Y + RT, -Z, 0, Y - T - RT, -Z));
      if (RT > 0)
        l.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, Y - T - RT, -Z - RT), RT, 0, Math.PI / 2));
      // The +Y flange, which reaches out to -C + A/2, gets a lip only when C1 > E; with H = 200, E
      // = 10 and C1 = 30, the lip tip lies at Y = 70.
      if (D1T > T)
      {
        l.Add(new Segment3D(0, Y - T, -Z - RT, 0, Y - T, -D + Z + T + RT));
        if (RT > 0)
          l.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, Y - T - RT, -D + Z + T + RT), RT, Math.PI / 2, Math.PI));
        l.Add(new Segment3D(0, Y - T - RT, -D + Z + T, 0, Y - D1T, -D + Z + T));
        // This end face of the lip is E thick, running from the flange's inner edge to its tip.
        l.Add(new Segment3D(0, Y - D1T, -D + Z + T, 0, Y - D1T, -D + Z));
        l.Add(new Segment3D(0, Y - D1T, -D + Z, 0, Y - RT, -D + Z));
        if (RT > 0)
          l.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, Y - RT, -D + Z + RT), RT, Math.PI / 2, Math.PI));
        l.Add(new Segment3D(0, Y, -D + Z + RT, 0, Y, Z - RT));
      }
      else
      {
        // Without a lip, the flange ends in a square face of thickness E.
        l.Add(new Segment3D(0, Y - T, -Z - RT, 0, Y - T, -D + Z));
        l.Add(new Segment3D(0, Y - T, -D + Z, 0, Y, -D + Z));
        l.Add(new Segment3D(0, Y, -D + Z, 0, Y, Z - RT));
      }
      if (RT > 0)
      {
        l.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, Y - RT, Z - RT), RT, 0, Math.PI / 2));
      }
      // Comes back along the opposite web face, Z = +A/2, toward the -Y flange.
      l.Add(new Segment3D(0, Y - RT, Z, 0, -Y + T + RT, Z));
      if (RT > 0)
      {
        l.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -Y + T + RT, Z + RT), RT, Math.PI, Math.PI * 3 / 2));
      }
      // Repeats the lip logic for the -Y flange, which reaches out to B - A/2, using B1.
      if (W1T > T)
      {
        l.Add(new Segment3D(0, -Y + T, Z + RT, 0, -Y + T, W - Z - T - RT));
        if (RT > 0)
          l.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -Y + T + RT, W - Z - T - RT), RT, Math.PI * 3 / 2, Math.PI * 2));
        l.Add(new Segment3D(0, -Y + T + RT, W - Z - T, 0, -Y + W1T, W - Z - T));
        l.Add(new Segment3D(0, -Y + W1T, W - Z - T, 0, -Y + W1T, W - Z));
        l.Add(new Segment3D(0, -Y + W1T, W - Z, 0, -Y + RT, W - Z));
        if (RT > 0)
          l.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -Y + RT, W - Z - RT), RT, 3 * Math.PI / 2, Math.PI * 2));
        // Runs along the outer face of the -Y flange back toward the starting corner.
        l.Add(new Segment3D(0, -Y, W - Z - RT, 0, -Y, -Z + RT));
      }
      else
      {
        l.Add(new Segment3D(0, -Y + T, Z + RT, 0, -Y + T, W - Z));
        l.Add(new Segment3D(0, -Y + T, W - Z, 0, -Y, W - Z));
        l.Add(new Segment3D(0, -Y, W - Z, 0, -Y, -Z + RT));
      }
      if (RT > 0)
      {
        // This arc ends at the start point of the first segment, which closes the outline.
        l.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -Y + RT, -Z + RT), RT, Math.PI, Math.PI * 3 / 2));
      }
      result.Outline = new Path3D(l, false);
      // The input dimensions are rounded to 1e-06, while the finished outline is rounded to the
      // caller's precision.
      result.Outline.Round(precision);
      return result;
    }

    //-------------------------------------------------------------------------
    public override Profile_Category GetProfileCategory()
    {
      return Profile_Category.Z;
    }

    //-------------------------------------------------------------------------
    public override object Clone()
    {
      // Goes through the copy constructor, so the base dimensions and the three added ones are
      // carried over.
      return new Z3_Profile(this);
    }
  }
}
