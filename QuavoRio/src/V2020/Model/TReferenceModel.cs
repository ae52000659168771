/*
 * Wraps a library ReferenceModel for the API IReferenceModel interface. Filename, Position, Scale
 * and Visibility forward to the held library object, with empty, null, 0 or HIDDEN defaults when
 * none is held. The three GUID properties never reach the library object. Insert, Modify, Select
 * and Delete cast Obj directly and return the library result, so they need a held ReferenceModel.
 */
using System;
using static QuavoRio.Api.Model.TReferenceModel;

namespace QuavoRio.V2020.Model
{

    [Serializable]
    public class TReferenceModel : TModelObject, Api.Model.IReferenceModel
    {

        public virtual string Filename
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.ReferenceModel)Obj).Filename;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)Obj).Filename = value;
            }
        }

        public virtual Guid ModelGUID
        {
            get
            {
                // This always reads Guid.Empty and the setter discards its value, so a GUID
                // written here is never read back; the project and version GUIDs behave the same.
                return Guid.Empty;
            }
            set
            {

            }
        }

        public virtual Api.Geometry3d.IPoint Position
        {
            get
            {
                // Each read wraps the library point in a new Geometry3d.TPoint. The setter needs a
                // non-null value whose Obj is a library Point.
                return Obj == null ? null : new Geometry3d.TPoint(((global::Tekla.Structures.Model.ReferenceModel)Obj).Position);
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)Obj).Position = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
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

        public virtual double Scale
        {
            get
            {
                return Obj == null ? 0 : ((global::Tekla.Structures.Model.ReferenceModel)Obj).Scale;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)Obj).Scale = value;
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

        public virtual VisibilityEnum Visibility
        {
            get
            {
                // The enum is converted by member name as in TPosition, so Parse throws if the two
                // enums name a value differently.
                return Obj == null ? VisibilityEnum.HIDDEN : (VisibilityEnum)Enum.Parse(typeof(VisibilityEnum), Enum.GetName(typeof(VisibilityEnum), ((global::Tekla.Structures.Model.ReferenceModel)Obj).Visibility));
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)Obj).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), value));
            }
        }

        /// <summary>
        /// Both constructors that build an object call the parameterless base and then assign the
        /// obj field.
        /// </summary>
        public TReferenceModel() : base() { obj = new global::Tekla.Structures.Model.ReferenceModel(); }
        /// <summary>
        /// Position must be non-null, because its Obj is cast to a library Point and passed with
        /// Filename and Scale to the library constructor.
        /// </summary>
        public TReferenceModel(string Filename, Api.Geometry3d.IPoint Position, double Scale) : base() { obj = new global::Tekla.Structures.Model.ReferenceModel(Filename, (global::Tekla.Structures.Geometry3d.Point)Position.Obj, Scale); }
        public TReferenceModel(object obj) : base(obj) { }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)Obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)Obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)Obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)Obj).Select();
        }
    }
}
