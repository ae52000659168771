/*
 * Models a helical coil spring from a base center, an axis direction, a height, a coil radius, a
 * wire radius and a pitch, and turns these into Eyeshot geometry. GetEntities3D builds the coil at
 * the origin along Z, drops it onto the XY plane, rotates Z onto the direction and then moves it
 * to the center. GetPath, GetNormal and GetExtrusion supply the outer circle, the unit axis and
 * the height vector, and GetBoundingBox combines them into an extruded cylinder. The default
 * constructor leaves every size at zero, so GetEntities3D and GetPath throw until the setters give
 * nonzero values.
 */
namespace Jalvavel.Graphics.Solids
{
    using devDept.Geometry;
    using System;
    using System.Collections.Generic;
    using devDept.Eyeshot.Entities;
    using devDept.Eyeshot.Control;
    using ValvoNia.Cad.Graphics;
    using Geometry3D = ValvoNia.Cad.Geometry.Geometry3D;

    [Serializable]
    public sealed class SpringSolid : PrimitiveSolid, ICloneable
    {
        /// <summary>
        /// Base point of the spring on its axis; the coil's lowest point lands 0.1 further along
        /// the direction.
        /// </summary>
        private Geometry3D.Point3D center;

        /// <summary>
        /// Axis of the spring; it need not be unit length, because each method normalizes a copy
        /// before using it.
        /// </summary>
        private Geometry3D.Vector3D direction;

        private double height;

        /// <summary>
        /// Coil radius passed to CreateSpring; the outline circle in GetPath adds wireRadius to it.
        /// </summary>
        private double springRadius;

        private double wireRadius;

        /// <summary>
        /// Axial rise per turn; height is divided by it to get the number of turns.
        /// </summary>
        private double pitch;

        public override int NbCurves => 1;

        public Geometry3D.Point3D Center
        {
            get => this.center;

            set => this.center = value;
        }

        public double SpringRadius
        {
            get => this.springRadius;

            set => this.springRadius = value;
        }

        public double WireRadius
        {
            get => this.wireRadius;

            set => this.wireRadius = value;
        }

        public double Height
        {
            get => this.height;

            set => this.height = value;
        }

        public Geometry3D.Vector3D Direction
        {
            get => this.direction;

            set => this.direction = value;
        }

        public double Pitch
        {
            get => this.pitch;

            set => this.pitch = value;
        }

        /// <summary>
        /// Zero sizes are placeholders; geometry calls reject them until real values are set.
        /// </summary>
        public SpringSolid()
        {
            this.center = new Geometry3D.Point3D();
            this.direction = Geometry3D.Vector3D.AxisX;

            this.springRadius = 0.0;
            this.height = 0.0;
            this.wireRadius = 0.0;
            this.pitch = 0.0;
        }

        /// <summary>
        /// Center and direction are cloned rather than shared, so moving the copy leaves the source
        /// unchanged; a null center or direction in the source stays null here.
        /// </summary>
        public SpringSolid(SpringSolid clone)
            : base(clone)
        {
            if (clone.Center != null)
            {
                this.center = (Geometry3D.Point3D)clone.Center.Clone();
            }

            if (clone.Direction != null)
            {
                this.direction = (Geometry3D.Vector3D)clone.Direction.Clone();
            }

            this.springRadius = clone.SpringRadius;
            this.height = clone.Height;
            this.wireRadius = clone.WireRadius;
            this.pitch = clone.Pitch;
        }

        public override object Clone()
        {
            var clone = new SpringSolid(this);

            return clone;
        }

        public override List<Entity> GetEntities3D(double tolerance = 0.5, Design viewport = null)
        {
            if (this.center == null)
            {
                throw new InvalidOperationException("Spring solid is not initialized.");
            }

            if (this.direction == null || this.direction.Length == 0)
            {
                throw new InvalidOperationException("Spring solid is not initialized.");
            }

            // Only exact zero is rejected, so negative sizes reach CreateSpring.
            if (this.springRadius == 0 || this.height == 0 || this.wireRadius == 0 || this.pitch == 0)
            {
                throw new InvalidOperationException("Spring solid is not initialized.");
            }

            Solid outSolid = null;
            double turns;

            // Reserves one wire diameter plus a 0.1 gap. For example, height 10, wireRadius 1 and
            // pitch 2 give (10 - 2 - 0.1) / 2 = 3.95 turns; a height of 2.1 or less gives 0 turns
            // and no solid.
            if (this.height > ((2 * this.wireRadius) + 0.1))
            {
                turns = ((this.height - (2 * this.wireRadius) - 0.1) / this.pitch);
            }
            else
            {
                turns = 0;
            }

            if (turns > 0)
            {
                try
                {
                    // If the first attempt throws IndexOutOfRangeException, it is retried with the
                    // smaller counts 120 and 160. Any other failure is wrapped in
                    // GraphicException, and an exception thrown by the retry propagates unwrapped.
                    outSolid = Solid.CreateSpring(this.springRadius, this.wireRadius, 200, 300, this.pitch, turns, false, true);
                }
                catch (IndexOutOfRangeException)
                {
                    outSolid = Solid.CreateSpring(this.springRadius, this.wireRadius, 120, 160, this.pitch, turns, false, true);
                }
                catch (Exception exp)
                {
                    throw new GraphicException(EntityErrorType.ModelingError, exp);
                }

                if (outSolid != null)
                {
                    // Shifts the coil so its lowest point sits at Z = 0, making the spring's base
                    // the rotation pivot.
                    outSolid.Translate(Vector3D.AxisZ * -outSolid.BoxMin.Z);

                    var dir = this.direction.ToVector3D();
                    dir.Normalize();
                    double angle = Vector3D.AngleBetween(Vector3D.AxisZ, dir);
                    Vector3D cross = Vector3D.Cross(Vector3D.AxisZ, dir);

                    // The cross product is zero when dir is parallel to Z. For +Z no rotation is
                    // needed; for -Z the angle is π, applied about Y to flip the coil.
                    if (cross.Length > 0)
                    {
                        outSolid.Rotate(angle, cross);
                    }
                    else
                    {
                        if (dir.Z < 0)
                        {
                            outSolid.Rotate(angle, Vector3D.AxisY);
                        }
                    }

                    var point = this.center.ToPoint3D();
                    outSolid.Translate(point.X, point.Y, point.Z);
                    // This 0.1 offset matches the 0.1 subtracted when counting turns, so the coil
                    // ends exactly at center + height along the axis.
                    outSolid.Translate(dir * 0.1);
                }
            }

            if (outSolid != null)
            {
                outSolid.EntityData = this.metadata;

                return new List<Entity>() { outSolid };
            }

            // A spring too short for any turn yields null, not an empty list.
            return null;
        }

        public override CompositeCurve GetPath(double tolerance = 0.5, Design viewport = null, double offset = 0)
        {
            if (this.center == null)
            {
                throw new InvalidOperationException("Spring solid path is not initialized.");
            }

            if (this.direction == null || this.direction.Length == 0)
            {
                throw new InvalidOperationException("Spring solid path is not initialized.");
            }

            if (this.springRadius == 0 || this.height == 0 || this.wireRadius == 0 || this.pitch == 0)
            {
                throw new InvalidOperationException("Spring solid path is not initialized.");
            }

            CompositeCurve outCurve = null;
            // The circle is built in the XY plane at the origin and uses the wire's outer edge, so
            // springRadius 5 and wireRadius 1 give radius 6.
            outCurve = new CompositeCurve(new Circle(0, 0, 0, this.springRadius + this.wireRadius));

            Vector3D norm11 = this.direction.ToVector3D();

            double angle = Vector3D.AngleBetween(Vector3D.AxisZ, norm11);
            Vector3D cross = Vector3D.Cross(Vector3D.AxisZ, norm11);

            // This is the same Z-to-direction rotation as in GetEntities3D, but without the 0.1
            // axial offset, so the circle sits at the center itself.
            if (cross.Length > 0)
            {
                norm11.Normalize();
                outCurve.Rotate(angle, cross);
            }
            else
            {
                if (norm11.Z < 0)
                {
                    outCurve.Rotate(angle, Vector3D.AxisY);
                }
            }

            var point = this.center.ToPoint3D();
            outCurve.Translate(point.X, point.Y, point.Z);

            return outCurve;
        }

        public override Vector3D GetNormal()
        {
            if (this.direction == null || this.direction.Length == 0)
            {
                throw new InvalidOperationException("Spring solid direction is not initialized.");
            }

            // The normalization works on a clone, giving a unit vector whatever the stored length.
            var norm = (Vector3D)Direction.ToVector3D().Clone();
            norm.Normalize();

            return norm;
        }

        public override Vector3D GetExtrusion()
        {
            if (this.direction == null || this.direction.Length == 0)
            {
                throw new InvalidOperationException("Spring solid extrusion is not initialized.");
            }

            var normal = (Vector3D)Direction.ToVector3D().Clone();
            normal.Normalize();

            var extrusion = (Vector3D)normal.Clone();
            // Scales the unit axis to the spring height; direction (0,0,2) with height 10 gives
            // (0,0,10).
            extrusion.Length = extrusion.Length * this.Height;

            return extrusion;
        }

        /// <summary>
        /// The bounding solid extrudes the outline circle a full height along the normal, so it
        /// lies on the same side as the direction from the center.
        /// </summary>
        public override Solid GetBoundingBox(double tolerance = 0.5, Design viewport = null)
        {
            var c = GetPath(tolerance, viewport);
            Vector3D normal;
            Vector3D direction;
            Solid extSolid = null;

            normal = this.GetNormal();
            // The cylinder spans center to center + height. The coil's extent is turns × pitch + 2
            // × wireRadius = height - 0.1, plus its 0.1 offset, so the coil fits inside.
            direction = normal * this.height;

            try
            {
                extSolid = new Region(c).ExtrudeAsSolid(direction, tolerance);
                if (extSolid != null)
                {
                    // 30 degrees expressed in radians, about 0.5236.
                    extSolid.SmoothingAngle = 30 * Math.PI / 180;
                }
            }
            catch (Exception exp)
            {
                // Extrusion failures surface as a modeling GraphicException, as in GetEntities3D.
                throw new GraphicException(EntityErrorType.ModelingError, exp);
            }

            return extSolid;
        }
    }
}
