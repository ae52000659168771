/*
 * Wraps a box solid model and builds its Eyeshot Brep on demand. Geometry returns the stored
 * BoxSolid with Cam3DMetadata stamped on it and never converts back from the Eyeshot side, so it
 * stays null until geometry is assigned. Entity returns a cached Eyeshot Brep, or calls ToEntity,
 * applies the metadata through EyeshotHelper.UpdateMetadata and caches the result in the entity
 * field.
 */
using System;

using ValvoNia;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics.Entities
{
    public class BoxEntity : PrimitiveEntity, IBRepEntity, ICloneable
    {
        #region Properties

        public new BoxSolid Geometry
        {
            get
            {
                if(HasGeometry)
                {
                    // Metadata is rewritten on every read; a stored geometry that is not a
                    // BoxSolid reads as null.
                    geometry.ObjectData = Cam3DMetadata;

                    return geometry as BoxSolid;
                }

                return null;
            }
            set
            {
                // Assigning geometry leaves the entity field alone, so a Brep cached earlier is
                // still what Entity returns.
                geometry = value;
            }
        }

        public new devDept.Eyeshot.Entities.Brep Entity
        {
            get
            {
                if(HasEntity)
                {
                    if(entity is devDept.Eyeshot.Entities.Brep)
                    {
                        return entity as devDept.Eyeshot.Entities.Brep;
                    }
                }

                if(HasGeometry)
                {
                    // Reached only when no Brep is cached; the ToEntity result, null after a
                    // caught failure, becomes the cached entity.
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
        public BoxEntity() 
        {
        }

        /// <summary>
        /// data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="meta"></param>
        public BoxEntity(GraphicsEntityData data, GraphicsMetadata meta = null) : base(data, meta)
        {
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="entity"></param>
        public BoxEntity(BoxEntity entity) : base(entity)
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
            BoxEntity copy = new BoxEntity(this);

            return copy;
        }

        protected override devDept.Eyeshot.Entities.Entity ToEntity()
        {
            try
            {
                // Reading Geometry stamps Cam3DMetadata on the box before EyeshotHelper.ToBrep
                // converts it.
                BoxSolid box = (HasGeometry ? (Geometry as BoxSolid) : null);

                if(geometry != null)
                {
                    return EyeshotHelper.ToBrep(box);
                }
            }
            catch(System.Exception ex)
            {
                // The exception text is stored in error, prefixed with the full type name and
                // method, and null is returned so Entity also returns null.
                error = new GraphicsError(ObjectErrorType.Exception, GetType() + ".ToEntity() - " + ex.Message);
            }

            return null;
        }


        #endregion
    }
}
