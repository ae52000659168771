using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TBaseComponent
    {
        public virtual bool GetAttribute(string AttrName, ref double DValue) => throw new NotSupportedException("TBaseComponent.GetAttribute: the version's wrapper does this");
        public virtual bool GetAttribute(string AttrName, ref int Value) => throw new NotSupportedException("TBaseComponent.GetAttribute: the version's wrapper does this");
        public virtual bool GetAttribute(string AttrName, ref string StrValue) => throw new NotSupportedException("TBaseComponent.GetAttribute: the version's wrapper does this");
        public virtual bool LoadAttributesFromFile(string Filename) => throw new NotSupportedException("TBaseComponent.LoadAttributesFromFile: the version's wrapper does this");
        public virtual void SetAttribute(string AttrName, double DValue) => throw new NotSupportedException("TBaseComponent.SetAttribute: the version's wrapper does this");
        public virtual void SetAttribute(string AttrName, int Value) => throw new NotSupportedException("TBaseComponent.SetAttribute: the version's wrapper does this");
        public virtual void SetAttribute(string AttrName, string StrValue) => throw new NotSupportedException("TBaseComponent.SetAttribute: the version's wrapper does this");
    }
}
