/*
 * Converts export stock auxiliary data between its interface form and its DTO form in both
 * directions, each method assigning the same seven Id and Desc property pairs. Both methods build
 * the concrete class but return it through its interface, so callers see only interface members.
 * Both return null for null input.
 */
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using ZalneBex.Stock.ExportDataPNI;


namespace Jalvavel.Logic.Mappers.Base
{
    internal static class ExportDataMapper
    {
        #region Methodes Internal

        /// <summary>
        /// Builds ExportStockAuxDataDto from the source's fourteen properties, pairing each Id with
        /// its matching Desc.
        /// </summary>
        internal static IExportStockAuxDataDto ExportStockAuxDataToExportStockAuxDataDto(
            IExportStockAuxData dataInp)
        {
            ExportStockAuxDataDto _retObj = null;
            if (dataInp != null)
            {
                _retObj = new ExportStockAuxDataDto
                {
                    CntId = dataInp.CntId,
                    CntDesc = dataInp.CntDesc,
                    SupId = dataInp.SupId,
                    SupDesc = dataInp.SupDesc,
                    EmpId = dataInp.EmpId,
                    EmpDesc = dataInp.EmpDesc,
                    ComId = dataInp.ComId,
                    ComDesc = dataInp.ComDesc,
                    StrId = dataInp.StrId,
                    StrDesc = dataInp.StrDesc,
                    UntId = dataInp.UntId,
                    UntDesc = dataInp.UntDesc,
                    LocId = dataInp.LocId,
                    LocDesc = dataInp.LocDesc,
                };
            }
            return _retObj;
        }

        /// <summary>
        /// Mirror of the method above with source and target swapped; keep both property lists in
        /// step, since a pair missing from one side is dropped on a round trip.
        /// </summary>
        internal static IExportStockAuxData ExportStockAuxDataDtoToExportStockAuxData(
            IExportStockAuxDataDto dataInp)
        {
            ExportStockAuxData _retObj = null;
            if (dataInp != null)
            {
                _retObj = new ExportStockAuxData
                {
                    CntId = dataInp.CntId,
                    CntDesc = dataInp.CntDesc,
                    SupId = dataInp.SupId,
                    SupDesc = dataInp.SupDesc,
                    EmpId = dataInp.EmpId,
                    EmpDesc = dataInp.EmpDesc,
                    ComId = dataInp.ComId,
                    ComDesc = dataInp.ComDesc,
                    StrId = dataInp.StrId,
                    StrDesc = dataInp.StrDesc,
                    UntId = dataInp.UntId,
                    UntDesc = dataInp.UntDesc,
                    LocId = dataInp.LocId,
                    LocDesc = dataInp.LocDesc,
                };
            }
            return _retObj;
        }

        #endregion Methodes Internal
    }
}
