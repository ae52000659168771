// DataViewBinding of another version: the part grid's data source, which the affair screen's convert workers (.ConvertPartsDoWork) read
// from the grid (DataSource as DataViewBinding) and hand to the part view table's conversions. In no part; written from
// those callers, which read none of its members.
namespace Jalvavel.Forms.Plm
{
    internal class DataViewBinding
    {
    }
}
