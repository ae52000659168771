/*
 * Models an I-shaped cross-section whose top and bottom flanges can differ in width and thickness
 * and can each be shifted sideways, and turns those sizes into geometry for 3D machining. The
 * inherited height, bottom width, web thickness and top flange thickness combine with the fields
 * declared here. Together they answer thickness and width queries, draw the closed section outline
 * in the YZ plane and build per-plane 2D-to-3D transformations. They also build extruded box
 * solids that bound where web and flange toolings may be placed along a part of a given length.
 * Every tooling method spans X from edgeGap to length - edgeGap and keeps its boxes off the flange
 * edges by max(edgeGap, wsGap).
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base.Enums;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Solids;


namespace ValvoNia.Cad.Cam3D.BaseData
{
  /// <summary>
  /// Extends the inherited profile with a separate top width, a bottom flange thickness and
  /// per-flange sideways offsets; the inherited e acts as the top flange thickness and b as the
  /// bottom width throughout this class.
  /// </summary>
  public class I3_Profile : I_Profile
  {
    #region fields
    /// <summary>
    /// Top flange width: returned by GetTopWidth and halved for the top flange edges in the outline
    /// and the top tooling boxes.
    /// </summary>
    protected double c;
    /// <summary>
    /// Bottom flange thickness: returned for BottomFlange in GetThickness and subtracted from the
    /// height for the underside of the web opening.
    /// </summary>
    protected double e1;
    /// <summary>
    /// Shifts the whole bottom flange along +Z in the outline, in the bottom flange transformation
    /// origin and in the bottom tooling boxes.
    /// </summary>
    protected double b1;
    /// <summary>
    /// Shifts the whole top flange along -Z in the outline, in the top flange transformation origin
    /// and in the top tooling boxes.
    /// </summary>
    protected double c1;
    /// <summary>
    /// Set from the ninth constructor value and copied by the copy constructor; no geometry method
    /// in this class reads it.
    /// </summary>
    protected double prc;
    /// <summary>
    /// Set from the tenth constructor value and copied by the copy constructor, like prc.
    /// </summary>
    protected double prc1;
    #endregion

    #region properties
    public double C
    {
      get { return c; }
      set { c = value; }
    }

    public double E1
    {
      get { return e1; }
      set { e1 = value; }
    }

    public double B1
    {
      get { return b1; }
      set { b1 = value; }
    }

    public double C1
    {
      get { return c1; }
      set { c1 = value; }
    }

    public double PRC
    {
      get { return prc; }
      set { prc = value; }
    }

    public double PRC1
    {
      get { return prc1; }
      set { prc1 = value; }
    }
    #endregion

    #region constructors
    /// <summary>
    /// Marks the section as the I3 subtype and zeroes the extra sizes, so a default instance has a
    /// zero-width top flange and no flange offsets.
    /// </summary>
    public I3_Profile() : base()
    {
      subType = SectionSubType.I3;
      c = 0;
      e1 = 0;
      b1 = 0; c1 = 0;
      prc = 0; prc1 = 0;
    }

    /// <summary>
    /// Runs the default constructor first, so a null or empty array leaves every extra size at zero
    /// and keeps the I3 subtype.
    /// </summary>
    public I3_Profile(params double[] values) : this()
    {
      if (values != null)
      {
        // Values map in order to h, b, a, e, c, e1, b1, c1, prc, prc1. Positions past the end take
        // the literal fallback beside them. For example, {200, 100, 10} sets h=200, b=100, a=10
        // and then gives e=3.0, c=4.0, e1=5.0, b1=6.0, c1=7.0, prc=0 and prc1=0.
        if (values.Length > 0)
        {
          h = values.Length > 0 ? values[0] : 0.0;
          b = values.Length > 1 ? values[1] : 1.0;
          a = values.Length > 2 ? values[2] : 2.0;
          e = values.Length > 3 ? values[3] : 3.0;
          c = values.Length > 4 ? values[4] : 4.0;
          e1 = values.Length > 5 ? values[5] : 5.0;
          b1 = values.Length > 6 ? values[6] : 6.0;
          c1 = values.Length > 7 ? values[7] : 7.0;
          prc = values.Length > 8 ? values[8] : 0.0;
          prc1 = values.Length > 9 ? values[9] : 0.0;
        }
      }
    }

    /// <summary>
    /// Passes clone to the base copy constructor and then copies the six extra sizes through their
    /// properties.
    /// </summary>
    public I3_Profile(I3_Profile clone) : base(clone)
    {
      c = clone.C;
      e1 = clone.E1;
      b1 = clone.B1;
      c1 = clone.C1;
      prc = clone.PRC;
      prc1 = clone.PRC1;
    }

    #endregion

    #region public methods
    /// <summary>
    /// Get the minimum flange thickness.
    /// </summary>
    public override double GetMinFlangeThickness(bool removeRadius)
    {
      // Compares the top thickness e with the bottom thickness e1; when they are equal, e is
      // returned, which has the same value.
      return (e < e1) ? e : e1;
    }

    /// <summary>
    /// Picks the larger of the two flange thicknesses; with e=15 and e1=12 it returns 15.
    /// </summary>
    public override double GetMaxFlangeThickness(bool includeRadius)
    {
      return (e > e1) ? e : e1;
    }

    /// <summary>
    /// Chooses the thickness by plane: e1 for the bottom flange, e for the top flange and the web
    /// thickness for either web face. Any other plane falls through the switch and returns 0.0.
    /// </summary>
    public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
    {
      double result = 0.0;

      switch (plane)
      {
        case PartPlane.BottomFlange:
          result = e1;
          break;
        case PartPlane.TopFlange:
          result = e;
          break;
        case PartPlane.FrontWeb:
        case PartPlane.BackWeb:
          result = GetWebThickness(false);
          break;
      }

      return result;
    }

    /// <summary>
    /// Returns the inherited e whatever removeRadius is, because this section is drawn without root
    /// fillets.
    /// </summary>
    public override double GetTopFlangeThickness(bool removeRadius)
    {
      double result = 0;

      {
        result = e;
      }

      return result;
    }

    /// <summary>
    /// Returns e1 whatever removeRadius is; the bottom tooling boxes use it as their extrusion
    /// depth.
    /// </summary>
    public override double GetBottomFlangeThickness(bool removeRadius)
    {
      double result = 0;

        result = e1;

      return result;
    }

    /// <summary>
    /// Overall width is the larger flange width; with b=100 and c=80 it returns 100, and it returns
    /// b when the two are equal.
    /// </summary>
    public override double GetWidth()
    {
      return (b < c) ? c : b;
    }

    public override double GetBottomWidth()
    {
      return b;
    }

    public override double GetTopWidth()
    {
      return c;
    }


    /// <summary>
    /// Gives false for anything that is not an I3_Profile, including null, since the is-test fails.
    /// </summary>
    public override bool IsEqual(Profile otherProfile, double precision = 1e-4)
    {
      if (otherProfile is I3_Profile)
      {
        I3_Profile iProfile = (I3_Profile)otherProfile;

        // The inherited sizes must match first, then c, b1, c1 and e1 are compared. A difference
        // equal to or larger than precision fails. For example, with the default 1e-4, c values of
        // 80.00005 and 80.0 still count as equal.
        if (!base.IsEqual(iProfile, precision))
          return false;

        if (System.Math.Abs(c - iProfile.C) >= precision)
          return false;
        if (System.Math.Abs(b1 - iProfile.B1) >= precision)
          return false;
        if (System.Math.Abs(c1 - iProfile.C1) >= precision)
          return false;
        if (System.Math.Abs(e1 - iProfile.E1) >= precision)
          return false;
        return true;
      }

      return false;
    }
        
    /// <summary>
    /// Builds the T profile from height, bottom width, web thickness and the bottom flange
    /// thickness e1, so it reflects the bottom flange rather than the top one.
    /// </summary>
    public override T_Profile GetEquivalentTProfile()
    {
      return new T1_Profile(new double[] { h, b, a, e1 });
    }


    /// <summary>
    /// Points are (x, y, z) with x always 0, so the outline lies in the YZ plane, with Y as height
    /// and Z as width, centred on the origin.
    /// </summary>
    protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-6)
    {
      Face3D contour = new Face3D();
      List<ICurve3D> segments = new List<ICurve3D>();

      // Each size is passed through the library rounding at 1e-6 before use, so all segment ends
      // are built from the same rounded values and the loop's shared corners coincide.
      double halfHeight = ValvoNia.Base.Tools.Math.Round(this.H / 2.0, 1e-6, false);
      double halfWidth = ValvoNia.Base.Tools.Math.Round(this.B / 2.0, 1e-6, false);
      double halfTopWidth = ValvoNia.Base.Tools.Math.Round(this.C / 2.0, 1e-6, false);
      double halfWebThickness = ValvoNia.Base.Tools.Math.Round(this.A / 2.0, 1e-6, false);
      double topFlangeThickness = ValvoNia.Base.Tools.Math.Round(this.E, 1e-6, false);
      double bottomFlangeThickness = ValvoNia.Base.Tools.Math.Round(this.E1, 1e-6, false);
      double bottomFlangeRootRadius = ValvoNia.Base.Tools.Math.Round(this.B1, 1e-6, false);
      double topFlangeRootRadius = ValvoNia.Base.Tools.Math.Round(this.C1, 1e-6, false);

      // bottom flange
      if (halfWidth > 0)
      {
        // The loop starts at the bottom-left corner (y=-halfHeight, z=-halfWidth+B1) and runs up
        // the left flange edge and inward to the web. It then goes up the web, around the top
        // flange and down the web. Finally it goes out along the bottom flange and back along the
        // bottom face to the start point. Example: H=200, B=100, E1=12, B1=0 gives a bottom flange
        // from y=-100 to -88 and z=-50 to 50.
        segments.Add(new Segment3D(0.0, -halfHeight, -halfWidth + bottomFlangeRootRadius, 0.0, -halfHeight + bottomFlangeThickness, -halfWidth + bottomFlangeRootRadius));
        segments.Add(new Segment3D(0.0, -halfHeight + bottomFlangeThickness, -halfWidth + bottomFlangeRootRadius, 0.0, -halfHeight + bottomFlangeThickness, -halfWebThickness));
      }
      // Left web face, from the top of the bottom flange up to the underside of the top flange. It
      // is always emitted, so a zero-width section still yields the web rectangle.
      segments.Add(new Segment3D(0.0, -halfHeight + bottomFlangeThickness, -halfWebThickness, 0.0, halfHeight - topFlangeThickness, -halfWebThickness));
      // top flange
      if (halfTopWidth > 0)
      {
        // The top flange is centred at z=-C1 rather than 0. For example, C=80 and C1=5 put its
        // edges at z=-45 and z=35, the same shift the top tooling boxes use.
        segments.Add(new Segment3D(0.0, halfHeight - topFlangeThickness, -halfWebThickness, 0.0, halfHeight - topFlangeThickness, -halfTopWidth - topFlangeRootRadius));
        segments.Add(new Segment3D(0.0, halfHeight - topFlangeThickness, -halfTopWidth - topFlangeRootRadius,
                                   0.0, halfHeight, -halfTopWidth - topFlangeRootRadius));
        segments.Add(new Segment3D(0.0, halfHeight, -halfTopWidth - topFlangeRootRadius, 0.0, halfHeight, halfTopWidth - topFlangeRootRadius));
        segments.Add(new Segment3D(0.0, halfHeight, halfTopWidth - topFlangeRootRadius, 0.0, halfHeight - topFlangeThickness, halfTopWidth - topFlangeRootRadius));
        segments.Add(new Segment3D(0.0, halfHeight - topFlangeThickness, halfTopWidth - topFlangeRootRadius, 0.0, halfHeight - topFlangeThickness, halfWebThickness));
      }
      else
      {
        // Without a top flange, this segment closes the web straight across its top at
        // y=halfHeight-E so that the loop stays continuous.
        segments.Add(new Segment3D(0.0, halfHeight - topFlangeThickness, -halfWebThickness, 0.0, halfHeight - topFlangeThickness, halfWebThickness));
      }
      segments.Add(new Segment3D(0.0, halfHeight - topFlangeThickness, halfWebThickness, 0.0, -halfHeight + bottomFlangeThickness, halfWebThickness));
      if (halfWidth > 0)
      {
        // The bottom flange runs out to z=halfWidth+B1, so B1 moves both of its edges in +Z,
        // mirroring the top flange's -C1 shift in the opposite direction.
        segments.Add(new Segment3D(0.0, -halfHeight + bottomFlangeThickness, halfWebThickness, 0.0, -halfHeight + bottomFlangeThickness, halfWidth + bottomFlangeRootRadius));
        segments.Add(new Segment3D(0.0, -halfHeight + bottomFlangeThickness, halfWidth + bottomFlangeRootRadius, 0.0, -halfHeight, halfWidth + bottomFlangeRootRadius));
        // This final bottom-face segment returns to the loop's first point, closing the outline.
        segments.Add(new Segment3D(0.0, -halfHeight, halfWidth + bottomFlangeRootRadius, 0.0, -halfHeight, -halfWidth + bottomFlangeRootRadius));
      }
      else
      {
        // Without a bottom flange, this segment closes the web across its bottom at
        // y=-halfHeight+E1 and ends at the first web point, which then starts the loop.
        segments.Add(new Segment3D(0.0, -halfHeight + bottomFlangeThickness, halfWebThickness, 0.0, -halfHeight + bottomFlangeThickness, -halfWebThickness));
      }
      // Rounds the finished path's coordinates to the caller's precision, which defaults to a
      // finer step than the 1e-6 used for the sizes above.
      contour.Outline = new Path3D(segments);
      contour.Outline.Round(precision);
      return contour;
    }

    /// <summary>
    /// Get the profile transformation 2D based on the plane. When you use this transformation you will be able to 
    /// translate 2D features of your part (for example: sinusoidal flanges) into the 3D part.
    /// </summary>
    public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0.0, double width = 0.0)
    {
      // Local X is world X (along the part length) for all four supported planes, and only the
      // origin and local Y differ by plane. Any other plane skips the block and yields null.
      double halfWebThickness = 0.0;
      Point3D origin = null;
      Vector3D vAxisX = null, vAxisY = null;

      if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb ||
          plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
      {
        double halfHeight = GetHeight() / 2.0;

        switch (plane)
        {
          case PartPlane.FrontWeb:
            halfWebThickness = GetWebThickness(false) / 2.0;
            // Front web origin sits at the bottom of the section on the +Z web face, with local Y
            // running up the height.
            origin = new Point3D(0.0, -halfHeight, halfWebThickness);
            vAxisY = Vector3D.AxisY;
            break;
          case PartPlane.TopFlange:
            // The origin is the top flange edge at Z = C/2 - C1, with local Y pointing along -Z
            // across the flange. This origin uses -C1, matching the shift used by the contour and
            // the top tooling solids.
            origin = new Point3D(0.0, halfHeight, (this.C / 2.0) - this.C1);
            vAxisY = Vector3D.NegativeAxisZ;
            break;
          case PartPlane.BottomFlange:
            // Bottom flange origin sits on the bottom face at its left edge shifted by +B1, with
            // local Y running across the flange toward +Z, opposite to the top flange.
            origin = new Point3D(0.0, -halfHeight, (-this.B / 2.0) + this.B1);
            vAxisY = Vector3D.AxisZ;
            break;
          case PartPlane.BackWeb:
            halfWebThickness = GetWebThickness(false) / 2.0;
            // Back web origin sits at the top of the section on the -Z web face, with local Y
            // running down, so 2D features on the back web are laid out mirrored in height from
            // the front web.
            origin = new Point3D(0.0, halfHeight, -halfWebThickness);
            vAxisY = Vector3D.NegativeAxisY;
            break;
        }

        vAxisX = Vector3D.AxisX;

        if ((origin != null) && (vAxisX != null) && (vAxisY != null))
        {
          // Builds the plane's coordinate system from origin, X and Y and returns the mapping from
          // the XY plane's system into it.
          CoordinateSystem3D cs = new CoordinateSystem3D(origin, vAxisX, vAxisY);
          return PlanarSurface.XY.CS.ToAnotherCS(cs);
        }
      }
      return (null);
    }

    public override Profile_Category GetProfileCategory()
    {
      return (Profile_Category.P);
    }


    /// <summary>
    /// Builds a single box on the +Z web face (z=a/2) and extrudes it by the web thickness toward
    /// -Z, so it fills the web between the flanges.
    /// </summary>
    protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0,
      double precision = 1e-6, List<PartBreak> breaks = null)
    {
      List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
      toolingSolid.ToolingType = ToolingSolidType.All;

      ExtrudedSolid box = new ExtrudedSolid();
      box.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
      box.Extrusion.Round(precision);

      // The gap from each flange is the flange thickness plus edgeGap, unless wsGap is larger. For
      // example, e=15, edgeGap=2 and wsGap=10 give 17, so the box top sits at h/2-17; with
      // wsGap=20 it would sit at h/2-20.
      double minPosTopFlange = System.Math.Max(edgeGap + this.e, wsGap);
      double minPosBottomFlange = System.Math.Max(edgeGap + this.e1, wsGap);

      Path3D p3d = new Path3D();
      // The four segments run clockwise in X and Y at a fixed Z: along the top edge, down the far
      // end, back along the bottom and up the near end, closing at the start point.
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - minPosTopFlange, this.a / 2.0, length - edgeGap, this.h / 2.0 - minPosTopFlange, this.a / 2.0));
      p3d.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - minPosTopFlange, this.a / 2.0, length - edgeGap, -this.h / 2.0 + minPosBottomFlange, this.a / 2.0));
      p3d.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + minPosBottomFlange, this.a / 2.0, 0.0 + edgeGap, -this.h / 2.0 + minPosBottomFlange, this.a / 2.0));
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + minPosBottomFlange, this.a / 2.0, 0.0 + edgeGap, this.h / 2.0 - minPosTopFlange, this.a / 2.0));
      p3d.Round(precision);

      box.Face = new Face3D(p3d);
      toolingSolid.Solid = box;
      toolingSolids.Add(toolingSolid);

      return toolingSolids;
    }

    /// <summary>
    /// Mirrors the front web box: its face lies on the -Z web face (z=-a/2) and it extrudes toward
    /// +Z by the web thickness, using the same flange gaps.
    /// </summary>
    protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0,
      double precision = 1e-6, List<PartBreak> breaks = null)
    {
      List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
      toolingSolid.ToolingType = ToolingSolidType.All;

      ExtrudedSolid box = new ExtrudedSolid();
      box.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
      box.Extrusion.Round(precision);

      double minPosTopFlange = System.Math.Max(edgeGap + this.e, wsGap);
      double minPosBottomFlange = System.Math.Max(edgeGap + this.e1, wsGap);

      Path3D p3d = new Path3D();
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - minPosTopFlange, -this.a / 2.0, length - edgeGap, this.h / 2.0 - minPosTopFlange, -this.a / 2.0));
      p3d.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - minPosTopFlange, -this.a / 2.0, length - edgeGap, -this.h / 2.0 + minPosBottomFlange, -this.a / 2.0));
      p3d.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + minPosBottomFlange, -this.a / 2.0, 0.0 + edgeGap, -this.h / 2.0 + minPosBottomFlange, -this.a / 2.0));
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + minPosBottomFlange, -this.a / 2.0, 0.0 + edgeGap, this.h / 2.0 - minPosTopFlange, -this.a / 2.0));
      p3d.Round(precision);

      box.Face = new Face3D(p3d);
      toolingSolid.Solid = box;
      toolingSolids.Add(toolingSolid);

      return toolingSolids;
    }

    /// <summary>
    /// Covers the whole top flange width minus minPos on each side. The face lies on the top
    /// surface y=h/2 and extrudes downward by e. For example, c=80, c1=5 and minPos=3 give z from
    /// -42 to 32.
    /// </summary>
    protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0,
      double precision = 1e-6, List<PartBreak> breaks = null)
    {
      List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
      toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;

      ExtrudedSolid box = new ExtrudedSolid();
      box.Extrusion = new Vector3D(0, -this.GetTopFlangeThickness(false), 0);
      box.Extrusion.Round(precision);

      // Flange edges keep the larger of edgeGap and wsGap; the flange thickness plays no part in
      // this clearance, unlike the web boxes.
      double minPos = System.Math.Max(edgeGap, wsGap);

      Path3D p3d = new Path3D();
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0, -this.c / 2.0 - this.c1 + minPos, length - edgeGap, this.h / 2.0, -this.c / 2.0 - this.c1 + minPos));
      p3d.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0, -this.c / 2.0 - this.c1 + minPos, length - edgeGap, this.h / 2.0, this.c / 2.0 - this.c1 - minPos));
      p3d.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0, this.c / 2.0 - this.c1 - minPos, 0.0 + edgeGap, this.h / 2.0, this.c / 2.0 - this.c1 - minPos));
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0, this.c / 2.0 - this.c1 - minPos, 0.0 + edgeGap, this.h / 2.0, -this.c / 2.0 - this.c1 + minPos));
      p3d.Round(precision);

      box.Face = new Face3D(p3d);
      toolingSolid.Solid = box;
      toolingSolids.Add(toolingSolid);

      return toolingSolids;
    }

    /// <summary>
    /// Same as the top surface box but on the bottom face y=-h/2, extruded upward by e1 and
    /// spanning z from -b/2+b1+minPos to b/2+b1-minPos.
    /// </summary>
    protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0,
      double precision = 1e-6, List<PartBreak> breaks = null)
    {
      List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
      toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;

      ExtrudedSolid box = new ExtrudedSolid();
      box.Extrusion = new Vector3D(0, this.GetBottomFlangeThickness(false), 0);
      box.Extrusion.Round(precision);

      double minPos = System.Math.Max(edgeGap, wsGap);

      Path3D p3d = new Path3D();
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0, -this.b / 2.0 + this.b1 + minPos, length - edgeGap, -this.h / 2.0, -this.b / 2.0 + this.b1 + minPos));
      p3d.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0, -this.b / 2.0 + this.b1 + minPos, length - edgeGap, -this.h / 2.0, this.b / 2.0 + this.b1 - minPos));
      p3d.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0, this.b / 2.0 + this.b1 - minPos, 0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 + this.b1 - minPos));
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 + this.b1 - minPos, 0.0 + edgeGap, -this.h / 2.0, -this.b / 2.0 + this.b1 + minPos));
      p3d.Round(precision);

      box.Face = new Face3D(p3d);
      toolingSolid.Solid = box;
      toolingSolids.Add(toolingSolid);

      return toolingSolids;
    }

    /// <summary>
    /// Produces two boxes, one on each side of the web, so through-cuts never enter the web. The
    /// outer edge keeps minPos from the flange edge, while the web side keeps only edgeGap from the
    /// web face.
    /// </summary>
    protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0,
      double precision = 1e-6, List<PartBreak> breaks = null)
    {
      List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
      toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;

      ExtrudedSolid box = new ExtrudedSolid();
      box.Extrusion = new Vector3D(0, -this.GetTopFlangeThickness(false), 0);
      box.Extrusion.Round(precision);

      double minPos = System.Math.Max(edgeGap, wsGap);

      Path3D p3d = new Path3D();
      // Left box: z from -c/2-c1+minPos to -a/2-edgeGap. For example, c=80, c1=5, minPos=3, a=10
      // and edgeGap=2 give z from -42 to -7.
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0, -this.c / 2.0 - this.c1 + minPos, length - edgeGap, this.h / 2.0, -this.c / 2.0 - this.c1 + minPos));
      p3d.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0, -this.c / 2.0 - this.c1 + minPos, length - edgeGap, this.h / 2.0, -this.a / 2.0 - edgeGap));
      p3d.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0, -this.a / 2.0 - edgeGap, 0.0 + edgeGap, this.h / 2.0, -this.a / 2.0 - edgeGap));
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0, -this.a / 2.0 - edgeGap, 0.0 + edgeGap, this.h / 2.0, -this.c / 2.0 - this.c1 + minPos));
      p3d.Round(precision);

      box.Face = new Face3D(p3d);
      toolingSolid.Solid = box;
      toolingSolids.Add(toolingSolid);



      ToolingSolid toolingSolid2 = new ToolingSolid(PartPlane.TopFlange);
      toolingSolid2.ToolingType = ToolingSolidType.ThroughTooling;

      ExtrudedSolid box2 = new ExtrudedSolid();
      box2.Extrusion = new Vector3D(0, -this.GetTopFlangeThickness(false), 0);
      box2.Extrusion.Round(precision);

      Path3D p3d2 = new Path3D();
      // Right box: z from a/2+edgeGap to c/2-c1-minPos. With the same numbers it spans z from 7 to
      // 32, so c1 makes the two boxes unequal in width.
      p3d2.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0, this.c / 2.0 - this.c1 - minPos, length - edgeGap, this.h / 2.0, this.c / 2.0 - this.c1 - minPos));
      p3d2.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0, this.c / 2.0 - this.c1 - minPos, length - edgeGap, this.h / 2.0, this.a / 2.0 + edgeGap));
      p3d2.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0, this.a / 2.0 + edgeGap, 0.0 + edgeGap, this.h / 2.0, this.a / 2.0 + edgeGap));
      p3d2.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0, this.a / 2.0 + edgeGap, 0.0 + edgeGap, this.h / 2.0, this.c / 2.0 - this.c1 - minPos));
      p3d2.Round(precision);

      box2.Face = new Face3D(p3d2);
      toolingSolid2.Solid = box2;
      toolingSolids.Add(toolingSolid2);


      return toolingSolids;
    }

    /// <summary>
    /// Bottom flange counterpart of the top through boxes: the faces lie at y=-h/2 and extrude
    /// upward by e1, and the flange edges are shifted by +b1 instead of -c1.
    /// </summary>
    protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0,
      double precision = 1e-6, List<PartBreak> breaks = null)
    {
      List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
      toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;

      ExtrudedSolid box = new ExtrudedSolid();
      box.Extrusion = new Vector3D(0, this.GetBottomFlangeThickness(false), 0);
      box.Extrusion.Round(precision);

      double minPos = System.Math.Max(edgeGap, wsGap);

      Path3D p3d = new Path3D();
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0, -this.b / 2.0 + this.b1 + minPos, length - edgeGap, -this.h / 2.0, -this.b / 2.0 + this.b1 + minPos));
      p3d.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0, -this.b / 2.0 + this.b1 + minPos, length - edgeGap, -this.h / 2.0, -this.a / 2.0 - edgeGap));
      p3d.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0, -this.a / 2.0 - edgeGap, 0.0 + edgeGap, -this.h / 2.0, -this.a / 2.0 - edgeGap));
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0, -this.a / 2.0 - edgeGap, 0.0 + edgeGap, -this.h / 2.0, -this.b / 2.0 + this.b1 + minPos));
      p3d.Round(precision);

      box.Face = new Face3D(p3d);
      toolingSolid.Solid = box;
      toolingSolids.Add(toolingSolid);



      ToolingSolid toolingSolid2 = new ToolingSolid(PartPlane.BottomFlange);
      toolingSolid2.ToolingType = ToolingSolidType.ThroughTooling;

      ExtrudedSolid box2 = new ExtrudedSolid();
      box2.Extrusion = new Vector3D(0, this.GetBottomFlangeThickness(false), 0);
      box2.Extrusion.Round(precision);

      Path3D p3d2 = new Path3D();
      // Right box: z from a/2+edgeGap to b/2+b1-minPos. The left box above ends at -a/2-edgeGap,
      // leaving the web strip between them uncovered.
      p3d2.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0,  this.b / 2.0 + this.b1 - minPos, length - edgeGap, -this.h / 2.0, this.b / 2.0 + this.b1 - minPos));
      p3d2.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0, this.b / 2.0 + this.b1 - minPos, length - edgeGap, -this.h / 2.0, this.a / 2.0 + edgeGap));
      p3d2.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0, this.a / 2.0 + edgeGap, 0.0 + edgeGap, -this.h / 2.0, this.a / 2.0 + edgeGap));
      p3d2.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0, this.a / 2.0 + edgeGap, 0.0 + edgeGap, -this.h / 2.0, this.b / 2.0 + this.b1 - minPos));
      p3d2.Round(precision);

      box2.Face = new Face3D(p3d2);
      toolingSolid2.Solid = box2;
      toolingSolids.Add(toolingSolid2);

      return toolingSolids;
    }

    /// <summary>
    /// The same two web-flanking boxes as the top through tooling, but drawn on the flange
    /// underside y=h/2-e and extruded upward by e, so they fill the same flange volume from inside
    /// the section.
    /// </summary>
    protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0,
      double precision = 1e-6, List<PartBreak> breaks = null)
    {
      List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalTopFlange);
      toolingSolid.ToolingType = ToolingSolidType.All;

      ExtrudedSolid box = new ExtrudedSolid();
      box.Extrusion = new Vector3D(0, this.GetTopFlangeThickness(false), 0);
      box.Extrusion.Round(precision);

      double minPos = System.Math.Max(edgeGap, wsGap);
      
      Path3D p3d = new Path3D();
      // Left box spans z from -c/2-c1+minPos to -a/2-edgeGap at the underside height.
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e, -this.c / 2.0 - this.c1 + minPos, length - edgeGap, this.h / 2.0 - this.e, -this.c / 2.0 - this.c1 + minPos));
      p3d.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e, -this.c / 2.0 - this.c1 + minPos, length - edgeGap, this.h / 2.0 - this.e, -this.a / 2.0 - edgeGap));
      p3d.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e, -this.a / 2.0 - edgeGap, 0.0 + edgeGap, this.h / 2.0 - this.e, -this.a / 2.0 - edgeGap));
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e, -this.a / 2.0 - edgeGap, 0.0 + edgeGap, this.h / 2.0 - this.e, -this.c / 2.0 - this.c1 + minPos));
      p3d.Round(precision);

      box.Face = new Face3D(p3d);
      toolingSolid.Solid = box;
      toolingSolids.Add(toolingSolid);


      ToolingSolid toolingSolid2 = new ToolingSolid(PartPlane.InternalTopFlange);
      toolingSolid2.ToolingType = ToolingSolidType.All;

      ExtrudedSolid box2 = new ExtrudedSolid();
      box2.Extrusion = new Vector3D(0, this.GetTopFlangeThickness(false), 0);
      box2.Extrusion.Round(precision);

      Path3D p3d2 = new Path3D();
      // Right box spans z from a/2+edgeGap to c/2-c1-minPos at the underside height.
      p3d2.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e, this.c / 2.0 - this.c1 - minPos, length - edgeGap, this.h / 2.0 - this.e, this.c / 2.0 - this.c1 - minPos));
      p3d2.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e, this.c / 2.0 - this.c1 - minPos, length - edgeGap, this.h / 2.0 - this.e, this.a / 2.0 + edgeGap));
      p3d2.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e, this.a / 2.0 + edgeGap, 0.0 + edgeGap, this.h / 2.0 - this.e, this.a / 2.0 + edgeGap));
      p3d2.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e, this.a / 2.0 + edgeGap, 0.0 + edgeGap, this.h / 2.0 - this.e, this.c / 2.0 - this.c1 - minPos));
      p3d2.Round(precision);

      box2.Face = new Face3D(p3d2);
      toolingSolid2.Solid = box2;
      toolingSolids.Add(toolingSolid2);

      return toolingSolids;
    }

    /// <summary>
    /// Bottom counterpart: the faces lie on the flange's upper side y=-h/2+e1 and extrude downward
    /// by e1, with the flange edges shifted by +b1.
    /// </summary>
    protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0.0, double wsGap = 0.0,
      double precision = 1e-6, List<PartBreak> breaks = null)
    {
      List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

      ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalBottomFlange);
      toolingSolid.ToolingType = ToolingSolidType.All;

      ExtrudedSolid box = new ExtrudedSolid();
      box.Extrusion = new Vector3D(0, -this.GetBottomFlangeThickness(false), 0);
      box.Extrusion.Round(precision);

      double minPos = System.Math.Max(edgeGap, wsGap);

      Path3D p3d = new Path3D();
      // Left box spans z from -b/2+b1+minPos to -a/2-edgeGap; for example, b=100, b1=0, minPos=3,
      // a=10 and edgeGap=2 give -47 to -7.
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e1, -this.b / 2.0 + this.b1 + minPos, length - edgeGap, -this.h / 2.0 + this.e1, -this.b / 2.0 + this.b1 + minPos));
      p3d.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e1, -this.b / 2.0 + this.b1 + minPos, length - edgeGap, -this.h / 2.0 + this.e1, -this.a / 2.0 - edgeGap));
      p3d.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e1, -this.a / 2.0 - edgeGap, 0.0 + edgeGap, -this.h / 2.0 + this.e1, -this.a / 2.0 - edgeGap));
      p3d.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e1, -this.a / 2.0 - edgeGap, 0.0 + edgeGap, -this.h / 2.0 + this.e1, -this.b / 2.0 + this.b1 + minPos));
      p3d.Round(precision);

      box.Face = new Face3D(p3d);
      toolingSolid.Solid = box;
      toolingSolids.Add(toolingSolid);


      ToolingSolid toolingSolid2 = new ToolingSolid(PartPlane.InternalBottomFlange);
      toolingSolid2.ToolingType = ToolingSolidType.All;

      ExtrudedSolid box2 = new ExtrudedSolid();
      box2.Extrusion = new Vector3D(0, -this.GetBottomFlangeThickness(false), 0);
      box2.Extrusion.Round(precision);

      Path3D p3d2 = new Path3D();
      // Right box spans z from a/2+edgeGap to b/2+b1-minPos, which is 7 to 47 with the same
      // numbers.
      p3d2.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e1, this.b / 2.0 + this.b1 - minPos, length - edgeGap, -this.h / 2.0 + this.e1, this.b / 2.0 + this.b1 - minPos));
      p3d2.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e1, this.b / 2.0 + this.b1 - minPos, length - edgeGap, -this.h / 2.0 + this.e1, this.a / 2.0 + edgeGap));
      p3d2.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e1, this.a / 2.0 + edgeGap, 0.0 + edgeGap, -this.h / 2.0 + this.e1, this.a / 2.0 + edgeGap));
      p3d2.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e1, this.a / 2.0 + edgeGap, 0.0 + edgeGap, -this.h / 2.0 + this.e1, this.b / 2.0 + this.b1 - minPos));
      p3d2.Round(precision);

      box2.Face = new Face3D(p3d2);
      toolingSolid2.Solid = box2;
      toolingSolids.Add(toolingSolid2);

      return toolingSolids;
    }

  /// <summary>
  /// Returns a new instance built by the copy constructor, so the extra sizes are carried over
  /// along with whatever the base copy constructor sets.
  /// </summary>
  public override object Clone()
    {
      return new I3_Profile(this);
    }
    #endregion
  }
}
