/*
 * Forwards each ILogicalWeld call to a native LogicalWeld held in obj, unwrapping every IBaseWeld
 * argument through its Obj, which must be a native BaseWeld, and wrapping the main weld it returns
 * in a TBaseWeld. None of the methods check obj or their weld arguments for null.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable()]
    public class TLogicalWeld : TBaseWeld, ILogicalWeld
    {
        /// <summary>
        /// MainWeld must be non-null; the native LogicalWeld is built directly from its native
        /// weld.
        /// </summary>
        public TLogicalWeld(Api.Model.IBaseWeld MainWeld) { this.obj = new global::Tekla.Structures.Model.LogicalWeld((global::Tekla.Structures.Model.BaseWeld)MainWeld.Obj); }
        public TLogicalWeld(object obj) : base(obj){}
        public virtual bool AddWeld(Api.Model.IBaseWeld Weld) { return ((global::Tekla.Structures.Model.LogicalWeld)obj).AddWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj); }
        public override bool Delete() { return ((global::Tekla.Structures.Model.LogicalWeld)obj).Delete(); }
        public virtual bool Explode() { return ((global::Tekla.Structures.Model.LogicalWeld)obj).Explode(); }
        /// <summary>
        /// The result is always a plain TBaseWeld, whatever the concrete type of the native weld,
        /// and a new wrapper is built on each call.
        /// </summary>
        public virtual Api.Model.IBaseWeld GetMainWeld() { return new TBaseWeld((object)((global::Tekla.Structures.Model.LogicalWeld)obj).GetMainWeld()); }
        public override bool Insert() { return ((global::Tekla.Structures.Model.LogicalWeld)obj).Insert(); }
        public override bool Modify() { return ((global::Tekla.Structures.Model.LogicalWeld)obj).Modify(); }
        public virtual bool RemoveWeld(Api.Model.IBaseWeld Weld) { return ((global::Tekla.Structures.Model.LogicalWeld)obj).RemoveWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj); }
        public override bool Select() { return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select(); }
        /// <summary>
        /// This overload passes one child weld to the native Select, separate from the
        /// parameterless override above.
        /// </summary>
        public virtual bool Select(Api.Model.IBaseWeld ChildWeld) { return ((global::Tekla.Structures.Model.LogicalWeld)obj).Select((global::Tekla.Structures.Model.BaseWeld)ChildWeld.Obj); }
        public virtual bool SetMainWeld(Api.Model.IBaseWeld Weld) { return ((global::Tekla.Structures.Model.LogicalWeld)obj).SetMainWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj); }
    }
}
