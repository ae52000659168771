using System.Collections;
using System.IO;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TProjectInfo
    {
        public virtual bool GetDoubleUserProperties(ref Hashtable Values) => throw new NotSupportedException("TProjectInfo.GetDoubleUserProperties: the version's wrapper does this");
        public virtual bool GetIntegerUserProperties(ref Hashtable Values) => throw new NotSupportedException("TProjectInfo.GetIntegerUserProperties: the version's wrapper does this");
        public virtual bool GetStringUserProperties(ref Hashtable Values) => throw new NotSupportedException("TProjectInfo.GetStringUserProperties: the version's wrapper does this");
        public virtual bool GetUserProperty(string Name, ref double Value) => throw new NotSupportedException("TProjectInfo.GetUserProperty: the version's wrapper does this");
        public virtual bool GetUserProperty(string Name, ref int Value) => throw new NotSupportedException("TProjectInfo.GetUserProperty: the version's wrapper does this");
        public virtual bool GetUserProperty(string Name, ref string Value) => throw new NotSupportedException("TProjectInfo.GetUserProperty: the version's wrapper does this");
        public virtual bool Modify() => throw new NotSupportedException("TProjectInfo.Modify: the version's wrapper does this");
        public virtual bool SetUserProperty(string Name, double Value) => throw new NotSupportedException("TProjectInfo.SetUserProperty: the version's wrapper does this");
        public virtual bool SetUserProperty(string Name, int Value) => throw new NotSupportedException("TProjectInfo.SetUserProperty: the version's wrapper does this");
        public virtual bool SetUserProperty(string Name, string Value) => throw new NotSupportedException("TProjectInfo.SetUserProperty: the version's wrapper does this");
    }
}
