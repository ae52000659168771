/*
 * Connects the options window to one ImportOptions object. The constructor fills all four lists
 * with translated entries built from FncpropertyName, then binds the object, so each selection
 * reflects the current value and writes back on change. The lists are filled first, so the bound
 * values are applied to populated lists.
 */
using DevComponents.Editors;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using ZalneBex;
using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Plm.Fnc.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions options;

        /// <summary>
        /// Initialise le contrôleur de la fenêtre, on alimente la fenêtre avec les porpriétés options
        /// et on affiche la langue utilisateur.
        /// </summary>
        /// <param name="options"></param>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) :
            base(isReadOnly)
        {
            this.Form.cbProjectName.DataSource =
                TradComboListHelper.GetAllWithTrad(typeof(FncpropertyName));
            this.Form.cbDrawingName.DataSource =
                TradComboListHelper.GetAllWithTrad(typeof(FncpropertyName));
            this.Form.cbAssemblyName.DataSource =
                TradComboListHelper.GetAllWithTrad(typeof(FncpropertyName));
            this.Form.cbPartName.DataSource =
                TradComboListHelper.GetAllWithTrad(typeof(FncpropertyName));

            this.options = options;
            // Replacing the design-time type with this instance makes every combo binding read and
            // write this object.
            this.Form.bsOptions.DataSource = this.options;

            // Selecting the only tab brings up its attached options panel.
            this.Form.tsOptions.SelectedTab = Form.tiOptions;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        /// <summary>
        /// Accepts any option values as given; an overriding class can add checks.
        /// </summary>
        protected virtual bool Verify()
        {
            bool valid = true;

            return valid;
        }
    }
}
