/*
 * Connects an ImportStockInfoOptions object to its options form. The constructor keeps the object
 * and the read-only flag, makes the object the data source of the form's binding source, and gives
 * the import search box its query. Read-only mode is applied once the form has loaded.
 */
using NormeLin;
using NormeLin.Base.Link;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo
{
    public class FormImportStockInfoOptionsManager : FormBaseOptionsManager<FormImportStockInfoOptions>, SOLVEVANReadOnly, IFormManager
    {
        ImportStockInfoOptions m_options = null;
        bool m_isReadOnly = false;
        
        public FormImportStockInfoOptionsManager(ImportStockInfoOptions options, bool isReadOnly)
            :base(isReadOnly)
        {
            m_options = options;
            m_isReadOnly = isReadOnly;
            Form.bsOptions.DataSource = m_options;
            Form.dbLinkImport.Requete = Link_Factory.RequeteInterfaceScControlsImport();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Runs after base.OnLoaded, so the read-only state is set once loading is done.
            SetReadOnly(m_isReadOnly);
        }
    }
}
