/*
 * Service that passes report stock label creation to the injected IReportRepository and returns
 * whatever list the repository produces.
 */
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Stock;
using System.Collections.Generic;


namespace Jalvavel.Logic.Services.Base
{
    internal class ReportService : ServiceBase, IReportService
    {
        #region fields
        private IReportRepository reportRepository;
        #endregion


        #region constructors
        public ReportService(IReportRepository reportRepository)
        {
            this.reportRepository = reportRepository;
        }
        #endregion


        #region Reports datas
        /// <summary>
        /// The labels and the qrCodeManagement flag reach the repository unchanged. No DTO mapping
        /// happens here, so callers work with the object-layer IReportStockLabel type directly.
        /// </summary>
        public List<Objects.Base.IReportStockLabel> CreateReportStockLabels(IEnumerable<Objects.Base.IReportStockLabel> reportStockLabels, bool qrCodeManagement) =>
            reportRepository.CreateReportStockLabels(reportStockLabels, qrCodeManagement);

        #endregion
    }
}
