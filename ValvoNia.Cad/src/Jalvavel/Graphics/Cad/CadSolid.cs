/*
 * Wraps an Eyeshot entity together with its Cad3D geometry and its element type and subtype, which
 * CadObject uses to pick part and tooling solids. Type and subtype are fixed at construction. The
 * geometry can be set later, and it is then also stored as the entity's EntityData. Cloning goes
 * through the copy constructor, which clones the entity and the geometry.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Modeling;
using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Jalvavel.Graphics.Cad
{
    public class CadSolid : ICloneable
    {
        #region Private members

        private Entity entity;

        private Cad3D geometry;
        
        private ElementType type;
        private ElementSubtype subtype;
        #endregion
        
        #region Public properties

        public Entity Entity
        {
            get { return entity; }
        }
        /// <summary>
        /// The setter keeps the entity's EntityData pointing at the same geometry; with no entity,
        /// only the field changes.
        /// </summary>
        public Cad3D Geometry { get { return geometry; } set { geometry = value; if (entity != null) entity.EntityData = geometry; } }

        public ElementType Type { get { return type; } }
        public ElementSubtype Subtype { get { return subtype; } }
        #endregion
        
        #region Constructor and destructors

        public CadSolid()
        {
            entity = null;
            type = ElementType.Unknown;
            subtype = ElementSubtype.Unknown;
        }
        public CadSolid(Entity entity, ElementType type = ElementType.Unknown, ElementSubtype subtype = ElementSubtype.Unknown) : this()
        {
            this.entity = entity;
            this.type = type;
            this.subtype = subtype;
        }
        /// <summary>
        /// Type and subtype are copied and the entity and geometry are cloned when present, so the
        /// copy can be transformed without moving the source.
        /// </summary>
        public CadSolid(CadSolid clone) : this()
        {
            type = clone.Type;
            subtype = clone.Subtype; 
            if (clone.Entity != null)
                this.entity = (Entity)clone.Entity.Clone();
            if (clone.Geometry != null)
                this.geometry = (Cad3D)clone.Geometry.Clone();
        }
        #endregion
        #region Public functions

        /// <summary>
        /// Returns null rather than throwing when the entity is missing or of another kind;
        /// GetEntityPlane does the same for planar surfaces.
        /// </summary>
        public Solid GetEntitySolid()
        {
            if (entity != null &&
                entity is Solid)
                return (Solid)this.entity;
            return null;
        }
        public PlanarSurface GetEntityPlane()
        {
            if (entity != null &&
                entity is PlanarSurface)
                return (PlanarSurface)this.entity;
            return null;
        }

        #endregion
        #region ICloneable functions

        public object Clone()
        {
            CadSolid toReturn = new CadSolid(this);
            return toReturn;
        }
        #endregion
    }
}
