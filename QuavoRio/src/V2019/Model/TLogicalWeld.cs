/*
 * Adapts a Tekla LogicalWeld to the QuavoRio ILogicalWeld interface. Every weld argument is
 * unwrapped through its Obj and cast to a Tekla BaseWeld before the call. GetMainWeld returns a
 * new TBaseWeld around the Tekla result. A main weld must be supplied at construction. AddWeld,
 * RemoveWeld, SetMainWeld, Explode and both Select overloads then act on the Tekla object and
 * return its result.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TLogicalWeld : TBaseWeld, Api.Model.ILogicalWeld, Api.Model.IBaseWeld, Api.Model.IModelObject, Api.Model.IObject, Api.ITekla
    {
        /// <summary>
        /// MainWeld.Obj is cast straight to a Tekla BaseWeld, so MainWeld must wrap one.
        /// </summary>
        public TLogicalWeld(Api.Model.IBaseWeld MainWeld) : base() { obj = new global::Tekla.Structures.Model.LogicalWeld((global::Tekla.Structures.Model.BaseWeld)MainWeld.Obj); }

        public TLogicalWeld(object obj)
            : base(obj)
        {
        }

        public virtual bool AddWeld(Api.Model.IBaseWeld Weld)
        {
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
        public virtual Api.Model.IBaseWeld GetMainWeld()
        {
            // The result is always wrapped as a plain TBaseWeld, whatever weld type Tekla returns.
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
        public virtual bool RemoveWeld(Api.Model.IBaseWeld Weld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).RemoveWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select();
        }
        /// <summary>
        /// This overload passes a child weld to Tekla's Select. It is separate from the
        /// parameterless Select override above.
        /// </summary>
        public virtual bool Select(Api.Model.IBaseWeld ChildWeld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select((global::Tekla.Structures.Model.BaseWeld)ChildWeld.Obj);
        }
        public virtual bool SetMainWeld(Api.Model.IBaseWeld Weld)
        {
            return ((global::Tekla.Structures.Model.LogicalWeld)obj).SetMainWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
        }
    }
}
