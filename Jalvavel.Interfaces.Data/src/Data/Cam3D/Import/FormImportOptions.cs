/*
 * Fills the profile, material and folding-parameter combo boxes with translated option lists, then
 * binds the supplied options object so each combo's SelectedValue writes straight into it.
 */
using Jalvavel.Forms.Data;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;
using ElnoRa.Link;
using ElnoRa;
using ValvoNia.Base.TradCombos;

namespace Jalvavel.Interfaces.Data.Cam3D.Import
{
    public partial class FormImportOptions : FormBaseImportOptions
    {
    }

    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private ImportOptions options;

        /// <summary>
        /// Initializes a new instance of <see cref="FormImportOptionsManager"/>.
        /// </summary>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;

            // Each combo gets its own GetAll result, since combos bound to one shared list share a
            // currency manager and move their selection together.
            ImportCam3DOptionCollection profilOption = ImportCam3DOptionCollection.GetAll();
            profilOption.DoTrad();
            this.Form.cbProfilOption.DataSource = profilOption;

            ImportCam3DOptionCollection MaterialOption = ImportCam3DOptionCollection.GetAll();
            MaterialOption.DoTrad();
            this.Form.cbMaterialOption.DataSource = MaterialOption;
            
            ImportCam3DOptionCollection FoldingOption = ImportCam3DOptionCollection.GetAll();
            FoldingOption.DoTrad();
            this.Form.cbFoldingParametersOptions.DataSource = FoldingOption;

            // Set after the lists are loaded so the Id-based SelectedValue bindings find matching
            // items.
            this.Form.bsOptions.DataSource = this.options;
        }
    }
}
