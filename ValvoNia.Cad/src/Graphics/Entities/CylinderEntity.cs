/*
 * Keeps a cylinder solid model and lazily derives its Eyeshot Brep. Reads of Geometry return the
 * assigned CylinderSolid after stamping Cam3DMetadata onto it. Reads of Entity return a cached
 * Eyeshot Brep, or build one through ToEntity, tag it via EyeshotHelper.UpdateMetadata and store
 * it in the entity field. Nothing here converts an Eyeshot entity back into a cylinder.
 */
using System;

using ValvoNia;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics.Entities
{
    public class CylinderEntity : PrimitiveEntity, IBRepEntity, ICloneable
    {
        #region Properties

        public new CylinderSolid Geometry
        {
            get
            {
                if(HasGeometry)
                {
                    // The metadata stamp happens on every read, before the solid is returned or
                    // passed on for conversion.
                    geometry.ObjectData = Cam3DMetadata;

                    return geometry as CylinderSolid;
                }

                return null;
            }
            set
            {
                geometry = value;
            }
        }

        public new devDept.Eyeshot.Entities.Brep Entity
        {
            get
            {
                if(HasEntity)
                {
                    // The cached Brep is returned without checking whether the geometry has
                    // changed since it was built.
                    if(entity is devDept.Eyeshot.Entities.Brep)
                    {
                        return entity as devDept.Eyeshot.Entities.Brep;
                    }
                }

                if(HasGeometry)
                {
                    // Only reached when no Brep is cached; the field takes the ToEntity result
                    // even if it is null.
                    entity = ToEntity();

                    if(entity != null)
                    {
                        if(entity is devDept.Eyeshot.Entities.Brep)
                        {
                            // Metadata goes onto the Brep through EyeshotHelper.UpdateMetadata
                            // rather than by direct assignment.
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
        public CylinderEntity() 
        {
        }

        /// <summary>
        /// data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="meta"></param>
        public CylinderEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta)
        {
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="entity"></param>
        public CylinderEntity(CylinderEntity entity) : base(entity)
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
            CylinderEntity copy = new CylinderEntity(this);

            return copy;
        }

        protected override devDept.Eyeshot.Entities.Entity ToEntity()
        {
            try
            {
                // Reading Geometry stamps the metadata on the cylinder before EyeshotHelper.ToBrep
                // runs.
                CylinderSolid cylinder = (HasGeometry ? (Geometry as CylinderSolid) : null);

                if(HasGeometry)
                {
                    return EyeshotHelper.ToBrep(cylinder);
                }
            }
            catch(System.Exception ex)
            {
                // Errors are kept in error as ObjectErrorType.Exception with the full type name,
                // method and message, and null is returned.
                error = new GraphicsError(ObjectErrorType.Exception, GetType() + ".ToEntity() - " + ex.Message);
            }

            return null;
        }


        #endregion
    }
}
