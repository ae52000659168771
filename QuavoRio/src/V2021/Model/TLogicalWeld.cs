/*
 * Wraps a host LogicalWeld and forwards adding, removing and selecting welds, exploding, and
 * access to the main weld. Each weld argument is unpacked from its wrapper's Obj into a host
 * BaseWeld. GetMainWeld returns the host main weld wrapped as a plain TBaseWeld.
 */
namespace QuavoRio.V2021.Model;

using System;
using System.Linq;

[Serializable]
public class TLogicalWeld : TBaseWeld, Api.Model.ILogicalWeld
{
    public TLogicalWeld(Api.Model.IBaseWeld MainWeld)
    {
        // The main weld's Obj must be a host BaseWeld, because the host LogicalWeld is built from
        // it.
        this.obj = new global::Tekla.Structures.Model.LogicalWeld((global::Tekla.Structures.Model.BaseWeld)MainWeld.Obj);
    }

    public TLogicalWeld(object obj)
        : base(obj)
    {
    }

    public virtual bool AddWeld(Api.Model.IBaseWeld Weld)
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).AddWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
    }

    public override bool Delete()
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Delete();
    }

    public virtual bool Explode()
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Explode();
    }

    public virtual Api.Model.IBaseWeld GetMainWeld()
    {
        // The result is a TBaseWeld rather than a more specific weld wrapper, so only base-weld
        // members can be reached through it.
        return new TBaseWeld(((global::Tekla.Structures.Model.LogicalWeld)this.obj).GetMainWeld());
    }

    public override bool Insert()
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Insert();
    }

    public override bool Modify()
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Modify();
    }

    public virtual bool RemoveWeld(Api.Model.IBaseWeld Weld)
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).RemoveWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
    }

    public override bool Select()
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Select();
    }

    /// <summary>
    /// This overload passes a child weld to the host Select; the parameterless Select above
    /// overrides the base class one.
    /// </summary>
    public virtual bool Select(Api.Model.IBaseWeld ChildWeld)
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).Select((global::Tekla.Structures.Model.BaseWeld)ChildWeld.Obj);
    }

    public virtual bool SetMainWeld(Api.Model.IBaseWeld Weld)
    {
        return ((global::Tekla.Structures.Model.LogicalWeld)this.obj).SetMainWeld((global::Tekla.Structures.Model.BaseWeld)Weld.Obj);
    }
}
