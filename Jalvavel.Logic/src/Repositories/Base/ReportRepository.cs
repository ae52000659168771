/*
 * Forwards stock label report creation to the injected report provider and returns the provider's
 * list unchanged.
 */
using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;


namespace Jalvavel.Logic.Repositories.Base
{
    internal class ReportRepository : RepositoryBase, IReportRepository
    {
        #region Constructor

        public ReportRepository(
            IReportProvider reportProvider)         
        {
            this.reportProvider = reportProvider;
        
        }        
        #endregion

        #region IReportRepository  Members
        /// <summary>
        /// The qrCodeManagement flag is not read here; it is passed along so the provider applies
        /// it while creating the labels.
        /// </summary>
        public List<IReportStockLabel> CreateReportStockLabels(IEnumerable<IReportStockLabel> reportStockLabels, bool qrCodeManagement)
        {
            return reportProvider.CreateReportStockLabels(reportStockLabels, qrCodeManagement);
        }
        #endregion

        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        private IReportProvider reportProvider;
    }
}
