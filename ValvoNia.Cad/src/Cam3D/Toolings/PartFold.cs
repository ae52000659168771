/*
 * Models a fold (bend) tooling on a part through a fold line, a fold type, an angle, a radius and
 * the part plane it lies on. Solids and geometry models are built from the fold line only when the
 * profile section type is set, the line is not degenerate, the type is known and the angle is
 * nonzero; each is then offset by half the web or flange thickness along the plane normal, with a
 * second copy on an offset of its own. GetOrientation reduces the line direction to an angle in
 * [-90°, 90°], which GetAbscissa uses to intersect the line with a rotated axis. ConvertToScribing
 * turns the fold into bending scribings carrying a plus or minus mark, and GetNeutralAxisRatio
 * picks a ratio from the company folding parameter that matches the most criteria.
 */
namespace ValvoNia.Cad.Cam3D.Toolings
{
    using ValvoNia.Cad.Geometry.Geometry3D;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Jalvavel.Graphics.GraphicsData;
    using Jalvavel.Graphics.Solids;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using Geometry;
    using ValvoNia.Base;
    using ValvoNia.Cad.Cam3D.CompanyData;
    using System.Drawing;
    using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;
    using Geometry3D = ValvoNia.Cad.Geometry.Geometry3D;

    /// <summary>
    /// Equality between folds looks only at Type, Angle and Radius, compared exactly; the fold
    /// line, plane and base data play no part, so two folds on different lines with the same values
    /// compare equal.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Plane={this.Plane}, Type={this.type}, Angle={this.angle}]")]
    public sealed class PartFold : PartTooling, IEquatable<PartFold>
    {
        #region Private Fields

        private PartFoldType type;
        /// <summary>
        /// In this class the radius takes part only in equality and copying.
        /// </summary>
        private double radius;
        /// <summary>
        /// Fold angle: zero suppresses all fold geometry, its sign chooses the plus or minus
        /// scribing mark, and its absolute value is checked against the company AngleMin and
        /// AngleMax.
        /// </summary>
        private double angle;
        /// <summary>
        /// Fold line; when null there is no geometry and no scribing, and GetAbscissa and
        /// GetOrientation return 0.
        /// </summary>
        private Path3D foldLine;
        /// <summary>
        /// Plane whose normal gives the direction in which solids and geometry models are offset;
        /// FrontWeb by default.
        /// </summary>
        private PartPlane plane;

        #endregion Private Fields

        #region Public Properties

        public Path3D FoldLine
        {
            get
            {
                return this.foldLine;
            }
            set
            {
                this.foldLine = value;
            }
        }

        public PartFoldType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="PartFold"/> radius.
        /// <para> Value in millimeters. </para>
        /// </summary>
        public double Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }

        public double Angle
        {
            get
            {
                return this.angle;
            }
            set
            {
                this.angle = value;
            }
        }

        /// <summary>
        /// Maps the base Path3D property onto FoldLine, so base code that reads or sets Path3D
        /// works on this same fold line.
        /// </summary>
        public override Path3D Path3D { get => this.FoldLine; set => this.FoldLine = value; }

        /// <summary>
        /// Maps the base Plane property onto the plane field used for the offsets and the model
        /// planes.
        /// </summary>
        public override PartPlane Plane { get => this.plane; set => this.plane = value; }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// With an Unknown type and a zero angle, Get3DGeometries and GetGeometries3D return empty
        /// lists until both are set.
        /// </summary>
        public PartFold()
            : base(Cad.Cam3D.ToolingType.Fold)
        {
            this.itemType = Cad.Cam3D.ItemType.PartFold;
            this.type = PartFoldType.Unknown;
            this.radius = 0;
            this.angle = 0;
            this.foldLine = null;
            this.plane = PartPlane.FrontWeb;
        }

        public PartFold(Segment3D foldLine, double angle)
            : this()
        {
            // The path is built from a clone of the segment rather than from the caller's
            // instance; type stays Unknown and radius 0 from the default constructor.
            this.foldLine = new Path3D(foldLine.Clone() as ICurve3D, true);
            this.angle = angle;
            this.plane = PartPlane.FrontWeb;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Copy constructor; the fold line is cloned only when present, so a source without a line
        /// yields a copy without one.
        /// </summary>
        public PartFold(PartFold clone)
            : base(clone)
        {
            this.type = clone.Type;

            if (clone.FoldLine != null) this.foldLine = clone.FoldLine.Clone() as Path3D;
            this.angle = clone.Angle;
            this.radius = clone.Radius;
            this.plane = clone.Plane;
        }

        public override object Clone() => new PartFold(this);

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise folds are equal when types match
        /// and both Angle and Radius are exactly equal, so a difference of 1e-12 already makes them
        /// unequal.
        /// </summary>
        public static bool operator ==(PartFold left, PartFold right)
        {
            if (((object)left == null) && ((object)right == null))
                return true;
            else if (((object)left == null) || ((object)right == null))
                return false;

            if (left.Type == right.Type)
            {
                if (left.Angle != right.Angle)
                    return false;
                else if (left.Radius != right.Radius)
                    return false;
                else
                    return true;
            }

            return false;
        }

        public static bool operator !=(PartFold left, PartFold right) => (!(left == right));

        #region IEquatable

        public bool Equals(PartFold other)
        {
            return this == other;
        }

        #endregion IEquatable

        /// <summary>
        /// Any object that is not a PartFold, null included, returns false before the operator is
        /// reached.
        /// </summary>
        public override bool Equals(object other) => ((other is PartFold) && (this == (PartFold)other));

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The base fills the metadata first; the angle and the type name are then added to it.
        /// </summary>
        public override void UpdateMetadata()
        {
            base.UpdateMetadata();
            this.cam3DMetadata.Add(Param.PartFoldRotationAngle, this.Angle);
            this.cam3DMetadata.Add(Param.PartFoldType, this.Type.ToString());
        }

        /// <summary>
        /// Gets the abscissa (x Position) of the tooling on the profile.
        /// </summary>
        /// <returns>the abscissa (x Position) of the tooling on the profile</returns>
        public double GetAbscissa()
        {
            // Example: a fold line from (100, 0) to (100, 50) has orientation 0, so the axis stays
            // the X axis, the lines meet at (100, 0) and 100 is returned.
            if (this.foldLine != null)
            {
                // Only X and Y of the end points are used; Z is dropped.
                Geometry2D.Line2D line = new Geometry2D.Line2D(new Geometry2D.Segment2D(this.foldLine.StartPoint.X, this.foldLine.StartPoint.Y, this.foldLine.EndPoint.X, this.foldLine.EndPoint.Y));
                Geometry2D.Line2D axis = new Geometry2D.Line2D(Geometry2D.Vector2D.AxisX);
                Geometry2D.Point2D translationVector = null;

                double orientation = this.GetOrientation();

                if (orientation != 0)
                {
                    // The reference axis starts as the X axis and is turned by the fold
                    // orientation converted to radians.
                    axis.TransformBy(new Geometry2D.Rotation2D(Geometry.Utility.DegreesToRadians(orientation)));

                    // For a negative orientation the rotated axis is moved to pass through (0,
                    // Ymax) of the default contour's bounding box; with no part, contour or box it
                    // stays through the origin.
                    if (orientation < 0)
                    {
                        Cad.Cam3D.ProjectStructure.Part part = this.GetPart();

                        if (part != null)
                        {
                            var profile = part.GetPartProfileItem().GetDefaultContour();
                            if (profile != null)
                            {
                                var bounding = profile.BoundingBox;

                                if (bounding != null)
                                {
                                    translationVector = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(0, bounding.Ymax);
                                    axis.Translate(new ValvoNia.Cad.Geometry.Geometry2D.Vector2D(translationVector));
                                }
                            }
                        }
                    }
                }

                Geometry2D.Point2D intersectionPoint;
                // The intersection kind decides the result; any kind not handled below falls
                // through to 0.
                var result = Geometry2D.Line2D.Intersection(line, axis, out intersectionPoint);

                switch (result)
                {
                    case Geometry.LineIntersectionType.Coincide:
                        // A fold line lying on the axis gives 0.
                        return 0;

                    case Geometry.LineIntersectionType.Parallel:
                        // A line parallel to the axis gives the Y coordinate of its P0 point.
                        return line.P0.Y;

                    case Geometry.LineIntersectionType.UniquePoint:
                        if (translationVector != null)
                        {
                            // The transforms are undone in reverse order of application,
                            // translation first and rotation second, so X is read back in the
                            // unrotated frame.
                            intersectionPoint.TransformBy(new Geometry2D.Translation2D(new Geometry2D.Vector2D(-1 * translationVector)).Matrix);
                        }

                        if (orientation != 0)
                        {
                            intersectionPoint.TransformBy(new Geometry2D.Rotation2D(-1 * Geometry.Utility.DegreesToRadians(orientation)).Matrix);
                        }

                        return intersectionPoint.X;

                    default:
                        break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets the orientation of a tooling (only lines).
        /// <para>0° = Horizontal.</para> 
        /// </summary>
        /// <returns>the orientation of the tooling</returns>
        public double GetOrientation()
        {
            // Stays 0 when there is no fold line.
            double orientation = 0;

            if (this.foldLine != null)
            {
                // Z is dropped; only the XY direction of the fold line counts.
                Geometry2D.Segment2D foldLine = new Geometry2D.Segment2D(this.foldLine.StartPoint.X, this.foldLine.StartPoint.Y, this.foldLine.EndPoint.X, this.foldLine.EndPoint.Y);

                // The angle is measured from the Y axis and negated, so a line running along Y
                // gives 0.
                orientation = -1 * Geometry2D.Vector2D.SignedAngleBetween(Geometry2D.Vector2D.AxisY, foldLine.Direction);
                // C# % keeps the sign of the left operand, so the value lies in (-π, π) before
                // folding.
                orientation %= Math.PI;

                // Values in (-π/2, 0) become their negation and values in (π/2, π) become π minus
                // the value, both ending in (0, π/2).
                if (-Math.PI / 2 < orientation && (orientation < 0 || (Math.PI / 2 < orientation && orientation < Math.PI)))
                {
                    if (orientation < 0)
                        orientation += Math.PI;

                    if (orientation > Math.PI / 2)
                        orientation = Math.PI / 2 - (orientation - Math.PI / 2);
                }
                else if ((-Math.PI < orientation && orientation < -Math.PI / 2) || (0 < orientation && orientation < Math.PI / 2))
                {
                    // Values in (0, π/2) become their negation and values in (-π, -π/2) become -(π
                    // + value), both ending in (-π/2, 0).
                    if (orientation > 0)
                        orientation -= Math.PI;

                    if (orientation < -Math.PI / 2)
                        orientation = -1 * (Math.PI / 2 + (orientation + Math.PI / 2));
                }

                // Exactly 0 and ±π/2 pass unchanged, so the result is in [-90, 90] degrees.
                // Example: 0.5236 gives -30° and 2.0944 gives 60°; reversing the line shifts the
                // input by π yet gives the same degrees.
                orientation = Geometry.Utility.RadiansToDegrees(orientation);
            }

            return orientation;
        }

        /// <summary>
        /// Gets all 3D <see cref="Geometry.Modeling.PartSolid3D"/> of this <see cref="PartFold"/>.
        /// <para> Only <see cref="Geometry.Modeling.PartSolid3D"/> can be 3D Shape currently. </para>
        /// </summary>
        /// <returns> a list of 3D <see cref="Geometry.Modeling.PartSolid3D"/></returns>
        protected override List<Geometry.Modeling.PartSolid3D> Get3DGeometries(double precision = 1e-06, ProfileItems.ProfileItem profileItem = null)
        {
            var geometries = new List<Geometry.Modeling.PartSolid3D>();

            // Without a given profile item the part's one is used.
            if (profileItem == null)
            {
                var part = this.GetPart();
                if (part != null)
                    profileItem = part.GetProfileItem();
            }

            var profile = profileItem.GetProfile();

            if (profile != null)
            {
                // A default section type means no section is set, and no geometry is produced.
                if (profile.Type != default(SectionType))
                {
                    if (this.foldLine != null)      // Mode "fil de fer" (toolings in "fil de fer")
                    {
                        if (this.foldLine.IsDegenerated() == false)
                        {
                            // Verif opérations (Roulage)
                            if (this.type != PartFoldType.Unknown && this.angle != 0)
                            {
                                var solid = new Geometry.Modeling.PartSolid3D(GeometryType.FoldLine);
                                var path = this.foldLine.Clone() as Path3D;
                                // Rounding works on a copy, so the stored fold line keeps its
                                // exact coordinates.
                                path.Round(precision);
                                solid.Solid.Face = new Face3D(path);

                                // The solid carries the tooling id so it can be traced back to
                                // this fold.
                                solid.Id = this.id;
                                geometries.Add(solid);
                            }
                        }
                    }
                }
            }

            return geometries;
        }

        /// <summary>
        /// Indicates whether the solids of this tooling use a precision.
        /// </summary>
        public override bool HasSolidPrecision() => false;

        protected override List<SolidData> GetSolids(bool deformed = false)
        {
            var solids = new List<SolidData>();

            // Geometries are requested at a coarser 1e-2 precision, passing the deformed flag on.
            var geometriesImpacts = Get3DGeometries(1e-2, null, deformed);
            if (geometriesImpacts != null && geometriesImpacts.Count > 0)
            {
                var part = this.GetPart();
                if (part != null)
                {
                    var profile = part.GetProfile();
                    // A missing part or profile, or a thickness of zero or below, leaves the list
                    // empty.
                    if (profile != null && profile.GetThickness() > 0)
                    {
                        var thickness = profile.GetThickness();
                        foreach (Geometry.Modeling.PartSolid3D geometry in geometriesImpacts)
                        {
                            // Create solid
                            SolidData solidData = new SolidData();
                            SolidData solidDataSym = new SolidData();

                            // Both vectors start from the same plane normal; the second is scaled
                            // by a negated factor so it points to the opposite face.
                            Geometry.Geometry3D.Vector3D normal = Cam3DHelper.GetNormal(this.plane);
                            Geometry.Geometry3D.Vector3D normalSym = Cam3DHelper.GetNormal(this.plane);
                            PartPlane planeConsidered = this.plane;

                            // Example: a web thickness of 8 on FrontWeb gives factors 4 and -4;
                            // planes not listed keep the normal unscaled.
                            switch (planeConsidered)
                            {
                                case PartPlane.FrontWeb:
                                    normal.Length *= profile.GetWebThickness() / 2;
                                    normalSym.Length *= -1 * (profile.GetWebThickness() / 2);
                                    break;

                                case PartPlane.BackWeb:
                                    normal.Length *= profile.GetWebThickness() / 2;
                                    normalSym.Length *= -1 * (profile.GetWebThickness() / 2);
                                    break;

                                case PartPlane.TopFlange:
                                    normal.Length *= profile.GetFlangeThickness() / 2;
                                    normalSym.Length *= -1 * (profile.GetFlangeThickness() / 2);
                                    break;

                                case PartPlane.BottomFlange:
                                    normal.Length *= profile.GetFlangeThickness() / 2;
                                    normalSym.Length *= -1 * (profile.GetFlangeThickness() / 2);
                                    break;

                                default:
                                    break;
                            }

                            // Set contour translated to the middle thickness
                            Geometry.Geometry3D.Path3D contour = geometry.Solid.Face.Outline.Clone() as Path3D;
                            contour.Translate(normal);

                            // Translate to the other side if the tooling must be symetric
                            Geometry.Geometry3D.Path3D contourSym = geometry.Solid.Face.Outline.Clone() as Path3D;
                            contourSym.Translate(normalSym);

                            // Generate solid with contour
                            var planarSolid = new Jalvavel.Graphics.Solids.PlanarSolid(contour);
                            // Both solids become virtual when the tooling status is DoNotMachine.
                            solidData.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                            solidData.ElementData.Precision = Jalvavel.Graphics.PrecisionType.None;
                            solidData.ElementData.Color = Color.Red; // HACK as Eyeshot does not take in account triangle where all vertices have same color.

                            solidData.Solid = planarSolid;

                            var planarSolidSym = new Jalvavel.Graphics.Solids.PlanarSolid(contourSym);
                            solidDataSym.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                            solidDataSym.ElementData.Precision = Jalvavel.Graphics.PrecisionType.None;
                            solidDataSym.ElementData.Color = Color.Red; // HACK as Eyeshot does not take in account triangle where all vertices have same color.
                            solidDataSym.Solid = planarSolidSym;

                            // Only the opposite-side copy is flagged secondary.
                            solidDataSym.ElementData.IsSecondary = true;

                            solidData.ElementData.Type = Jalvavel.Graphics.ElementType.Tooling;
                            solidData.ElementData.Subtype = Jalvavel.Graphics.ElementSubtype.FoldTooling;
                            solidData.ElementData.Color = Color.Red;
                            solidData.ElementData.Id = id;
                            // Both solids share the tooling id and Face, so they identify the same
                            // tooling.
                            solidData.ElementData.Face = Face;

                            solidDataSym.ElementData.Type = Jalvavel.Graphics.ElementType.Tooling;
                            solidDataSym.ElementData.Subtype = Jalvavel.Graphics.ElementSubtype.FoldTooling;
                            solidDataSym.ElementData.Color = Color.Red;
                            solidDataSym.ElementData.Id = id;
                            solidDataSym.ElementData.Face = Face;

                            // Each geometry yields two entries, the main solid first and the
                            // secondary one after it.
                            solids.Add(solidData);
                            solids.Add(solidDataSym);
                        }
                    }
                }
            }

            return solids;
        }

        /// <summary>
        /// Delegates to GetGeometries3D with no profile item, so the part's profile is used, and
        /// copies the result into a new list.
        /// </summary>
        public override List<Geometry.Model.Model3D> GetGeometryModels(double precision = 1E-06, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            var geometriesModels = new List<Geometry.Model.Model3D>();

            List<Geometry.Model.Model3D> geometries = GetGeometries3D(precision, null, useTransformations, get2DGeometries, reverseNegativeView);
            if (geometries != null && geometries.Count > 0)
            {
                geometriesModels.AddRange(geometries);
            }

            return geometriesModels;
        }

        internal List<Geometry.Model.Model3D> GetGeometries3D(double precision = 1e-06, ProfileItems.ProfileItem profileItem = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            var geometriesModels = new List<Geometry.Model.Model3D>();

            // Retrieve profile to display
            Cad.Cam3D.ProjectStructure.Part part = null;
            // Without a given profile item the part's one is used.
            if (profileItem == null)
            {
                part = this.GetPart();
                if (part != null)
                    profileItem = part.GetProfileItem();
            }

            var profile = profileItem.GetProfile();

            if (profile != null)
            {
                if (profile.Type != default(SectionType))
                {
                    if (this.foldLine != null)      // Mode "fil de fer" (toolings in "fil de fer")
                    {
                        if (this.foldLine.IsDegenerated() == false)
                        {
                            // Verif opérations (Roulage)
                            if (this.type != PartFoldType.Unknown && this.angle != 0)
                            {
                                // The model curve carries the tooling id and an empty name and
                                // starts as a copy of the fold line.
                                var solid = new Geometry.Model.PlanarCurve(GeometryType.FoldLine, Id, "");
                                solid.Contour = this.foldLine.Clone() as Path3D;

                                // In 3D mode the copy is moved from the fold line to the middle of
                                // the plate thickness.
                                if (get2DGeometries == false)
                                {
                                    // Plane to get with correct normal
                                    Geometry3D.Vector3D translateVector = Cam3DHelper.GetNormal(this.plane);
                                    // Example: a web thickness of 8 on FrontWeb or BackWeb moves
                                    // the line by 4 along the normal; planes not listed move it by
                                    // the unscaled normal.
                                    switch (this.plane)
                                    {
                                        case PartPlane.FrontWeb:
                                            translateVector.Length *= profile.GetWebThickness() / 2;
                                            break;

                                        case PartPlane.BackWeb:
                                            translateVector.Length *= profile.GetWebThickness() / 2;
                                            break;

                                        case PartPlane.TopFlange:
                                            translateVector.Length *= profile.GetFlangeThickness() / 2;
                                            break;

                                        case PartPlane.BottomFlange:
                                            translateVector = -1 * Cam3DHelper.GetNormal(this.plane);
                                            translateVector.Length *= profile.GetFlangeThickness() / 2;
                                            break;
                                        default:
                                            break;
                                    }

                                    // Set contour translated to the middle thickness
                                    solid.Contour.Translate(translateVector);
                                }
                                else
                                {
                                    // In 2D mode the contour is replaced by the plane projection;
                                    // when that returns null the unmoved fold line copy stays.
                                    var contour2D = GetGeometryPlane2D(useTransformations, reverseNegativeView);
                                    if (contour2D != null)
                                        solid.Contour = contour2D.ToPath3D();
                                }

                                // The model plane passes through the contour midpoint taken after
                                // any move, with the plane normal.
                                solid.Plane = new Geometry3D.PlanarSurface(solid.Contour.MidPoint, Cam3DHelper.GetNormal(this.plane));
                                geometriesModels.Add(solid);

                                // Update symmetric solid
                                if (get2DGeometries == false)
                                {
                                    var solidSym = new Geometry.Model.PlanarCurve(GeometryType.FoldLine, Id, "");
                                    solidSym.Contour = this.foldLine.Clone() as Path3D;

                                    // The second copy starts from the negated normal, so it lies
                                    // opposite the first one for the web planes and the top
                                    // flange.
                                    Geometry3D.Vector3D translateVectorSym = -1 * Cam3DHelper.GetNormal(this.plane);

                                    switch (this.plane)
                                    {
                                        case PartPlane.FrontWeb:
                                            translateVectorSym.Length *= profile.GetWebThickness() / 2;
                                            break;

                                        case PartPlane.BackWeb:
                                            translateVectorSym.Length *= profile.GetWebThickness() / 2;
                                            break;

                                        case PartPlane.TopFlange:
                                            translateVectorSym.Length *= profile.GetFlangeThickness() / 2;
                                            break;

                                        case PartPlane.BottomFlange:
                                            // For BottomFlange the factor is 1.5 times the flange
                                            // thickness: with 10, the copy lies 15 against the
                                            // normal while the first lies 5, both on the same
                                            // side.
                                            translateVectorSym.Length *= profile.GetFlangeThickness() / 2 + profile.GetFlangeThickness();
                                            break;

                                        default:
                                            break;
                                    }

                                    solidSym.Contour.Translate(translateVectorSym);
                                    solidSym.Plane = new Geometry3D.PlanarSurface(solidSym.Contour.MidPoint, Cam3DHelper.GetNormal(this.plane));
                                    geometriesModels.Add(solidSym);
                                }
                            }
                        }
                    }
                }
            }

            return geometriesModels;
        }

        /// <summary>
        /// Produces no scribings unless the part exists, its profile is a plate and a fold line is
        /// set.
        /// </summary>
        public override List<PartScribing> ConvertToScribing()
        {
            // Mark size: bars are 2 × 5 = 10 long and offsets are multiples of 5.
            double markThickness = 5;
            var scribings = new List<PartScribing>();

            var part = this.GetPart();

            if (part != null)
            {
                var profile = part.GetPartProfileItem().GetProfile();

                if (profile != null && profile.Type == SectionType.Plate)
                {
                    List<Path3D> scribingPath = new List<Path3D>();
                    var thickness = profile.GetThickness();

                    if (FoldLine != null)
                    {
                        // Only the first curve of the fold line places the mark.
                        var line = FoldLine.Curves.First();
                        // Cross-Mark
                        Point3D startPoint = new Point3D(line.MidPoint);
                        Point3D endPoint = new Point3D(line.MidPoint);

                        // A line that is not vertical shifts the mark 10 toward growing Y when the
                        // line runs toward higher Y, else 10 toward lower Y.
                        if (line.StartPoint.X != line.EndPoint.X)
                        {
                            if (line.StartPoint.Y < line.EndPoint.Y)
                                startPoint.Y += 2 * markThickness;
                            else
                                startPoint.Y -= 2 * markThickness;
                        }

                        // A line that is not horizontal shifts the mark 15 toward negative X.
                        if (line.StartPoint.Y != line.EndPoint.Y)
                        {
                            startPoint.X -= 3 * markThickness;
                        }

                        // The fold line itself is the first scribing path, ahead of the mark bars.
                        scribingPath.Add(FoldLine.Clone() as Path3D);

                        // The horizontal bar of the mark, 10 long.
                        endPoint.X = startPoint.X + 2 * markThickness;
                        endPoint.Y = startPoint.Y;
                        ICurve3D curve = new Geometry3D.Segment3D(startPoint, endPoint);
                        scribingPath.Add(new Path3D(curve, true));

                        // A positive angle adds a vertical bar through the middle of the
                        // horizontal one, forming a plus; otherwise only the minus remains.
                        // Example: fold from (0, 0) to (0, 100) gives a bar from (-15, 50) to (-5,
                        // 50) and a vertical bar from (-10, 55) to (-10, 45).
                        if (Angle > 0)
                        {
                            startPoint = new Point3D(startPoint);
                            endPoint = new Point3D(endPoint);
                            startPoint.X += markThickness;
                            startPoint.Y += markThickness;
                            endPoint.X = startPoint.X;
                            endPoint.Y = startPoint.Y - 2 * markThickness;
                            curve = new Geometry3D.Segment3D(startPoint, endPoint);
                            scribingPath.Add(new Path3D(curve, true));
                        }
                    }

                    if (scribingPath.Count > 0)
                    {
                        // The trimming face is built from the part contours: Outline contours set
                        // the outline, all others become inner loops.
                        Face3D face = new Face3D();
                        foreach (PartContour contour in part.GetToolings().Contours)
                        {
                            if (contour.Type == PartContourType.Outline)
                                face.Outline = contour.Contour.Clone() as Path3D;
                            else
                                face.Inlines.Add(contour.Contour.Clone() as Path3D);
                        }

                        foreach (Path3D path in scribingPath)
                        {
                            // Each path is lifted half the thickness in Z before trimming against
                            // the face along the Z axis, then lowered back.
                            path.TransformBy(new Geometry3D.Translation3D(new Geometry3D.Vector3D(0, 0, thickness / 2)));
                            var trimmedPath = ValvoNia.Cad.Graphics.EyeshotHelper.TrimPathToFace(face,
                                ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ,
                                path,
                                Param.ToolingEdgeGap,
                                Param.Unpolygonize);

                            // A null or empty trim result drops the path; one path can yield
                            // several pieces.
                            if (trimmedPath != null && trimmedPath.Count > 0)
                            {
                                foreach (Path3D partialPath in trimmedPath)
                                {
                                    partialPath.TransformBy(new Geometry3D.Translation3D(new Geometry3D.Vector3D(0, 0, -thickness / 2)));
                                    // Each piece becomes its own FrontWeb bending scribing with an
                                    // undefined process.
                                    PartScribing scribing = new PartScribing(PartPlane.FrontWeb, partialPath);
                                    scribing.Type = PartScribingType.Bending;
                                    scribing.Process = PartScribingProcess.Undefined;
                                    scribings.Add(scribing);
                                }
                            }
                        }
                    }
                }
            }

            return scribings;
        }

        /// <summary>
        /// Gets the neutral axis ratio : 0 (On the outire radius), 0.5 (between outside radius and center of the thickness), 1 (On the center of thickness)
        /// <para>Uses value given in the company data</para>
        /// </summary>
        /// <returns>the neutral axis ratio</returns> 
        public double GetNeutralAxisRatio()
        {
            // Default ratio when no company data, no parameters or no matching entry is found.
            double type = 0.5;

            // Any exception in the search is swallowed and the ratio held at that moment is
            // returned, which may be the default or the best entry found so far.
            try
            {
                if (this.ItemCam3D != null)
                {
                    if (this.ItemCam3D.CompanyData != null)
                    {
                        FoldingParameters parameters = this.ItemCam3D.CompanyData.FoldingParameters;
                        if (parameters != null && parameters.Count > 0)
                        {
                            Cad.Cam3D.ProjectStructure.Part partMaterial = this.GetPart();
                            string partMaterialName = null;
                            if (partMaterial != null)
                            {
                                var material = partMaterial.GetMaterial();
                                if (material != null)
                                {
                                    partMaterialName = material.Name;
                                }
                            }

                            // Starting at -1 lets the first accepted entry win even with a score
                            // of zero.
                            int match = -1;
                            // The web thickness is what is compared against the parameter
                            // thickness range.
                            var ecartProfil = this.GetPart().GetProfile() != null ? this.GetPart().GetProfile().GetWebThickness() : 0;

                            Cad.Cam3D.ProjectStructure.Part part = this.GetPart();
                            var partProfile = part != null ? part.GetProfile() : null;

                            // Find the match foldingParameter with most attribute in common with the current tooling
                            foreach (FoldingParameter fp in this.ItemCam3D.CompanyData.FoldingParameters)
                            {
                                // Counts the criteria this entry matches; any criterion that is
                                // set but does not match rejects the entry.
                                var cpt = 0;

                                if (!string.IsNullOrEmpty(fp.SectionType.ToString()))
                                {
                                    if (partProfile.Type != fp.SectionType) continue;
                                    cpt++;
                                }

                                if (!string.IsNullOrEmpty(fp.ProfilePrefix.ToString()))
                                {
                                    // The profile name must start with the prefix, ignoring case,
                                    // under Variables.Culture.
                                    if (!partProfile.Name.StartsWith(fp.ProfilePrefix, true, Variables.Culture)) continue;
                                    cpt++;
                                }

                                if (!string.IsNullOrEmpty(fp.MaterialPrefix.ToString()))
                                {
                                    if (!partMaterialName.StartsWith(fp.MaterialPrefix, true, Variables.Culture)) continue;
                                    cpt++;
                                }

                                if (fp.FoldType != PartFoldType.Unknown)
                                {
                                    if (fp.FoldType != this.type) continue;
                                    cpt++;
                                }

                                // Example: with a range of 2 to 6, a thickness of 1.9 or 6 is
                                // rejected and 5.9 accepted; with 4 to 4 a thickness of 4 is
                                // accepted.
                                if (ecartProfil < fp.ThicknessMin) // below minimum
                                    continue;

                                if (ecartProfil >= fp.ThicknessMax && fp.ThicknessMax > fp.ThicknessMin && fp.ThicknessMin >= 0) // above maximum
                                    continue;

                                if (Math.Abs(ecartProfil- fp.ThicknessMin) < 0.0001 &&
                                    Math.Abs(ecartProfil- fp.ThicknessMax) < 0.0001 &&
                                    ecartProfil < fp.ThicknessMin)
                                    continue;

                                if (ecartProfil > fp.ThicknessMax) // above range
                                    continue;

                                // The thickness criterion adds to the score only when one of its
                                // bounds is positive.
                                if (fp.ThicknessMin > 0 || fp.ThicknessMax > 0)
                                {
                                    cpt++;
                                }

                                // The angle is compared by absolute value; the upper bound is
                                // exclusive when AngleMax is above AngleMin and inclusive when
                                // they are equal.
                                if (Math.Abs(this.angle) < fp.AngleMin) // below minimum
                                    continue;

                                if (Math.Abs(this.angle) >= fp.AngleMax && fp.AngleMax > fp.AngleMin) // above maximum
                                    continue;

                                if (Math.Abs(this.angle) > fp.AngleMax && fp.AngleMax == fp.AngleMin) // above range
                                    continue;


                                // An accepted entry always scores one more for the angle.
                                cpt++;
                                // Only a strictly higher score replaces the choice, so on a tie
                                // the earlier entry is kept. Example: an entry matching section
                                // and fold type scores 3 and beats one matching only the angle,
                                // scoring 1.
                                if (cpt > match)
                                {
                                    type = Convert.ToDouble(fp.Ratio);
                                    match = cpt;
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            return type;
        }

        #endregion
    }
}
