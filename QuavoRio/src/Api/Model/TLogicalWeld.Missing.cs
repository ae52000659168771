using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TLogicalWeld
    {
        public virtual bool AddWeld(IBaseWeld Weld) => throw new NotSupportedException("TLogicalWeld.AddWeld: the version's wrapper does this");
        public virtual bool Explode() => throw new NotSupportedException("TLogicalWeld.Explode: the version's wrapper does this");
        public virtual IBaseWeld GetMainWeld() => throw new NotSupportedException("TLogicalWeld.GetMainWeld: the version's wrapper does this");
        public virtual bool RemoveWeld(IBaseWeld Weld) => throw new NotSupportedException("TLogicalWeld.RemoveWeld: the version's wrapper does this");
        public virtual bool Select(IBaseWeld ChildWeld) => throw new NotSupportedException("TLogicalWeld.Select: the version's wrapper does this");
        public virtual bool SetMainWeld(IBaseWeld Weld) => throw new NotSupportedException("TLogicalWeld.SetMainWeld: the version's wrapper does this");
    }
}
