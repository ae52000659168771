/*
 * Read-only array of configs; covariant so any item subtype fits.
 */
using System.Collections.Generic;

namespace Jalvavel.Forms.Data.FileData
{
    public interface IFileConfigList<out T> where T : IFileConfigItem
    {
        IFileConfig<T>[] List { get; }
    }
}
