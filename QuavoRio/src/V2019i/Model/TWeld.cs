/*
 * Wraps a host Tekla.Structures Weld, forwards the model operations to it, and translates the weld
 * position between the wrapper's and the host's enum types. GetLogicalWeld passes a host
 * LogicalWeld through a ref and wraps whatever comes back.
 */
namespace QuavoRio.V2019i.Model
{
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TWeld : TBaseWeld, IWeld, IBaseWeld, IModelObject, IObject, QuavoRio.Api.ITekla
    {
        public virtual QuavoRio.Api.Model.TWeld.WeldPositionEnum Position
        {
            get
            {
                // Enum.GetName looks up the host value's underlying number in the wrapper enum,
                // and Enum.Parse turns that name back into a value, so members match by number: a
                // host value numbered 1 becomes the wrapper member numbered 1. A number with no
                // wrapper member makes GetName return null and Parse throw. With no obj the result
                // is WELD_POSITION_PLUS_X.
                return ((this.obj != null) ? ((QuavoRio.Api.Model.TWeld.WeldPositionEnum) Enum.Parse(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum), ((global::Tekla.Structures.Model.Weld) this.obj).Position))) : QuavoRio.Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Weld) this.obj).Position = (global::Tekla.Structures.Model.Weld.WeldPositionEnum) Enum.Parse(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), value));
                }
            }
        }

        public TWeld()
        {
            this.obj = new global::Tekla.Structures.Model.Weld();
        }

        public TWeld(object obj) : base(obj)
        {
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Weld) this.obj).Delete();
        }

        /// <summary>
        /// LogicalWeld must be non-null so its Obj can be unwrapped; the host may replace the local
        /// reference, and that replacement is wrapped back into the caller's ref.
        /// </summary>
        public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld)
        {
            global::Tekla.Structures.Model.LogicalWeld logicalLogicalWeld = (global::Tekla.Structures.Model.LogicalWeld) LogicalWeld.Obj;
            bool result = ((global::Tekla.Structures.Model.Weld) this.obj).GetLogicalWeld(ref logicalLogicalWeld);
            // The caller's reference is replaced by a new TLogicalWeld even when the host keeps
            // the same object, and is set to null if the host cleared it; the returned flag is the
            // host's.
            LogicalWeld = logicalLogicalWeld == null ? null : new TLogicalWeld((object) logicalLogicalWeld);
            return result;
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Weld) this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Weld) this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Weld) this.obj).Select();
        }
    }
}
