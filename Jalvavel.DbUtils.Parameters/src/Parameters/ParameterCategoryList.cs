/*
 * Categories keyed by their Key; adding two categories with one Key throws.
 */
namespace Jalvavel.DbUtils.Parameters;

using System.Collections.ObjectModel;

public class ParameterCategoryList: KeyedCollection<string, ParameterCategory>
{
    #region Protected Methods

    protected override string GetKeyForItem(ParameterCategory item) => item.Key;

    #endregion
}
