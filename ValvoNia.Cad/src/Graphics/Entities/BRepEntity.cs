/*
 * Pairs a model BRep with an Eyeshot Brep and produces either one from the other on demand.
 * Geometry returns the stored model solid or, when only an Eyeshot entity is held, converts it
 * through ToGeometry and caches the result in the geometry field. Entity does the reverse through
 * ToEntity and caches into the entity field. Cam3DMetadata is attached to what each getter
 * returns, except a cached Eyeshot Brep, which comes back unchanged. Conversion exceptions are
 * caught and kept in the error field, so callers get null instead of an exception.
 */
using System;
using System.Windows.Forms;

using ValvoNia;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics.Entities
{
    /// <summary>
    /// graphical brep entity
    /// </summary>
    public class BRepEntity : GraphicsEntity, IBRepEntity, ICloneable
    {
        #region Properties

        /// <summary>
        /// geometry brep
        /// </summary>
        public new BRep Geometry
        {
            get
            {
                // The stored model wins over the Eyeshot entity; a stored geometry of another type
                // reads as null here, with no fallback to conversion.
                if(HasGeometry)
                {
                    geometry.ObjectData = Cam3DMetadata;

                    return geometry as BRep;
                }
                else
                {
                    if(HasEntity)
                    {
                        // The conversion result replaces the geometry field whatever its type, so
                        // a successful conversion is reused by later reads.
                        geometry = ToGeometry();

                        if(geometry is BRep)
                        {
                            geometry.ObjectData = Cam3DMetadata;

                            return geometry as BRep;
                        }
                    }
                }

                return null;
            }
            set
            {
                geometry = value;
            }
        }

        /// <summary>
        /// eyeshot brep
        /// </summary>
        public new devDept.Eyeshot.Entities.Brep Entity
        {
            get
            {
                // A cached Eyeshot Brep is returned as is; metadata is only applied below when a
                // Brep is freshly built.
                if(HasEntity)
                {
                    if(entity is devDept.Eyeshot.Entities.Brep)
                    {
                        return entity as devDept.Eyeshot.Entities.Brep;
                    }
                }

                if(HasGeometry)
                {
                    // Whatever ToEntity returns, including null after a caught failure, overwrites
                    // the entity field.
                    entity = ToEntity();

                    if(entity != null)
                    {
                        if(entity is devDept.Eyeshot.Entities.Brep)
                        {
                            EyeshotHelper.UpdateMetadata(entity as devDept.Eyeshot.Entities.Brep, Cam3DMetadata);

                            return entity as devDept.Eyeshot.Entities.Brep;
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
        public BRepEntity() 
        {
        }

        /// <summary>
        /// data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="meta"></param>
        public BRepEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta)
        {
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="entity"></param>
        public BRepEntity(BRepEntity entity) : base(entity)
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
            BRepEntity copy = new BRepEntity(this);

            return copy;
        }

        protected override devDept.Eyeshot.Entities.Entity ToEntity()
        {
            try
            {
                // Reading Geometry rather than the field stamps Cam3DMetadata onto the solid
                // before EyeshotHelper.ToBrep converts it.
                BRep brep = Geometry;

                if(HasGeometry)
                {
                    return EyeshotHelper.ToBrep(brep);
                }
            }
            catch(System.Exception ex)
            {
                // Kept as ObjectErrorType.Error; for a message "bad edge" the text is
                // "ValvoNia.Cad.Graphics.Entities.BRepEntity.ToEntity() - bad edge", because
                // GetType() concatenates as the full type name.
                error = new GraphicsError(ObjectErrorType.Error, GetType() + ".ToEntity() - " + ex.Message);
            }

            return null;
        }

        protected override ValvoNia.Cad.Geometry.Model.Model3D ToGeometry()
        {
            try
            {
                // Entity supplies the stored entity typed as an Eyeshot Brep, which
                // EyeshotHelper.FromBrep turns back into a model solid.
                devDept.Eyeshot.Entities.Brep ent = Entity;

                if(HasEntity)
                {
                    return EyeshotHelper.FromBrep(ent);
                }
            }
            catch(System.Exception ex)
            {
                // Failures in this direction are recorded as ObjectErrorType.Exception and give
                // null, which the Geometry getter then stores in the geometry field.
                error = new GraphicsError(ObjectErrorType.Exception, GetType() + ".ToGeometry() - " + ex.Message);
            }

            return null;
        }


        #endregion
    }
}
