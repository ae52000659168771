/*
 * Wraps a reference model of the Tekla.Structures.Model library behind IReferenceModel, keeping it
 * in the inherited obj field. Insert, Modify, Select and Delete forward to the library and return
 * its boolean. Filename, Position, Scale and Visibility read and write the library object,
 * answering fixed defaults and dropping writes while none is wrapped. Points leave as new TPoint
 * wrappers and enter through each wrapper's Obj.
 */
using global::System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2019.Geometry3d;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TReferenceModel : TModelObject, IReferenceModel
    {
        public TReferenceModel() : base()
        {
            // The default constructor starts from an empty library reference model; the next
            // constructor supplies file, position and scale instead, and the last wraps an
            // existing object.
            obj = new global::Tekla.Structures.Model.ReferenceModel();

        }

        public TReferenceModel(String Filename, IPoint Position, Double Scale) : base()
        {
            // Position must be a non-null wrapper whose Obj is a library Point, otherwise reading
            // Obj or the cast throws before the library constructor is reached; Filename and Scale
            // pass through untouched.
            obj = new global::Tekla.Structures.Model.ReferenceModel(Filename, (global::Tekla.Structures.Geometry3d.Point)Position.Obj, Scale);
        }

        public TReferenceModel(object obj) : base(obj) { }

        /// <summary>
        /// The library's boolean is returned as it stands; with obj null the call throws
        /// NullReferenceException rather than returning false.
        /// </summary>
        public override Boolean Delete()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Delete();
        }

        public override Boolean Insert()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Insert();
        }

        public override Boolean Modify()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Modify();
        }

        public override Boolean Select()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Select();
        }

        public virtual String Filename
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.ReferenceModel)obj).Filename;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ReferenceModel)obj).Filename = value;
            }
        }

        public virtual Guid ModelGUID
        {
            get
            {
                return Guid.Empty;
            }
            set
            {
            }
        }

        public virtual IPoint Position
        {
            get
            {
                if (obj == null) return null;
                // Every read builds a new TPoint around the library's Position, so two reads give
                // two distinct wrapper instances.
                return new V2019.Geometry3d.TPoint(((global::Tekla.Structures.Model.ReferenceModel)obj).Position);
            }
            set
            {
                // The value must be non-null with a library Point as its Obj; when nothing is
                // wrapped the write is ignored before value is touched.
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ReferenceModel)obj).Position = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual Guid ProjectGUID
        {
            get
            {
                return Guid.Empty;
            }
            set
            {
            }
        }

        public virtual Double Scale
        {
            get
            {
                // Without a wrapped object the scale reads as 0.
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.ReferenceModel)obj).Scale;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ReferenceModel)obj).Scale = value;
            }
        }

        public virtual Guid VersionGUID
        {
            get
            {
                return Guid.Empty;
            }
            set
            {
            }
        }

        public virtual Api.Model.TReferenceModel.VisibilityEnum Visibility
        {
            get
            {
                // HIDDEN is reported when nothing is wrapped; otherwise the value crosses by name,
                // so a library HIDDEN becomes "HIDDEN" and then the API's HIDDEN. A name missing
                // from the target enum makes Enum.Parse throw, in this getter and in the setter
                // alike.
                if (obj == null) return Api.Model.TReferenceModel.VisibilityEnum.HIDDEN;
                return (Api.Model.TReferenceModel.VisibilityEnum)Enum.Parse(typeof(Api.Model.TReferenceModel.VisibilityEnum), Enum.GetName(typeof(Api.Model.TReferenceModel.VisibilityEnum), ((global::Tekla.Structures.Model.ReferenceModel)obj).Visibility));
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.ReferenceModel)obj).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum)Enum.Parse(
                typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum),
                Enum.GetName(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), value));
            }
        }
    }
}
