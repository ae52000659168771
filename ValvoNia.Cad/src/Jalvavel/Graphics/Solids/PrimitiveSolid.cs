/*
 * Base for primitive shapes that become Eyeshot geometry. Subclasses override GetEntities3D, and
 * the base builds on it in a chain. GetSolids3D keeps the solids from those entities, GetMeshes3D
 * meshes each solid, and ConvertToMesh wraps the first mesh. Every stage returns null rather than
 * an empty list, so callers must test for null at each level.
 */
using SX;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Macro;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Cad.Graphics;

using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using Entity = devDept.Eyeshot.Entities.Entity;
using Vector3D = devDept.Geometry.Vector3D;

namespace Jalvavel.Graphics.Solids
{
    [Serializable]
    public abstract class PrimitiveSolid : ICloneable
    {
        #region Attributes

        /// <summary>
        /// Attached by subclasses as EntityData on the entities they produce; the copy constructor
        /// shares this object rather than duplicating it.
        /// </summary>
        protected GraphicsMetadata metadata;

        #endregion

        #region Properties

        /// <summary>
        /// Subclasses report how many curves define them; the base has none.
        /// </summary>
        public virtual int NbCurves
        {
            get
            {
                return 0;
            }
        }

        public virtual GraphicsMetadata Metadata
        {
            get
            {
                return this.metadata;
            }
            set
            {
                this.metadata = value;
            }
        }

        #endregion

        #region Constructors

        public PrimitiveSolid()
        {
            this.metadata = null;
        }

        public PrimitiveSolid(PrimitiveSolid clone)
        {
            this.metadata = clone.Metadata;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null here; each derived class shown replaces it with its copy constructor.
        /// </summary>
        public virtual object Clone()
        {
            return null;
        }

        /// <summary>
        /// Only the first mesh is wrapped: two solids give two meshes, but only meshes[0] reaches
        /// the MeshData. Returns null when there are no meshes.
        /// </summary>
        public virtual MeshData ConvertToMesh(double tolerance = 0.5)
        {
            List<Mesh> meshes = this.GetMeshes3D(tolerance);

            if (meshes != null && meshes.Count > 0)
                return new MeshData(meshes[0]);

            return null;
        }

        public virtual List<Mesh> GetMeshes3D(double tolerance = 0.5, Design viewport = null)
        {
            List<Mesh> meshes = new List<Mesh>();
            List<Solid> solids = this.GetSolids3D(tolerance, viewport);
            if (solids != null && solids.Count > 0)
            {
                foreach (devDept.Eyeshot.Entities.Solid solid in solids)
                {
                    try
                    {
                        // A null result from the helper is skipped without error.
                        Mesh mesh = EyeshotHelper.ToMesh(solid, true);
                        if (mesh != null)
                        {
                            meshes.Add(mesh);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on any solid aborts the whole list and is rethrown as a
                        // ModelingError GraphicException with the original as inner exception.
                        throw new GraphicException(EntityErrorType.ModelingError, e, "");
                    }
                }
            }

            if (meshes.Count > 0)
                return meshes;

            return null;
        }

        public virtual List<Solid> GetSolids3D(double tolerance = 0.5, Design viewport = null)
        {
            List<Solid> solids = new List<Solid>();
            List<Entity> entities = this.GetEntities3D(tolerance, viewport);
            if (entities != null && entities.Count > 0)
            {
                foreach (Entity entity in entities)
                {
                    // Non-solid entities are dropped, so an unfilled PlanarSolid, which yields
                    // only a composite curve, gets null here and from GetMeshes3D.
                    if (entity is Solid)
                    {
                        solids.Add(entity as Solid);
                    }
                }
            }

            if (solids.Count > 0)
                return solids;

            return null;
        }

        /// <summary>
        /// Returns null here, so a subclass that does not override it gets null from every stage of
        /// the chain.
        /// </summary>
        public virtual List<Entity> GetEntities3D(double tolerance = 0.5, Design viewport = null)
        {
            return null;
        }

        public virtual CompositeCurve GetPath(double tolerance = 0.5, Design viewport = null, double offset = 0)
        {
            return null;
        }

        public virtual Vector3D GetNormal()
        {
            return null;
        }

        public virtual Vector3D GetExtrusion()
        {
            return null;
        }

        public virtual devDept.Eyeshot.Entities.Solid GetBoundingBox(double tolerance = 0.5, Design viewport = null)
        {
            return null;
        }

        #endregion
    }
}
