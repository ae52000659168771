/*
 * Abstract base for entities that pair a solid model with an Eyeshot Brep. Geometry exposes the
 * stored solid as a BaseSolid stamped with Cam3DMetadata. Entity returns a cached Brep, or builds
 * one via ToEntity and EyeshotHelper.ToBrep, tags it with EyeshotHelper.UpdateMetadata and caches
 * it in the entity field. A derived class such as ExtrudedEntity hides Geometry and Entity with
 * its own typed properties, so which getter runs depends on the static type of the reference.
 */
using System;

using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;

using devDept.Geometry;
using devDept.Graphics;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Graphics.Entities
{
    public abstract class SolidEntity : GraphicsEntity, IBRepEntity, ICloneable
    {
        #region Properties

        public new BaseSolid Geometry
        {
            get
            {
                if(HasGeometry)
                {
                    // The stamp runs on every read; a stored geometry that is not a BaseSolid
                    // reads as null.
                    geometry.ObjectData = Cam3DMetadata;

                    return geometry as BaseSolid;
                }

                return null;
            }
            set
            {
                // Assigning geometry leaves the entity field alone, so a Brep built earlier stays
                // what Entity returns.
                geometry = value as BaseSolid;
            }
        }

        public new devDept.Eyeshot.Entities.Brep Entity
        {
            get
            {
                if(HasEntity)
                {
                    if(entity is Brep)
                    {
                        return entity as Brep;
                    }
                }

                if(HasGeometry)
                {
                    // Reached only when no Brep is cached; the ToEntity result, null after a
                    // failure, replaces entity.
                    entity = ToEntity();

                    if(entity != null)
                    {
                        if(entity is Brep)
                        {
                            EyeshotHelper.UpdateMetadata(entity as Brep, Cam3DMetadata);

                            return entity as Brep;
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
        /// <summary>
        /// default
        /// </summary>
        public SolidEntity() 
        {
        }

        /// <summary>
        /// data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="meta"></param>
        public SolidEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta)
        {
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="entity"></param>
        public SolidEntity(SolidEntity entity) : base(entity)
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return null;
        }

        protected override Entity ToEntity()
        {
            try
            {
                // Reading Geometry stamps the metadata on the solid before EyeshotHelper.ToBrep
                // converts it.
                BaseSolid current = (HasGeometry ? Geometry : null);

                if(HasGeometry)
                {
                    return EyeshotHelper.ToBrep(current);
                }
            }
            catch(System.Exception ex)
            {
                // Exceptions are kept in error as ObjectErrorType.Exception with the full type
                // name and method, and null is returned.
                error = new GraphicsError(ObjectErrorType.Exception, GetType() + ".ToEntity() - " + ex.Message);
            }

            return null;
        }


        #endregion
    }
}
