/*
 * Builds Eyeshot geometry for a piece of text placed on a planar surface at a position, with an
 * angle in degrees and an extrusion depth. GetEntities3D makes a flat Text or MultilineText entity
 * and moves it onto the plane. GetSolids3D turns that entity into extruded solids through the
 * viewport. GetPath measures the extruded text and returns a closed rectangular outline around it.
 * GetBoundingBox extrudes that outline into a box solid. Position, a non-zero Height and non-empty
 * Text must be set before any of these are called, or they throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Graphics;
using Point2D = devDept.Geometry.Point2D;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Utility = devDept.Geometry.Utility;

namespace Jalvavel.Graphics.Solids
{
    [Serializable]
    public sealed partial class TextSolid : PrimitiveSolid, ICloneable
    {
        /// <summary>
        /// Reports one curve when there is text and zero when Text is null or empty.
        /// </summary>
        public override int NbCurves
        {
            get { return (string.IsNullOrEmpty(text) ? 0 : 1); }
        }

        private string text;
        /// <summary>
        /// The setter does no checking, so null or empty text is accepted here and only rejected
        /// later by GetEntities3D and GetPath.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        
        private Point3D position;
        public Point3D Position
        {
            get { return position; }
            set { position = value; }
        }
        
        private double height;
        /// <summary>
        /// Text size passed to the Eyeshot entities; it also sets the multiline step of height + 5,
        /// and a value of 0.0 makes the geometry methods throw.
        /// </summary>
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        private Vector3D extrusion;
        /// <summary>
        /// GetPath, GetExtrusion and GetBoundingBox use only this vector's Length and take the
        /// direction from the plane normal, while GetSolids3D passes the full vector to
        /// ExtrudeText.
        /// </summary>
        public Vector3D Extrusion
        {
            get { return extrusion; }
            set { extrusion = value; }
        }
        
        private double angle;
        /// <summary>
        /// Rotation in degrees, converted with Utility.DegToRad and applied about the plane normal;
        /// 0 skips the rotation entirely.
        /// </summary>
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        private PlanarSurface plane;
        /// <summary>
        /// Supplies both the Eyeshot plane the text is laid on and the normal used for offsets,
        /// rotation and extrusion direction; GetNormal and GetExtrusion throw when it is null.
        /// </summary>
        public PlanarSurface Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        /// <summary>
        /// Starts with empty text and zero height, so an object built only this way fails the
        /// geometry methods until Text and Height are set.
        /// </summary>
        public TextSolid()
        {
            text = string.Empty;
            position = new Point3D();
            height = 0.0;
            plane = new PlanarSurface();
            extrusion = new Vector3D();
            angle = 0.0;
        }

        public TextSolid(string text) : this() { this.text = text; }

        public TextSolid(Point3D position, string text) : this() { this.position = position; this.text = text; }

        /// <summary>
        /// Copies text, position, extrusion and plane from a Solid3D, but only when it carries
        /// non-empty text. Height and angle are not copied and stay 0.0, so Height must still be
        /// set before geometry is requested.
        /// </summary>
        public TextSolid(Solid3D solid3D) : this()
        {
            if (solid3D != null)
            {
                if (!string.IsNullOrEmpty(solid3D.Text))
                {
                    text = solid3D.Text;
                    if (solid3D.Face != null)
                    {
                        // The text anchor is taken from the start point of the first outline
                        // curve, and is left at the default point when the face has no curves.
                        if (solid3D.Face.Outline != null && solid3D.Face.Outline.Curves.Count > 0)
                        {
                            position = solid3D.Face.Outline.Curves[0].StartPoint;
                        }
                        
                    }
                    if (solid3D.Extrusion != null)
                    {
                        extrusion = solid3D.Extrusion.ToVector();
                    }
                    if (solid3D.Plane != null)
                    {
                        plane = solid3D.Plane;
                    }
                }
            }
        }

        /// <summary>
        /// Copies each member through its Clone method. Because this constructor chains to
        /// base(clone) and not to this(), any member that is null on the source stays null here
        /// instead of getting a default.
        /// </summary>
        public TextSolid(TextSolid clone)
            : base(clone)
        {
            if (clone.Text != null)
                text = (string)clone.Text.Clone();

            if (clone.Position != null)
                position = (Point3D)clone.Position.Clone();

            height = clone.Height;

            if (clone.Extrusion != null)
                extrusion = (Vector3D)clone.Extrusion.Clone();

            angle = clone.Angle;

            if (clone.Plane != null)
                plane = (PlanarSurface)clone.Plane.Clone();
        }

        public override object Clone() { return new TextSolid(this); }

        /// <summary>
        /// Gets the flat text entity from GetEntities3D and extrudes each Text entity through the
        /// viewport's ExtrudeText. It returns null, not an empty list, when nothing was produced,
        /// and skips extrusion entirely when the extrusion vector is null.
        /// </summary>
        public override List<devDept.Eyeshot.Entities.Solid> GetSolids3D(double tolerance = 0.5, devDept.Eyeshot.Control.Design viewport = null)
        {
            List<devDept.Eyeshot.Entities.Solid> solids3D = new List<devDept.Eyeshot.Entities.Solid>();
            List<devDept.Eyeshot.Entities.Entity> entities3D = GetEntities3D(tolerance, viewport);
            if (entities3D != null && entities3D.Count > 0)
            {
                foreach (devDept.Eyeshot.Entities.Entity entity in entities3D)
                {
                    if (entity is devDept.Eyeshot.Entities.Text)
                    {
                        if (extrusion != null)
                        {
                            try
                            {
                                devDept.Geometry.Vector3D extrusion = this.extrusion.ToVector3D();
                                devDept.Geometry.Vector3D normal;
                                devDept.Eyeshot.Entities.Solid[] sampleSolids = null;
                                normal = this.plane.Normal.ToVector3D();
                                normal.Normalize();
                                // Cancels the +0.5 offset along the normal applied in
                                // GetEntities3D, so the extrusion starts from the plane itself.
                                entity.Translate((normal * -0.5));
                                sampleSolids = viewport.ExtrudeText((devDept.Eyeshot.Entities.Text)entity, tolerance, extrusion, true);
                                if (sampleSolids != null && sampleSolids.Length > 0)
                                {
                                    foreach (devDept.Eyeshot.Entities.Solid solid in sampleSolids)
                                    {
                                        if (solid != null)
                                        {
                                            solid.SmoothingAngle = 0.5235987755982988; // 30° in radians
                                            solids3D.Add((devDept.Eyeshot.Entities.Solid)solid);
                                        }
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // Any modeling failure, including one from the translate or the
                                // plane normal, is rethrown as a GraphicException of type
                                // ModelingError.
                                throw new GraphicException(EntityErrorType.ModelingError, exception);
                            }
                        }
                    }
                }
            }
            // Callers must handle null, which is returned when there were no entities or every
            // extrusion yielded no solids.
            return (solids3D.Count > 0 ? solids3D : null);
        }

        /// <summary>
        /// Lays the text out at the origin of the text plane, then applies the multiline shift, the
        /// -Z correction, the rotation, the 0.5 normal offset and finally the translation to
        /// Position. Rotating before the last translation makes the rotation pivot on the insertion
        /// point rather than the world origin.
        /// </summary>
        public override List<devDept.Eyeshot.Entities.Entity> GetEntities3D(double tolerance = 0.5, devDept.Eyeshot.Control.Design viewport = null)
        {
            // Precondition shared with GetPath: a non-null position, non-zero height and non-empty
            // text.
            if (position == null || height == 0.0 || string.IsNullOrEmpty(text))
            {
                throw new InvalidOperationException($"{nameof(GetEntities3D)}: Le texte n'a pas été correctement définit.");
            }

            devDept.Eyeshot.Entities.Text sample = null;
            try
            {
                // Single-line text becomes a plain Text. Text containing Environment.NewLine
                // becomes a MultilineText anchored TopLeft, with height + 5 passed as the spacing
                // argument.
                if (!text.Contains(Environment.NewLine))
                {
                    sample = new devDept.Eyeshot.Entities.Text(EyeshotHelper.ToPlane(plane), devDept.Geometry.Point3D.Origin, text, height);
                }
                else
                {
                    sample = new devDept.Eyeshot.Entities.MultilineText(EyeshotHelper.ToPlane(plane), devDept.Geometry.Point3D.Origin, text, 5, height, height + 5, devDept.Eyeshot.Entities.Text.alignmentType.TopLeft);
                }
            }
            catch (Exception exception)
            {
                throw new GraphicException(EntityErrorType.ModelingError, exception);
            }
            if (sample != null)
            {
                devDept.Geometry.Vector3D normal = this.plane.Normal.ToVector3D();
                normal.Normalize();
                if (text.Contains(Environment.NewLine))
                {
                    string[] Tab = text.Split('\n');                    
                    // Moves a top-left anchored block up by one line step per extra line. For
                    // example, two lines at height 10 split into 2 parts, giving an offset of (2 -
                    // 1) * (10 + 5) = 15 along the plane's Y axis.
                    devDept.Geometry.Vector3D offset = EyeshotHelper.ToPlane(plane).AxisY * ((Tab.Length - 1)*(height + 5));
                    sample.Translate(offset);
                }
                // A plane facing -Z is handled separately: the text is raised by its own height
                // along world Y and rotated by the negated angle, so the angle keeps the same
                // visual sense as on the other planes.
                if (devDept.Geometry.Vector3D.AreCoincident(normal, devDept.Geometry.Vector3D.AxisMinusZ))
                {
                    sample.Translate(devDept.Geometry.Vector3D.AxisY*sample.Height);
                    if (System.Math.Abs(angle) > 0) 
                        sample.Rotate(Utility.DegToRad(-this.angle), normal);
                }
                else
                {
                    if (System.Math.Abs(angle) > 0) 
                        sample.Rotate(Utility.DegToRad(this.angle), normal);
                }
                // Lifts the text half a unit off the plane along the normal; GetSolids3D relies on
                // this exact amount when it translates back by -0.5.
                sample.Translate(normal * 0.5);
                devDept.Geometry.Point3D position = EyeshotHelper.ToPoint3D(this.position);
                sample.Translate(position.X, position.Y, position.Z);
            }
            if (sample != null)
            {
                // Attaches the inherited metadata to the entity before it is returned as a
                // one-element list.
                sample.EntityData = metadata;
                return new List<devDept.Eyeshot.Entities.Entity>() { sample };
            }
            return null;
        }

        /// <summary>
        /// Builds the text flat on XY at the origin and extrudes it along -Z by the extrusion
        /// length, only to measure it. The union of the rounded solid boxes becomes a closed
        /// four-line rectangle at z = 0, which is then reoriented and moved to the text's real
        /// place. It returns null when the extrusion gives no solids.
        /// </summary>
        public override  devDept.Eyeshot.Entities.CompositeCurve GetPath(double tolerance = 0.5, devDept.Eyeshot.Control.Design viewport = null, double offset = 0)
        {
            if (position == null || height == 0.0 || string.IsNullOrEmpty(text))
            {
                throw new InvalidOperationException($"{nameof(GetPath)} : Le texte n'a pas été correctement défini.");
            }

            devDept.Eyeshot.Entities.Text sample = null;
            List<BoundingBox3D> boundingBox3Ds = new List<BoundingBox3D>();
            List<devDept.Eyeshot.Entities.ICurve> composite = new List<devDept.Eyeshot.Entities.ICurve>();
            devDept.Eyeshot.Entities.CompositeCurve curve = null;
            BoundingBox3D boundingBox = null;
            try
            {
                if (!text.Contains(Environment.NewLine))
                {
                    sample = new devDept.Eyeshot.Entities.Text(devDept.Geometry.Plane.XY, devDept.Geometry.Point3D.Origin, text, height);
                }
                else
                {
                    // Uses int.MaxValue and MiddleLeft here because only the overall extent of the
                    // extruded glyphs matters, not where the lines wrap.
                    sample = new devDept.Eyeshot.Entities.MultilineText(devDept.Geometry.Plane.XY, devDept.Geometry.Point3D.Origin, text, int.MaxValue, height, height + 5,
                        devDept.Eyeshot.Entities.Text.alignmentType.MiddleLeft);
                }
            }
            catch (Exception exception)
            {
                throw new GraphicException(EntityErrorType.ModelingError, exception);
            }
            if (sample != null)
            {
                devDept.Geometry.Vector3D normal = devDept.Geometry.Vector3D.AxisZ;
                // Scales the unit Z axis by minus the extrusion length, so the measuring solid
                // grows downward from the XY plane.
                normal.Length *= (-1 * this.extrusion.Length);
                devDept.Eyeshot.Entities.Solid[] sampleSolids = viewport.ExtrudeText(sample, tolerance, normal, true);
                if (sampleSolids != null)
                {
                    if (sampleSolids.Length > 0)
                    {
                        foreach (devDept.Eyeshot.Entities.Solid solid in sampleSolids)
                        {
                            if (solid != null)
                            {
                                // Each box corner is passed through Math.Round with 2 digits, so
                                // tiny numerical differences between glyph solids do not leak into
                                // the outline.
                                double minX = ValvoNia.Base.Tools.Math.Round(solid.BoxMin.X, 2, false);
                                double minY = ValvoNia.Base.Tools.Math.Round(solid.BoxMin.Y, 2, false);
                                double minZ = ValvoNia.Base.Tools.Math.Round(solid.BoxMin.Z, 2, false);
                                double maxX = ValvoNia.Base.Tools.Math.Round(solid.BoxMax.X, 2, false);
                                double maxY = ValvoNia.Base.Tools.Math.Round(solid.BoxMax.Y, 2, false);
                                double maxZ = ValvoNia.Base.Tools.Math.Round(solid.BoxMax.Z, 2, false);
                                BoundingBox3D box3D = new BoundingBox3D(minX, minY, minZ, maxX, maxY, maxZ);
                                boundingBox3Ds.Add(box3D);
                            }
                        }
                    }
                }
            }
            if (boundingBox3Ds.Count > 0)
            {
                // The four lines run min-min, max-min, max-max, min-max and back to the start,
                // giving one closed loop that Region can extrude in GetBoundingBox.
                boundingBox = BoundingBox3D.GetBoundingBox3D(boundingBox3Ds);
                composite.Add(new devDept.Eyeshot.Entities.Line(new devDept.Geometry.Point3D(boundingBox.Min.X, boundingBox.Min.Y, 0), new devDept.Geometry.Point3D(boundingBox.Max.X, boundingBox.Min.Y, 0)));
                composite.Add(new devDept.Eyeshot.Entities.Line(new devDept.Geometry.Point3D(boundingBox.Max.X, boundingBox.Min.Y, 0), new devDept.Geometry.Point3D(boundingBox.Max.X, boundingBox.Max.Y, 0)));
                composite.Add(new devDept.Eyeshot.Entities.Line(new devDept.Geometry.Point3D(boundingBox.Max.X, boundingBox.Max.Y, 0), new devDept.Geometry.Point3D(boundingBox.Min.X, boundingBox.Max.Y, 0)));
                composite.Add(new devDept.Eyeshot.Entities.Line(new devDept.Geometry.Point3D(boundingBox.Min.X, boundingBox.Max.Y, 0), new devDept.Geometry.Point3D(boundingBox.Min.X, boundingBox.Min.Y, 0)));
                curve = new devDept.Eyeshot.Entities.CompositeCurve(composite);
            }
            // Putting the lower-left corner of the rectangle at the origin before the change of
            // basis means the basis change and the rotation both pivot on that corner.
            if (curve != null)
            {
                // positionnement sur (0,0,0)
                curve.Translate(-boundingBox.Min.X, -boundingBox.Min.Y, 0);
                // changement de base du texte, si besoin est 
                if (this.plane != PlanarSurface.XY)
                {
                    // ChangeBasis maps the XY-built rectangle into the target plane's axes; it is
                    // skipped when the plane compares equal to PlanarSurface.XY.
                    devDept.Geometry.Transformation transformation = new devDept.Geometry.Transformation();
                    devDept.Geometry.Plane basePlane = devDept.Geometry.Plane.XY;
                    devDept.Geometry.Plane plane = this.plane.ToPlane();
                    transformation.ChangeBasis(basePlane, plane);
                    curve.TransformBy(transformation);
                    // For the YX plane, the rectangle's lower-left corner is moved back to the
                    // origin after the basis change, once it has been regenerated so that BoxMin
                    // is current.
                    if (this.plane == PlanarSurface.YX)
                    {
                        curve.Regen(0.1);
                        curve.Translate(-curve.BoxMin.X, -curve.BoxMin.Y, 0);
                        curve.Regen(0.1);
                    }
                }
                // On XZ the outline is raised by the merged box's Height, and on ZX it is lowered
                // by the same amount; the other planes get no Z shift.
                if (this.plane == PlanarSurface.XZ)
                {
                    curve.Translate(0, 0, boundingBox.Height);
                    curve.Regen(0.1);
                }
                else if (this.plane == PlanarSurface.ZX)
                {
                    curve.Translate(0, 0, -boundingBox.Height);
                    curve.Regen(0.1);
                }
                // normale pour le test de l'orientation 
                devDept.Geometry.Vector3D normal = this.plane.Normal.ToVector3D();
                normal.Normalize();
                // orientation du texte
                if (this.angle != 0)
                {
                    // For the YX plane the rotation axis is the negated normal, so the angle turns
                    // the same visual way as on the other planes.
                    if (this.plane != PlanarSurface.YX)
                    {
                        curve.Rotate(Utility.DegToRad(this.angle), normal);
                        curve.Regen(0.1);
                    }
                    else
                    {
                        curve.Rotate(Utility.DegToRad(this.angle), -1 * normal);
                        curve.Regen(0.1);
                    }
                }
                // déplacement à l'endroit souhaité
                devDept.Geometry.Point3D position = EyeshotHelper.ToPoint3D(this.position);
                curve.Translate(position.X, position.Y, position.Z);
            }
            return curve;
        }

        /// <summary>
        /// Returns a unit copy of the plane normal; the clone keeps the stored normal from being
        /// modified by Normalize.
        /// </summary>
        public override devDept.Geometry.Vector3D GetNormal()
        {
            if (this.plane == null)
            {
                throw new InvalidOperationException($"{nameof(GetNormal)} : Le plan de ce texte n'est pas défini.");
            }
            devDept.Geometry.Vector3D normalized = (this.plane.Normal.Clone() as ValvoNia.Cad.Geometry.Geometry3D.Vector3D).ToVector3D();
            normalized.Normalize();
            return normalized;
        }

        /// <summary>
        /// Produces a vector opposite the unit normal whose length equals the extrusion length. For
        /// example, a normal of (0,0,2) with an extrusion of length 3 gives (0,0,-3).
        /// </summary>
        public override devDept.Geometry.Vector3D GetExtrusion()
        {
            if (this.plane == null)
            {
                // The message is built from nameof(GetNormal), so this exception reports GetNormal
                // rather than GetExtrusion.
                throw new InvalidOperationException($"{nameof(GetNormal)} : Le plan de ce texte n'est pas défini.");
            }
            devDept.Geometry.Vector3D normalized = (this.plane.Normal.Clone() as ValvoNia.Cad.Geometry.Geometry3D.Vector3D).ToVector3D();
            normalized.Normalize();
            devDept.Geometry.Vector3D extrusion = (normalized.Clone() as devDept.Geometry.Vector3D);
            extrusion.Length = extrusion.Length * (-1 * this.extrusion.Length);
            return extrusion;
        }

        /// <summary>
        /// Combines GetPath and GetNormal: the closed outline rectangle becomes a Region extruded
        /// opposite the normal, giving a box solid around the text.
        /// </summary>
        public override devDept.Eyeshot.Entities.Solid GetBoundingBox(double tolerance = 0.5, devDept.Eyeshot.Control.Design viewport = null)
        {
            devDept.Eyeshot.Entities.CompositeCurve curve = this.GetPath(tolerance, viewport);
            devDept.Geometry.Vector3D normal = this.GetNormal();

            // The depth is passed through Math.Round with 2 digits, as GetPath does for the box
            // corners, so the box depth matches the measured outline's precision.
            devDept.Geometry.Vector3D extrusion = -1 * normal * ValvoNia.Base.Tools.Math.Round(this.extrusion.Length, 2, false);
            devDept.Eyeshot.Entities.Solid extruded = null;
            try
            {
                // A failure here, including a null curve from GetPath, surfaces as a
                // GraphicException of type ModelingError.
                extruded = new devDept.Eyeshot.Entities.Region(curve).ExtrudeAsSolid(extrusion, tolerance);
                if (extruded != null)
                {
                    extruded.SmoothingAngle = 0.5235987755982988;// 30 degrés en radians
                }
            }
            catch (Exception exception)
            {
                throw new GraphicException(EntityErrorType.ModelingError, exception);
            }
            return extruded;
        }
    }
}
