/*
 * Parameters keyed by Name, so names must be unique within one list, plus a separate set of
 * categories.
 */
namespace Jalvavel.DbUtils.Parameters;

using System.Collections.ObjectModel;

public class ParameterList: KeyedCollection<string, IParameter>
{
    #region Public Properties

    public ParameterCategoryList Categories { get; set; } = new();

    #endregion

    #region Protected Methods

    protected override string GetKeyForItem(IParameter item) => item.Name;

    #endregion
}
