/*
 * Manages a dialog that takes a provisional weight for either a project or a drawing, as chosen by
 * the constructor flag. The constructor sets the title and fills the weight box with the remaining
 * weight from the matching factory. On OK, a positive value is written as one new row for the
 * stored id through SP_Database, while Cancel only sets the dialog result. HandleEvents and
 * UnhandleEvents attach and detach the two button handlers as a matched pair.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Plan.DrawingProvisionalWeight;
using NormeLin.Plm.Plan.ProjectProvisionalWeight;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>
    /// Contient le code de base pour la gestion du <typeparamref name="FormAddReelWeightInput"/>
    /// </summary>
    public sealed class FormAddReelWeightInputManager : FormBaseDialogManager<FormAddReelWeightInput>
    {
        #region Propriétés
        /// <summary>
        /// True selects the project tables and false the drawing tables, both in the constructor
        /// and in OK.
        /// </summary>
        bool _processingProject = default;
        /// <summary>
        /// Written to COM_ID when the flag is true and to DWG_ID when it is false.
        /// </summary>
        int _currentId = default;
        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="processingProject"></param>
        /// <param name="currentId"></param>
        /// <param name="weight"></param>
        public FormAddReelWeightInputManager(bool processingProject, int currentId, double weight) : base()
        {
            _processingProject = processingProject;
            _currentId = currentId;

            // The zero is overwritten in both branches below.
            double remaining = 0;

            if (_processingProject)
            {
                this.Form.Text = "ProjectProvisionalWeight";
                remaining = ProjectProvisionalWeight_Factory.GetRemainingWeight(_currentId, weight);
            }
            else
            {
                this.Form.Text = "DrawingProvisionalWeight";
                remaining = DrawingProvisionalWeight_Factory.GetRemainingWeight(_currentId, weight);
            }
            
            // Sets the unit before the value so the remaining weight is shown in Param.Unite.
            this.Form.tbmReellWeight.SP_Unite = Param.Unite;
            this.Form.tbmReellWeight.SP_Val = remaining;
        }

        /// <inheritdoc/>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnCancel.Click += Cancel;
            this.Form.btnOk.Click += OK;
        }

        /// <inheritdoc/>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnCancel.Click -= Cancel;
            this.Form.btnOk.Click -= OK;
        }

        /// <inheritdoc/>
        protected override void Trad()
        {
            base.Trad();

            // Translates whichever untranslated title the constructor put in Text.
            this.Form.Text = this.Form.Text.TradWord();
        }

        private void OK(object sender, EventArgs e)
        {
            // A zero or negative weight leaves the dialog open and saves nothing.
            if (this.Form.tbmReellWeight.SP_Val <= 0)
                return;
            this.Form.DialogResult = DialogResult.OK;

            var db = new SP_Database();

            if (_processingProject)
            {
                ProjectProvisionalWeight_Table item = ProjectProvisionalWeight_Factory.GetByComId(-1);
                // Builds the new row from the schema of the table returned for id -1; the First()
                // calls below then fill in that table's first row.
                item.NewRow(new ProjectProvisionalWeight_Row((System.Data.DataTable)item.GetTable()));
                item.First().SetDefaultValue();
                item.First().COM_ID = _currentId;
                item.First().PPR_PDS = this.Form.tbmReellWeight.SP_Val;
                item.First().PPR_DAT = DateTime.Now;
                item.First().PPR_TYP = 1;
                db.Add(item);
            }
            else
            {
                DrawingProvisionalWeight_Table item = DrawingProvisionalWeight_Factory.GetByDrawingId(-1);
                item.NewRow(new DrawingProvisionalWeight_Row((System.Data.DataTable)item.GetTable()));
                item.First().SetDefaultValue();
                //on assigne le DWG_ID
                item.First().DWG_ID = _currentId;
                item.First().DPR_PDS = this.Form.tbmReellWeight.SP_Val;
                item.First().DPR_TYP = 1;
                item.First().DPR_DAT = DateTime.Now;
                db.Add(item);
            }

            // Commits the row added by whichever branch ran.
            db.Save();
        }

        private void Cancel(object sender, EventArgs e)
        {
            this.Form.DialogResult = DialogResult.Cancel;
        }
    }
}
