/*
 * Describes a cone by its base centre, bottom and top radii, height and axis direction, and turns
 * those fields into Eyeshot geometry. GetEntities3D builds the cone along +Z at the origin,
 * rotates +Z onto the direction, then moves it to the centre and 0.01 back along the axis. GetPath
 * places a bottom circle the same way, and GetBoundingBox extrudes that circle along GetNormal by
 * the height. The geometry methods throw InvalidOperationException when the centre is null, the
 * direction is null or zero-length, or the bottom radius or height is zero.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using Geometry3D = ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;

namespace Jalvavel.Graphics.Solids {
    /// <summary>
    /// A default instance has zero radii and height, so its geometry methods throw until
    /// BottomRadius and Height are set to non-zero values.
    /// </summary>
    [Serializable]
    public class ConeSolid : PrimitiveSolid, ICloneable {
        private Geometry3D.Point3D center;
        private double bottomRadius;
        private double topRadius;
        private double height;
        private Geometry3D.Vector3D direction;
        /// <summary>
        /// GetPath likewise builds a single circle.
        /// </summary>
        public override int NbCurves { get { return 1; } }
        public Geometry3D.Point3D Center { get { return center; } set { center = value; } }
        public double BottomRadius { get { return bottomRadius; } set { bottomRadius = value; } }
        public double TopRadius { get { return topRadius; } set{ topRadius = value; } }
        public double Height { get { return height; } set { height = value; } }
        public Geometry3D.Vector3D Direction { get { return direction; } set { direction = value; } }
        /// <summary>
        /// TopRadius may stay zero, which gives a pointed cone; only BottomRadius and Height are
        /// rejected at zero.
        /// </summary>
        public ConeSolid()
        {
            center = new Geometry3D.Point3D();
            bottomRadius = 0;
            topRadius = 0;
            height = 0;
            direction = Geometry3D.Vector3D.AxisX;
        }
        /// <summary>
        /// The base constructor is called here, not this(), so a null Center or Direction on the
        /// source leaves the field null in the copy.
        /// </summary>
        public ConeSolid(ConeSolid clone) : base(clone) {
            if (clone.Center!=null) {
                center = (Geometry3D.Point3D)clone.Center.Clone();
            }
            bottomRadius = clone.BottomRadius;
            topRadius = clone.TopRadius;
            height = clone.Height;
            if (clone.Direction!=null) {
                direction = (Geometry3D.Vector3D)clone.Direction.Clone();
            }
        }
        public override object Clone() {
            return new ConeSolid(this);
        }
        public override List<Entity> GetEntities3D(double tolerance = 0.5, Design viewport = null) {
            if (center == null) {
                throw new InvalidOperationException(this.GetType().Name);
            }
            if (direction == null || direction.Length == 0) {
                throw new InvalidOperationException(this.GetType().Name);
            }
            // Only exact zero is rejected; negative values are passed on to CreateCone unchanged.
            if (bottomRadius == 0 || height == 0) {
                throw new InvalidOperationException(this.GetType().Name);
            }
            devDept.Eyeshot.Entities.Solid solid = null;
            try {
                solid = devDept.Eyeshot.Entities.Solid.CreateCone(bottomRadius, topRadius, height, 32);
            }
            catch (Exception ex) {
                // A library failure is rethrown as a ModelingError that keeps the original
                // exception as its inner exception.
                throw new GraphicException(EntityErrorType.ModelingError, ex, "");
            }
            if (solid != null) {
                Vector3D v = EyeshotHelper.ToVector3D(direction);
                Vector3D axis;
                double angle;
                // With both vectors unit length, the cross product has length sin(angle), which is
                // zero only when the direction is parallel or antiparallel to Z.
                v.Normalize();
                angle = Vector3D.AngleBetween(Vector3D.AxisZ, v);
                axis = Vector3D.Cross(Vector3D.AxisZ, v);
                // Example: direction (1,0,0) gives a quarter-turn angle and axis Z×X = +Y, and
                // that rotation about +Y carries +Z onto +X.
                if (axis.Length > 0) {
                    solid.Rotate(angle, axis);
                }
                else {
                    // The cross product is zero here, so the direction is +Z, which needs no
                    // rotation, or −Z, which needs a half turn about any perpendicular axis; Y is
                    // used.
                    if (v.Z < 0) {
                        solid.Rotate(angle, Vector3D.AxisY);
                    }
                }
                Point3D pt = EyeshotHelper.ToPoint3D(center);
                solid.Translate(pt.X, pt.Y, pt.Z);
                // The direction is normalized, so this offset is exactly 0.01 model units. GetPath
                // does not apply it, so its circle sits 0.01 ahead of the cone's base.
                solid.Translate(v * -0.01);
            }
            // Attaches the inherited metadata to the solid; null is returned only if CreateCone
            // returned null without throwing.
            if (solid != null) {
                solid.EntityData = metadata;
                return new List<Entity>() {solid};
            }
            return null;
        }
        /// <summary>
        /// Starts from a circle of BottomRadius in the XY plane at the origin and repeats
        /// GetEntities3D's rotation, then translates to the centre.
        /// </summary>
        public override CompositeCurve GetPath(double tolerance = 0.5, Design viewport = null, double offset = 0) {
            if (center == null) {
                throw new InvalidOperationException("");
            }
            if (direction == null || direction.Length == 0) {
                   throw new InvalidOperationException("");
            }
            if (bottomRadius == 0 || height == 0) {
                throw new InvalidOperationException("");
            }
            CompositeCurve compositeCurve = null;
            Vector3D vector;
            double angle;
            Vector3D axis;
            compositeCurve = new CompositeCurve(new Circle(0, 0, 0, bottomRadius));
            vector = EyeshotHelper.ToVector3D(direction);
            vector.Normalize();
            angle = Vector3D.AngleBetween(Vector3D.AxisZ, vector);
            axis = Vector3D.Cross(Vector3D.AxisZ, vector);
            if (axis.Length > 0) {
                compositeCurve.Rotate(angle, axis);
            }
            else {
                if (vector.Z < 0) {
                    compositeCurve.Rotate(angle, Vector3D.AxisY);
                }
            }
            Point3D pt = EyeshotHelper.ToPoint3D(center);
            compositeCurve.Translate(pt.X, pt.Y, pt.Z);
            return compositeCurve;
        }
        /// <summary>
        /// Normalizing the clone leaves whatever ToVector3D returned untouched; for example,
        /// direction (0,0,5) yields (0,0,1).
        /// </summary>
        public override Vector3D GetNormal() {
            if (direction == null || direction.Length == 0) {
                throw new InvalidOperationException("Planar PrimitiveSolid: set direction before!");
            }
            Vector3D v = (Vector3D)EyeshotHelper.ToVector3D(direction).Clone();
            v.Normalize();
            return v;
        }
        /// <summary>
        /// Example: direction (0,0,5) with height 20 normalizes to (0,0,1), and setting its length
        /// to 1×20 gives (0,0,20).
        /// </summary>
        public override Vector3D GetExtrusion() {
            if (direction == null || direction.Length == 0) {
                throw new InvalidOperationException("Planar PrimitiveSolid: set direction before!");
            }
            Vector3D v = (Vector3D)EyeshotHelper.ToVector3D(direction).Clone();
            v.Normalize();
            Vector3D extrusion = (Vector3D)v.Clone();
            extrusion.Length = extrusion.Length * height;
            return extrusion;
        }
        /// <summary>
        /// The result is a cylinder of BottomRadius running from the centre along the direction for
        /// the full height. GetPath's checks apply, so invalid cones throw before any extrusion.
        /// </summary>
        public override devDept.Eyeshot.Entities.Solid GetBoundingBox(double tolerance = 0.5, Design viewport = null) {
            CompositeCurve cp = GetPath(tolerance, viewport);
            Vector3D vector;
            Vector3D normal;
            devDept.Eyeshot.Entities.Solid solid = null;
            normal = GetNormal();
            // Positive: the extrusion runs along the direction, toward the side where the
            // cone grows.
            vector = normal * height;
            try {
                solid = new devDept.Eyeshot.Entities.Region(cp).ExtrudeAsSolid(vector, tolerance);
                if (solid != null) {
                    // The smoothing angle is π/6 radians.
                    solid.SmoothingAngle = 0.52359877559829882;
                }
            }
            catch (Exception ex) {
                throw new GraphicException(EntityErrorType.ModelingError, ex, "");
            }
            return solid;
        }
    }
}
