/*
 * Provides a disposable holder that exposes a ParametredConnectionMsSql connection read-only.
 */
using System;
using ValvoNia.Base.Enums;

namespace NormeLin.Base.Providers
{
    public interface IConnectionProvider : IDisposable
    {
        #region Accessors
        ParametredConnectionMsSql Connection { get; }
        #endregion
    }
}
