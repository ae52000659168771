  /*
   * Builds lightweight display solids for a part hole and gathers its full 3D geometry models.
   * GetFastSolids takes the hole's 3D pieces from Get3DGeometries at a coarse 0.01 precision,
   * optionally deformed, and wraps each one in a SolidData tagged as red, low-precision hole
   * tooling that carries this tooling's id and face. A piece is marked virtual when the status is
   * DoNotMachine. Through holes also get a second outline at the far end of the extrusion, and
   * pointing geometry becomes two crossing segments, diagonal for the Notch process and
   * axis-aligned otherwise. GetGeometryModels joins the base 3D geometries with the option
   * geometries and passes the base list into the option call.
   */
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Xml.Serialization;
  using ValvoNia.Cad.Geometry;
  using ValvoNia.Cad.Geometry.Geometry3D;
  using ValvoNia.Cad.Geometry.Model;
  using ValvoNia.Cad.Geometry.Modeling;
  using Jalvavel.Graphics;
  using Jalvavel.Graphics.Solids;
  using Jalvavel.Graphics.GraphicsData;
  
  namespace ValvoNia.Cad.Cam3D.Toolings
  {
      /// <summary>A part hole.</summary>
      public sealed partial class PartHole : PartTooling, IEquatable<PartHole>
      {
          /// <summary>
          /// Produces quick preview solids, one or two per hole piece and two per pointing piece,
          /// and ignores every other geometry type; the result is never null and is empty when no
          /// geometry comes back.
          /// </summary>
          protected override List<SolidData> GetFastSolids(bool deformed = false)
          {
              List<SolidData> solids = new List<SolidData>();
              List<PartSolid3D> partSolids = null;
              // The deformed flag only switches the third argument; precision and the null second
              // argument stay the same in both branches.
              if (deformed) partSolids = this.Get3DGeometries(0.01, null, true);
              else partSolids = this.Get3DGeometries(0.01, null, false);
              // A null or empty geometry list skips the loop, so the caller gets the empty list
              // made above.
              if (partSolids != null && partSolids.Count > 0)
              {
                  foreach (PartSolid3D solid in partSolids)
                  {
                      switch (solid.Type)
                      {
                          case GeometryType.Hole:
                          case GeometryType.BlindHole:
                              // Hole and BlindHole both fall through to here, so both kinds get
                              // the main extruded solid with the same element tagging.
                              SolidData soliData = new SolidData();
                              PlanarSolid solid3 = new PlanarSolid(solid.Solid, false);
                              soliData.Solid = solid3;
                              soliData.ElementData.Type = ElementType.Tooling;
                              soliData.ElementData.Subtype = ElementSubtype.HoleTooling;
                              soliData.ElementData.Precision = PrecisionType.Low;
                              soliData.ElementData.Id = this.id;
                              soliData.ElementData.Color = Color.Red;
                              soliData.ElementData.IsVirtual = (this.status == ToolingStatus.DoNotMachine);
                              soliData.ElementData.Face = this.Face;
                              solids.Add(soliData);
                              // Only through holes get the extra outline at the exit side; blind
                              // holes stop after the main solid.
                              if (solid.Type == GeometryType.Hole)
                              {
                                  SolidData holeData = new SolidData();
                                  holeData.ElementData.Type = ElementType.Tooling;
                                  holeData.ElementData.Subtype = ElementSubtype.HoleTooling;
                                  holeData.ElementData.Id = this.id;
                                  // IsSecondary separates this exit outline from the main solid,
                                  // which shares its id, type, subtype and face.
                                  holeData.ElementData.IsSecondary = true;
                                  holeData.ElementData.Precision = PrecisionType.Low;
                                  holeData.ElementData.Color = Color.Red;
                                  holeData.ElementData.IsVirtual = (this.status == ToolingStatus.DoNotMachine);
                                  // Translate's result is not used, so it moves bottomPath itself;
                                  // working on a clone leaves the source solid's face outline
                                  // where it was.
                                  Path3D bottomPath = (Path3D)solid.Solid.Face.Outline.Clone();
                                  // Shifting by the extrusion vector puts the outline on the
                                  // opposite end of the hole, e.g. an extrusion of (0,0,-5) moves
                                  // an outline at z=0 down to z=-5.
                                  bottomPath.Translate(solid.Solid.Extrusion.ToVector());
                                  PlanarSolid bottom3 = new PlanarSolid(bottomPath);
                                  holeData.Solid = bottom3;
                                  holeData.ElementData.Face = this.Face;
                                  solids.Add(holeData);
                              }
                              break;
                          // A pointing piece is drawn as a marker cross centred on its outline
                          // midpoint instead of as a solid.
                          case GeometryType.Pointing:
                              if (this.process == PartHoleProcess.Notch)
                              {
                                  // The plane passes through the outline midpoint with the
                                  // extrusion as its normal, so its AxisX and AxisY lie across the
                                  // hole axis and the cross lies flat on the face.
                                  PlanarSurface axis = new PlanarSurface(solid.Solid.Face.Outline.MidPoint, solid.Solid.Extrusion.ToVector());
                                  // In the notch case both segments run along the diagonals; with
                                  // midpoint (0,0,0), AxisX (1,0,0) and AxisY (0,1,0), one runs
                                  // from (-3,-3,0) to (3,3,0) and the other from (-3,3,0) to
                                  // (3,-3,0), giving an X shape.
                                  Point3D startPointX = solid.Solid.Face.Outline.MidPoint - (axis.CS.AxisX * 3.00) - (axis.CS.AxisY * 3.00);
                                  Point3D endPointX = solid.Solid.Face.Outline.MidPoint + (axis.CS.AxisX * 3.00) + (axis.CS.AxisY * 3.00);
                                  Point3D startPointY = solid.Solid.Face.Outline.MidPoint - (axis.CS.AxisX * 3.00) + (axis.CS.AxisY * 3.00);
                                  Point3D endPointY = solid.Solid.Face.Outline.MidPoint + (axis.CS.AxisX * 3.00) - (axis.CS.AxisY * 3.00);
                                  Segment3D X = new Segment3D(startPointX, endPointX);
                                  Segment3D Y = new Segment3D(startPointY, endPointY);
                                  // Each segment becomes its own SolidData built from a path,
                                  // tagged like the hole solids but without IsSecondary.
                                  SolidData lines = new SolidData();
                                  PlanarSolid linesSolid = new PlanarSolid(X.ToPath());
                                  lines.ElementData.Type = ElementType.Tooling;
                                  lines.ElementData.Subtype = ElementSubtype.HoleTooling;
                                  lines.ElementData.Id = this.id;
                                  lines.ElementData.Precision = PrecisionType.Low;
                                  lines.ElementData.Color = Color.Red;
                                  lines.ElementData.IsVirtual = (this.status == ToolingStatus.DoNotMachine);
                                  lines.Solid = linesSolid;
                                  lines.ElementData.Face = this.Face;
                                  solids.Add(lines);
                                  SolidData lines2 = new SolidData();
                                  PlanarSolid linesSolid2 = new PlanarSolid(Y.ToPath());
                                  lines2.ElementData.Type = ElementType.Tooling;
                                  lines2.ElementData.Subtype = ElementSubtype.HoleTooling;
                                  lines2.ElementData.Id = this.id;
                                  lines2.ElementData.Precision = PrecisionType.Low;
                                  lines2.ElementData.Color = Color.Red;
                                  lines2.ElementData.IsVirtual = (this.status == ToolingStatus.DoNotMachine);
                                  lines2.Solid = linesSolid2;
                                  lines2.ElementData.Face = this.Face;
                                  solids.Add(lines2);
                              }
                              else
                              {
                                  // In the non-notch case the segments follow the plane axes: with
                                  // the same midpoint and axes, one runs from (-3,0,0) to (3,0,0)
                                  // and the other from (0,-3,0) to (0,3,0), giving a plus shape.
                                  PlanarSurface axis = new PlanarSurface(solid.Solid.Face.Outline.MidPoint, solid.Solid.Extrusion.ToVector());
                                  Point3D startPointX = solid.Solid.Face.Outline.MidPoint - (axis.CS.AxisX * 3.00);
                                  Point3D endPointX = solid.Solid.Face.Outline.MidPoint + (axis.CS.AxisX * 3.00);
                                  Point3D startPointY = solid.Solid.Face.Outline.MidPoint - (axis.CS.AxisY * 3.00);
                                  Point3D endPointY = solid.Solid.Face.Outline.MidPoint + (axis.CS.AxisY * 3.00);
                                  Segment3D X = new Segment3D(startPointX, endPointX);
                                  Segment3D Y = new Segment3D(startPointY, endPointY);
                                  SolidData lines = new SolidData();
                                  PlanarSolid linesSolid = new PlanarSolid(X.ToPath());
                                  lines.ElementData.Type = ElementType.Tooling;
                                  lines.ElementData.Subtype = ElementSubtype.HoleTooling;
                                  lines.ElementData.Id = this.id;
                                  lines.ElementData.Precision = PrecisionType.Low;
                                  lines.ElementData.Color = Color.Red;
                                  lines.ElementData.IsVirtual = (this.status == ToolingStatus.DoNotMachine);
                                  lines.Solid = linesSolid;
                                  lines.ElementData.Face = this.Face;
                                  solids.Add(lines);
                                  SolidData lines2 = new SolidData();
                                  PlanarSolid linesSolid2 = new PlanarSolid(Y.ToPath());
                                  lines2.ElementData.Type = ElementType.Tooling;
                                  lines2.ElementData.Subtype = ElementSubtype.HoleTooling;
                                  lines2.ElementData.Id = this.id;
                                  lines2.ElementData.Precision = PrecisionType.Low;
                                  lines2.ElementData.Color = Color.Red;
                                  lines2.ElementData.IsVirtual = (this.status == ToolingStatus.DoNotMachine);
                                  lines2.Solid = linesSolid2;
                                  lines2.ElementData.Face = this.Face;
                                  solids.Add(lines2);
                              }
                              break;
                          // Geometry types other than Hole, BlindHole and Pointing add nothing to
                          // the preview.
                          default:
                              break;
                      }
                  }
              }
              // Solids keep the order of the geometry list, and a through hole's exit outline
              // comes right after its main solid.
              return solids;
          }
  
          /// <summary>Gets geometry models.</summary>
          /// <param name="precision">    (Optional) The precision.</param>
          /// <param name="useTransformations"> (Optional) True to use transformations.</param>
          /// <param name="get2DGeometries">    (Optional) True to get 2 d geometries.</param>
          /// <param name="reverseNegativeView">(Optional) True to reverse the negative view.</param>
          /// <returns>The geometry models.</returns>
          public override List<Model3D> GetGeometryModels(double precision = 0.000001, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
          {
              List<Model3D> models = new List<Model3D>();
              // The base geometries come first and use the caller's precision and view flags
              // unchanged.
              List<Model3D> geo3D = this.GetGeometries3D(precision, null, useTransformations, get2DGeometries, reverseNegativeView);
              if (geo3D != null && geo3D.Count > 0)
                  models.AddRange(geo3D);
              // The option geometries receive the base list, which may be null or empty, along
              // with the same flags.
              List<Model3D> geoOptions = this.GetOptionsGeometries3D(precision, null, geo3D, useTransformations, get2DGeometries, reverseNegativeView);
              if (geoOptions != null && geoOptions.Count > 0)
                  models.AddRange(geoOptions);
              // The result holds the base models followed by the option models; it is empty rather
              // than null when both calls return nothing.
              return models;
          }
      }
  }
