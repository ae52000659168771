/*
 * Models a hole option (countersink, counterbore, tapping or deburring) that belongs to a part
 * hole, and turns its settings into geometry derived from that hole's geometry. The option is a
 * list item whose parent is the hole, and the part and profile are reached through that hole.
 * GetGeometries builds a circular face at the hole face's midpoint and extrudes it along the hole.
 * GetSolids turns that face into render solids tagged as tooling. GetGeometries3D builds cone,
 * cylinder and spring models from the hole's ExtrudedFace. A Back side starts the geometry at the
 * far end of the hole and reverses its direction, and ApplyTransformation flips the side when a
 * symmetry changes the hole's plane.
 */
namespace ValvoNia.Cad.Cam3D.Toolings
{
  using ValvoNia.Cad;
  using ValvoNia.Cad.Cam3D;
  using ValvoNia.Cad.Cam3D.BaseData;
  using ValvoNia.Cad.Cam3D.ProfileItems;
  using ValvoNia.Cad.Cam3D.ProjectStructure;
  using ValvoNia.Cad.Geometry;
  using ValvoNia.Cad.Geometry.Geometry3D;
  using ValvoNia.Cad.Geometry.Modeling;
  using ValvoNia.Cad.Geometry.Model;
  using Jalvavel.Graphics;
  using Jalvavel.Graphics.GraphicsData;
  using Jalvavel.Graphics.Solids;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Drawing;

  /// <summary>
  /// The debugger shows the id, the item type, the child count and the main option settings.
  /// </summary>
  [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, Side={this.side}, Diameter={this.diameter}, Depth={this.depth}]")]
  public class PartHoleOption : Cam3DList<ICam3DItem>
  {
    private PartHoleOptionType type;
    /// <summary>
    /// Full diameter of the option. GetGeometries and GetGeometries3D build nothing unless it is
    /// greater than zero.
    /// </summary>
    private double diameter;
    private double depth;
    /// <summary>
    /// Used as the tapping pitch in GetGeometries3D, with a lower bound of 2.2 applied there.
    /// </summary>
    private double step;
    /// <summary>
    /// Height of the extra cone under a counterbore; no cone is built unless it is greater than
    /// zero.
    /// </summary>
    private double coneDepth;
    /// <summary>
    /// Front builds from the hole face's midpoint along the hole's extrusion. Back shifts the start
    /// by the whole extrusion and points the other way.
    /// </summary>
    private PartHoleOptionSide side;
    /// <summary>
    /// DoNotMachine makes the generated solids virtual through ElementData.IsVirtual.
    /// </summary>
    private ToolingStatus status;
    private double preholeDiameter;

    public PartHoleOptionType Type { get => this.type; set => this.type = value; }
    public double Diameter { get => this.diameter; set => this.diameter = value; }
    public double Depth { get => this.depth; set => this.depth = value; }
    public double Step { get => this.step; set => this.step = value; }
    public double ConeDepth { get => this.coneDepth; set => this.coneDepth = value; }
    public PartHoleOptionSide Side { get => this.side; set => this.side = value; }
    public ToolingStatus Status { get => this.status; set => this.status = value; }
    public double PreHoleDiameter { get => this.preholeDiameter; set => this.preholeDiameter = value; }

    /// <summary>
    /// Starts with type Unknown and diameter 0. The geometry builders skip such an option until
    /// both are set.
    /// </summary>
    public PartHoleOption() : base(Cad.Cam3D.ItemType.PartHoleOption)
    {
      this.type = PartHoleOptionType.Unknown;
      this.depth = 0.0;
      this.diameter = 0.0;
      this.side = PartHoleOptionSide.Front;
      this.step = 0.0;
      this.coneDepth = 0.0;
      this.status = ToolingStatus.Normal;
      this.preholeDiameter = 0.0;
    }

    public PartHoleOption(PartHoleOptionType type) : this()
    {
      this.type = type;
    }

    /// <summary>
    /// Copies every option setting from the source; the base constructor receives the same source.
    /// </summary>
    public PartHoleOption(PartHoleOption clone) : base(clone)
    {
      this.type = clone.Type;
      this.diameter = clone.Diameter;
      this.depth = clone.Depth;
      this.step = clone.Step;
      this.coneDepth = clone.ConeDepth;
      this.side = clone.Side;
      this.status = clone.Status;
      this.preholeDiameter = clone.PreHoleDiameter;
    }

    public override object Clone()
    {
      return new PartHoleOption(this);
    }

    /// <summary>
    /// The parent is cast directly, so a parent that is not a PartHole throws InvalidCastException
    /// instead of returning null.
    /// </summary>
    public PartHole GetHole()
    {
      if (this.ItemObjectParent != null)
        return (PartHole) this.ItemObjectParent;
      return null;
    }

    /// <summary>
    /// Returns null when there is no parent hole or when the hole has no part.
    /// </summary>
    public Part GetPart()
    {
      PartHole hole = this.GetHole();
      if (hole != null)
        return hole.GetPart();
      return null;
    }

    /// <summary>
    /// Dispatches on deformed. Note that GetSolids passes its bool here, so this overload, not the
    /// one with a PartSolid3D, is the one it reaches.
    /// </summary>
    internal List<PartSolid3D> GetGeometries(double precision = 1E-06, bool deformed = false, PartSolid3D holeGeometry = null)
    {
      return !deformed ? this.GetGeometries(precision, holeGeometry) : this.GetDeformedGeometries(precision, holeGeometry);
    }

    internal List<PartSolid3D> GetGeometries(double precision = 1E-06, PartSolid3D holeGeometry = null)
    {
      List<PartSolid3D> partSolid3DList = new List<PartSolid3D>();
      Part part = this.GetPart();
      if (part != null)
      {
        Profile profile = part.GetProfileItem().GetProfile();
        // All four conditions must hold, otherwise the list comes back empty and the callers build
        // no solids.
        if (profile != null && profile.Type != SectionType.Unknown && (this.type != PartHoleOptionType.Unknown && this.diameter > 0.0))
        {
          // Callers that already have the hole geometry can pass it to avoid recomputing it.
          // Otherwise the first solid from the hole is used.
          if (holeGeometry == null)
          {
            List<PartSolid3D> solids = this.GetHole().Get3DGeometries(precision, (ProfileItem) null, false);
            if (solids != null && solids.Count > 0)
              holeGeometry = solids[0];
          }
          if (holeGeometry != null)
          {
            PartSolid3D partSolid3D = new PartSolid3D(GeometryType.HoleOption);
            partSolid3D.Id = this.id;
            // The hole face's midpoint and extrusion are cloned, so moving the center or flipping
            // the vector below leaves the hole's own solid untouched.
            Point3D center = (Point3D) holeGeometry.Solid.Face.Outline.MidPoint.Clone();
            Vector3D vector3D = ((Path3D) holeGeometry.Solid.Extrusion.Clone()).ToVector();
            // For Back, the start moves to the opposite end of the hole. For example, a midpoint
            // at z=0 with extrusion (0,0,20) becomes z=20, and the direction then flips to
            // (0,0,-20).
            if (this.side == PartHoleOptionSide.Back)
              center = center + (Point3D) vector3D;
            if (this.side == PartHoleOptionSide.Back)
              vector3D = vector3D * -1.0;
            Path3D path3D = new Path3D();
            // The circle lies in the hole's plane with radius diameter/2, for example 6.0 for a 12
            // mm countersink.
            path3D.Curves.Add((ICurve3D) new Circle3D(holeGeometry.Solid.Plane, center, this.diameter / 2.0));
            if (path3D != null && path3D.Curves.Count > 0)
            {
              path3D.Round(precision);
              partSolid3D.Solid.Face = new Face3D(path3D);
              // The extrusion keeps the full hole length. GetSolids rescales it to the option
              // depth where needed.
              partSolid3D.Solid.Extrusion = new Path3D((ICurve3D) (Segment3D) vector3D, true);
              partSolid3DList.Add(partSolid3D);
            }
          }
        }
      }
      return partSolid3DList;
    }

    internal List<PartSolid3D> GetDeformedGeometries(double precision = 1E-06, PartSolid3D holeGeometry = null)
    {
      return (List<PartSolid3D>) null;
    }

    internal bool HasSolidPrecision()
    {
      return false;
    }

    /// <summary>
    /// HasSolidPrecision returns false, so control goes straight to the protected GetSolids
    /// overload whatever precision is asked for.
    /// </summary>
    internal List<SolidData> GetSolids(PrecisionType precision = PrecisionType.None, bool deformed = false, PartSolid3D optionGeometry = null)
    {
      if (!this.HasSolidPrecision())
        return this.GetSolids(deformed, optionGeometry);
      switch (precision)
      {
        case PrecisionType.High:
          return this.GetRealSolids(deformed, optionGeometry);
        case PrecisionType.Low:
          return this.GetFastSolids(deformed, optionGeometry);
        default:
          return this.GetSolids(deformed, optionGeometry);
      }
    }

    protected List<SolidData> GetSolids(bool deformed = false, PartSolid3D optionGeometry = null)
    {
      List<SolidData> solidDataList = new List<SolidData>();
      if (optionGeometry == null)
      {
        // The face is rebuilt at a coarse precision of 0.01 when no option geometry is supplied.
        List<PartSolid3D> geometries = this.GetGeometries(0.01, deformed);
        if (geometries != null && geometries.Count > 0)
          optionGeometry = geometries[0];
      }
      if (optionGeometry != null)
      {
        PartHole hole = this.GetHole();
        if (hole != null)
        {
          switch (this.type)
          {
            case PartHoleOptionType.Deburring:
              break;
            // The cone's wide end has the option radius and its narrow end has the hole radius.
            // For example, a diameter of 12 on an 8 mm hole gives radii 6 and 4, with a height of
            // 2.0 when depth is 0 or less.
            case PartHoleOptionType.Countersink:
              SolidData solidData1 = new SolidData();
              Jalvavel.Graphics.Solids.ConeSolid coneSolid = new Jalvavel.Graphics.Solids.ConeSolid();
              coneSolid.Center = optionGeometry.Solid.Face.Outline.MidPoint;
              coneSolid.BottomRadius = this.diameter / 2.0;
              coneSolid.TopRadius = hole.Diameter / 2.0;
              if (this.depth > 0.0)
                coneSolid.Height = this.depth;
              else
                coneSolid.Height = 2.0;
              // The direction comes from the option geometry, which already points back into the
              // part for a Back side.
              coneSolid.Direction = optionGeometry.Solid.Extrusion.ToVector();
              solidData1.Solid = coneSolid;
              solidData1.ElementData.Type = ElementType.Tooling;
              solidData1.ElementData.Subtype = ElementSubtype.HoleOptionTooling;
              solidData1.ElementData.Precision = PrecisionType.High;
              solidData1.ElementData.Id = this.id;
              solidData1.ElementData.ParentId = this.GetHole().Id;
              solidData1.ElementData.Color = Color.Red;
              // The solid is still produced for DoNotMachine; it is only flagged as virtual.
              solidData1.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
              solidData1.ElementData.Face = this.GetHole().Face;
              solidDataList.Add(solidData1);
              break;
            case PartHoleOptionType.Counterbore:
              SolidData solidData2 = new SolidData();
              // The extruded solid copies the option face, and its extrusion is normalized and
              // then scaled. The counterbore length therefore becomes the depth (for example, 5)
              // instead of the full hole length, or 2.0 when depth is 0 or less.
              ExtrudedSolid extrudedSolid = new ExtrudedSolid(optionGeometry.Solid);
              extrudedSolid.Extrusion.Normalize();
              if (this.depth > 0.0)
                extrudedSolid.Extrusion *= this.depth;
              else
                extrudedSolid.Extrusion *= 2.0;
              solidData2.Solid = extrudedSolid;
              solidData2.ElementData.Type = ElementType.Tooling;
              solidData2.ElementData.Subtype = ElementSubtype.HoleOptionTooling;
              solidData2.ElementData.Precision = PrecisionType.High;
              solidData2.ElementData.Id = this.id;
              solidData2.ElementData.ParentId = this.GetHole().Id;
              solidData2.ElementData.Color = Color.Red;
              solidData2.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
              solidData2.ElementData.Face = this.GetHole().Face;
              solidDataList.Add(solidData2);
              if (this.coneDepth > 0.0)
              {
                // The cone's start is the face midpoint moved along the unit extrusion by depth,
                // which puts it at the counterbore floor. With depth 5 and direction (0,0,1), a
                // midpoint at z=0 moves to z=5.
                Point3D point3D = optionGeometry.Solid.Face.Outline.MidPoint.Clone() as Point3D;
                Vector3D vector3D = optionGeometry.Solid.Extrusion.ToVector();
                vector3D.Normalize();
                vector3D *= this.depth;
                point3D.TransformBy(new Translation3D(vector3D).Matrix);
                SolidData solidData3 = new SolidData();
                Jalvavel.Graphics.Solids.ConeSolid bottomConeSolid = new Jalvavel.Graphics.Solids.ConeSolid();
                bottomConeSolid.Center = point3D;
                bottomConeSolid.BottomRadius = this.diameter / 2.0;
                bottomConeSolid.TopRadius = this.GetHole().Diameter / 2.0;
                bottomConeSolid.Height = this.coneDepth;
                bottomConeSolid.Direction = optionGeometry.Solid.Extrusion.ToVector();
                solidData3.Solid = bottomConeSolid;
                solidData3.ElementData.Type = ElementType.Tooling;
                solidData3.ElementData.Subtype = ElementSubtype.HoleOptionTooling;
                solidData3.ElementData.Precision = PrecisionType.High;
                solidData3.ElementData.Id = this.id;
                solidData3.ElementData.ParentId = this.GetHole().Id;
                solidData3.ElementData.Color = Color.Red;
                solidData3.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                solidData3.ElementData.Face = this.GetHole().Face;
                solidDataList.Add(solidData3);
                break;
              }
              break;
            case PartHoleOptionType.Tapping:
              SolidData solidData4 = new SolidData();
              PlanarSolid planarSolid = new PlanarSolid();
              planarSolid.Curves = new Path3D(true);
              // Builds an arc on a plane through the face midpoint whose normal is opposite to the
              // extrusion. The radius is the hole radius plus 1.0, so an 8 mm hole gives 5.0. The
              // arc runs from angle 0 to the given end angle.
              planarSolid.Curves.Curves.Add((ICurve3D) new Arc3D(new PlanarSurface(optionGeometry.Solid.Face.Outline.MidPoint, -1.0 * optionGeometry.Solid.Extrusion.ToVector()), optionGeometry.Solid.Face.Outline.MidPoint, hole.Diameter / 2.0 + 1.0, 0.0, 4.71238898038469));
              solidData4.Solid = planarSolid;
              solidData4.ElementData.Type = ElementType.Tooling;
              solidData4.ElementData.Subtype = ElementSubtype.HoleOptionTooling;
              // Unlike the countersink and counterbore solids, the tapping solid is tagged with
              // precision None.
              solidData4.ElementData.Precision = PrecisionType.None;
              solidData4.ElementData.Id = this.id;
              solidData4.ElementData.ParentId = this.GetHole().Id;
              solidData4.ElementData.Color = Color.Red;
              solidData4.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
              solidData4.ElementData.Face = this.GetHole().Face;
              solidDataList.Add(solidData4);
              break;
          }
        }
      }
      return solidDataList;
    }

    protected List<SolidData> GetRealSolids(bool deformed = false, PartSolid3D optionGeometry = null)
    {
      return (List<SolidData>) null;
    }

    protected List<SolidData> GetFastSolids(bool deformed = false, PartSolid3D optionGeometry = null)
    {
      return (List<SolidData>) null;
    }

    public List<Model3D> GetGeometryModels(double precision = 1E-06, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
    {
      List<Model3D> geometryModels = new List<Model3D>();
      // The result is copied into a fresh list, so an empty or null result from GetGeometries3D
      // still yields an empty list.
      List<Model3D> geometries3D = this.GetGeometries3D(precision, (ProfileItem) null, (Model3D) null, useTransformations, get2DGeometries, reverseNegativeView);
      if (geometries3D != null && geometries3D.Count > 0)
        geometryModels.AddRange((IEnumerable<Model3D>) geometries3D);
      return geometryModels;
    }

    internal List<Model3D> GetGeometries3D(double precision = 1E-06, ProfileItem profileItem = null, Model3D holeGeometry = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
    {
      List<Model3D> geometries3D = new List<Model3D>();
      Part part = (Part) null;
      // The profile comes from the caller's profile item when one is given. Otherwise it comes
      // from the part's own profile item.
      if (profileItem == null)
      {
        part = this.GetPart();
        if (part != null)
          profileItem = part.GetProfileItem();
      }
      Profile profile = profileItem?.GetProfile();
      if (profile != null && profile.Type != SectionType.Unknown && this.type != PartHoleOptionType.Unknown && this.diameter > 0.0)
      {
        PartHole hole = this.GetHole();
        if (hole != null)
        {
          if (holeGeometry == null)
          {
            // The first hole model is used as the base. Its midpoint and extrusion define where
            // every option model starts and which way it points.
            List<Model3D> geometries3D1 = hole.GetGeometries3D(precision, profileItem, true, false, false);
            if (geometries3D1 != null && geometries3D1.Count > 0)
              holeGeometry = geometries3D1[0];
          }
          if (holeGeometry != null)
          {
            ExtrudedFace extrudedFace = holeGeometry as ExtrudedFace;
            // This guard lets the cases below dereference extrudedFace safely. When it is false,
            // or the hole model is not an ExtrudedFace, no model is added.
            bool hasOutline = extrudedFace != null && extrudedFace.Face != null && extrudedFace.Face.Outline != null && extrudedFace.Face.Outline.Curves != null && extrudedFace.Face.Outline.Curves.Count > 0;
            switch (this.Type)
            {
              case PartHoleOptionType.Deburring:
                break;
              case PartHoleOptionType.Countersink:
                ValvoNia.Cad.Geometry.Model.ConeSolid coneSolid = new ValvoNia.Cad.Geometry.Model.ConeSolid(GeometryType.HoleOption, this.id, "");
                if (hasOutline)
                {
                  coneSolid.Location = (Point3D) extrudedFace.Face.Outline.MidPoint.Clone();
                  // For Back, the location moves by the whole extrusion, and the direction is
                  // reversed after normalizing. The cone then starts at the far face and points
                  // back into the part.
                  if (this.side == PartHoleOptionSide.Back)
                    coneSolid.Location.TransformBy(new Translation3D(extrudedFace.Extrusion).Matrix);
                  coneSolid.BaseRadius = this.diameter / 2.0;
                  coneSolid.TopRadius = hole.Diameter / 2.0;
                  if (this.depth > 0.0)
                    coneSolid.Height = this.depth;
                  else
                    coneSolid.Height = 2.0;
                  coneSolid.Direction = (Vector3D) extrudedFace.Extrusion.Clone();
                  coneSolid.Direction.Normalize();
                  if (this.side == PartHoleOptionSide.Back)
                    coneSolid.Direction.Reverse();
                  geometries3D.Add((Model3D) coneSolid);
                }
                break;
              case PartHoleOptionType.Counterbore:
                ValvoNia.Cad.Geometry.Model.CylinderSolid cylinderSolid = new ValvoNia.Cad.Geometry.Model.CylinderSolid(GeometryType.HoleOption, this.id, "");
                // Unlike GetSolids, this method uses no fallback length: a counterbore with a
                // depth of 0 or less produces no cylinder and no cone.
                if (hasOutline && this.depth > 0.0)
                {
                  cylinderSolid.Location = (Point3D) extrudedFace.Face.Outline.MidPoint.Clone();
                  if (this.side == PartHoleOptionSide.Back)
                    cylinderSolid.Location.TransformBy(new Translation3D(extrudedFace.Extrusion).Matrix);
                  cylinderSolid.Radius = this.diameter / 2.0;
                  cylinderSolid.Height = this.depth;
                  cylinderSolid.Direction = (Vector3D) extrudedFace.Extrusion.Clone();
                  cylinderSolid.Direction.Normalize();
                  if (this.side == PartHoleOptionSide.Back)
                    cylinderSolid.Direction.Reverse();
                  geometries3D.Add((Model3D) cylinderSolid);
                  if (this.coneDepth > 0.0)
                  {
                    ValvoNia.Cad.Geometry.Model.ConeSolid bottomConeSolid = new ValvoNia.Cad.Geometry.Model.ConeSolid(GeometryType.HoleOption, this.id, "");
                    bottomConeSolid.Location = (Point3D) extrudedFace.Face.Outline.MidPoint.Clone();
                    if (this.side == PartHoleOptionSide.Back)
                      bottomConeSolid.Location.TransformBy(new Translation3D(extrudedFace.Extrusion).Matrix);
                    bottomConeSolid.TopRadius = hole.Diameter / 2.0;
                    bottomConeSolid.BaseRadius = this.diameter / 2.0;
                    bottomConeSolid.Height = this.coneDepth;
                    bottomConeSolid.Direction = (Vector3D) extrudedFace.Extrusion.Clone();
                    bottomConeSolid.Direction.Normalize();
                    if (this.side == PartHoleOptionSide.Back)
                      bottomConeSolid.Direction.Reverse();
                    // The unit direction is scaled by depth and used as the translation to the
                    // counterbore floor. The cone's Direction therefore keeps a length equal to
                    // depth.
                    bottomConeSolid.Direction *= this.depth;
                    bottomConeSolid.Location.TransformBy(new Translation3D(bottomConeSolid.Direction).Matrix);
                    geometries3D.Add((Model3D) bottomConeSolid);
                  }
                }
                break;
              case PartHoleOptionType.Tapping:
                ValvoNia.Cad.Geometry.Model.SpringSolid springSolid = new ValvoNia.Cad.Geometry.Model.SpringSolid(GeometryType.HoleOption, this.id, "");
                if (hasOutline)
                {
                  springSolid.Location = (Point3D) extrudedFace.Face.Outline.MidPoint.Clone();
                  if (this.side == PartHoleOptionSide.Back)
                    springSolid.Location.TransformBy(new Translation3D(extrudedFace.Extrusion).Matrix);
                  // The pitch never goes below 2.2. A step of 1.5 gives 2.2, while a step of 3.0
                  // is kept.
                  if (this.step > 2.2)
                    springSolid.Pitch = this.step;
                  else
                    springSolid.Pitch = 2.2;
                  springSolid.WireRadius = 1.0;
                  // The spring radius is the hole radius minus the wire radius, so the wire stays
                  // inside the hole. A 10 mm hole gives 5 - 1 = 4.
                  springSolid.Radius = hole.Diameter / 2.0 - springSolid.WireRadius;
                  // When depth is 0 or less, the thread spans the full extrusion length of the
                  // hole.
                  if (this.depth > 0.0)
                    springSolid.Height = this.depth;
                  else
                    springSolid.Height = extrudedFace.Extrusion.Length;
                  springSolid.Direction = (Vector3D) extrudedFace.Extrusion.Clone();
                  springSolid.Direction.Normalize();
                  if (this.side == PartHoleOptionSide.Back)
                    springSolid.Direction.Reverse();
                  geometries3D.Add((Model3D) springSolid);
                }
                break;
            }
          }
        }
      }
      return geometries3D;
    }

    public override void UpdateMetadata()
    {
      base.UpdateMetadata();
      // PartHoleId is added only when the option has a parent hole. Type and Diameter are always
      // added.
      if (this.GetHole() != null)
        this.cam3DMetadata.Add("PartHoleId", (object) this.GetHole().Id.ToString());
      this.cam3DMetadata.Add("Type", (object) this.Type);
      this.cam3DMetadata.Add("Diameter", (object) this.Diameter);
    }

    public void ApplyTransformation(SymmetryType symmetry)
    {
      if (symmetry == SymmetryType.None)
        return;
      // The hole's plane is mapped through the part symmetry without a profile.
      PartPlane plane = this.GetHole().Plane;
      PartPlane inPartSymmetry = Cam3DHelper.GetPlaneAfterPartSymmetry(plane, symmetry, (Profile) null);
      // When the mapped plane compares equal to the current one, the side is left as it is.
      if (plane == inPartSymmetry)
        return;
      // Toggles between Front and Back, so applying a plane-changing symmetry twice restores the
      // original side.
      this.side = this.side == PartHoleOptionSide.Front ? PartHoleOptionSide.Back : PartHoleOptionSide.Front;
    }
  }
}
