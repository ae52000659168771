/*
 * Keeps a model text and its Eyeshot Text counterpart, building the Eyeshot one from the model on
 * first request. Geometry returns the stored model text stamped with Cam3DMetadata and does not
 * convert from the Eyeshot side. Entity returns a cached Eyeshot Text, or converts through
 * EyeshotHelper.ToText, attaches the metadata as EntityData and caches it. Conversion exceptions
 * land in the error field and surface as null.
 */
using System;

using ValvoNia;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;

using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Graphics.Entities
{
    /// <summary>
    /// wraps a Geometry.Model.Text AND a Entity.Text
    /// </summary>
    /// <remarks>
    /// returns Entity.Text representation when the Entity.Text property is called
    /// returns Geometry.Model.Text representation when its property is called
    /// </remarks>
    public class PlanarTextEntity : GraphicsEntity, ICloneable
    {
        #region Properties
        /// <summary>
        /// text geometry
        /// </summary>
        public new ValvoNia.Cad.Geometry.Model.Text Geometry
        {
            get
            {
                if(HasGeometry)
                {
                    // The stamp runs on every read; a stored geometry of another type reads as
                    // null.
                    geometry.ObjectData = Cam3DMetadata;

                    return geometry as ValvoNia.Cad.Geometry.Model.Text;
                }

                return null;
            }
            set
            {
                geometry = value;
            }
        }

        /// <summary>
        /// text entity
        /// </summary>
        public new devDept.Eyeshot.Entities.Text Entity
        {
            get
            {
                if(HasEntity)
                {
                    // An Eyeshot Text already held is returned as is, with its EntityData left
                    // unchanged.
                    if(entity is devDept.Eyeshot.Entities.Text)
                    {
                        return entity as devDept.Eyeshot.Entities.Text;
                    }
                }

                if(HasGeometry)
                {
                    // Reached only when no Eyeshot Text is cached; the field takes the result even
                    // if it is null.
                    entity = ToEntity();

                    if(entity != null)
                    {
                        if(entity is devDept.Eyeshot.Entities.Text)
                        {
                            // Metadata goes straight onto EntityData of the newly built text.
                            entity.EntityData = Cam3DMetadata;

                            return entity as devDept.Eyeshot.Entities.Text;
                        }
                    }
                }

                return null;
            }
            set
            {
                entity = value;
            }
        }

        #endregion
        #region Constructors
        public PlanarTextEntity() 
        {
        }

        public PlanarTextEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta)
        {

        }

        public PlanarTextEntity(PlanarTextEntity entity) : base(entity)
        {
        }

        #endregion
        #region Methods

        public override object Clone()
        {
            PlanarTextEntity copy = new PlanarTextEntity(this);

            return copy;
        }

        protected override Entity ToEntity()
        {
            try
            {
                // Reading Geometry stamps Cam3DMetadata onto the model text before
                // EyeshotHelper.ToText converts it.
                ValvoNia.Cad.Geometry.Model.Text current = (HasGeometry ? Geometry : null);

                if(HasGeometry)
                {
                    return EyeshotHelper.ToText(current);
                }
            }
            catch(System.Exception ex)
            {
                // The exception text, prefixed with the full type name and method, is stored in
                // error, and null is returned.
                error = new GraphicsError(ObjectErrorType.Exception, GetType() + ".ToEntity() - " + ex.Message);
            }

            return null;
        }

        #endregion
    }
}
