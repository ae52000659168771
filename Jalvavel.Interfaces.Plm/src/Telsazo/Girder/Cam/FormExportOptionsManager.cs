/*
 * Opens FormExportOptions on an ExportOptions supplied by the caller and translates its X-shift
 * label. The instance is bound directly, so changes made in the dialog land in that same object.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        #region Fields
        private ExportOptions opt;
        #endregion
        #region Constructor
        public FormExportOptionsManager(Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam.ExportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            opt = options;
            Form.bsOptions.DataSource = opt;
        }
        #endregion

        #region Overrides

        protected override void Trad()
        {
            base.Trad();
            // The label joins two translated fragments around a fixed untranslated middle part.
            form.lblDx.Text = Traduction.TradWord("Modifier l'origine XX") + " du fichier NordaVan " + Traduction.TradWord("de X mm");
        }

        #endregion
    }
}
