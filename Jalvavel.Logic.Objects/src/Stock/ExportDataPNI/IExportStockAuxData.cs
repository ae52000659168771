/*
 * Declares an export row with eight integer identifiers, each paired with a description string
 * under the same prefix, such as CntId with CntDesc. As an ILogicObject it only carries data.
 */
namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{

    public interface IExportStockAuxData : ILogicObject
    {
        int CntId { get; set; }

        int ComId { get; set; }

        int SupId { get; set; }

        int EmpId { get; set; }

        int LocId { get; set; }

        int StrId { get; set; }

        int UntId { get; set; }

        int CtyId { get; set; }

        string CntDesc { get; set; }

        string ComDesc { get; set; }

        string SupDesc { get; set; }

        string EmpDesc { get; set; }

        string LocDesc { get; set; }

        string StrDesc { get; set; }

        string UntDesc { get; set; }

        string CtyDesc { get; set; }
    }
}
