/*
 * Extends IDataErrorInfo with a flag that says whether saving is allowed despite errors.
 */
using System.ComponentModel;

namespace ValvoNia.Base.Data
{
    public interface SolveVanDataErrorInfo : IDataErrorInfo
    {
        bool AllowSavingIfError { get; }
    }
}
