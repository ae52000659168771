/*
 * Defines the common base for CAD objects: it holds source geometries, the solids built from them,
 * a modeler and a 4x4 placement matrix. Subclasses implement Build, and ComputePosition copies the
 * modeler's matrix into the object once a modeler is set. The getters filter the solid list by
 * element type and by the object's own CadSource, and they return clones. When Cam3DPosition is
 * asked for, the getters move those clones into the placement given by the matrix. The copy
 * constructor deep-copies the modeler, geometries, solids and matrix, and Dispose releases only
 * the modeler.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Array;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Graphics.Cad
{
    public abstract class CadObject : ICloneable,  IDisposable
    {
        #region Protected Members

        /// <summary>
        /// Supplies the placement matrix read by ComputePosition; this object owns it and disposes
        /// it in Dispose.
        /// </summary>
        protected CadModeler modeler;
        /// <summary>
        /// Stays null unless a constructor is given a list or a copy is made, so readers must check
        /// for null.
        /// </summary>
        protected List<Cad3D> geometries;
        protected string guid;
        /// <summary>
        /// Every getter filters this list and works on clones, so a Cam3DPosition request never
        /// moves the stored solids.
        /// </summary>
        protected List<CadSolid> solids;
        /// <summary>
        /// Transform used to place solids in Cam3DPosition; it starts as the 4x4 identity.
        /// </summary>
        protected Matrix matrix;
        protected List<Exception> toolingExceptions;

        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Gives every instance non-null solid and exception lists and an identity matrix; the
        /// other constructors run this one first.
        /// </summary>
        public CadObject()
        {
            geometries = null;
            this.guid = string.Empty;
            this.modeler = null;
            this.matrix = Matrix.Identity(4);
            this.solids = new List<CadSolid>();
            this.toolingExceptions = new List<Exception>();
        }
        public CadObject(string guid = "") :
            this()
        {
            this.guid = guid;
        }
        /// <summary>
        /// Constructor from a list of geometries
        /// </summary>
        /// <param name="geometries"></param>
        /// <param name="guid"></param>
        public CadObject(List<Cad3D> geometries, string guid = "") :
            this()
        {
            // The list is stored as passed, not copied, so later changes by the caller show up in
            // this object.
            this.geometries = geometries;
            this.guid = guid;
        }
        /// <summary>
        /// Copy-constructor
        /// </summary>
        /// <param name="clone"></param>
        public CadObject(CadObject clone) :
            this()
        {
            // Each reference member is cloned so the copy shares no modeler, geometry, solid or
            // matrix with the source; null members keep the defaults set by this().
            if (clone.Modeler != null)
                this.modeler = (CadModeler)clone.Modeler.Clone();
            if (clone.Geometries != null)
            {
                this.geometries = new List<Cad3D>();
                foreach (Cad3D geometry in clone.Geometries)
                    this.geometries.Add((Cad3D)geometry.Clone());
            }
            if (clone.Solids != null)
            {
                this.solids = new List<CadSolid>();
                foreach (CadSolid solid in clone.Solids)
                    this.solids.Add((CadSolid)solid.Clone());
            }
            if (clone.Matrix != null)
                this.matrix = (Matrix)clone.Matrix.Clone();
        }

        /// <summary>
        /// Clone-function.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            return null;
        }
        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose()
        {
            // Nulls the field after disposing it so a second Dispose call does nothing; geometries
            // and solids are left untouched.
            if (this.modeler != null)
            {
                this.modeler.Dispose();
                this.modeler = null;
            }
        }
        #endregion
        #region Public functions

        public abstract void Build();
       
        /// <summary>
        /// Resets to the identity first so an object with no modeler gets the origin placement
        /// rather than an earlier matrix.
        /// </summary>
        public void ComputePosition()
        {
            matrix = Matrix.Identity(4);
            if (modeler != null)
                matrix = modeler.GetMatrix();
        }

        public CadSolid GetPartSolid(CadSolidPosition position = CadSolidPosition.Default)
        {
            List<CadSolid> profileItemSolids = GetSolidsByElementType(ElementType.ProfileItem);
            if (profileItemSolids != null && profileItemSolids.Count > 0)
            {
                // Only the first profile item solid is used; any others are ignored.
                CadSolid result = profileItemSolids[0];
                if (result.Entity != null &&
                    position == CadSolidPosition.Cam3DPosition && matrix != null)
                {
                    // The clone is transformed into place and then shifted along X so its box
                    // starts at X = 0; for example, a box from X = 120 to 620 ends up spanning 0
                    // to 500, while Y and Z keep their transformed values.
                    result.Entity.TransformBy(new devDept.Geometry.Transformation(matrix.ToArray()));
                    if (result.Entity.BoxMin.X != 0)
                        result.Entity.Translate(-1 * result.Entity.BoxMin.X, 0, 0);
                }
                return result;
            }
            // Null both when there is no solid list and when no profile item solid of this
            // object's source exists.
            return null;
        }
        /// <summary>
        /// Get the tooling solids of the given subtype
        /// </summary>
        /// <returns></returns>
        public List<CadSolid> GetToolingSolids(ElementSubtype toolingType, CadSolidPosition position = CadSolidPosition.Default)
        {
            // Null when there are no tooling solids at all, but an empty list when tooling solids
            // exist and none has the requested subtype.
            List<CadSolid> solidsToReturn = null;
            List<CadSolid> toolSolids = GetSolidsByElementType(ElementType.Tooling);
            if (toolSolids != null && toolSolids.Count > 0)
            {
                solidsToReturn = new List<CadSolid>();
                foreach (CadSolid solid in toolSolids)
                {
                    if (solid.Subtype == toolingType)
                    {
                        // Unlike GetPartSolid, no X shift follows the transform, so tooling stays
                        // where the matrix puts it.
                        if (solid.Entity != null &&
                            position == CadSolidPosition.Cam3DPosition && matrix != null)
                                solid.Entity.TransformBy(new devDept.Geometry.Transformation(matrix.ToArray()));
                        solidsToReturn.Add(solid);
                    }
                }
                return solidsToReturn;
            }
            return null;
        }
        /// <summary>
        /// These four wrappers differ only in the subtype they pass to GetToolingSolids.
        /// </summary>
        public List<CadSolid> GetCutPlanes(CadSolidPosition position = CadSolidPosition.Default)
        {
            return GetToolingSolids(ElementSubtype.CutPlane, position);
        }
        public List<CadSolid> GetHoles(CadSolidPosition position = CadSolidPosition.Default)
        {
            return GetToolingSolids(ElementSubtype.HoleTooling, position);
        }
        public List<CadSolid> GetBooleanSolidsToRemove(CadSolidPosition position = CadSolidPosition.Default)
        {
            return GetToolingSolids(ElementSubtype.BooleanSolidToRemove, position);
        }
        public List<CadSolid> GetAssemblyWeldCurves(CadSolidPosition position = CadSolidPosition.Default)
        {
            return GetToolingSolids(ElementSubtype.WeldTooling, position);
        }
        #endregion 
        #region Protected functions

        /// <summary>
        /// A solid matches only if it has geometry, that geometry's Source equals this object's
        /// CadSource and its Type equals the one requested.
        /// </summary>
        protected List<CadSolid> GetSolidsByElementType(ElementType type)
        {
            if (solids != null)
            {
                List<CadSolid> toReturn = null;
                foreach (CadSolid solid in solids)
                {
                    if (solid.Geometry != null &&
                        solid.Geometry.Source == this.CadSource &&
                        solid.Type == type)
                    {
                        // The list is created on the first match, so the result is null, not
                        // empty, when nothing matches.
                        if (toReturn == null)
                            toReturn = new List<CadSolid>();
                        // Clones are returned so callers may transform them without changing the
                        // stored solids.
                        toReturn.Add((CadSolid)solid.Clone());
                    }
                }
                return toReturn;
            }
            return null;
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Subclasses override these; with the base value Unknown, GetSolidsByElementType matches
        /// only solids whose geometry Source is also Unknown.
        /// </summary>
        public virtual CadSource CadSource { get { return CadSource.Unknown; } }
        public virtual CadModelingType ModelingType { get { return CadModelingType.Unknown; } }
        public virtual CadObjectType ObjectType { get { return CadObjectType.Unknown; } }
        public List<Cad3D> Geometries { get { return geometries; } }
        public string Guid { get { return guid; } }
        public CadModeler Modeler { get { return modeler; } }

        public List<CadSolid> Solids { get { return solids; } }

        /// <summary>
        /// A value set here lasts until the next ComputePosition call replaces it.
        /// </summary>
        public Matrix Matrix { get { return matrix; } set { matrix = value; } }
        
        /// <summary>
        /// The live list is returned, so callers read and add to the same instance.
        /// </summary>
        public List<Exception> ToolingExceptions { get { return toolingExceptions; } }
        #endregion
        


    }
}
