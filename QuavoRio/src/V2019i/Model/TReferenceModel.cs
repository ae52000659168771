/*
 * Wraps a Tekla ReferenceModel as an IReferenceModel built on TModelObject. Filename, Scale,
 * Position and Visibility read and write the Tekla object, with defaults when obj is null, while
 * the three GUID properties are fixed at Guid.Empty and ignore writes. Points cross the boundary
 * by wrapping a Tekla Point on read and casting value.Obj to one on write. Delete, Insert, Modify
 * and Select forward to Tekla and return its result.
 */
using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2019i.Model
{
    [Serializable]
    public class TReferenceModel : TModelObject, IReferenceModel
    {
        public virtual string Filename
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ReferenceModel)obj).Filename;
                else
                    return string.Empty;
            }
            set
            {
                if (obj!=null)
                    ((global::Tekla.Structures.Model.ReferenceModel)obj).Filename = value;
            }
        }
        /// <summary>
        /// Always Guid.Empty with assignments discarded, as are ProjectGUID and VersionGUID below,
        /// so these values cannot tell reference models apart.
        /// </summary>
        public virtual Guid ModelGUID { get => Guid.Empty; set { } }
        public virtual IPoint Position
        {
            // Each read builds a new TPoint wrapper around the point Tekla returns, so two reads
            // give two distinct wrapper instances.
            get
            {
                if (obj != null)
                    return new Geometry3d.TPoint(((global::Tekla.Structures.Model.ReferenceModel)obj).Position);
                else
                    return null;
            }
            // Casts value.Obj to a Tekla Point, so value must be non-null and must wrap a Tekla
            // Point.
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)obj).Position = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        public virtual Guid ProjectGUID { get => Guid.Empty; set { } }
        public virtual double Scale
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.ReferenceModel)obj).Scale;
                else
                    return 0.0D;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)obj).Scale = value;
            }
        }
        public virtual Guid VersionGUID { get => Guid.Empty; set { } }
        public virtual QuavoRio.Api.Model.TReferenceModel.VisibilityEnum Visibility
        {
            get
            {
                // Uses the same Enum.GetName/Enum.Parse conversion as the other enum properties,
                // with HIDDEN as the unattached default.
                if (obj != null)
                    return (QuavoRio.Api.Model.TReferenceModel.VisibilityEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TReferenceModel.VisibilityEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TReferenceModel.VisibilityEnum), ((global::Tekla.Structures.Model.ReferenceModel)obj).Visibility));
                else
                    return QuavoRio.Api.Model.TReferenceModel.VisibilityEnum.HIDDEN;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)obj).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), value));
            }
        }


        public TReferenceModel()
        {
            obj = new global::Tekla.Structures.Model.ReferenceModel();
        }
        /// <summary>
        /// Builds the Tekla object from the unwrapped point, so Position must be non-null and must
        /// wrap a Tekla Point.
        /// </summary>
        public TReferenceModel(string Filename,IPoint Position, double Scale)
        {
            obj = new global::Tekla.Structures.Model.ReferenceModel(Filename, (global::Tekla.Structures.Geometry3d.Point)Position.Obj, Scale);
        }
        public TReferenceModel(object obj) :base(obj)
        {}

        /// <summary>
        /// Delete, Insert, Modify and Select all cast obj with no null check. They therefore
        /// require an attached Tekla ReferenceModel, and they return Tekla's bool as it is.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Select();
        }
    }
}
