/*
 * Models a milling or pocketing cut on a part: a path on one part plane, cut to a depth, with a
 * tool offset used only by the Milling type. From these values it builds extruded cut solids. For
 * deformed parts it also builds copies of those solids mapped onto each deformed face. It further
 * builds display models, two small marker paths for tool compensation and cut direction, and a
 * list of validation errors. Geometry building first resolves the owning part's profile. It yields
 * nothing when the profile is missing or of unknown section type, when the plane is unknown, or
 * when the path has no curves.
 */
using ValvoNia.Cad.Cam3D.Metadata;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Cam3D.PartData;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;

namespace ValvoNia.Cad.Cam3D.Toolings
{ 
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Plane={this.Plane}, Type={this.type}, Depth={this.depth}]")]
    public sealed class PartMilling : PartTooling, IEquatable<PartMilling>
    {
        #region [  PROPRIETIES  ]
        /// <summary>
        /// Defaults to Pocketing in the parameterless constructor. Milling adds the offset and a
        /// second through-thickness solid, and Unknown suppresses all cut solids.
        /// </summary>
        private PartMillingType type;
        public PartMillingType Type
        {
            get { return type; }
            set { type = value; }
        }

        private Path3D path;
        public Path3D Path
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// Cut depth along the reversed plane normal. Geometry builders treat 0 as 1 and skip
        /// negative values, while Check flags exactly 0.
        /// </summary>
        private double depth;
        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        /// <summary>
        /// Tool offset, copied onto the solid only for the Milling type and checked for zero only
        /// for that type.
        /// </summary>
        private double offset;
        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        private PartPlane plane;
        public override PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }
        /// <summary>
        /// Alias of Path, so base-class code that works through Path3D reads and writes the same
        /// field.
        /// </summary>
        public override Path3D Path3D
        {
            get { return Path; }
            set { Path = value; }
        }

        private string toolDescription;
        public string ToolDescription
        {
            get { return toolDescription; }
            set { toolDescription = value; }
        }
        #endregion [  PROPRIETIES  ]

        #region [  CONSTRUCTORS  ]
        /// <summary>
        /// Starts as a pocketing cut with zero depth and offset, an unknown plane, an empty path
        /// and an empty description. With these values Check reports errors until plane, depth and
        /// path are set.
        /// </summary>
        public PartMilling() : base(ToolingType.Milling)
        {
            //Init variables
            this.type = PartMillingType.Pocketing;
            this.depth = 0;
            this.offset = 0;
            this.plane = PartPlane.Unknown;
            this.path = new Path3D();
            this.toolDescription = String.Empty;
            this.itemType = ItemType.PartMilling;
        }
        public PartMilling(PartMillingType type) : this()
        {
            this.Type = type;
        }
        /// <summary>
        /// Chains to the base copy constructor, not to the parameterless one. Fields not assigned
        /// here keep their type defaults, so a source with a null path gives a copy whose path is
        /// also null.
        /// </summary>
        public PartMilling(PartMilling clone) : base(clone)
        {
            this.Plane = clone.Plane;
            this.Depth = clone.Depth;
            this.Offset = clone.Offset;
            this.Type = clone.Type;
            // The path is cloned so the copy can be moved or rounded without changing the source.
            if (clone.Path != null)
                this.Path = (Path3D)clone.Path.Clone();
            // string.Clone returns the same instance, which is harmless because strings are
            // immutable.
            if (clone.ToolDescription != null)
                this.ToolDescription = (string)clone.ToolDescription.Clone();
        }
        #endregion [  CONSTRUCTORS  ]

        #region [  ICloneable  ]
        /// <summary>
        ///   Clone
        /// </summary>        
        public override Object Clone()
        {
            return new PartMilling(this);
        }
        #endregion [  ICloneable  ]

        #region [  Overrides  ]
        /// <summary>
        /// Equality covers only the six milling values: type, plane, offset, depth, path and
        /// description. Base-class state such as id and status takes no part.
        /// </summary>
        public static bool operator ==(PartMilling left, PartMilling right)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
                return true;

            // If one is null, but not both, return false.
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;

            if (left.Type == right.Type
                && left.Plane == right.Plane
                && left.Offset == right.Offset
                && left.Depth == right.Depth
                && left.Path == right.Path
                && left.ToolDescription == right.ToolDescription)
            {
                return true;
            }

            return false;
        }
        public static bool operator !=(PartMilling left, PartMilling right)
        {
            return !(left == right);
        }

        public bool Equals(PartMilling other)
        {
            return this == other;
        }
        public override bool Equals(Object other)
        {
            // Returns false for null or any non-PartMilling object before the operator is used.
            return other is PartMilling && this == (PartMilling)other;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion [  Overrides  ]

        public override void UpdateMetadata()
        {
            base.UpdateMetadata();
            // Runs after the base update so the milling type entry is added to the metadata the
            // base has already collected.
            this.cam3DMetadata.Add(Cam3DProperties.TYPE, Type.ToString());
        }

        #region [  Geometry  ]
        /// <summary>
        /// Resolves the profile from the owning part when none is passed in. It then builds one
        /// pocket solid, plus a through solid for Milling, only when every input is usable;
        /// otherwise it returns an empty list.
        /// </summary>
        protected override List<PartSolid3D> Get3DGeometries(double precision = 1.0E-06, ProfileItem profileItem = null)
        {
            List<PartSolid3D> geometries = new List<PartSolid3D>();

            if (profileItem == null)
            {
                Part part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }
            Profile profile = profileItem != null ? profileItem.GetProfile() : null;
            if (profile != null && profile.Type != SectionType.Unknown)
            {
                // Example: a stored depth of 0 becomes 1 here, a depth of 4 stays 4, and a
                // negative depth fails the check below and yields no solid.
                double actualDepth = this.depth;
                if (this.depth == 0)
                    actualDepth = 1;

                if (this.type != PartMillingType.Unknown)
                {
                    if (this.path != null && this.path.Curves != null && this.path.Curves.Count > 0
                        && actualDepth > 0)
                    {
                        Vector3D extrusion;
                        if (this.plane != PartPlane.Unknown)
                        {
                            // The plane normal's length is multiplied by minus the depth, so the
                            // cut extrudes into the part, against the normal, by depth times the
                            // normal's length.
                            extrusion = Cam3DHelper.GetNormal(this.plane);
                            extrusion.Length *= -1.0 * actualDepth;
                            extrusion.Round(precision, true);

                            PartSolid3D geo = new PartSolid3D(GeometryType.Pocketing);
                            geo.Solid.Extrusion = new Path3D((Segment3D)extrusion, true);

                            // The path is rounded on a clone so the stored path keeps its full
                            // values.
                            Path3D path = (Path3D)this.path.Clone();
                            path.Round(precision);
                            geo.Solid.Face = new Face3D(path);

                            // Only Milling carries the offset. Pocketing and any other known type
                            // build the solid without one.
                            if (this.type == PartMillingType.Milling)
                                geo.Solid.Offset = this.offset;

                            geo.Id = this.id;
                            geometries.Add(geo);

                            // For Milling, a second solid of the same face is extruded by the
                            // profile thickness instead of the depth, with no offset. This cuts
                            // the unoffset path right through the profile wall.
                            if (this.type == PartMillingType.Milling)
                            {
                                double thickness = profile.GetThickness();
                                Vector3D throughExtrusion = Cam3DHelper.GetNormal(this.plane);
                                throughExtrusion.Length *= -1.0 * thickness;
                                throughExtrusion.Round(precision, true);

                                PartSolid3D throughGeo = new PartSolid3D(GeometryType.Pocketing);
                                throughGeo.Id = this.id;
                                // This face is not rounded, unlike the first solid's face.
                                throughGeo.Solid.Face = new Face3D((Path3D)this.path.Clone());
                                throughGeo.Solid.Extrusion = new Path3D((Segment3D)throughExtrusion, true);
                                geometries.Add(throughGeo);
                            }
                        }
                    }
                }
            }
            return geometries;
        }

        /// <summary>
        /// Builds the flat cut solids first, then maps each one onto every face of the part's
        /// deformed state. Results appear only when the part is deformed and its deformation is
        /// valid.
        /// </summary>
        protected override List<PartSolid3D> GetDeformed3DGeometries(double precision = 1.0E-06, ProfileItem profileItem = null)
        {
            List<PartSolid3D> geometries = new List<PartSolid3D>();
            // Passed unchanged to every Path2D.Intersection call below.
            bool reverse = true;
            Part part = this.GetPart();
            if (part != null && part.IsDeformed() && part.HasValidDeformation())
            {
                List<PartSolid3D> g = this.Get3DGeometries(precision, profileItem);
                if (g != null && g.Count > 0)
                {
                    List<Face2D> faces = part.GetDeformedState().GetFaces();
                    if (faces != null && faces.Count > 0)
                    {
                        foreach (PartSolid3D geom in g)
                        {
                            if (geom.Solid.Face != null && geom.Solid.Face.Outline != null)
                            {
                                // The outline is flattened to 2D for intersection with the
                                // deformed faces. Its height is kept from the first curve's start
                                // point so the result can be lifted back to the same Z.
                                Path2D p2 = geom.Solid.Face.Outline.ToPath2D();
                                double h = geom.Solid.Face.Outline.Curves[0].StartPoint.Z;
                                if (p2 != null && p2.Curves.Count > 0)
                                {
                                    // The index i ties each face to its normal and its
                                    // transformation in the deformed state, so faces and those
                                    // lookups share one order.
                                    for (int i = 0; i < faces.Count; ++i)
                                    {
                                        Face2D face = faces[i];
                                        if (face.Outline != null && face.Outline.Curves != null && face.Outline.Curves.Count > 0)
                                        {
                                            // Any exception for one face is caught and discarded.
                                            // That face then adds no solid, and the loop goes on
                                            // with the next face.
                                            try
                                            {
                                                Vector3D extrusion = null;
                                                if (geom.Solid.Extrusion != null && geom.Solid.Extrusion.Curves != null)
                                                {
                                                    // The extrusion keeps the flat solid's length but
                                                    // takes the reversed normal of deformed face i. This
                                                    // points it into the material of that face.
                                                    double length = geom.Solid.Extrusion.Length;
                                                    extrusion = part.GetDeformedState().GetNormal(i, true);
                                                    if (extrusion != null)
                                                    {
                                                        extrusion.Reverse();
                                                        extrusion *= length;
                                                    }
                                                }
                                                List<Path2D> intersections = null;
                                                PathIntersectionType type = Path2D.Intersection(face.Outline, p2, reverse, out intersections);
                                                switch (type)
                                                {
                                                    case PathIntersectionType.Coincide:
                                                    case PathIntersectionType.Inside:
                                                    case PathIntersectionType.Intersection:
                                                    case PathIntersectionType.PartiallyInside:
                                                    case PathIntersectionType.Include:
                                                    case PathIntersectionType.PartiallyInclude:
                                                    case PathIntersectionType.PartiallyIncludeAndInside:
                                                        {
                                                            // Only a single intersection path is used. Cases
                                                            // giving several pieces or none add nothing for this
                                                            // face.
                                                            if (intersections != null && intersections.Count == 1)
                                                            {
                                                                // Coordinates are rounded to 2 decimals before
                                                                // lifting to 3D at height h.
                                                                intersections[0].Round(2);
                                                                Path3D path = intersections[0].ToPath3D(h);
                                                                Transformation3D transformation = part.GetDeformedState().GetTransformation(i);
                                                                if (transformation != null)
                                                                {
                                                                    // The transformation is applied relative to the
                                                                    // minimum X of face 0's bounding box. For example,
                                                                    // with a minimum X of 100, the path is shifted by
                                                                    // -100, transformed, then shifted back by +100.
                                                                    Vector3D adjustment = new Vector3D(part.GetDeformedState().GetFace(0).Outline.BoundingBox.Min.X, 0, 0);
                                                                    path.Translate(-1.0 * adjustment);
                                                                    path.TransformBy(transformation);
                                                                    path.Translate(adjustment);
                                                                }

                                                                // The new solid keeps the source solid's geometry
                                                                // type, id and offset, so mapped Milling solids
                                                                // still carry the tool offset.
                                                                PartSolid3D g2 = new PartSolid3D(geom.Type);
                                                                g2.Solid.Face = new Face3D(path);
                                                                if (extrusion != null)
                                                                    g2.Solid.Extrusion = new Path3D((Segment3D)extrusion, true);
                                                                g2.Id = geom.Id;
                                                                g2.Solid.Offset = geom.Solid.Offset;
                                                                geometries.Add(g2);
                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return geometries;
        }
        #endregion [  Geometry  ]

        #region [  Options Geometry  ]
        /// <summary>
        /// Returns the compensation marker, then the direction marker, skipping either one that
        /// cannot be built. The list is empty for a null or empty path.
        /// </summary>
        public List<Tuple<GeometryType, Path3D>> GetOptionsGeometries()
        {
            List<Tuple<GeometryType, Path3D>> geometries = new List<Tuple<GeometryType, Path3D>>();
            if (path != null && path.Curves != null)
            {
                if (path.Curves.Count > 0)
                {
                    //Compensation
                    Tuple<GeometryType, Path3D> geo = this.GetCompensationGeometry();
                    if (geo != null)
                    {
                        geometries.Add(geo);
                    }
                    //Direction
                    Tuple<GeometryType, Path3D> geo2 = this.GetDirectionGeometry();
                    if (geo2 != null)
                    {
                        geometries.Add(geo2);
                    }
                }
            }
            return geometries;
        }
        /// <summary>
        /// Builds a circle of size 3 centred on the path's minimum extremum point, in the plane
        /// whose normal matches the milling plane. It returns null when any extremum point or
        /// direction is missing.
        /// </summary>
        public Tuple<GeometryType, Path3D> GetCompensationGeometry()
        {
            double squareSize = 3;
            path.GetExtremumPointsAndDirections(out Point3D min, out Vector3D minDir, out Point3D max, out Vector3D maxDir);
            if (min != null && max != null && minDir != null && maxDir != null)
            {
                Vector3D normal = Cam3DHelper.GetNormal(this.plane);
                Circle3D c = new Circle3D(new PlanarSurface(min, normal), min, squareSize);
                return new Tuple<GeometryType, Path3D>(GeometryType.MillingCompensation, c.ToPath());
            }
            return null;
        }
        public Tuple<GeometryType, Path3D> GetDirectionGeometry()
        {
            // The arrowhead wings open at 30 degrees on each side, and each wing is 5 units long,
            // given that the direction is normalised first.
            double directionAngle = ValvoNia.Cad.Geometry.Utility.DegreesToRadians(30);
            double lengthFactor = 5;

            // Only the maximum point and its direction are used. The minimum values are fetched
            // only for the null check, which makes this return null when any of the four is
            // missing.
            path.GetExtremumPointsAndDirections(out Point3D min, out Vector3D minDir, out Point3D max, out Vector3D maxDir);
            if (min != null && max != null && minDir != null && maxDir != null)
            {
                Vector3D normal = Cam3DHelper.GetNormal(this.plane);

                Path3D arrowPath = new Path3D();

                // First side of the arrow head
                Point3D p1 = max.Clone() as Point3D;
                // The end direction is reversed so the wings point back along the path. Rotating
                // it by +30 and -30 degrees about the plane normal gives the two wing directions.
                Vector3D direction = maxDir.Clone() as Vector3D;
                direction.Normalize();
                direction.Reverse();
                direction *= lengthFactor;
                direction.TransformBy(new Rotation3D(normal, directionAngle, max).Matrix);
                p1.TransformBy(new Translation3D(direction).Matrix);

                // Second side of the arrow head
                Point3D p2 = max.Clone() as Point3D;
                direction = maxDir.Clone() as Vector3D;
                direction.Normalize();
                direction.Reverse();
                direction *= lengthFactor;
                direction.TransformBy(new Rotation3D(normal, -directionAngle, max).Matrix);
                p2.TransformBy(new Translation3D(direction).Matrix);

                // Both segments meet at the maximum point, so the arrow tip sits at the path's
                // extremum and points along the path direction there.
                arrowPath.Curves.Add(new Segment3D(p1, max));
                arrowPath.Curves.Add(new Segment3D(max, p2));

                return new Tuple<GeometryType, Path3D>(GeometryType.MillingDirection, arrowPath);
            }

            return null;
        }
        /// <summary>
        /// Unlike GetOptionsGeometries, this returns null, not an empty dictionary, when the path
        /// is null or empty. Each key is added at most once, so Add cannot hit a duplicate.
        /// </summary>
        public Dictionary<GeometryType, Path2D> GetMillingOptionsGeometriesPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            Dictionary<GeometryType, Path2D> geometries = null;
            if (path != null && path.Curves != null)
            {
                if (path.Curves.Count > 0)
                {
                    geometries = new Dictionary<GeometryType, Path2D>();
                    Path2D geo2d = GetDirectionGeometryPlane2D(useTransformations, reverseNegativeView);
                    if (geo2d != null)
                    {
                        geometries.Add(GeometryType.MillingDirection, (Path2D)geo2d.Clone());
                    }
                    geo2d = GetCompensationGeometryPlane2D(useTransformations, reverseNegativeView);
                    if (geo2d != null)
                    {
                        geometries.Add(GeometryType.MillingCompensation, (Path2D)geo2d.Clone());
                    }
                }
            }
            return geometries;
        }
        /// <summary>
        /// Rebuilds the 3D compensation circle on every call and projects a copy of it to the
        /// plane's 2D view. It returns null when the circle cannot be built.
        /// </summary>
        public Path2D GetCompensationGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            Tuple<GeometryType, Path3D> g = this.GetCompensationGeometry();
            Path3D p = g != null ? g.Item2 : null;
            Path2D p2d = null;
            if (p != null)
                p2d = this.GetGeometryPlane2D(useTransformations, reverseNegativeView, (Path3D)p.Clone());
            return p2d;
        }
        /// <summary>
        /// Same as the compensation variant, but for the direction arrowhead.
        /// </summary>
        public Path2D GetDirectionGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            Tuple<GeometryType, Path3D> g = this.GetDirectionGeometry();
            Path3D p = g != null ? g.Item2 : null;
            Path2D p2d = null;
            if (p != null)
                p2d = this.GetGeometryPlane2D(useTransformations, reverseNegativeView, (Path3D)p.Clone());
            return p2d;
        }

        #endregion [  Options Geometry  ]

        #region [  3D  ]

        /// <summary>
        /// Reports that this tooling can supply high-precision solids through GetRealSolids.
        /// </summary>
        public override bool HasSolidPrecision()
        {
            return true;
        }

        /// <summary>
        /// Each cut solid becomes an extruded solid marked high precision, with tooling and milling
        /// subtype tags. Its virtual flag is set when the tooling's status is DoNotMachine.
        /// </summary>
        protected override List<SolidData> GetRealSolids(bool deformed = false)
        {
            List<SolidData> geometries = new List<SolidData>();
            // Solids are built at a fixed 0.01 precision, regardless of the precision other
            // callers pass to the geometry builders.
            List<PartSolid3D> g = this.Get3DGeometries(0.01, null, deformed);
            if (g != null)
            {
                if (g.Count > 0)
                {
                    foreach (PartSolid3D geom in g)
                    {
                        SolidData sd = new SolidData();
                        ExtrudedSolid es = new ExtrudedSolid(geom.Solid);
                        sd.Solid = es;
                        sd.ElementData.Type = ElementType.Tooling;
                        sd.ElementData.Precision = PrecisionType.High;
                        sd.ElementData.Face = this.Face;
                        sd.ElementData.Subtype = ElementSubtype.MillingTooling;
                        sd.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                        sd.ElementData.Id = this.id;
                        sd.ElementData.Color = System.Drawing.Color.DeepPink;
                        geometries.Add(sd);
                    }
                }
            }
            return geometries;
        }

        /// <summary>
        /// Same as GetRealSolids, except each solid is wrapped as a PlanarSolid and marked low
        /// precision for faster display.
        /// </summary>
        protected override List<SolidData> GetFastSolids(bool deformed = false)
        {
            List<SolidData> geometries = new List<SolidData>();
            List<PartSolid3D> g = this.Get3DGeometries(0.01, null, deformed);
            if (g != null)
            {
                if (g.Count > 0)
                {
                    foreach (PartSolid3D geom in g)
                    {
                        SolidData sd = new SolidData();
                        PlanarSolid es = new PlanarSolid(geom.Solid, false);
                        sd.Solid = es;
                        sd.ElementData.Type = ElementType.Tooling;
                        sd.ElementData.Precision = PrecisionType.Low;
                        sd.ElementData.Face = this.Face;
                        sd.ElementData.Subtype = ElementSubtype.MillingTooling;
                        sd.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                        sd.ElementData.Id = this.id;
                        sd.ElementData.Color = System.Drawing.Color.DeepPink;
                        geometries.Add(sd);
                    }
                }
            }
            return geometries;
        }
        #endregion [  3D  ]

        #region [  Models  ]
        /// <summary>
        /// Returns the core cut models first, then the marker models, so callers receive the cut
        /// before the compensation and direction markers.
        /// </summary>
        public override List<Model3D> GetGeometryModels(double precision = 1.0E-06, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            List<Model3D> geometries = new List<Model3D>();

            List<Model3D> geos3D = this.GetGeometries3D(precision, useTransformations: useTransformations, get2DGeometries: get2DGeometries, reverseNegativeView: reverseNegativeView);
            if (geos3D != null
                && geos3D.Count > 0)
            {
                geometries.AddRange(geos3D);
            }
            List<Model3D> geosOptions = this.GetOptionsGeometries3D(precision, geometries: geos3D, useTransformations: useTransformations, get2DGeometries: get2DGeometries, reverseNegativeView: reverseNegativeView);
            if (geosOptions != null
                && geosOptions.Count > 0)
            {
                geometries.AddRange(geosOptions);
            }

            return geometries;
        }
        #endregion [  Models  ]

        #region [  Models 3D  ]
        /// <summary>
        /// Adds a planar contour model of the path, then an extruded face model that shows the cut
        /// volume. When get2DGeometries is set, only the contour is replaced by its 2D plane
        /// projection; the extruded face always uses the 3D path.
        /// </summary>
        internal List<Model3D> GetGeometries3D(double precision = 1.0E-06, ProfileItem profileItem = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            List<Model3D> geometries = new List<Model3D>();
            Part part = null;
            if (profileItem == null)
            {
                part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }
            Profile profile = profileItem != null ? profileItem.GetProfile() : null;
            if (profile != null && profile.Type != SectionType.Unknown)
            {
                // As in Get3DGeometries, a zero depth is replaced by 1 only for the display models.
                // The stored depth is left at 0, so Check still reports NullDepth.
                double actualDepth = this.depth;
                if (this.depth == 0)
                    actualDepth = 1;

                if (this.path != null)
                {
                    Path3D temp = this.path;
                    // With no braces, the plane check below is this condition's body, so both
                    // conditions must hold before any model is added.
                    if (temp != null && temp.Curves != null && temp.Curves.Count > 0)

                        if (this.plane != PartPlane.Unknown)
                        {
                            ExtrudedFace geo;
                            PlanarCurve pc = new PlanarCurve(GeometryType.Pocketing, this.Id);
                            pc.Contour = (Path3D)this.path.Clone();
                            if (get2DGeometries)
                            {
                                Path2D plane2D = this.GetGeometryPlane2D(useTransformations, reverseNegativeView);
                                if (plane2D != null)
                                {
                                    pc.Contour = plane2D.ToPath3D();
                                }
                            }
                            // The contour's plane passes through the contour midpoint with the
                            // milling plane normal, whether the contour is the 3D path or the
                            // projected one.
                            pc.Plane = new PlanarSurface(pc.Contour.MidPoint, Cam3DHelper.GetNormal(this.plane));

                            geometries.Add(pc);

                            geo = new ExtrudedFace(GeometryType.Pocketing, this.Id);
                            geo.Face = new Face3D((Path3D)this.path.Clone());
                            // Only the extruded face is rounded to precision. The contour model
                            // keeps the unrounded clone.
                            geo.Face.Round(precision);
                            geo.Extrusion = Cam3DHelper.GetNormal(this.plane);
                            geo.Extrusion.Length *= -1.0 * actualDepth;
                            geo.Extrusion.Round(precision, true);

                            geometries.Add(geo);
                        }
                }
            }

            return geometries;
        }
        /// <summary>
        /// Turns each compensation or direction marker into a planar contour model, under the same
        /// profile, path and plane conditions as GetGeometries3D. Markers without curves are
        /// skipped.
        /// </summary>
        internal List<Model3D> GetOptionsGeometries3D(double precision = 1.0E-06, ProfileItem profileItem = null, List<Model3D> geometries = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            List<Model3D> geometries3Ds = new List<Model3D>();

            List<Tuple<GeometryType, Path3D>> options = this.GetOptionsGeometries();
            if (options != null && options.Count > 0)
            {
                Part part = null;
                if (profileItem == null)
                {
                    part = this.GetPart();
                    if (part != null)
                    {
                        profileItem = part.GetProfileItem();
                    }
                }
                Profile profile = profileItem != null ? profileItem.GetProfile() : null;
                if (profile != null && profile.Type != SectionType.Unknown)
                {
                    if (this.path != null && this.path.Curves != null && this.path.Curves.Count > 0)

                        if (this.plane != PartPlane.Unknown)
                        {
                            foreach (Tuple<GeometryType, Path3D> opt in options)
                            {
                                if (opt.Item2 != null && opt.Item2.Curves != null && opt.Item2.Curves.Count > 0)
                                {
                                    PlanarCurve geo = new PlanarCurve(opt.Item1, this.Id);
                                    geo.Contour = (Path3D)opt.Item2.Clone();
                                    if (get2DGeometries)
                                    {
                                        // The projection is applied to the cloned marker contour,
                                        // so the cached option paths are not passed directly.
                                        Path2D plane2D = this.GetGeometryPlane2D(useTransformations, reverseNegativeView, geo.Contour);
                                        if (plane2D != null)
                                        {
                                            geo.Contour = plane2D.ToPath3D();
                                        }
                                    }
                                    geo.Plane = new PlanarSurface(geo.Contour.MidPoint, Cam3DHelper.GetNormal(this.plane));
                                    geometries3Ds.Add(geo);
                                }
                            }
                        }
                }
            }
            return geometries3Ds;
        }
        #endregion [  Models 3D  ]

        #region [  Checks  ]
        /// <summary>
        /// Returns an empty list unless the tooling belongs to a part and has Normal status. Each
        /// check then runs independently, so one tooling can report several errors at once.
        /// </summary>
        public override List<PartError> Check()
        {
            List<PartError> errors = new List<PartError>();
            PartError perr = null;

            if (GetPart() != null)
            {
                if (this.status == ToolingStatus.Normal)
                {
                    // Front and back section planes are rejected along with Unknown, so a milling
                    // must lie on one of the part's remaining planes.
                    if (this.Plane == PartPlane.Unknown
                        || this.Plane == PartPlane.FrontSection || this.Plane == PartPlane.BackSection)
                    {
                        perr = new PartError(PartErrorSourceType.Tooling, PartErrorType.MillingError)
                        {
                            ToolingId = this.Id,
                            DetailedError = PartDetailedErrorType.InvalidPlane
                        };
                        errors.Add(perr);
                    }
                    // Only an exact zero is flagged here.
                    if (this.Depth == 0)
                    {
                        perr = new PartError(PartErrorSourceType.Tooling, PartErrorType.MillingError)
                        {
                            ToolingId = this.Id,
                            DetailedError = PartDetailedErrorType.NullDepth
                        };
                        errors.Add(perr);
                    }
                    // The offset is checked only for Milling, matching the geometry code, which
                    // applies the offset only to that type.
                    if (this.Type == PartMillingType.Milling)
                    {
                        if (this.Offset == 0)
                        {
                            perr = new PartError(PartErrorSourceType.Tooling, PartErrorType.MillingError)
                            {
                                ToolingId = this.Id,
                                DetailedError = PartDetailedErrorType.NullOffset
                            };
                            errors.Add(perr);
                        }
                    }
                    // A null path or a path with no curves is reported as invalid geometry, since
                    // the geometry builders produce nothing in either case.
                    if (this.Path == null || (this.Path.Curves.Count == 0))
                    {
                        perr = new PartError(PartErrorSourceType.Tooling, PartErrorType.MillingError)
                        {
                            ToolingId = this.Id,
                            DetailedError = PartDetailedErrorType.InvalidGeometry
                        };
                        errors.Add(perr);
                    }
                }
            }

            return errors;
        }
        #endregion [  Checks  ]
    }
}
