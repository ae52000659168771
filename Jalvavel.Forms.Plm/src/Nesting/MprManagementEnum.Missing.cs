// MprManagementEnum: another version's management types of a workstation parameter row (WSPARAM_Row.MPR_TP), which the linear
// nesting manager (FormLinearNestingManager.DoNestingTube) compares a stored value with; no part holds it and no piece shows the stored
// number, so reading it throws (written from its caller).
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class MprManagementEnum
    {
        internal static object MPR_TP => throw new NotSupportedException("MprManagementEnum.MPR_TP: value in no part");
    }
}
