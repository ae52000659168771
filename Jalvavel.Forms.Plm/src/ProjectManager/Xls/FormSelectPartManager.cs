/*
 * Runs a modal dialog for picking a project, drawing, assembly and part for a given tooling id.
 * The selection lives in a SelectedPartBinder that the form's binding source edits. The four
 * lookup fields rebuild their queries on focus, so each list is narrowed by the choice above it.
 * Binder change events re-check whether OK is enabled. The caller reads the chosen ids back
 * through the four properties once the dialog closes.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.Xls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    using ValvoNia.Base;
    using ValvoNia.UI;
    using NormeLin.Base.Project;
    using NormeLin.Plm.Assembly;
    using NormeLin.Plm.Drawing;
    using NormeLin.Plm.Part;
    using Jalvavel.Forms.Base;
    using Jalvavel.Processes.Plm;
    using Log = ValvoNia.UI.Log;
    using Traduction = ValvoNia.Base.Traduction;

    public sealed class FormSelectPartManager : FormBaseDialogManager<FormSelectPart>
    {
        #region Fields

        private SelectedPartBinder itemBinder;

        #endregion

        #region Properties

        /// <summary>
        /// The id properties simply read through to the binder, so they reflect whatever the bound
        /// fields last wrote, with -1 standing for no selection.
        /// </summary>
        public int ComId { get { return this.itemBinder.ComId; } }

        public int DwgId { get { return this.itemBinder.DwgId; } }

        public int AssId { get { return this.itemBinder.AssId; } }

        public int PceId { get { return this.itemBinder.PceId; } }

        /// <summary>
        /// Tooling id the dialog was opened for; the constructor rejects values of zero or less,
        /// and vSetTooling uses it to mark the matching token.
        /// </summary>
        private int tolId = -1;
        #endregion
        #region Constructors and Destructors

        public FormSelectPartManager(int tolId, int comId = -1, int dwgId = -1, int assId = -1, int pceId = -1)
        {
            if (tolId <= 0)
            {
                throw new System.ArgumentOutOfRangeException(APS.CurrentName);
            }

            this.tolId = tolId;

            // The binder must exist and hold the starting ids before it becomes the binding
            // source, so the fields open already showing them.
            this.itemBinder = new SelectedPartBinder(this.tolId);

            this.itemBinder.ComId = comId;
            this.itemBinder.DwgId = dwgId;
            this.itemBinder.AssId = assId;
            this.itemBinder.PceId = pceId;

            this.Form.bsSelectedPartBinder.DataSource = this.itemBinder;
            // The OK button starts in step with the binder's validity; after this, only
            // OnItemPropertyChanged updates it.
            this.Form.btnOk.Enabled = this.itemBinder.IsValid;

            // Fills the tooling token editor once at start so the linked toolings are visible
            // before the user edits anything.
            this.vSetTooling();
        }

        #endregion

        #region Methods

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.itemBinder.PropertyChanged += this.OnItemPropertyChanged;            
            this.Form.KeyDown += this.OnFormKeyDown;
            this.Form.btnOk.Click += this.OnButtonOkClick;
            this.Form.btnCancel.Click += this.OnButtonCancelClick;
            this.Form.dbstbProject.Enter += this.vevDbstbProject_Enter;
            this.Form.dbstbDrawing.Enter += this.vevDbstbDrawing_Enter;
            this.Form.dbstbAssembly.Enter += this.vevDbstbAssembly_Enter;
            this.Form.dbstbPart.Enter += this.vevDbstbPart_Enter;
        }

        /// <summary>
        /// Detaches exactly the handlers added in HandleEvents, keeping the two lists in step so no
        /// handler stays attached to the form or binder.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.itemBinder.PropertyChanged -= this.OnItemPropertyChanged;
            this.Form.KeyDown -= this.OnFormKeyDown;
            this.Form.btnOk.Click -= this.OnButtonOkClick;
            this.Form.btnCancel.Click -= this.OnButtonCancelClick;
            this.Form.dbstbProject.Enter -= this.vevDbstbProject_Enter;
            this.Form.dbstbDrawing.Enter -= this.vevDbstbDrawing_Enter;
            this.Form.dbstbAssembly.Enter -= this.vevDbstbAssembly_Enter;
            this.Form.dbstbPart.Enter -= this.vevDbstbPart_Enter;
        }

        /// <summary>
        /// Méthode virtuelle Trad. Réaliser dans la classe fille pour traduire les composants en liaison avec les données dans plc.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            // Only the window title is translated here; other texts are left to the base
            // implementation.
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Escape goes through the cancel button's click rather than closing directly, so
                // the click is logged and the button's Enabled state is respected.
                this.Form.btnCancel.RaiseClick();
            }
        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOk);

            // If form validation fails, the dialog stays open and no result is set.
            if (!this.Form.Validate())
            {
                return;
            }

            if (this.Form.btnOk.Enabled)
            {
                // Setting DialogResult on a modal form closes it; a disabled OK button leaves the
                // dialog open.
                this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCancel);

            if (this.Form.btnCancel.Enabled)
            {
                this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void vevDbstbProject_Enter(object sender, EventArgs e)
        {
            // The project query depends only on the current company, so it is the same however the
            // other fields are set.
            this.Form.dbstbProject.Requete = Project_Factory.RequeteIdNamProjectWithoutStdProject(CurrentCompany.ID);
        }

        private void vevDbstbDrawing_Enter(object sender, EventArgs e)
        {
            // A ComId of -1 means no project is chosen; the query is then built with -1 instead of
            // a project id.
            if (this.itemBinder.ComId != -1)
            {
                this.Form.dbstbDrawing.Requete = Drawing_Factory.sRequeteIdNamForProject(this.itemBinder.ComId, true);
            }
            else
            {
                 this.Form.dbstbDrawing.Requete = Drawing_Factory.sRequeteIdNamForProject(-1, true);
            }
        }

        private void vevDbstbAssembly_Enter(object sender, EventArgs e)
        {
            // Same rule one level down: the assembly list depends on the chosen drawing, and -1 is
            // passed when none is set.
            if (this.itemBinder.DwgId != -1)
            {
                this.Form.dbstbAssembly.Requete = Assembly_Factory.sRequeteIdNamForDrawing(this.itemBinder.DwgId, true);
            }
            else
            {
                this.Form.dbstbAssembly.Requete = Assembly_Factory.sRequeteIdNamForDrawing(-1, true);
            }
        }

        private void vevDbstbPart_Enter(object sender, EventArgs e)
        {
            // With an assembly chosen, only its parts are offered; otherwise the part query is
            // built for the current project and no assembly filter.
            if (this.itemBinder.AssId != -1)
            {
                this.Form.dbstbPart.Requete = Part_Factory.sRequeteIdNamForAssembly(this.itemBinder.AssId, false, false);
            }
            else
            {
                this.Form.dbstbPart.Requete = Part_Factory.sRequeteIdNamForProjectWithoutSubAssembly(this.itemBinder.ComId, true, false);
            }
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When the binder raises a change with this property name, OK is enabled only if the
            // binder reports a valid selection.
            if (e.PropertyName == APS.CurrentName)
            {
                this.Form.btnOk.Enabled = this.itemBinder.IsValid;
            }
            else if (e.PropertyName == APS.CurrentName)
            {
                this.vSetTooling();
            }
        }

        private void vSetTooling()
        {
            // A null list leaves the token editor exactly as it was; an empty list clears it and
            // adds nothing.
            var listLinkedTooling = this.itemBinder.GetToolingList();

            if (listLinkedTooling != null)
            {
                this.Form.teTooling.Text = string.Empty;
                this.Form.teTooling.Tokens.Clear();

                foreach (var tooling in listLinkedTooling)
                {
                    EditToken newToken;

                    // Each tooling entry is a pair: Item1 is the tooling id, used as the token
                    // value, and Item2 is the text shown for it.
                    var toolId = tooling.Item1;

                    newToken = new EditToken(toolId.ToString(), tooling.Item2);

                    // Only the token whose id equals the dialog's tooling id gets the symbol in
                    // green. For example, with tolId 12 and linked ids 7 and 12, only the second
                    // token is marked.
                    if (this.tolId == tooling.Item1) {
                        newToken.Symbol = APS.CurrentName;

                        newToken.SymbolColor = System.Drawing.Color.Green;
                    }

                    this.Form.teTooling.Tokens.Add(newToken);
                    // Every token is also added to the selected tokens, so all linked toolings
                    // show as selected.
                    this.Form.teTooling.SelectedTokens.Add(newToken);
                }
            }
        }
        #endregion
    }
}
