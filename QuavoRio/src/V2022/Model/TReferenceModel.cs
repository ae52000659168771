/*
 * Adapts a Tekla ReferenceModel to QuavoRio's IReferenceModel. Filename, Position, Scale and
 * Visibility forward to the inner object. Position is wrapped as a V2022 TPoint, and Visibility is
 * translated between the two enum types. The three GUID properties are not backed by the inner
 * object. Insert, Modify, Select and Delete forward to the Tekla model object and return its
 * success flag.
 */
namespace QuavoRio.V2022.Model
{
    using QuavoRio.Api.Geometry3d;
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TReferenceModel : TModelObject, QuavoRio.Api.Model.IReferenceModel, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
    {
        public virtual string Filename
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.ReferenceModel).Filename;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ReferenceModel).Filename = value;
                }
            }
        }

        public virtual Guid ModelGUID
        {
            get
            {
                // Always returns Guid.Empty, and the setter discards its value. ProjectGUID and
                // VersionGUID below work the same way.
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
                // Each read builds a new V2022 TPoint wrapper around the point the API returns.
                return obj == null ? null : new QuavoRio.V2022.Geometry3d.TPoint((object)(obj as global::Tekla.Structures.Model.ReferenceModel).Position);
            }
            set
            {
                // value.Obj is read without a check, so assigning null throws, and the cast
                // requires a Tekla Point.
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ReferenceModel).Position = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
                }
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
                return obj == null ? 0.0 : (obj as global::Tekla.Structures.Model.ReferenceModel).Scale;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ReferenceModel).Scale = value;
                }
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

        public virtual QuavoRio.Api.Model.TReferenceModel.VisibilityEnum Visibility
        {
            get
            {
                // As in TPosition, values are matched by number across the two enum types, so a
                // Tekla value with no QuavoRio counterpart makes Parse throw. HIDDEN is returned
                // when there is no inner object.
                return obj == null ? QuavoRio.Api.Model.TReferenceModel.VisibilityEnum.HIDDEN : (QuavoRio.Api.Model.TReferenceModel.VisibilityEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TReferenceModel.VisibilityEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TReferenceModel.VisibilityEnum), (obj as global::Tekla.Structures.Model.ReferenceModel).Visibility));
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.ReferenceModel).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), value));
                }
            }
        }

        public TReferenceModel()
        {
            obj = new global::Tekla.Structures.Model.ReferenceModel();
        }

        public TReferenceModel(string Filename, IPoint Position, double Scale)
        {
            // Position is dereferenced for its Obj, so it must be non-null. The parameters shadow
            // the properties of the same name, and all three go straight to the Tekla constructor.
            obj = new global::Tekla.Structures.Model.ReferenceModel(Filename, (global::Tekla.Structures.Geometry3d.Point)Position.Obj, Scale);
        }

        public TReferenceModel(object obj) : base(obj)
        {
        }

        public override bool Delete()
        {
            // There is no null guard here: a wrapper whose obj is not a ReferenceModel throws
            // NullReferenceException, and the three methods below behave the same way.
            return ((obj as global::Tekla.Structures.Model.ReferenceModel) as global::Tekla.Structures.Model.ModelObject).Delete();
        }

        public override bool Insert()
        {
            return ((obj as global::Tekla.Structures.Model.ReferenceModel) as global::Tekla.Structures.Model.ModelObject).Insert();
        }

        public override bool Modify()
        {
            return ((obj as global::Tekla.Structures.Model.ReferenceModel) as global::Tekla.Structures.Model.ModelObject).Modify();
        }

        public override bool Select()
        {
            return ((obj as global::Tekla.Structures.Model.ReferenceModel) as global::Tekla.Structures.Model.ModelObject).Select();
        }
    }
}
