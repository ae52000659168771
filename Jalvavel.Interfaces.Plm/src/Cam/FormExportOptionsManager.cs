using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;


namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// Gestionnaire de la fenêtre des options d'exportation.
    /// </summary>
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /************************************************************************/
        #region Attributs

        /// <summary>
        /// Options.
        /// </summary>
        private ExportOptions _options;

        #endregion
        /************************************************************************/
        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="options">Options.</param>
        /// <param name="readOnly"><code>True</code> s'il s'agit d'un formulaire en lecture, sinon <code>false</code>.</param>
        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly)
        {
            _options = options;

            // The options object is bound directly, so edits in the form write straight into the
            // instance passed by the caller.
            Form.bsOptions.DataSource = _options;
        }

        #endregion
        /************************************************************************/
        #region Tools

        /// <summary>
        /// Modification d'état de case à cocher.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChbDrawingPrefixCheckedChanged(object sender, EventArgs e)
        {
            // The separator only matters when a drawing prefix is added, so its box follows the
            // check box state.
            Form.tbDrawingPrefixSeparator.Enabled = Form.chbDrawingPrefix.Checked;
        }

        /// <summary>
        /// Modification d'état du groupement.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PnlGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
      if (e.PropertyName == "Group")
      {
        // Grouping value 3 cannot be combined with a drawing prefix: the box is cleared before
        // being disabled so the stored option does not stay true while locked.
        if (Form.pnlGroup.Value == 3)
        {
          Form.chbDrawingPrefix.Checked = false;
          Form.chbDrawingPrefix.Enabled = false;
        }
        else
          Form.chbDrawingPrefix.Enabled = true;
      }
    }

        #endregion
        /************************************************************************/
        #region Méthodes

        /// <summary>
        /// Chargement du formulaire.
        /// </summary>
        public override void Load()
        {
            // Base loading runs first so the bound values are in the controls before their enabled
            // states are derived from them.
            base.Load();

            Form.tbDrawingPrefixSeparator.Enabled = Form.chbDrawingPrefix.Checked;
            // Same rule as the grouping handler, applied to the loaded value since no change event
            // fires on load.
            Form.chbDrawingPrefix.Enabled = _options.DataGrouping != 3;
        }

        #endregion
        /************************************************************************/
        #region Gestion des événements

        /// <summary>
        /// Détermine les événements.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.chbDrawingPrefix.CheckedChanged += new EventHandler(ChbDrawingPrefixCheckedChanged);
            Form.pnlGroup.PropertyChanged += new PropertyChangedEventHandler(PnlGroupPropertyChanged);
        }

        /// <summary>
        /// Supprime les associations aux événements.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removing with a new delegate works because delegates compare equal on target and
            // method.
            Form.chbDrawingPrefix.CheckedChanged -= new EventHandler(ChbDrawingPrefixCheckedChanged);
            Form.pnlGroup.PropertyChanged -= new PropertyChangedEventHandler(PnlGroupPropertyChanged);
        }

        #endregion
    }
}
