/*
 * Represents a text marking tooling on a part: a text string anchored at one point on a part
 * plane, with angle, height, depth and process settings. Geometry starts from the stored point and
 * plane. Get3DGeometries builds the marking solid, and GetDeformed3DGeometries places it again on
 * the faces of a deformed part. GetRealSolids, GetFastSolids and GetGeometries3D then turn those
 * into display solids and text models. The symmetry and rotation overloads of ApplyTransformation
 * move the point, remap the plane and call UpdateTransformation, so angle and anchor are adjusted
 * for the new plane before the applied transformation is recorded on the item. GetTotalHeight
 * measures multi-line text, and GetSplitedMultiLineMarking breaks it into one marking per line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using C2D = ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using GeometryModel = ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// A sealed tooling with value equality over its own marking fields (see operator ==); the
    /// debugger display shows id, item type, count, tooling type, text, point and plane.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Text={this.text}, Point={this.point}, Plane={this.plane}]")]
    public sealed class PartMarking : PartTooling, IEquatable<PartMarking>
    {
        /// <summary>
        /// Anchor of the text and the only position the marking stores, so every transformation and
        /// the single-point Path3D work on it.
        /// </summary>
        private Point3D point;
        /// <summary>
        /// Marked text. Lines are separated by Environment.NewLine, which IsMultiline,
        /// GetTotalHeight and GetSplitedMultiLineMarking split on.
        /// </summary>
        private string text;
        private PartPlane plane;
        /// <summary>
        /// Text rotation in degrees about the Z axis, converted with DegreesToRadians wherever a
        /// rotation is built. The UpdateTransformation cases add, subtract or negate it without
        /// wrapping into 0..360, while TransformBy wraps it once.
        /// </summary>
        private double angle;
        private PartMarkingProcess process;
        /// <summary>
        /// Character height; it also sets the line pitch of multi-line text and the anchor shift
        /// applied in UpdateTransformation.
        /// </summary>
        private double height;
        /// <summary>
        /// Engraving depth. The geometry builders write 0.5 into this field when it is 0 and
        /// produce nothing for negative values.
        /// </summary>
        private double depth;
        private PartMarkingType type;
        private Mark3DProcessQuality quality;

        #region Properties

        public Point3D Point
        {
            get => this.point;
            set => this.point = value;
        }

        public string Text
        {
            get => this.text;
            set => this.text = value;
        }

        /// <summary>
        /// Plane the text lies on. ChangeSide swaps Top and Bottom, and the ApplyTransformation
        /// overloads remap it through Cam3DHelper.
        /// </summary>
        public override PartPlane Plane
        {
            get => this.plane;
            set => this.plane = value;
        }

        /// <summary>Puts the marking on the other side of the plate (082 DrafterIniFileCreator, for the twin CAM of a tread plate
        /// seen from below): the top plane becomes the bottom one and back; other planes stay.</summary>
        public void ChangeSide()
        {
            if (this.plane == PartPlane.Top)
                this.plane = PartPlane.Bottom;
            else if (this.plane == PartPlane.Bottom)
                this.plane = PartPlane.Top;
        }

        public double Angle
        {
            get => this.angle;
            set => this.angle = value;
        }

        public PartMarkingProcess Process
        {
            get => this.process;
            set => this.process = value;
        }

        public double Height
        {
            get => this.height;
            set => this.height = value;
        }

        public double Depth
        {
            get => this.depth;
            set => this.depth = value;
        }

        public PartMarkingType Type
        {
            get => this.type;
            set => this.type = value;
        }

        /// <summary>
        /// Text must not be null here, or this throws NullReferenceException. Only
        /// Environment.NewLine counts as a break, so where that is CR LF a lone LF does not make
        /// the text multi-line.
        /// </summary>
        public bool IsMultiline => this.text.Contains(Environment.NewLine);

        public Mark3DProcessQuality ProcessQuality
        {
            get => this.quality;
            set => this.quality = value;
        }

        #endregion

        //Metoda koja vraca geometriju Markiranja Tool-a
        public override Path3D Path3D
        {
            // The marking is a point tool, so its path is a single zero-length segment whose start
            // and end are the same cloned point object.
            get
            {
                var startPoint = (Point3D)this.point.Clone();
                return new Path3D(new Segment3D(startPoint, startPoint));
            }
            set
            {
                // Only the start point of the first curve is kept and the rest of the path is
                // ignored; a null or empty path resets the anchor to a new default Point3D.
                if (value != null && value.Curves?.Count > 0)
                {
                    this.point = value.Curves[0].StartPoint;
                }
                else
                {
                    this.point = new Point3D();
                }
            }
        }

        /// <summary>
        /// Single-line text returns Height. For multi-line text the result is the line count times
        /// Height plus one interline gap between each pair of lines; empty lines are dropped by
        /// RemoveEmptyEntries and do not count. Example: Height 10, three lines and interline 5
        /// give 3*10 + 2*5 = 40.
        /// </summary>
        public double GetTotalHeight(int interline = 5)
        {
            var total = this.height;

            if (this.IsMultiline)
            {
                var texts = this.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                total = texts.Length * this.height + (texts.Length - 1) * interline;
            }

            return total;
        }

        #region Constructor & Destructor

        /// <summary>
        /// Defaults are the FrontWeb plane, angle 0, undefined type and process, default quality,
        /// depth 0.5 and the configured default height. The text starts empty, so Check reports
        /// EmptyText until one is set.
        /// </summary>
        public PartMarking() : base(ToolingType.Marking)
        {
            this.itemType = ItemType.PartMarking;
            this.quality = Mark3DProcessQuality.Default;
            this.point = new Point3D();
            this.text = string.Empty;
            this.plane = PartPlane.FrontWeb;
            this.angle = 0.0;
            this.type = PartMarkingType.Undefined;
            this.process = PartMarkingProcess.Undefined;
            this.height = Param.DefaultMarkingHeight;
            this.depth = 0.5;
        }

        /// <summary>
        /// Chains to the default constructor, so every setting except the text keeps its default.
        /// </summary>
        public PartMarking(string text) : this()
        {
            this.text = text;
        }

        /// <summary>
        /// The given point object is stored by reference, so later changes to it through this
        /// marking are seen by the caller's Point3D and the other way round.
        /// </summary>
        public PartMarking(string text, Point3D point, PartPlane plane) : this()
        {
            this.text = text;
            this.point = point;
            this.plane = plane;
        }

        /// <summary>
        /// Chains to the base copy constructor rather than to this(), so when the source Text or
        /// Point is null the field stays null in the copy instead of taking the default value.
        /// </summary>
        public PartMarking(PartMarking clone) : base(clone)
        {
            this.plane = clone.Plane;
            this.angle = clone.Angle;
            this.height = clone.Height;
            this.type = clone.Type;
            this.process = clone.Process;
            this.depth = clone.Depth;

            if (clone.Text != null)
            {
                this.text = (string)clone.Text.Clone();
            }

            if (clone.Point != null)
            {
                this.point = (Point3D)clone.Point.Clone();
            }

            this.quality = clone.ProcessQuality;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Cloning goes through the copy constructor; GetTransformedTooling and
        /// GetSplitedMultiLineMarking change the clone's point and text afterwards.
        /// </summary>
        public override object Clone()
        {
            return new PartMarking(this);
        }

        /// <summary>
        /// Two null references are equal and a single null is not. Otherwise the markings are equal
        /// only when all nine of their own values match: point, text and plane first, then depth,
        /// angle, quality, type, process and height. Values held in the base class take no part,
        /// and Point is compared with the Point3D equality operator.
        /// </summary>
        public static bool operator ==(PartMarking left, PartMarking right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;

            if (left.Point == right.Point)
            {
                if (left.Text == right.Text)
                {
                    if (left.Plane == right.Plane)
                    {
                        if (left.Depth != right.Depth) return false;
                        if (left.Angle != right.Angle) return false;
                        if (left.ProcessQuality != right.ProcessQuality) return false;
                        if (left.Type != right.Type) return false;
                        if (left.Process != right.Process) return false;
                        if (left.Height != right.Height) return false;

                        return true;
                    }
                }
            }

            return false;
        }

        public static bool operator !=(PartMarking left, PartMarking right)
        {
            return !(left == right);
        }

        public bool Equals(PartMarking other)
        {
            return this == other;
        }

        /// <summary>
        /// Any object that is not a PartMarking, null included, is unequal; otherwise the operator
        /// == rules apply.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is PartMarking)) return false;

            return this == (PartMarking)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Adds the text and the name of the marking type after the entries written by the base
        /// class.
        /// </summary>
        public override void UpdateMetadata()
        {
            base.UpdateMetadata();

            this.cam3DMetadata.Add("Text", this.Text);
            this.cam3DMetadata.Add("MarkingType", this.Type.ToString());
        }

        /// <summary>
        /// Builds at most one marking solid. The profile item comes from the owning part when none
        /// is passed. The list stays empty unless there is a profile of known section type, an
        /// anchor, non-empty text, positive depth and a known plane. A depth of 0 is first changed
        /// to 0.5 in the field itself, so the call has a lasting side effect.
        /// </summary>
        protected override List<PartSolid3D> Get3DGeometries(double precision = 1E-06, ProfileItem profileItem = null)
        {
            var solids = new List<PartSolid3D>();
            var location = default(Point3D);
            var solid = default(PartSolid3D);

            if (profileItem == null)
            {
                // The part is asked for a profile item only when none was given; a given profile
                // item is used as it is.
                var part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }

            var profile = profileItem?.GetProfile();
            if (profile != null && profile.Type != SectionType.Unknown)
            {
                // The reset runs before the depth test, so 0 becomes a valid 0.5 while a negative
                // depth still produces no solid.
                if (this.depth == 0.0)
                {
                    this.depth = 0.5;
                }

                if (this.point != null)
                {
                    if (string.IsNullOrEmpty(this.text) == false)
                    {
                        if (this.depth > 0.0)
                        {
                            if (this.plane != PartPlane.Unknown)
                            {
                                var normal = Cam3DHelper.GetNormal(this.plane);
                                solid = new PartSolid3D(GeometryType.Marking);
                                solid.Solid.Text = (string)this.text.Clone();
                                // The extrusion is the plane normal with its length multiplied by
                                // -depth, so it is sized by the depth and carries the opposite
                                // sign to the normal; for depth 0.5 the factor is -0.5.
                                normal.Length *= -1.0 * this.depth;
                                solid.Solid.Extrusion = new Path3D((Segment3D)normal, true);
                                // The face outline is a zero-length segment at the anchor rounded
                                // to the requested precision; the text and plane carry the rest of
                                // the placement.
                                location = (Point3D)this.point.Clone();
                                location.Round(precision, false);
                                solid.Solid.Face.Outline = new Path3D(new Segment3D(location, location), true);
                                solid.Id = this.id;
                                solid.Solid.Plane = Cam3DHelper.GetPlane(this.plane);
                                solids.Add(solid);
                            }
                        }
                    }
                }
            }

            return solids;
        }

        /// <summary>
        /// Produces marking solids on the deformed shape of the part, and only when the owning part
        /// is deformed with a valid deformation; otherwise the list is empty. The undeformed solids
        /// from Get3DGeometries are matched against every deformed face. Each face whose outline
        /// meets the anchor in XY yields one new solid with that face's transformed position and
        /// plane, so one marking can give solids on more than one face.
        /// </summary>
        protected override List<PartSolid3D> GetDeformed3DGeometries(double precision = 1E-06, ProfileItem profileItem = null)
        {
            var deformedSolids = new List<PartSolid3D>();

            var part = this.GetPart();
            if (part != null && part.IsDeformed() && part.HasValidDeformation())
            {
                var solids = this.Get3DGeometries(precision, profileItem);

                if (solids != null && solids.Count > 0)
                {
                    var deformedFaces = part.GetDeformedState().GetFaces();

                    if (deformedFaces != null && deformedFaces.Count > 0)
                    {
                        foreach (var markingTooling in solids)
                        {
                            if (markingTooling.Solid.Face != null)
                            {
                                if (markingTooling.Solid.Face.Outline != null)
                                {
                                    // The anchor becomes a degenerate 2D path at its X and Y. Its
                                    // Z is kept apart and used later to lift the matched path back
                                    // to 3D.
                                    var path = new Path2D(new Segment2D((C2D.Point2D)this.point, (C2D.Point2D)this.point), false);
                                    var z = this.point.Z;

                                    if (path != null && path.Curves.Count > 0)
                                    {
                                        for (int i = 0; i < deformedFaces.Count; i++)
                                        {
                                            var face = deformedFaces[i];

                                            if (face.Outline != null)
                                            {
                                                if (face.Outline.Curves != null && face.Outline.Curves.Count > 0)
                                                {
                                                    // An exception while handling one face is dropped,
                                                    // and the loop goes on with the next face.
                                                    try
                                                    {
                                                        Vector3D normal = null;

                                                        if (markingTooling.Solid.Extrusion != null)
                                                        {
                                                            if (markingTooling.Solid.Extrusion.Curves != null)
                                                            {
                                                                // The deformed normal of face i is reversed and
                                                                // scaled by the length of the undeformed extrusion,
                                                                // so the new extrusion keeps that length but follows
                                                                // this face.
                                                                var length = markingTooling.Solid.Extrusion.Length;

                                                                normal = part.GetDeformedState().GetNormal(i, true);
                                                                if (normal != null)
                                                                {
                                                                    normal.Reverse();
                                                                    normal *= length;
                                                                }
                                                            }
                                                        }

                                                        var paths = default(List<Path2D>);
                                                        // The intersection with the face outline decides
                                                        // whether the anchor lies on this face. All the
                                                        // listed overlap kinds are accepted; any other
                                                        // result creates nothing for this face.
                                                        var intersection = Path2D.Intersection(face.Outline, path, true, out paths, 1E-06);

                                                        switch (intersection)
                                                        {
                                                            case PathIntersectionType.Coincide:
                                                            case PathIntersectionType.Inside:
                                                            case PathIntersectionType.Intersection:
                                                            case PathIntersectionType.PartiallyInside:
                                                            case PathIntersectionType.Include:
                                                            case PathIntersectionType.PartiallyInclude:
                                                            case PathIntersectionType.PartiallyIncludeAndInside:
                                                                {
                                                                    // Exactly one resulting path is needed. With none or
                                                                    // several, continue skips to the next face of the
                                                                    // for loop.
                                                                    if (paths == null || paths.Count != 1)
                                                                    {
                                                                        continue;
                                                                    }

                                                                    // The matched path is rounded to 2 decimals and then
                                                                    // lifted to 3D at the anchor's original Z.
                                                                    paths[0].Round(2);

                                                                    PlanarSurface plane = null;
                                                                    Transformation3D transformation = null;
                                                                    transformation = part.GetDeformedState().GetTransformation(i);

                                                                    var path3D = paths[0].ToPath3D(z);

                                                                    if (transformation != null)
                                                                    {
                                                                        // The face transformation is applied about a pivot
                                                                        // shifted along X by the minimum X of face 0's
                                                                        // bounding box: translate by -distance, transform,
                                                                        // translate back. Example: if face 0 starts at X =
                                                                        // 100, a point at X = 150 is transformed as if it
                                                                        // were at X = 50 and is then moved back by 100.
                                                                        var distance = new Vector3D(part.GetDeformedState().GetFace(0).Outline.BoundingBox.Min.X, 0, 0);
                                                                        path3D.Translate(distance * -1.0);
                                                                        path3D.TransformBy(transformation);
                                                                        path3D.Translate(distance);

                                                                        // The normal of the original marking plane goes
                                                                        // through the same shift, transform and shift back.
                                                                        // The new plane passes through the original plane
                                                                        // point with that turned normal.
                                                                        var planarSurfacePlane = Cam3DHelper.GetPlane(this.plane);
                                                                        var planeNormalPath = new Path3D((Segment3D)planarSurfacePlane.Normal, true);
                                                                        planeNormalPath.Translate((-1.0) * distance);
                                                                        planeNormalPath.TransformBy(transformation);
                                                                        planeNormalPath.Translate(distance);

                                                                        plane = new PlanarSurface(planarSurfacePlane.Point, planeNormalPath.ToVector());
                                                                    }

                                                                    // Without a transformation the solid keeps the plane
                                                                    // of the original marking.
                                                                    // Without a normal the extrusion is not set.
                                                                    var solid = new PartSolid3D(markingTooling.Type);

                                                                    solid.Solid.Text = (string)markingTooling.Solid.Text.Clone();
                                                                    if (normal != null)
                                                                    {
                                                                        solid.Solid.Extrusion = new Path3D((Segment3D)normal, true);
                                                                    }

                                                                    solid.Solid.Face = new ValvoNia.Cad.Geometry.Geometry3D.Face3D(path3D);
                                                                    solid.Id = markingTooling.Id;
                                                                    solid.Solid.Plane = plane ?? markingTooling.Solid.Plane;
                                                                    deformedSolids.Add(solid);
                                                                    // This break leaves only the switch, so the loop
                                                                    // still checks the remaining deformed faces.
                                                                    break;
                                                                }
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
                }
            }

            return deformedSolids;
        }

        /// <summary>
        /// Moves the anchor by the full matrix; the plane is left as it is. The angle changes only
        /// when the normal of the marking plane equals the rotation axis, that is, when the text
        /// turns within its own plane. The rotation angle in degrees is then added and the result
        /// is wrapped once by 360. Example: angle 350 plus a 20 degree turn gives 370, which is
        /// stored as 10.
        /// </summary>
        public override void TransformBy(Transformation3D transformation)
        {
            this.Point.TransformBy(transformation.Matrix);

            var rotation = transformation.Rotation;
            var axisPlane = rotation.GetAxis();

            if (Cam3DHelper.GetNormal(this.plane) == axisPlane)
            {
                double delta = Utility.RadiansToDegrees(rotation.GetAngle(axisPlane));

                this.Angle += delta;

                if (this.angle < 0.0)
                {
                    this.angle += 360.0;
                }
                else if (this.angle >= 360.0)
                {
                    this.angle -= 360.0;
                }
            }
        }

        /// <summary>
        /// Markings report solid precision whatever their state.
        /// </summary>
        public override bool HasSolidPrecision()
        {
            return true;
        }

        /// <summary>
        /// Full-detail display solids. Each marking solid becomes a TextSolid with this marking's
        /// height and angle and keeps its extrusion. It is tagged as a high-precision tooling
        /// element and is virtual when the status is DoNotMachine. Get3DGeometries is called with a
        /// fixed precision of 0.01.
        /// </summary>
        protected override List<SolidData> GetRealSolids(bool deformed = false)
        {
            var solids = new List<SolidData>();
            var markingSolids = this.Get3DGeometries(0.01, null, deformed);

            if (markingSolids != null && markingSolids.Count > 0)
            {
                foreach (var solid in markingSolids)
                {
                    var solidData = new SolidData();
                    var text = new TextSolid(solid.Solid);

                    text.Height = this.height;

                    // A zero height falls back to 12 for the display solid only; the Height field
                    // itself is not changed.
                    if (text.Height == 0.0)
                    {
                        text.Height = 12.0;
                    }

                    text.Angle = this.angle;

                    solidData.Solid = text;
                    solidData.ElementData.Face = this.Face;
                    solidData.ElementData.Id = this.id;
                    solidData.ElementData.IsVirtual = status == ToolingStatus.DoNotMachine;
                    solidData.ElementData.Precision = PrecisionType.High;
                    solidData.ElementData.Color = System.Drawing.Color.LightGreen;
                    solidData.ElementData.Subtype = ElementSubtype.MarkingTooling;
                    solidData.ElementData.Type = ElementType.Tooling;
                    solids.Add(solidData);
                }
            }

            return solids;
        }

        /// <summary>
        /// Same as GetRealSolids, except that the extrusion is removed so only the flat text is
        /// kept, and the element is tagged low precision.
        /// </summary>
        protected override List<SolidData> GetFastSolids(bool deformed = false)
        {
            var solids = new List<SolidData>();
            var markingSolids = this.Get3DGeometries(0.01, null, deformed);

            if (markingSolids != null && markingSolids.Count > 0)
            {
                foreach (var solid in markingSolids)
                {
                    var solidData = new SolidData();
                    var text = new TextSolid(solid.Solid);

                    text.Height = this.height;

                    if (text.Height == 0.0)
                    {
                        text.Height = 12.0;
                    }

                    text.Angle = this.angle;
                    text.Extrusion = null;

                    solidData.Solid = text;
                    solidData.ElementData.Face = this.Face;
                    solidData.ElementData.Id = this.id;
                    solidData.ElementData.IsVirtual = status == ToolingStatus.DoNotMachine;
                    solidData.ElementData.Precision = PrecisionType.Low;
                    solidData.ElementData.Color = System.Drawing.Color.LightGreen;
                    solidData.ElementData.Subtype = ElementSubtype.MarkingTooling;
                    solidData.ElementData.Type = ElementType.Tooling;
                    solids.Add(solidData);
                }
            }

            return solids;
        }

        /// <summary>
        /// Returns the text models from GetGeometries3D and lets the owning part supply the profile
        /// item; the list is empty when no model can be built.
        /// </summary>
        public override List<GeometryModel.Model3D> GetGeometryModels(double precision = 1E-06, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            List<GeometryModel.Model3D> models = new List<GeometryModel.Model3D>();
            var geometryModels = this.GetGeometries3D(precision, null, useTransformations, get2DGeometries, reverseNegativeView);

            if (geometryModels != null && geometryModels.Count > 0)
            {
                models.AddRange(geometryModels);
            }

            return models;
        }

        /// <summary>
        /// Builds one text model under the same conditions as Get3DGeometries, including writing
        /// 0.5 into a zero depth. In 3D the model sits at the anchor on the marking plane. With
        /// get2DGeometries the location becomes the start point of the anchor projected through
        /// GetGeometryPlane2D, with Z set to 0, and the plane becomes XY. The extrusion still comes
        /// from the original plane normal scaled by -depth.
        /// </summary>
        internal List<GeometryModel.Model3D> GetGeometries3D(double precision = 1E-06, ProfileItem profileItem = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            var models = new List<GeometryModel.Model3D>();
            var part = default(Part);

            if (profileItem == null)
            {
                part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }

            var profile = profileItem?.GetProfile();
            if (profile != null && profile.Type != SectionType.Unknown)
            {
                if (this.depth == 0)
                {
                    this.depth = 0.5;
                }

                if (this.point != null)
                {
                    if (string.IsNullOrEmpty(this.text) == false)
                    {
                        if (this.depth > 0.0)
                        {
                            if (this.plane != PartPlane.Unknown)
                            {
                                GeometryModel.Text text = new GeometryModel.Text(GeometryType.Marking, Id, "");
                                text.Label = (string)this.text.Clone();
                                text.Location = (Point3D)this.point.Clone();

                                if (get2DGeometries)
                                {
                                    var plane = this.GetGeometryPlane2D(useTransformations, reverseNegativeView, new Path3D(new Line3D((Point3D)this.point.Clone(), (Point3D)this.point.Clone()), false));

                                    text.Location = new Point3D(plane.StartPoint.X, plane.StartPoint.Y, 0);
                                }

                                // Rounding runs after the 2D replacement, so in 2D mode it rounds
                                // the projected location.
                                text.Location.Round(precision, false);
                                text.Plane = Cam3DHelper.GetPlane(this.plane);
                                text.Extrusion = Cam3DHelper.GetNormal(this.plane);
                                text.Extrusion.Length *= (-1.0) * this.depth;

                                if (get2DGeometries)
                                {
                                    text.Plane = PlanarSurface.XY;
                                }

                                text.Angle = this.angle;
                                text.Height = this.height;

                                models.Add(text);
                            }
                        }
                    }
                }
            }

            return models;
        }

        /// <summary>
        /// Only the clone's anchor is transformed; plane and angle stay as they are, and a null
        /// matrix returns the clone unchanged.
        /// </summary>
        public override PartTooling GetTransformedTooling(Matrix matrix, Point3D position)
        {
            PartMarking transformedTooling = (PartMarking)this.Clone();

            if (matrix != null)
            {
                transformedTooling.Point.TransformBy(matrix);
            }

            return transformedTooling;
        }

        #region Transform

        /// <summary>
        /// Adjusts angle and anchor after ApplyTransformation(RotationType) has rotated the point
        /// and remapped the plane, so every plane test here sees the new plane. Angles change
        /// without wrapping into 0..360, and a rotation without a case leaves the marking as it is.
        /// </summary>
        public override void UpdateTransformation(RotationType rotation)
        {
            if (rotation != RotationType.None)
            {
                switch (rotation)
                {
                    case RotationType.RotationX180Positive:
                    {
#region RotationX180

                        // The X 180 rotation acts only on web planes; markings on other planes
                        // keep their angle and anchor.
                        if (this.plane != PartPlane.FrontWeb && this.plane != PartPlane.BackWeb) break;

                        // The anchor moves by Height along the text's up direction, which is Z
                        // crossed with the text direction at the current angle; the Y part is
                        // applied reversed. Example: angle 0 and height 10 give yAxis (0,1,0) and
                        // offset (0,10,0), so Y drops by 10 and X stays.
                        if (this.Text.Length > 0)
                        {
                            var xAxis = Vector3D.AxisX;

                            if (this.angle != 0.0)
                            {
                                xAxis.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
                                xAxis.Normalize();
                            }

                            var yAxis = Vector3D.Cross(Vector3D.AxisZ, xAxis);
                            var offset = this.Height * yAxis;

                            this.Point.X += offset.X;
                            this.Point.Y -= offset.Y;
                        }

                        // AutomaticWithoutLocation markings keep their angle; all others are
                        // mirrored, so 30 becomes -30.
                        if (this.Type == PartMarkingType.AutomaticWithoutLocation)
                        {
                            break;
                        }

                        this.angle *= (-1.0);

                        break;

                        #endregion
                    }
                    case RotationType.RotationY180Positive:
                    {
#region RotationY180

                        var type = SectionType.Unknown;
                        var part = this.GetPart();
                        if (part != null)
                        {
                            if (part.GetProfile() != null)
                            {
                                type = part.GetProfile().Type;
                            }
                        }

                        // For T sections the Y 180 rotation negates the angle on flange planes
                        // only, then adds 180 on every plane, and nothing else is done. Example:
                        // 30 on a top flange becomes 150; on a web it becomes 210.
                        if (type == SectionType.T)
                        {
                            if (this.plane == PartPlane.TopFlange || this.plane == PartPlane.BottomFlange)
                            {
                                this.angle *= (-1.0);
                            }

                            this.angle += 180.0;

                            break;
                        }

                        // For other sections, web markings are shifted by Height along the text up
                        // direction (X reversed, Y added) and negated unless they are
                        // AutomaticWithoutLocation. Every non-automatic marking then turns by 180.
                        // Example: a web angle of 30 gives -30 + 180 = 150.
                        if (this.plane == PartPlane.FrontWeb || this.plane == PartPlane.BackWeb)
                        {
                            if (this.Text.Length > 0)
                            {
                                var xAxis = Vector3D.AxisX;

                                if (this.angle != 0.0)
                                {
                                    xAxis.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
                                    xAxis.Normalize();
                                }

                                var yAxis = Vector3D.Cross(Vector3D.AxisZ, xAxis);
                                var offset = this.Height * yAxis;

                                this.Point.X -= offset.X;
                                this.Point.Y += offset.Y;
                            }

                            if (this.Type != PartMarkingType.AutomaticWithoutLocation)
                            {
                                this.angle *= (-1.0);
                            }
                        }

                        if (this.Type == PartMarkingType.AutomaticWithoutLocation)
                        {
                            break;
                        }

                        this.angle += 180.0;
                        break;

                        #endregion
                    }
                    case RotationType.RotationZ90Positive:
                    {
#region RotationZ90P

                        var type = SectionType.Unknown;
                        var part = this.GetPart();
                        if (part != null)
                        {
                            if (part.GetProfile() != null)
                            {
                                type = part.GetProfile().Type;
                            }
                        }

                        // L sections keep their angle for a Z 90 rotation; all other sections add
                        // 90.
                        if (type == SectionType.L)
                        {
                            break;
                        }

                        this.angle += 90.0;
                        break;

                        #endregion
                    }
                    case RotationType.RotationZ90Negative:
                    {
#region RotationZ90N

                        var type = SectionType.Unknown;
                        var part = this.GetPart();
                        if (part != null)
                        {
                            if (part.GetProfile() != null)
                            {
                                type = part.GetProfile().Type;
                            }
                        }

                        // As for the positive turn, L sections are left alone. Others subtract 90,
                        // so 30 becomes -60 with no wrapping.
                        if (type == SectionType.L)
                        {
                            break;
                        }

                        this.angle -= 90.0;
                        break;

                        #endregion
                    }
                    case RotationType.RotationZ180Positive:
                    {
#region RotationZ180

                        var type = SectionType.Unknown;
                        var part = this.GetPart();
                        if (part != null)
                        {
                            if (part.GetProfile() != null)
                            {
                                type = part.GetProfile().Type;
                            }
                        }

                        // For L sections only flange and web planes change. The angle is negated
                        // and turned by 180, then the anchor is shifted by Height along the up
                        // direction of the new angle. Flange markings move in X and Z, web
                        // markings in X and Y, and other L planes keep everything.
                        if (type == SectionType.L)
                        {
                            if (this.plane == PartPlane.TopFlange || this.plane == PartPlane.BottomFlange)
                            {
                                this.angle *= (-1.0);
                                this.angle += 180.0;

                                // Example: angle 30 becomes 150. The text direction is (cos 150,
                                // sin 150), and Z crossed with it gives (-0.5, -0.866), so height
                                // 10 adds -5 to X and -8.66 to the second coordinate.
                                if (this.Text.Length > 0)
                                {
                                    var xAxis = Vector3D.AxisX;

                                    if (this.angle != 0.0)
                                    {
                                        xAxis.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
                                        xAxis.Normalize();
                                    }

                                    var yAxis = Vector3D.Cross(Vector3D.AxisZ, xAxis);
                                    var offset = this.Height * yAxis;

                                    this.Point.X += offset.X;
                                    this.Point.Z += offset.Y;
                                }

                                break;
                            }

                            if (this.plane == PartPlane.FrontWeb || this.plane == PartPlane.BackWeb)
                            {
                                this.angle *= (-1.0);
                                this.angle += 180.0;

                                if (this.Text.Length > 0)
                                {
                                    var xAxis = Vector3D.AxisX;

                                    if (this.angle != 0.0)
                                    {
                                        xAxis.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
                                        xAxis.Normalize();
                                    }

                                    var yAxis = Vector3D.Cross(Vector3D.AxisZ, xAxis);
                                    var offset = this.Height * yAxis;

                                    this.Point.X += offset.X;
                                    this.Point.Y += offset.Y;
                                }

                                break;
                            }
                        }
                        else
                        {
                            // Non-L sections turn by 180 unless the marking is
                            // AutomaticWithoutLocation; the anchor is not shifted.
                            if (this.Type != PartMarkingType.AutomaticWithoutLocation)
                            {
                                this.angle += 180.0;
                            }
                        }

                        break;

                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts angle and anchor after ApplyTransformation(SymmetryType) has mirrored the point
        /// and remapped the plane. The cases follow the rotation ones, but none tests
        /// AutomaticWithoutLocation, so mirroring changes the angle of every marking type.
        /// </summary>
        public override void UpdateTransformation(SymmetryType symmetry)
        {
            if (symmetry != SymmetryType.None)
            {
                switch (symmetry)
                {
                    case SymmetryType.SymmetryX:
                    {
#region SymmetryX

                        // X symmetry changes only web markings: a shift by Height along the text
                        // up direction with Y reversed, then the angle is negated.
                        if (this.plane != PartPlane.FrontWeb && this.plane != PartPlane.BackWeb)
                        {
                            break;
                        }

                        if (this.Text.Length > 0)
                        {
                            var xAxis = Vector3D.AxisX;

                            if (this.angle != 0.0)
                            {
                                xAxis.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
                                xAxis.Normalize();
                            }

                            var yAxis = Vector3D.Cross(Vector3D.AxisZ, xAxis);
                            var offset = this.Height * yAxis;

                            this.Point.X += offset.X;
                            this.Point.Y -= offset.Y;
                        }

                        this.angle *= (-1.0);
                        break;
                        #endregion
                    }
                    case SymmetryType.SymmetryY:
                    {
                        var type = SectionType.Unknown;
                        var part = this.GetPart();
                        if (part != null)
                        {
                            if (part.GetProfile() != null)
                            {
                                type = part.GetProfile().Type;
                            }
                        }

                        // For T sections, flange angles are negated and every angle then turns by
                        // 180, so 30 on a flange gives 150.
                        if (type == SectionType.T)
                        {
                            if (this.plane == PartPlane.TopFlange || this.plane == PartPlane.BottomFlange)
                            {
                                this.angle *= (-1.0);
                            }

                            this.angle += 180.0;
                            break;
                        }

                        
                        // For other sections, web markings are shifted (X reversed, Y added) and
                        // negated. Every plane, web or not, then turns by 180, so web 30 gives 150
                        // and flange 30 gives 210.
                        if (this.plane == PartPlane.FrontWeb || this.plane == PartPlane.BackWeb)
                        {
                            if (this.Text.Length > 0)
                            {
                                var xAxis = Vector3D.AxisX;

                                if (this.angle != 0.0)
                                {
                                    xAxis.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
                                    xAxis.Normalize();
                                }

                                var yAxis = Vector3D.Cross(Vector3D.AxisZ, xAxis);
                                var offset = this.Height * yAxis;

                                this.Point.X -= offset.X;
                                this.Point.Y += offset.Y;
                            }

                            this.angle *= (-1.0);
                        }

                        this.angle += 180.0;

                        break;
                    }
                    case SymmetryType.SymmetryXY:
                    {
                        var type = SectionType.Unknown;
                        var part = this.GetPart();
                        if (part != null)
                        {
                            if (part.GetProfile() != null)
                            {
                                type = part.GetProfile().Type;
                            }
                        }

                        // On L sections, XY symmetry sets flange and web angles to 180 minus the
                        // angle, so 30 gives 150, with no anchor shift; other L planes keep
                        // theirs. Non-L sections just add 180.
                        if (type == SectionType.L)
                        {
                            if (this.plane == PartPlane.TopFlange || this.plane == PartPlane.BottomFlange)
                            {
                                this.angle *= (-1.0);
                                this.angle += 180.0;
                                break;
                            }

                            if (this.plane == PartPlane.FrontWeb || this.plane == PartPlane.BackWeb)
                            {
                                this.angle *= (-1.0);
                                this.angle += 180.0;
                                break;
                            }
                        }
                        else
                        {
                            this.angle += 180.0;
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: the point is mirrored and the plane remapped first, so
        /// UpdateTransformation tests the plane as it is after the symmetry. The applied symmetry
        /// is recorded last.
        /// </summary>
        public override void ApplyTransformation(SymmetryType symmetry)
        {
            if (symmetry != SymmetryType.None)
            {
                this.point.TransformBy(Cam3DHelper.GetPartSymmetryTransformation(this, symmetry).Matrix);

                this.Plane = Cam3DHelper.GetPlaneAfterPartSymmetry(this.Plane, symmetry, null);
                    
                this.UpdateTransformation(symmetry);
                this.SetSymmetry(new Cam3DItemSymmetry(symmetry));
            }
        }

        /// <summary>
        /// Needs an owning part. A zero offset is ignored, so no offset is recorded for it.
        /// </summary>
        public override void ApplyTransformation(Vector3D offset)
        {
            if (this.Part != null)
            {
                if ((Point3D)offset != Point3D.Origin)
                {
                    this.point.TransformBy(Cam3DHelper.GetPartOffsetTransformation(offset).Matrix);
                    this.SetOffset(new Cam3DItemOffset(offset));
                }
            }
        }

        /// <summary>
        /// Uses the same order as the symmetry overload: rotate the point, remap the plane, adjust
        /// angle and anchor for the new plane, then record the rotation.
        /// </summary>
        public override void ApplyTransformation(RotationType rotation)
        {
            if (rotation != RotationType.None)
            {
                this.point.TransformBy(Cam3DHelper.GetPartRotationTransformation(rotation).Matrix);

                this.Plane = Cam3DHelper.GetPlaneAfterPartRotation(this.Plane, rotation, null);
                    
                this.UpdateTransformation(rotation);
                this.SetRotation(new Cam3DItemRotation(rotation));
            }
        }

        /// <summary>
        /// Moves the anchor from the part's current origin to the requested one. Without a recorded
        /// origin the current one is taken as Default, or BottomMiddle for plate profiles. The
        /// requested origin is mapped through the part quadrant when there is one. The matrix from
        /// the XY system to a system moved by the origin transformation is applied to the point,
        /// and the new origin is recorded. Nothing happens without an owning part, and plane and
        /// angle are not changed.
        /// </summary>
        public override void ApplyTransformation(OriginType origin)
        {
            if (this.Part != null)
            {
                var originItem = this.GetOrigin();

                if (originItem == null)
                {
                    originItem = new Cam3DItemOrigin(OriginType.Default);
                    var profile = this.Part.GetProfile();
                    if (profile != null)
                    {
                        if (profile.Type == SectionType.Plate)
                        {
                            originItem = new Cam3DItemOrigin(OriginType.BottomMiddle);
                        }
                    }
                }

                if (originItem != null)
                {
                    if (this.Path3D != null)
                    {
                        OriginType currentOrigin = origin;
                        var quadrant = this.Part.GetQuadrant();

                        if (quadrant != null)
                        {
                            currentOrigin = Cam3DItemOrigin.GetOriginByQuadrant(origin, quadrant.Quadrant);
                        }

                        var transformation = Cam3DHelper.GetPartOriginTransformation(this, originItem.Origin, currentOrigin);

                        var cs1 = PlanarSurface.XY.CS;
                        var cs2 = new CoordinateSystem3D();
                        cs2.TransformBy(transformation);

                        var matrixACS = cs1.ToAnotherCS(cs2);

                        this.point.TransformBy(matrixACS.Matrix);
                    }
                    
                    this.SetOrigin(new Cam3DItemOrigin(origin));
                }
            }
        }

        #endregion

        /// <summary>
        /// Reports errors only for a marking attached to a part and not set to DoNotMachine. The
        /// two checks are independent, so a marking on a section plane with empty text yields both
        /// InvalidPlane and EmptyText.
        /// </summary>
        public override List<PartError> Check()
        {
            List<PartError> errors = new List<PartError>();
            var error = default(PartError);

            if (this.GetPart() != null)
            {
                if (this.status != ToolingStatus.DoNotMachine)
                {
                    if (this.Plane == PartPlane.Unknown || this.Plane == PartPlane.FrontSection || this.Plane == PartPlane.BackSection)
                    {
                        error = new PartError(PartErrorSourceType.Tooling, PartErrorType.MarkingError);
                        error.ToolingId = this.Id;
                        error.DetailedError = PartDetailedErrorType.InvalidPlane;

                        errors.Add(error);
                    }

                    if (string.IsNullOrEmpty(this.Text))
                    {
                        error = new PartError(PartErrorSourceType.Tooling, PartErrorType.MarkingError);
                        error.ToolingId = this.Id;
                        error.DetailedError = PartDetailedErrorType.EmptyText;

                        errors.Add(error);
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Splits multi-line text into one clone per non-blank line, each with Id -1 and trimmed
        /// text, stacked along the text up direction at a pitch of Height plus interline.
        /// Single-line text throws InvalidOperationException.
        /// </summary>
        public PartMarking[] GetSplitedMultiLineMarking(int interline = 5)
        {
            if (this.IsMultiline == false)
            {
                throw new InvalidOperationException("The marking must be a multi line string.");
            }

            var texts = this.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            var markings = new List<PartMarking>();

            if (texts.Length > 0)
            {
                Vector3D xAxis = Vector3D.AxisX;

                if (this.angle != 0.0)
                {
                    xAxis.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
                    xAxis.Normalize();
                }

                var yAxis = Vector3D.Cross(Vector3D.AxisZ, xAxis);
                var increment = default(Vector3D);

                for (int i = texts.Length - 1; i >= 0; i--)
                {
                    var text = texts[i].Trim();

                    // A whitespace-only line survives RemoveEmptyEntries and gets no marking after
                    // Trim. It still counts in texts.Length, so it keeps its slot in the spacing.
                    if (string.IsNullOrEmpty(text) == false)
                    {
                        var marking = (PartMarking)this.Clone();
                        marking.Id = -1;
                        marking.Text = text;
                        
                        increment = (this.Height + interline) * yAxis;
                        if (texts.Length > 1)
                        {
                            marking.Point.X += (texts.Length - i - 1) * increment.X;
                            marking.Point.Y += (texts.Length - i - 1) * increment.Y;
                        }

                        markings.Add(marking);
                    }
                }
            }

            return markings.ToArray();
        }
    }
}
