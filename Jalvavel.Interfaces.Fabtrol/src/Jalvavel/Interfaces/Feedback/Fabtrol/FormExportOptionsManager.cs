/*
 * Drives the FabTrol export options form. The constructor binds the ExportOptions and the drawing
 * sequence choices to the form. Initialize adds the sequence, work area and employee columns to
 * the workstation binding grid. Selecting the binding tab logs into FabTrol with the folder and
 * credentials held in the options and fills the work area and employee lists from the results. The
 * read-only flag given to the constructor is applied once the form has loaded, and Escape cancels
 * and closes the form.
 */
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI;
using Jalvavel.Processes.Api.Model;
using System;
using System.Data;
using System.Windows.Forms;
using Core = ValvoNia;
using Controls = ElnoRa;

namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
    public class FormExportOptionsManager : FormManager<FormExportOptions>, SOLVEVANReadOnly
    {
        private ExportOptions _options;
        private DataTable _dtEmployee;
        private DataTable _dtWorkArea;
        private Ws_Table _tableWorkstation;
        private ElnoRa.Data.DbSearchTextBoxColumn dgcSequence;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn dgcWorkArea;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn dgcEmployee;
        private ControlReadOnlyManager _readOnlyManager;
        private bool _readOnly;

        public FormExportOptionsManager(ExportOptions options, bool readOnly)
        {
            // A new choice list is built for each manager, so each form binds to its own list.
            DrawingSequenceTypeCollection drawingSequences = DrawingSequenceTypeCollection.GetAll();
            Form.bsDrawingSequenceTypeCollection.DataSource = drawingSequences;

            _readOnly = readOnly;
            _options = options;
            Form.bsOptions.DataSource = _options;
            // The read-only manager covers the controls under the main panel, and SetReadOnly
            // toggles it.
            _readOnlyManager = new ControlReadOnlyManager(Form.PnlPrincipal);
        }

        /// <summary>
        /// Tests the stored FabTrol settings by logging in. The using block disposes the instance
        /// even when Login throws, and any error is shown in a message box rather than passed on.
        /// </summary>
        private void btnCheckConnection_Click(object sender, EventArgs e)
        {
            try
            {
                using FabTrolInstance instance = new FabTrolInstance(_options.FabTrolFolder);
                instance.Login(_options.FabTrolUserName, _options.FabTrolPassword);
                Controls.MessageBox.Show(Traduction.TradWord("La connection a réussie"), "FabTrol", Core.Base.Enums.SP_Message_Image.Information);
            }
            catch (Exception ex)
            {
                Controls.MessageBox.Show(ex);
            }
        }

        private void OnSelectedTabChanging(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs e)
        {
            // Only moving to the binding tab loads data; moving to any other tab just drops the
            // cached work area table.
            if (e.NewValue == Form.stiBinding)
            {
                try
                {
                    Form.stcGeneral.Cursor = Cursors.WaitCursor;
                    using FabTrolInstance instance = new FabTrolInstance(_options.FabTrolFolder);
                    instance.Login(_options.FabTrolUserName, _options.FabTrolPassword);

                    _dtWorkArea = instance.Worker.GetAllWorkAreas();
                    _dtEmployee = instance.Worker.GetAllEmployees();

                    // Binding to the options is suspended while the combo lists change. It is then
                    // resumed and reset with false, which refreshes values only, so the stored
                    // work area and employee IDs are shown against the new lists.
                    Form.bsOptions.SuspendBinding();

                    dgcWorkArea.DataSource = _dtWorkArea;
                    dgcWorkArea.DisplayMember = "Name";
                    dgcWorkArea.ValueMember = "WorkArea_ID";

                    dgcEmployee.DataSource = _dtEmployee;
                    dgcEmployee.DisplayMember = "Employee_Name";
                    dgcEmployee.ValueMember = "Employee_ID";

                    Form.cbEmployee.DataSource = _dtEmployee;
                    Form.cbEmployee.DisplayMember = "Employee_Name";
                    Form.cbEmployee.ValueMember = "Employee_ID";

                    Form.bsOptions.ResumeBinding();
                    Form.bsOptions.ResetBindings(false);

                    // The workstation table is fetched once per manager and kept across tab
                    // visits, while work areas and employees are reloaded on every visit.
                    if (_tableWorkstation == null)
                    {
                        _tableWorkstation = Ws_Factory.GetByCpyId(CurrentCompany.ID);
                        dgcSequence.SPTable = _tableWorkstation;
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the tab switch is cancelled, so the user stays on the current
                    // tab after seeing the error.
                    _dtWorkArea = null;
                    Controls.MessageBox.Show(ex);
                    e.Cancel = true;
                    return;
                }
                finally
                {
                    // The finally block restores the cursor on every path, including the early
                    // return from the catch block.
                    Form.stcGeneral.Cursor = Cursors.Arrow;
                }
            }
            else
            {
                _dtWorkArea = null;
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal Escape exactly, so Escape pressed with a modifier key does
            // nothing here.
            if (e.KeyData == Keys.Escape)
            {
                Form.DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        #region Overrides

        protected override void Trad()
        {
            // The form title is passed through Traduction.TradWord before the base step runs.
            Form.Text = Traduction.TradWord(Form.Text);
            base.Trad();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnCheckConnection.Click += btnCheckConnection_Click;
            Form.stcGeneral.SelectedTabChanging += OnSelectedTabChanging;
            Form.KeyDown += OnKeyDown;
        }

        /// <summary>
        /// Detaches the same three handlers that HandleEvents attached.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCheckConnection.Click -= btnCheckConnection_Click;
            Form.KeyDown -= OnKeyDown;
            Form.stcGeneral.SelectedTabChanging -= OnSelectedTabChanging;
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The form always opens on the general tab, so no FabTrol login happens until the user
            // picks the binding tab.
            Form.stcGeneral.SelectedTab = Form.stiGeneral;

            // The sequence column searches workstations with a query for the current company and
            // edits the row's Field property.
            dgcSequence = Controls.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Sequence", "Sequence", "Sequence", Ws_Factory.RequeteWsForCompany(CurrentCompany.ID));
            dgcSequence.DataPropertyName = "Field";
            dgcSequence.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgcSequence.HeaderText = "Sequence";
            Form.dgvWorkstationBinding.Columns.Add(dgcSequence);

            // Both combo columns start with no list. Their DataPropertyName matches the
            // ValueMember that OnSelectedTabChanging sets later.
            dgcWorkArea = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            dgcWorkArea.DataSource = null;
            dgcWorkArea.DataPropertyName = "WorkArea_ID";
            dgcWorkArea.HeaderText = "Centre de travail";
            dgcWorkArea.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Form.dgvWorkstationBinding.Columns.Add(dgcWorkArea);

            dgcEmployee = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            dgcEmployee.DataSource = null;
            dgcEmployee.DataPropertyName = "Employee_ID";
            dgcEmployee.HeaderText = Traduction.TradWord("Employé");
            dgcEmployee.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Form.dgvWorkstationBinding.Columns.Add(dgcEmployee);

            Form.dgvWorkstationBinding.AllowUserToResizeColumns = false;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // The read-only flag from the constructor is applied only once the base load step has
            // finished.
            SetReadOnly(_readOnly);
        }

        /// <summary>
        /// Besides switching the panel controls, this disables the OK button while the form is
        /// read-only.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _readOnlyManager.ReadOnly = value;
            Form.btnOk.Enabled = !(value);
        }

        #endregion Overrides
    }
}
