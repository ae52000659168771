/*
 * Wraps a planar path of curves, a fill flag and a plane, and turns the path into Eyeshot
 * geometry. GetEntities3D orients a clone of the path and converts each curve to an Eyeshot curve.
 * It joins them into one composite curve and, when filled, converts that curve's region into a
 * solid. GetPath builds the same composite from the stored curves but returns it
 * counter-clockwise. GetNormal takes the normal of the path's own plane. The base class's solid
 * and mesh methods consume the entities GetEntities3D returns.
 */
using SX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics;

using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Graphics;

using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using Entity = devDept.Eyeshot.Entities.Entity;
using Vector3D = devDept.Geometry.Vector3D;
using PlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;

namespace Jalvavel.Graphics.Solids
{
    /// <summary>
    /// The path is what GetEntities3D, GetPath and GetNormal read; the plane is set from a Solid3D
    /// or the Plane property and passed on by the copy constructor.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("NbCurves={this.curves.Curves.Count}")]
    public sealed class PlanarSolid : PrimitiveSolid, ICloneable
    {
        private Path3D curves;
        private bool filled;
        private PlanarSurface plane;

        #region Properties

        /// <summary>
        /// Returns 0 instead of throwing when the path or its curve list is null, so callers can
        /// read a count without checks.
        /// </summary>
        public override int NbCurves
        {
            get
            {
                if (this.curves != null && this.curves.Curves != null)
                    return this.curves.Curves.Count;

                return 0;
            }
        }

        public Path3D Curves
        {
            get
            {
                return this.curves;
            }
            set
            {
                this.curves = value;
            }
        }

        public bool Filled
        {
            get
            {
                return this.filled;
            }
            set
            {
                this.filled = value;
            }
        }

        public PlanarSurface Plane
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

        #endregion

        #region Constructors

        /// <summary>
        /// A fresh instance has an empty path, so GetEntities3D, GetPath and GetNormal throw "Empty
        /// curve list." until curves are assigned.
        /// </summary>
        public PlanarSolid() : base()
        {
            this.curves = new Path3D();
            this.filled = false;
            this.plane = new PlanarSurface();
        }

        /// <summary>
        /// Only a non-empty path replaces the default one, so a null or empty argument leaves an
        /// empty, non-null path; the argument is kept by reference.
        /// </summary>
        public PlanarSolid(Path3D path3D) : this()
        {
            if (path3D != null && path3D.Curves != null && path3D.Curves.Count > 0)
                this.curves = path3D;
        }

        /// <summary>
        /// Takes the face outline by default or the extrusion path when useExtrusion is true, each
        /// only if it has curves; otherwise the empty default path stays. The plane is adopted only
        /// when non-null.
        /// </summary>
        public PlanarSolid(Solid3D solid3D, bool useExtrusion = false) : this()
        {
            if (!useExtrusion)
            {
                if (solid3D.Face.Outline != null && solid3D.Face.Outline.Curves != null && solid3D.Face.Outline.Curves.Count > 0)
                    this.curves = solid3D.Face.Outline;
            }
            else
            {
                if (solid3D.Extrusion != null && solid3D.Extrusion.Curves != null && solid3D.Extrusion.Curves.Count > 0)
                    this.curves = solid3D.Extrusion;
            }

            if (solid3D.Plane != null)
                this.plane = solid3D.Plane;
        }

        /// <summary>
        /// Chains to the base rather than the default constructor, so when the source has no path
        /// the copy's curves stay null. The path is duplicated through Clone, while the plane and
        /// metadata objects are shared with the source.
        /// </summary>
        public PlanarSolid(PlanarSolid clone) : base(clone)
        {
            if (clone.Curves != null)
                this.curves = (Path3D)clone.Curves.Clone();

            this.filled = clone.Filled;
            this.plane = clone.Plane;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a new instance built by the copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new PlanarSolid(this);
        }

        /// <summary>
        /// Throws on a null or empty path. Returns null when no curve converts, otherwise a single
        /// entity: the filled solid when filling succeeded, otherwise the composite curve, both
        /// tagged with the metadata.
        /// </summary>
        public override List<Entity> GetEntities3D(double tolerance = 0.5, Design viewport = null)
        {
            // A null path or list and an empty list are reported as separate errors before any
            // conversion.
            if (this.curves == null || this.curves.Curves == null)
                throw new InvalidOperationException("Null reference.");

            if (this.curves.Curves.Count == 0)
                throw new InvalidOperationException("Empty curve list.");

            CompositeCurve compositeCurve = null;
            Solid solid = null;
            Path3D offsetedCurves = null;

            // Initialize lists
            List<ICurve> iCurves = new List<ICurve>();

            // Get a clone of the curves.
            offsetedCurves = this.curves.Clone() as Path3D;

            // Orientation is applied to the clone, so the stored path is left as it was.
            if (offsetedCurves != null)
            {
                // Needed for ConvertToSolid() function
                offsetedCurves.Orient(true);
            }

            if (this.plane != null)
                EyeshotHelper.ToVector3D(this.plane.Normal).Normalize();

            // Convert these curves for eyeshot
            for (int i = 0; i < offsetedCurves.Curves.Count; i++)
            {
                // Each curve is tagged with its position in the list, e.g. the third curve gets 2.
                offsetedCurves.Curves[i].ObjectData = i;
                devDept.Eyeshot.Entities.ICurve iCurve = EyeshotHelper.ToICurve(offsetedCurves.Curves[i]);

                // Curves the helper cannot convert come back null and are dropped, so the
                // composite may cover only part of the path.
                if (iCurve != null)
                {
                    iCurves.Add(iCurve);
                }
            }

            // If no curve converts, compositeCurve stays null and no entities are returned.
            if (iCurves.Count() > 0)
            {
                compositeCurve = new CompositeCurve(iCurves);
                if (compositeCurve != null)
                {
                    // Regenerates the composite at the caller's tolerance before it is used to
                    // build a region.
                    compositeCurve.Regen(tolerance);

                    // If asked, default method for filling polylines works really poorly on heavy curves, some regions will not be filled properly
                    if (filled)
                    {
                        try
                        {
                            // The region bounded by the composite is turned into a solid; any
                            // failure is rethrown as a GraphicException of type ModelingError that
                            // keeps the original exception.
                            solid = new devDept.Eyeshot.Entities.Region(compositeCurve).ConvertToSolid(tolerance);
                        }
                        catch (Exception e)
                        {
                            throw new GraphicException(EntityErrorType.ModelingError, e, "");
                        }
                    }
                }
            }

            // Return this item.
            if (compositeCurve != null)
            {
                List<Entity> entities = new List<Entity>();

                // Filled with a solid built yields the solid; filled without one falls back to the
                // composite curve; unfilled yields the curve. The returned list always holds
                // exactly one entity carrying the metadata.
                if (this.filled)
                {
                    if (solid != null)
                    {
                        solid.EntityData = this.metadata;
                        entities.Add(solid);
                    }
                    else
                    {
                        compositeCurve.EntityData = this.metadata;
                        entities.Add(compositeCurve);
                    }
                }
                else
                {
                    compositeCurve.EntityData = this.metadata;
                    entities.Add(compositeCurve);
                }

                return entities;
            }

            // Reached only when no curve converted.
            return null;
        }

        /// <summary>
        /// Converts the stored curves directly, without cloning or orienting them, and drops any
        /// curve that does not convert.
        /// </summary>
        public override CompositeCurve GetPath(double tolerance = 0.5, Design viewport = null, double offset = 0)
        {
            if (this.curves == null || this.curves.Curves == null)
                throw new InvalidOperationException("Null reference.");

            if (this.curves.Curves.Count == 0)
                throw new InvalidOperationException("Empty curve list.");

            CompositeCurve compositeCurve = null;

            // Initialize lists
            List<ICurve> iCurves = new List<ICurve>();

            // Convert these curves for eyeshot
            foreach (var curve in this.curves.Curves)
            {
                devDept.Eyeshot.Entities.ICurve iCurve = EyeshotHelper.ToICurve(curve);
                if (iCurve != null)
                {
                    iCurves.Add(iCurve);
                }
            }

            if (iCurves.Count() > 0)
            {
                compositeCurve = new CompositeCurve(iCurves);
                if (compositeCurve != null)
                {
                    compositeCurve.Regen(tolerance);

                    // Puts the result in counter-clockwise order: a square traced (0,0), (0,1),
                    // (1,1), (1,0) is clockwise and is reversed to run the other way.
                    if (devDept.Geometry.Utility.IsOrientedClockwise(compositeCurve.Vertices))
                        compositeCurve.Reverse();
                }
            }

            // Null when no curve converts.
            return compositeCurve;
        }

        /// <summary>
        /// Returns null when the path is not planar; otherwise the plane's normal is cloned,
        /// converted and scaled to unit length.
        /// </summary>
        public override Vector3D GetNormal()
        {
            if (this.curves == null || this.curves.Curves == null)
                throw new InvalidOperationException("Null reference.");

            if (this.curves.Curves.Count == 0)
                throw new InvalidOperationException("Empty curve list.");

            Vector3D vector3D = null;

            ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface planarSurface = null;
            if (this.curves.IsPlanar(out planarSurface))
            {
                vector3D = EyeshotHelper.ToVector3D((ValvoNia.Cad.Geometry.Geometry3D.Vector3D)planarSurface.Normal.Clone());
                vector3D.Normalize();
            }

            return vector3D;
        }

        #endregion
    }
}
