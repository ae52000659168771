/*
 * Exposes the export auxiliary-data lookup through the repository interface by handing each
 * request straight to the provider injected in the constructor; the class keeps no state beyond
 * that provider reference.
 */
using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;

namespace Jalvavel.Logic.Repositories.Base
{
    internal class ExportDataRepository : RepositoryBase, IExportDataRepository
    {
        #region Constructor

        public ExportDataRepository(
            IExportDataProvider exportDataProvider)         
        {
            this.exportDataProvider = exportDataProvider;
        
        }        
        #endregion

        #region IExportDataRepository  Members

        public IExportStockAuxData GetAuxData(IExportStockAuxData dataInp)
        {
            // Returns whatever the provider produces for the input object, with no checks or
            // changes made here.
            return exportDataProvider.GetAuxData(dataInp);        
        }
        #endregion

        private IExportDataProvider exportDataProvider;
    }
}
