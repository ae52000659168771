/*
 * Dialog manager that lets the user pick a project belonging to one company and exposes the chosen
 * project code. Initialize points the project lookup box at that company's project query and
 * disables OK. Each change of the box's integer key re-checks whether the key is a positive id,
 * which turns OK on or off. OK stores the box text and closes the dialog with OK; Cancel or Escape
 * closes it with Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevC = DevComponents.DotNetBar.Controls;
using DevDP = DevComponents.DotNetBar;

using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin.Base.Project;
using Jalvavel.Forms;
using ValvoNia.Services.Cad;
using Jalvavel.Fnc;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Interfaces.Plm.Ged
{
    public sealed class FormSelectProjectManager : FormBaseDialogManager<FormSelectProject>
    {
        /// <summary>
        /// Stays null unless the user confirms with OK.
        /// </summary>
        private string prjCode;
        public string SelectedProject => prjCode;
        private int cpyId = -1;

        public FormSelectProjectManager(int cpyId)
        {
            // Only positive company ids are accepted, so the project query is always built for a
            // real company.
            if (cpyId <= 0) throw new ArgumentOutOfRangeException("cpyId");

            this.cpyId = cpyId;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += OnFormKeyDown;
            Form.btnOk.Click += OnOk;
            Form.btnCancel.Click += OnCancel;
            Form.dbstbProject.PropertyChanged += dbstbProject_PropertyChanged;
        }

        /// <summary>
        /// Detaches exactly the handlers attached in HandleEvents, so the form holds no references
        /// back to this manager.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= OnFormKeyDown;
            Form.btnOk.Click -= OnOk;
            Form.btnCancel.Click -= OnCancel;
            Form.dbstbProject.PropertyChanged -= dbstbProject_PropertyChanged;
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }

        protected override void Initialize()
        {
            base.Initialize();

            Form.btnOk.Enabled = false;

            // A key of -1 fails the positive-id check, so OK stays disabled until a real project
            // is chosen.
            Form.dbstbProject.ValeurCleInt = -1;

            Form.dbstbProject.Requete = Project_Factory.RequestGetByCpyId(cpyId, true);

            Form.dbstbProject.ModeRequete = true;
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel button's click, so it is logged and handled the same
            // way as a mouse click.
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }

        void OnOk(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);

            // The click is logged even when ignored, but the result is set only while the button
            // is enabled.
            if (Form.btnOk.Enabled)
            {
                // The displayed text is returned, not the integer key that was validated.
                prjCode = Form.dbstbProject.Text;
                Form.DialogResult = DialogResult.OK;
            }
        }

        void OnCancel(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);

            if (Form.btnCancel.Enabled)
                Form.DialogResult = DialogResult.Cancel;
        }

        void dbstbProject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ValeurCleInt")
            {
                try
                {
                    // The key must be neither DBNull nor null and must parse as an integer above
                    // zero. For example, 12 enables OK, while -1 or 0 leaves it disabled. Text
                    // that is not a number throws in int.Parse, and the catch disables OK.
                    Form.btnOk.Enabled = Form.dbstbProject.ValeurCleInt != DBNull.Value
                                            && Form.dbstbProject.ValeurCleInt != null
                                            && int.Parse(Form.dbstbProject.ValeurCleInt.ToString()) > 0;
                }
                catch { Form.btnOk.Enabled = false; }
            }
        }
    }
}
