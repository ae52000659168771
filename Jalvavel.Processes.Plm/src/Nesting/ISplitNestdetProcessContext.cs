/*
 * Keyed lookups a nestdet splitting process draws on: fabjob and nestdet rows share the nedId key,
 * while nesting, assembly, part and automark queries take nesId, assId, pceId and cpyId; tooling
 * queries take no key.
 */
using ValvoNia.Base;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using Jalvavel.Processes.Plm.PartAction.Actions;
using System.Data;

namespace Jalvavel.Processes.Plm.Nesting
{
    public interface ISplitNestdetProcessContext
    {
        Fabjob_Row GetFabJobRow(int nedId);
        Nestdet_Row GetNestDetRow(int nedId);
        Tooling_Table GetTooling();
        int GetCutToolId();
        Nesting_Row GetNestingRow(int nesId);
        bool PartHaveGuid(int pceId);
        bool HasToolStd();
        DataSet GetDataSetGrpFab();
        Assembly_Row GetAssemblyRow(int assId);
        AutoMarkOptions GetAutoMarkOptions(int cpyId);
    }
}
