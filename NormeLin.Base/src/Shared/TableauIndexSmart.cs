using System.Data;

namespace NormeLin.Base.Shared
{
    /// <summary>
    /// The rows a project look-up returns (see ConnectionFlavorBaseExtensions.ExecuteDataTable).
    /// </summary>
    public class TableauIndexSmart : DataTable
    {
    }
}
