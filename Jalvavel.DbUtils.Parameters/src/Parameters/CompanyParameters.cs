/*
 * Per-company parameter lists keyed by CompanyId; adding a repeated id throws.
 */
namespace Jalvavel.DbUtils.Parameters;

using System.Collections.ObjectModel;

public class CompanyParameters: KeyedCollection<int, CompanyParameterList>
{
    #region Protected Methods

    protected override int GetKeyForItem(CompanyParameterList item) => item.CompanyId;

    #endregion
}
