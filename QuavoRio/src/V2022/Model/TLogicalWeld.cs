/*
 * Wraps a Tekla LogicalWeld built from a main weld and forwards each call to it, unwrapping
 * IBaseWeld arguments through Obj and wrapping the returned main weld.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TLogicalWeld : TBaseWeld, ILogicalWeld
    {
        public TLogicalWeld(IBaseWeld MainWeld)
        {
            // MainWeld must be non-null and its Obj a Tekla BaseWeld or null, or the cast throws.
            obj = new global::Tekla.Structures.Model.LogicalWeld((global::Tekla.Structures.Model.BaseWeld)MainWeld.Obj);
        }

        public TLogicalWeld(object obj) : base(obj)
        {
        }

        public virtual bool AddWeld(IBaseWeld Weld)
        {
            // Weld is dereferenced without a check, so null throws NullReferenceException; the
            // same holds for RemoveWeld, Select and SetMainWeld.
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).AddWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Delete();
        }

        public virtual bool Explode()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Explode();
        }

        public virtual IBaseWeld GetMainWeld()
        {
            // The main weld is wrapped as a plain TBaseWeld on every call, so casting the result
            // to a more specific weld wrapper fails.
            return new TBaseWeld((object)((global::Tekla.Structures.Model.LogicalWeld)obj).GetMainWeld());
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Modify();
        }

        public virtual bool RemoveWeld(IBaseWeld Weld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).RemoveWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select();
        }

        public virtual bool Select(IBaseWeld ChildWeld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select((global::Tekla.Structures.Model.BaseWeld)ChildWeld.Obj);
        }

        public virtual bool SetMainWeld(IBaseWeld Weld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).SetMainWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }
    }
}
