using System;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Represents a reference to another Tekla Structures model. The model files need to be located 
    /// in the same project as the container model.
    /// </summary>
    [System.Serializable]
    public class TReferenceModel : TModelObject,QuavoRio.Api.Model.IReferenceModel
    {
        #region Properties

        /// <summary>
        /// File name. With this the model to reference is defined.
        /// </summary>
        public virtual string Filename
        {
            // A null wrap reads as string.Empty; a write to a null wrap is silently dropped.
            get { return obj != null ? ((global::Tekla.Structures.Model.ReferenceModel)obj).Filename : string.Empty; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)obj).Filename = value;
            }
        }
        /// <summary>
        /// Model Unique ID
        /// </summary>
        public virtual Guid ModelGUID
        {
            // Always Guid.Empty and writes are dropped, so a Guid set here is never kept.
            get { return Guid.Empty; }
            set { }
        }
        /// <summary>
        /// Global position of the reference model.
        /// </summary>
        public virtual Api.Geometry3d.IPoint Position
        {
            // Each read builds a new TPoint wrapper, so changing the returned point does not move
            // the model; assign Position again instead.
            get { return obj != null ? new Geometry3d.TPoint(((global::Tekla.Structures.Model.ReferenceModel)obj).Position) : null; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)obj).Position = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        /// <summary>
        /// Project Unique ID
        /// </summary>
        public virtual Guid ProjectGUID
        {
            // Always Guid.Empty and writes are dropped, like ModelGUID.
            get { return Guid.Empty; }
            set { }
        }
        /// <summary>
        /// Scale of the reference model.
        /// </summary>
        public virtual double Scale
        {
            // A null wrap reads as 0, which is not a usable scale.
            get { return obj != null ? ((global::Tekla.Structures.Model.ReferenceModel)obj).Scale : 0; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)obj).Scale = value;
            }
        }
        /// <summary>
        /// Version Unique ID
        /// </summary>
        public virtual Guid VersionGUID
        {
            // Always Guid.Empty and writes are dropped.
            get { return Guid.Empty; }
            set { }
        }
        /// <summary>
        /// How much of the model is drawn.
        /// </summary>
        public virtual Api.Model.TReferenceModel.VisibilityEnum Visibility
        {
            // The enum is mapped by member name, not numeric value, so both enums need matching
            // names. An unnamed value gives a null name, and Enum.Parse then throws. A null wrap
            // reads as HIDDEN.
            get { return obj != null ? (Api.Model.TReferenceModel.VisibilityEnum)Enum.Parse(typeof(Api.Model.TReferenceModel.VisibilityEnum), Enum.GetName(typeof(Api.Model.TReferenceModel.VisibilityEnum), ((global::Tekla.Structures.Model.ReferenceModel)obj).Visibility)) : Api.Model.TReferenceModel.VisibilityEnum.HIDDEN; }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.ReferenceModel)obj).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), value));
            }
        }

        #endregion

        #region Constructor

        public TReferenceModel()
        {
            // Creates an empty reference model that is not in the model until Insert or Modify.
            obj = new global::Tekla.Structures.Model.ReferenceModel();
        }

        public TReferenceModel(string Filename, Api.Geometry3d.IPoint Position, double Scale)
        {
            // Position must not be null and must wrap a Tekla Point.
            obj = new global::Tekla.Structures.Model.ReferenceModel(Filename, (global::Tekla.Structures.Geometry3d.Point)Position.Obj, Scale);
        }

        /// <summary>
        /// obj is expected to be a Tekla ReferenceModel; members cast it without checking.
        /// </summary>
        public TReferenceModel(object obj) : base(obj)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes the object.
        /// Verifies whether the object exists in the model before deletion.
        /// If this function is called from a selection handler method (DotSelectDone), 
        /// changes are not committed until the next explicit (Model)::CommitChanges method call if its os attribute
        /// value is true or the attribute is not specified.
        /// </summary>
        public override bool Delete()
        {
            // The object is cast unchecked; a null wrap throws here instead of returning false.
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Delete();
        }

        /// <summary>
        /// Inserts the object.
        /// If this function is called from a selection handler method (DotSelectDone), 
        /// changes are not committed until the next explicit (Model)::CommitChanges method call.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Insert();
        }

        /// <summary>
        /// Modifies the object.
        /// The object is inserted if it does not exist in the model.
        /// If this function is called from a selection handler method (DotSelectDone), 
        /// changes are not committed until the next explicit (Model)::CommitChanges method call if its os attribute
        /// value is true or the attribute is not specified.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Modify();
        }

        /// <summary>
        /// Selects the object.
        /// If this function is called from a selection handler method (DotSelectDone), 
        /// changes are not committed until the next explicit (Model)::CommitChanges method call if its os attribute
        /// value is true or the attribute is not specified.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ReferenceModel)obj).Select();
        }

        #endregion
    }
}
