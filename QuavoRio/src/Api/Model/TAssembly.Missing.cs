using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TAssembly
    {
        public virtual bool Add(ArrayList Assemblables) => throw new NotSupportedException("TAssembly.Add: the version's wrapper does this");
        public virtual bool Add(IAssembly Assembly) => throw new NotSupportedException("TAssembly.Add: the version's wrapper does this");
        public virtual bool Add(IIAssemblable Object) => throw new NotSupportedException("TAssembly.Add: the version's wrapper does this");
        public virtual bool CompareTo(IAssembly AssemblyToCompare) => throw new NotSupportedException("TAssembly.CompareTo: the version's wrapper does this");
        public virtual IAssembly GetAssembly() => throw new NotSupportedException("TAssembly.GetAssembly: the version's wrapper does this");
        public virtual TAssembly.AssemblyTypeEnum GetAssemblyType() => throw new NotSupportedException("TAssembly.GetAssemblyType: the version's wrapper does this");
        public virtual IModelObject GetMainPart() => throw new NotSupportedException("TAssembly.GetMainPart: the version's wrapper does this");
        public virtual ArrayList GetSecondaries() => throw new NotSupportedException("TAssembly.GetSecondaries: the version's wrapper does this");
        public virtual ArrayList GetSubAssemblies() => throw new NotSupportedException("TAssembly.GetSubAssemblies: the version's wrapper does this");
        public virtual bool Remove(IModelObject Object) => throw new NotSupportedException("TAssembly.Remove: the version's wrapper does this");
        public virtual bool SetMainPart(IPart Part) => throw new NotSupportedException("TAssembly.SetMainPart: the version's wrapper does this");
    }
}
