/*
 * Models a toolpath on a part: a 3D path plus a plane, group, sequence, process, compensation and
 * numeric cutting settings. The path feeds three outputs: a flat face for display through
 * Get3DGeometries and GetSolids, small helper drawings (a 3-unit compensation circle and a 5-unit
 * V-shaped direction arrow) projected to 2D through the inherited GetGeometryPlane2D, and a cut
 * scribing from ConvertToScribing. Equality compares the settings but not the path or base-class
 * state, and the hash uses a subset of those settings. Each geometry builder works on a clone of
 * the path, so the stored path is never rounded or converted in place.
 */
#region Using directives

using ValvoNia.Base.Data;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry;
using Path = ValvoNia.Cad.Geometry.Geometry3D.Path3D;

#endregion

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    ///     Partoolpath est la classe représentant les chemins outils.
    /// </summary>
    [DebuggerDisplay(
        "ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Group={this.group}, Sequence={this.sequence}, Plane={this.plane}]")]
    public sealed class PartToolPath : PartTooling, IEquatable<PartToolPath>
    {
        #region Members

        /// <summary>
        /// The toolpath geometry; it is also exposed through the Path3D override, so both
        /// properties read and write this same field.
        /// </summary>
        private Path path;
        /// <summary>
        /// Plane the toolpath lies in; PartPlane.Unknown makes Get3DGeometries return no geometry,
        /// and the helper drawings take their normal from it.
        /// </summary>
        private PartPlane plane;
        /// <summary>
        /// Group and sequence together order the toolpath and appear in Label as "group/sequence".
        /// </summary>
        private int group;
        private int sequence;
        private PartToolPathProcess process;
        private PartToolPathCompensationType compensation;
        private double depth;
        private double step;
        private double safe;
        private double diameter;
        private double speed;
        private bool auxiliary;

        #endregion

        #region Public methods

        /// <summary>
        /// Goes through the copy constructor, so the clone gets its own copy of the path rather
        /// than sharing it.
        /// </summary>
        public override object Clone()
        {
            return new PartToolPath(this);
        }

        #endregion

        #region Properties

        public Path Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        public override PartPlane Plane
        {
            get
            {
                return this.plane;
            }
            set
            {
                this.plane = value;
            }
        }

        public int Group
        {
            get
            {
                return this.group;
            }
            set
            {
                this.group = value;
            }
        }

        public int Sequence
        {
            get
            {
                return this.sequence;
            }
            set
            {
                this.sequence = value;
            }
        }

        public PartToolPathProcess Process
        {
            get
            {
                return this.process;
            }
            set
            {
                this.process = value;
            }
        }

        public PartToolPathCompensationType Compensation
        {
            get
            {
                return this.compensation;
            }
            set
            {
                this.compensation = value;
            }
        }

        public double Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                this.depth = value;
            }
        }

        public double Step
        {
            get
            {
                return this.step;
            }
            set
            {
                this.step = value;
            }
        }

        public double Safe
        {
            get
            {
                return this.safe;
            }
            set
            {
                this.safe = value;
            }
        }

        public string Code { get; set; } = string.Empty;

        public double Diameter
        {
            get
            {
                return this.diameter;
            }
            set
            {
                this.diameter = value;
            }
        }

        public double Speed
        {
            get
            {
                return this.speed;
            }
            set
            {
                this.speed = value;
            }
        }

        public bool Auxiliary
        {
            get
            {
                return this.auxiliary;
            }
            set
            {
                this.auxiliary = value;
            }
        }

        /// <summary>
        /// Forwards to Path so base-class code that works on Path3D sees the same field as callers
        /// of Path.
        /// </summary>
        public override Path Path3D
        {
            get
            {
                return this.Path;
            }
            set
            {
                this.Path = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with an empty path and an Unknown plane, so no 3D geometry is produced until a
        /// plane and curves are set; process is left at its default and Code starts as an empty
        /// string.
        /// </summary>
        public PartToolPath() : base(ToolingType.ToolPath)
        {
            this.itemType = ItemType.PartToolpath;
            this.path = new Path(true);
            this.plane = PartPlane.Unknown;
            this.group = 0;
            this.sequence = 0;
            this.compensation = PartToolPathCompensationType.None;
            this.depth = 0.0;
            this.step = 0.0;
            this.safe = 0.0;
            this.diameter = 0.0;
            this.speed = 0.0;
            this.auxiliary = false;
        }

        /// <summary>
        /// Copies every setting by value; the path is cloned only when the source has one,
        /// otherwise this instance's path stays null.
        /// </summary>
        public PartToolPath(PartToolPath clone) : base(clone)
        {
            this.plane = clone.Plane;
            this.group = clone.Group;
            this.sequence = clone.Sequence;
            this.process = clone.Process;
            this.compensation = clone.Compensation;
            this.depth = clone.Depth;
            this.step = clone.Step;
            this.safe = clone.Safe;
            this.Code = clone.Code;
            this.diameter = clone.Diameter;
            this.speed = clone.Speed;
            this.auxiliary = clone.Auxiliary;

            if (clone.Path != null)
                this.path = (Path) clone.Path.Clone();
        }

        #endregion

        #region Operators

        /// <summary>
        /// Two nulls are equal and one null is unequal. Otherwise the twelve settings are compared;
        /// the path and base-class state are ignored, so two toolpaths with different curves but
        /// identical settings are equal. Doubles are compared exactly, so 0.1 + 0.2 and 0.3 differ.
        /// </summary>
        public static bool operator ==(PartToolPath left, PartToolPath right)
        {
            if (left is null && right is null)
                return true;

            if (left is null || right is null)
                return false;

            return (left.Plane == right.Plane &&
                    left.Group == right.Group &&
                    left.Sequence == right.Sequence &&
                    left.Process == right.Process &&
                    left.Compensation == right.Compensation &&
                    left.Depth == right.Depth &&
                    left.Safe == right.Safe &&
                    left.Step == right.Step &&
                    left.Code == right.Code &&
                    left.Diameter == right.Diameter &&
                    left.Speed == right.Speed &&
                    left.Auxiliary == right.Auxiliary);
        }

        public static bool operator !=(PartToolPath left, PartToolPath right)
        {
            return !(left == right);
        }

        public bool Equals(PartToolPath other)
        {
            return this == other;
        }

        /// <summary>
        /// Anything that is not a PartToolPath, including null, is unequal; otherwise it defers to
        /// the == operator.
        /// </summary>
        public override bool Equals(object? other)
        {
            return other is PartToolPath && this == (PartToolPath) other;
        }

        /// <summary>
        /// Uses only plane, group, sequence and process, all of which == also compares, so equal
        /// toolpaths always hash alike. The unchecked block lets the multiply-by-397 steps wrap on
        /// overflow instead of throwing; for a plane hash h and group 2 the second step gives h *
        /// 397 ^ 2.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = this.plane.GetHashCode();
                hash = hash * 397 ^ this.group;
                hash = hash * 397 ^ this.sequence;
                hash = hash * 397 ^ this.process.GetHashCode();
                return hash;
            }
        }

        #endregion
        
        /// <summary>
        /// For group 2 and sequence 5 this yields the translated ToolPath name followed by "-2/5".
        /// </summary>
        public override string Label => ToolingType.ToolPath.GetTrad() + "-" + group + "/" + sequence;

        /// <summary>
        /// Returns an empty list unless there is a profile with a non-default section type, a path
        /// with at least one curve, and a known plane; when all hold it returns exactly one
        /// toolpath solid whose face is built from a rounded clone of the path.
        /// </summary>
        protected override List<PartSolid3D> Get3DGeometries(double precision = 1e-06,
            ProfileItem? profileItem = null)
        {
            // On crée un path cloné pour ne pas modifier le path des données du projet.
            Path volatilePath;
            List<PartSolid3D> geometries = new();
            
            // When no profile item is given, it is taken from the owning part; without a part the
            // profile stays null and the list stays empty.
            if (profileItem == null)
            {
                Part? part = this.GetPart();

                if (part != null)
                    profileItem = part.GetProfileItem();
            }

            Profile? profile = profileItem?.GetProfile();
            
            if (profile != null &&
                profile.Type != default(SectionType) &&
                path != null &&
                path.Curves != null &&
                path.Curves.Count > 0 &&
                plane != PartPlane.Unknown)
            {
                PartSolid3D geometry = new PartSolid3D(GeometryType.Toolpath);

                // The solid carries this tooling's id so the displayed geometry can be traced back
                // to it.
                geometry.Id = this.id;
                volatilePath = (Path) path.Clone();
                volatilePath.Round(precision);
                geometry.Solid.Face = new Face3D(volatilePath);
                
                geometries.Add(geometry);
            }

            return geometries;
        }


        /// <summary>
        /// Draws a circle of radius 3 around the first point returned by
        /// GetExtremumPointsAndDirections, as a marker for lead-cut compensation. All four outputs
        /// must be non-null or null is returned; the fourth output only takes part in that check,
        /// since the circle's normal comes from the plane.
        /// </summary>
        public Tuple<GeometryType, Path>? GetCompensationGeometry()
        {
            double radius = 3.0;
            Point3D? extremum;
            Vector3D? direction;
            Point3D center;
            Vector3D? normal;

            path.GetExtremumPointsAndDirections(out extremum, out direction, out center, out normal);

            if (extremum != null &&
                center != null &&
                direction != null &&
                normal != null)
            {
                // The normal from the extremum search is replaced by the plane's normal, so the
                // circle lies in the toolpath plane.
                normal = Cam3DHelper.GetNormal(this.plane);

                Circle3D circle3d = new Circle3D(new PlanarSurface(extremum, normal), extremum, radius);

                return new Tuple<GeometryType, Path>(GeometryType.LeadcutCompensation, circle3d.ToPath());
            }

            return null;
        }

        /// <summary>
        /// Builds a V-shaped arrowhead whose tip is the third point returned by
        /// GetExtremumPointsAndDirections (pointAfter). Its two arms are 5 units long and sit 30
        /// degrees on each side of the reversed fourth output (directionAfter), turned about the
        /// plane normal. Returns null if any of the four outputs is missing.
        /// </summary>
        public Tuple<GeometryType, Path>? GetDirectionGeometry()
        {
            double length = 5.0;
            double angle = Utility.DegreesToRadians(30.0);
            Point3D? pointBefore, pointAfter;
            Vector3D? normal;
            Vector3D? directionBefore, directionAfter;

            path.GetExtremumPointsAndDirections(out pointBefore, out directionBefore, out pointAfter, out directionAfter);

            if (pointBefore != null &&
                directionBefore != null &&
                pointAfter != null &&
                directionAfter != null)
            {
                normal = Cam3DHelper.GetNormal(this.plane);

                PlanarSurface planar = new PlanarSurface(pointBefore, normal);
                // This local path shadows the field and holds only the two arrow segments.
                Path path = new Path();
                Point3D pointLeft;
                Point3D pointRight;
                Vector3D vector;
                
                // The arms start from clones, so pointAfter stays unchanged for use as the tip and
                // as the start of the right arm.
                pointLeft = ((Point3D) pointAfter.Clone());
                // The direction is made unit length, reversed and scaled to 5 so it points back
                // along the path. With direction (1,0,0) and normal (0,0,1) this gives (-5,0,0);
                // the rotation by +30 degrees then gives about (-4.33,-2.5,0).
                vector = ((Vector3D) directionAfter.Clone());
                vector.Normalize();
                vector.Reverse();
                vector *= length;
                vector.TransformBy(new Rotation3D(normal, angle, pointAfter).Matrix);
                pointLeft.TransformBy(new Translation3D(vector).Matrix);
                pointRight = ((Point3D) pointAfter.Clone());
                vector = ((Vector3D) directionAfter.Clone());
                vector.Normalize();
                vector.Reverse();
                vector *= length;
                // The same steps with -30 degrees give the mirror arm, about (-4.33,2.5,0) in the
                // example above, so the two arms frame the direction.
                vector.TransformBy(new Rotation3D(normal, -angle, pointAfter).Matrix);
                pointRight.TransformBy(new Translation3D(vector).Matrix);
                // The left arm runs into the tip and the right arm runs out of it, so the two
                // segments form one continuous path.
                path.Curves.Add(new Segment3D(pointLeft, pointAfter));
                path.Curves.Add(new Segment3D(pointAfter, pointRight));

                return new Tuple<GeometryType, Path>(GeometryType.LeadcutDirection, path);
            }

            return null;
        }

        /// <summary>
        /// Returns null when the path has no curves. Otherwise it returns a dictionary that may
        /// hold a direction entry, a compensation entry, both or neither, depending on which helper
        /// drawings could be built.
        /// </summary>
        public Dictionary<GeometryType, Path2D>? GetToolPathOptionsGeometriesPlane2D(bool useTransformations = false,
            bool reverseNegativeView = false)
        {
            Path2D? geometry2D = null;
            Dictionary<GeometryType, Path2D>? dictionary = null;

            if (path != null &&
                path.Curves != null &&
                path.Curves.Count > 0)
            {
                dictionary = new Dictionary<GeometryType, Path2D>();

                geometry2D = this.GetDirectionGeometryPlane2D(useTransformations, reverseNegativeView);

                // Clones are stored so each dictionary entry is independent of the path the 2D
                // conversion returned.
                if (geometry2D != null)
                    dictionary.Add(GeometryType.ToolPathDirection, geometry2D.Clone() as Path2D);

                geometry2D = this.GetCompensationGeometryPlane2D(useTransformations, reverseNegativeView);

                if (geometry2D != null)
                    dictionary.Add(GeometryType.ToolPathCompensation, geometry2D.Clone() as Path2D);
            }

            return dictionary;
        }

        /// <summary>
        /// Projects the compensation circle to 2D with the given flags, passing a clone so
        /// GetGeometryPlane2D cannot alter the circle; null when no circle could be built.
        /// </summary>
        public Path2D? GetCompensationGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            Path3D? geometryPath = this.GetCompensationGeometry()?.Item2;
            Path2D? geometry2D = null;

            if (geometryPath != null)
                geometry2D = this.GetGeometryPlane2D(useTransformations, reverseNegativeView,
                    geometryPath.Clone() as Path3D);

            return geometry2D;
        }

        /// <summary>
        /// Same conversion as the compensation case, applied to the direction arrowhead.
        /// </summary>
        public Path2D? GetDirectionGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            Path3D? geometryPath = this.GetDirectionGeometry()?.Item2;
            Path2D? geometry2D = null;

            if (geometryPath != null)
                geometry2D = this.GetGeometryPlane2D(useTransformations, reverseNegativeView,
                    geometryPath.Clone() as Path3D);

            return geometry2D;
        }

        //Je mets false ici :  pour toolpath marquage et legend
        public override bool HasSolidPrecision()
        {
            return false;
        }

        /// <summary>
        /// Asks for the 3D geometries at precision 0.01 without a profile item, so the profile is
        /// resolved from the owning part, and forwards deformed. Each geometry becomes one planar
        /// solid tagged as toolpath tooling.
        /// </summary>
        protected override List<SolidData> GetSolids(bool deformed = false)
        {
            List<SolidData> graphics = new();
            List<PartSolid3D>? geometries = this.Get3DGeometries(0.01, 
		        // Ajout du paramètre deformed pour savoir s'il faut utiliser les propriétés deformées ou non.
                null, deformed);

            if (geometries != null &&
                geometries.Count > 0)
            {
                foreach (PartSolid3D geometry in geometries)
                {
                    SolidData solidData = new SolidData();
                    PlanarSolid planarSolid = new PlanarSolid(geometry.Solid, false);
                
                    // A toolpath marked DoNotMachine is still drawn but flagged virtual.
                    solidData.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                    solidData.ElementData.Id = this.id;
                    solidData.ElementData.Subtype = ElementSubtype.ToolpathTooling;
                    solidData.ElementData.Precision = PrecisionType.None;
                    solidData.ElementData.Face = this.Face;
                    solidData.ElementData.Type = ElementType.Tooling;
                    // Opaque orange (alpha 255, red 255, green 128, blue 0) sets toolpaths apart
                    // in the display.
                    solidData.ElementData.Color = Color.FromArgb(255, 255, 128, 0);
                    solidData.Solid = planarSolid;
                    
                    graphics.Add(solidData);
                }
            }

            return graphics;
        }

        /// <summary>
        /// Always returns a list of exactly one Cut scribing on the same plane, carrying a clone of
        /// the path. Path must be non-null here, because it is cloned without a check.
        /// </summary>
        public override List<PartScribing>? ConvertToScribing()
        {
           List<PartScribing>? scribings = new ();
           PartScribing scribing = new(this.plane);

           scribing.Path = ((Path) this.Path.Clone());
           scribing.Type = PartScribingType.Cut;
           scribings.Add(scribing);
		   
		   return scribings;
        }

    }
}
