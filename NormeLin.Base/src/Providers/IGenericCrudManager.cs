/*
 * Declares an internal manager that exposes an SP_Database and a Save returning IManagerResult,
 * whose transaction manager argument defaults to null.
 */
using Jalvavel.Logic.Objects.Stock;

namespace NormeLin.Base.Providers
{
    interface IGenericCrudManager
    {
        #region Accessors
        SP_Database SpDatabase { get; }
        #endregion

        #region Methods

        IManagerResult Save(IDbTransactionManager transactionManager = null);

        #endregion
    }
}
