/*
 * Creates a macro details view table for one company, using the given database or a new one when
 * the caller passes none.
 */
using NormeLin.Base;

namespace NormeLin.Plm.WsMacro
{
    public static class MacroDetailsViewInfo_Factory
    {
        #region Funktions

        public static MacroDetailsViewInfo_Table GetMacroDetailViewInfo(int cpyId, SP_Database spDatabase = null)
        {
            if (object.ReferenceEquals(spDatabase, null))
            {
                // The cast picks the constructor overload that takes a transaction manager.
                spDatabase = new SP_Database((IDbTransactionManager)null);
            }
            
            return new MacroDetailsViewInfo_Table(spDatabase, cpyId);
        }

        #endregion
    }
}
