#region usings
using System.Windows.Forms;
using NormeLin;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Plm;
#endregion


namespace Jalvavel.Interfaces.VelleTor.StockImport
{
    public partial class FormImportOptions : FormBaseImportOptions
    {

        //-------------------------------------------------------------------
        public FormImportOptions() 
        {
            InitializeComponent();
        }
        //-------------------------------------------------------------------
    }
    //-------------------------------------------------------------------
    //-------------------------------------------------------------------
    //-------------------------------------------------------------------
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private ImportOptions importOptions = null;

        //-------------------------------------------------------------------
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            importOptions = options;
            // Rebinding from the design-time ImportOptions type to this instance makes every
            // control edit the caller's options object directly, with each change written back as
            // it happens.
            Form.bsOptions.DataSource = importOptions;

            // The unit picker's enabled state follows Param.UniteDefaut, but the picker is hidden
            // on the next line, so the bound Unit value cannot be changed from this dialog.
            Form.upImportUnit.Enabled = !Param.UniteDefaut;
            Form.upImportUnit.Visible = false;
            // Hidden, yet still bound, so RemoveUnusedStock keeps whatever value the caller passed
            // in.
            Form.cbxDelUnusedStock.Visible = false;
        }
        //-------------------------------------------------------------------
    }

}
