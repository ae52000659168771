/*
 * Wraps a Tekla ReferenceModel behind IReferenceModel, on top of the QuavoRio TModelObject base.
 * Filename, Position, Scale and Visibility read and write the wrapped object, using fixed
 * fallbacks and ignoring writes when nothing is wrapped. Visibility crosses between the two enums
 * by member name. Constructors either adopt an existing Tekla object or create one after base()
 * has run. Delete, Insert, Modify and Select cast the same object to ModelObject and forward.
 */
using Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{

    [System.Serializable]
    public class TReferenceModel : global::QuavoRio.V2025.Model.TModelObject, global::QuavoRio.Api.Model.IReferenceModel
    {

        public virtual string Filename
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ReferenceModel)this.obj).Filename : string.Empty; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ReferenceModel)this.obj).Filename = value;
            }
        }

        public virtual System.Guid ModelGUID
        {
            get { return System.Guid.Empty; }
            set {  }
        }

        public virtual global::QuavoRio.Api.Geometry3d.IPoint Position
        {
            // Returns a new TPoint around the Tekla point on each read. The setter needs a
            // non-null value whose Obj is a Tekla Point.
            get { return this.obj != null ? (global::QuavoRio.Api.Geometry3d.IPoint)new global::QuavoRio.V2025.Geometry3d.TPoint((object)((global::Tekla.Structures.Model.ReferenceModel)this.obj).Position) : (global::QuavoRio.Api.Geometry3d.IPoint)null; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ReferenceModel)this.obj).Position = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public virtual System.Guid ProjectGUID
        {
            get { return System.Guid.Empty; }
            set {  }
        }

        public virtual double Scale
        {
            // Reads 0.0 when nothing is wrapped, so a zero here does not by itself show that a
            // scale was set.
            get { return this.obj != null ? ((global::Tekla.Structures.Model.ReferenceModel)this.obj).Scale : 0.0; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ReferenceModel)this.obj).Scale = value;
            }
        }

        public virtual System.Guid VersionGUID
        {
            get { return System.Guid.Empty; }
            set {  }
        }

        public virtual global::QuavoRio.Api.Model.TReferenceModel.VisibilityEnum Visibility
        {
            // Maps by member name, as TPosition does: a Tekla value must have a same-named API
            // member or Enum.Parse throws. HIDDEN is the fallback when no object is wrapped.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.TReferenceModel.VisibilityEnum)System.Enum.Parse(typeof(global::QuavoRio.Api.Model.TReferenceModel.VisibilityEnum), System.Enum.GetName(typeof(global::QuavoRio.Api.Model.TReferenceModel.VisibilityEnum), (object)((global::Tekla.Structures.Model.ReferenceModel)this.obj).Visibility)) : global::QuavoRio.Api.Model.TReferenceModel.VisibilityEnum.HIDDEN; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.ReferenceModel)this.obj).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), (object)value));
            }
        }

        public TReferenceModel()
          : base()
        {
            this.obj = (object)new global::Tekla.Structures.Model.ReferenceModel();
        }

        /// <summary>
        /// Position is unwrapped through its Obj before the Tekla constructor runs, so it must be
        /// non-null and hold a Tekla Point. Filename and Scale pass through unchanged.
        /// </summary>
        public TReferenceModel(string Filename, global::QuavoRio.Api.Geometry3d.IPoint Position, double Scale)
          : base()
        {
            this.obj = (object)new global::Tekla.Structures.Model.ReferenceModel(Filename, (global::Tekla.Structures.Geometry3d.Point)Position.Obj, Scale);
        }

        public TReferenceModel(object obj)
          : base(obj)
        {
        }

        /// <summary>
        /// Each model operation needs a wrapped ReferenceModel. The cast goes through
        /// ReferenceModel first, so another Tekla type fails there before the call is made.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.ReferenceModel)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.ReferenceModel)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.ReferenceModel)this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.ReferenceModel)this.obj).Select();
        }
    }
}
