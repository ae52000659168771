/*
 * Wraps a native Tekla Weld. It converts the weld's position between the native and QuavoRio enums
 * and forwards the model calls and the logical weld lookup to the native object. The parameterless
 * constructor always creates a native Weld, while the object constructor adopts one passed in.
 */
namespace QuavoRio.V2019.Model
{
    using QuavoRio.Api;
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TWeld : TBaseWeld, IWeld, IBaseWeld, IModelObject, IObject, ITekla
    {
        public virtual QuavoRio.Api.Model.TWeld.WeldPositionEnum Position
        {
            get
            {
                if (base.obj == null)
                {
                    return QuavoRio.Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X;
                }
                // Passes the native Position to Enum.GetName with the QuavoRio enum type and
                // parses the returned name into that type, so the result is always a named
                // QuavoRio member; when no name is found, an exception is thrown instead of a
                // value. WELD_POSITION_PLUS_X is returned when no Weld is wrapped.
                return (QuavoRio.Api.Model.TWeld.WeldPositionEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum), ((global::Tekla.Structures.Model.Weld)base.obj).Position));
            }
            set
            {
                // The reverse runs the same two steps with the native enum type, and the value is
                // dropped when no Weld is wrapped.
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.Weld)base.obj).Position = (global::Tekla.Structures.Model.Weld.WeldPositionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), value));
                }
            }
        }

        public TWeld()
        {
            base.obj = new global::Tekla.Structures.Model.Weld();
        }

        public TWeld(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Delete, Insert, Modify and Select need a wrapped Weld and return the native result
        /// directly.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Weld)base.obj).Delete();
        }

        /// <summary>
        /// LogicalWeld must be non-null and wrap a Tekla LogicalWeld. The native call may replace
        /// its local copy, and that result is wrapped back into the caller's ref argument.
        /// </summary>
        public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld)
        {
            global::Tekla.Structures.Model.LogicalWeld logicalWeld = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
            bool result = ((global::Tekla.Structures.Model.Weld)base.obj).GetLogicalWeld(ref logicalWeld);
            // A native null leaves the caller holding null; otherwise the caller gets a new
            // TLogicalWeld, not the wrapper it passed in.
            LogicalWeld = logicalWeld == null ? null : new TLogicalWeld((object)logicalWeld);
            return result;
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Weld)base.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Weld)base.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Weld)base.obj).Select();
        }
    }
}
