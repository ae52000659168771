using System;

namespace ValvoNia.Base.Remoting.Interfaces
{
    /// <summary>
    /// A native library loaded at run time and the exports taken from it.
    /// </summary>
    public interface IDynamicWin32Dll : IDisposable
    {
        string FileName { get; }

        string Error { get; }

        bool Loaded { get; }

        bool HaveFunction(string procName);

        T GetDelegateForFunction<T>(string procName) where T : Delegate;

        Delegate GetDelegateForFunction(string procName, Type delegateType);
    }
}
