/*
 * Runs a dialog that copies a project, optionally with its images, into a destination contract
 * under a new name, or within the current company when contracts are hidden. Focusing each search
 * box rebuilds its lookup query from the current selections, and every change to a key or to the
 * name goes through UpdateBtnOk to enable or disable the copy button. Clicking the button, or
 * pressing Enter, checks the inputs again and hands a six-item argument array to the background
 * worker. The worker reports failure by storing the exception in its result, and the completion
 * handler then either shows the error and re-enables the buttons or closes with OK.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.UI;
using ValvoNia.Base;
using NormeLin.Base.Project;
using NormeLin.Base.Contract;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex
{
    public partial class FrmProjectCopie : SpOffice2007Form
    {
        /// <summary>
        /// Set to true by the constructor without going through the setter, because the designer
        /// layout already matches the contract layout.
        /// </summary>
        private bool _ShowContract;
        public bool ShowContract
        {
            get
            {
                return _ShowContract;
            }
            set
            {
                // Only a real change rearranges the layout. When contracts are hidden, the project
                // and name rows move up to the top of their groups and the groups and window
                // shrink, for example from 285 to 240 high; showing them again restores the
                // designer positions.
                if (_ShowContract != value)
                {
                    _ShowContract = value;
                    SuspendLayout();
                    panelContractSource.Visible = _ShowContract;
                    panelContractDestination.Visible = _ShowContract;
                    if (_ShowContract)
                    {
                        panelProjectSource.Location = new System.Drawing.Point(5, 34);
                        groupPanelDestination.Location = new System.Drawing.Point(10, 106);
                        panelNameProjectCopy.Location = new System.Drawing.Point(5, 35);
                        groupPanelDestination.Size = new System.Drawing.Size(groupPanelDestination.Size.Width, 89);
                        groupPanelSource.Size = new System.Drawing.Size(groupPanelSource.Size.Width, 88);
                        Size = new System.Drawing.Size(Size.Width, 285);
                    }
                    else
                    {
                        panelProjectSource.Location = new System.Drawing.Point(5, 5);
                        groupPanelDestination.Location = new System.Drawing.Point(10, 80);
                        panelNameProjectCopy.Location = new System.Drawing.Point(5, 5);
                        groupPanelDestination.Size = new System.Drawing.Size(groupPanelDestination.Size.Width, 62);
                        groupPanelSource.Size = new System.Drawing.Size(groupPanelSource.Size.Width, 62);
                        Size = new System.Drawing.Size(Size.Width, 240);
                    }
                    Invalidate();
                    ResumeLayout();
                }
            }
        }

        public FrmProjectCopie()
        {
            InitializeComponent();
            this.Text = Traduction.TradWord(this.Text);
            ElnoRa.SP_Traduction.Trad_Form(this);
            // -1 is the key value for no selection, and both the copy guard and UpdateBtnOk reject
            // it.
            ctrl_ContractSource.ValeurCleInt = -1;
            ctrl_ContractDestination.ValeurCleInt = -1;
            ctrl_ProjectSource.ValeurCleInt = -1;
            // Limits the new project name to 31 characters.
            ctrl_NameProjectCopy.MaxLength = 31;
            _ShowContract = true;
            btn_Process.Enabled = false;
        }

        /// <summary>
        /// This also runs from the Enter key, so the inputs are checked again here. Because the
        /// form previews keys, one Enter in a search box can reach this method twice. The Enabled
        /// test, cleared below, stops the second call from starting another run. Without contracts
        /// the destination key must still be non-null, and the constructor's -1 meets that.
        /// </summary>
        private void btn_Process_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrl_NameProjectCopy.Text) == false &&
                btn_Process.Enabled &&
                ctrl_ProjectSource.ValeurCleInt != System.DBNull.Value && ctrl_ProjectSource.ValeurCleInt != null &&
                ctrl_ContractDestination.ValeurCleInt != System.DBNull.Value && ctrl_ContractDestination.ValeurCleInt != null &&
                System.Convert.ToInt32(ctrl_ProjectSource.ValeurCleInt) != -1 &&
                (ShowContract == false || System.Convert.ToInt32(ctrl_ContractDestination.ValeurCleInt) != -1) &&
                this.Validate())
            {
                btn_Process.Enabled = false;
                btn_Cancel.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                // The order of the array is the contract with DoWork: 0 source project key, 1
                // source project name, 2 destination contract key, 3 destination contract name, 4
                // new name, 5 copy-images flag.
                bgw_CopieProject.RunWorkerAsync(new object[] { ctrl_ProjectSource.ValeurCleInt, ctrl_ProjectSource.Text.Trim(),
                    ctrl_ContractDestination.ValeurCleInt, ctrl_ContractDestination.Text.Trim(), ctrl_NameProjectCopy.Text.Trim(), checkItemImageCopy.Checked });
            }
        }

        private void ctrlKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                btn_Cancel_Click(this, new System.EventArgs());
        }

        /// <summary>
        /// Ignored while the button is disabled, which is the case during a running copy.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (btn_Cancel.Enabled)
            {
                this.DialogResult = DialogResult.Cancel;
                if (bgw_CopieProject.IsBusy)
                    bgw_CopieProject.CancelAsync();
                Close();
            }
        }

        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                btn_Cancel_Click(this, new EventArgs());
        }

        /// <summary>
        /// The query is built each time the box gains focus, so it follows the contract chosen in
        /// the source box. With no source contract, num stays -1.
        /// </summary>
        private void ctrl_ProjectSource_Enter(object sender, System.EventArgs e)
        {
            int num = -1;
            if (ctrl_ContractSource.ValeurCleInt != DBNull.Value &&
                ctrl_ContractSource.ValeurCleInt != null)
                num = System.Convert.ToInt32(ctrl_ContractSource.ValeurCle);
            if (ShowContract == false)
            {
                // In company-only mode this query gets the current company id.
                ctrl_ProjectSource.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
            }
            else
            {
                ctrl_ProjectSource.Requete = Project_Factory.sRequeteIdNamProjectForContractAndCompany(num, CurrentCompany.ID);
            }
        }

        private void ctrl_ProjectSource_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ValeurCleInt")
                UpdateBtnOk();
        }

        private void ctrl_ProjectSource_KeySelected(object sender, KeySelectedEventArgs e)
        {
            UpdateBtnOk();
        }

        private void ctrl_ContractSource_Enter(object sender, EventArgs e)
        {
            ctrl_ContractSource.Requete = Contract_Factory.sRequeteIdContractForCompany(CurrentCompany.ID);
        }

        /// <summary>
        /// The project list depends on the source contract, so a contract change resets the project
        /// to -1, which UpdateBtnOk treats as nothing chosen.
        /// </summary>
        private void ctrl_ContractSource_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ValeurCleInt")
                ctrl_ProjectSource.ValeurCleInt = -1;
        }

        private void SPTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                btn_Process_Click(this, new System.EventArgs());
            else if (e.KeyData == Keys.Escape)
                btn_Cancel_Click(this, new System.EventArgs());
        }

        private void ctrl_ContractDestination_Enter(object sender, EventArgs e)
        {
            ctrl_ContractDestination.Requete = NormeLin.Base.Contract.Contract_Factory.sRequeteGetAllWithoutType1(false);
        }

        private void ctrl_ContractDestination_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ValeurCleInt")
                UpdateBtnOk();
        }

        /// <summary>
        /// Runs on the worker thread. Any exception is stored in e.Result instead of being
        /// rethrown, so the completion handler reads failures from Result, not from e.Error.
        /// </summary>
        private void bgw_CopieProject_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = null;
            try
            {
                object[] args = (object[])e.Argument;
                ContractElement source = new ContractElement(ValvoNia.Base.Enums.Level.Project, System.Convert.ToInt32(args[0]),
                                                             ProjectGuid.Null, (string)args[1]);
                ContractElement target = null;
                // With contracts, args[2] and args[3] describe the destination contract.
                if (ShowContract)
                {
                    target = new ContractElement(ValvoNia.Base.Enums.Level.Contract, System.Convert.ToInt32(args[2]),
                                                 ProjectGuid.Null, (string)args[3]);
                }
                else
                {
                    // Without contracts the copy target is Level.Null with key -1 and an empty name.
                    target = new ContractElement(ValvoNia.Base.Enums.Level.Null, -1, ProjectGuid.Null, "");
                }
                Contract_Factory.CopieContractElements(source, target, (string)args[4], 1, (bool)args[5]);
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// A non-null Result can only be an exception caught in DoWork. After a failure both
        /// buttons are enabled again so the user can correct the input and retry.
        /// </summary>
        private void bgw_CopieProject_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Arrow;
            if (e.Result != null)
            {
                MessageBox.Show(new NormeLin.SP_SQLDatabaseException(e.Result as Exception));
                btn_Process.Enabled = true;
                btn_Cancel.Enabled = true;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ctrl_ProjectName_TextChanged(object sender, System.EventArgs e)
        {
            UpdateBtnOk();
        }

        /// <summary>
        /// The copy is allowed only when the source project key is non-null and not -1, the new
        /// name is non-empty and, if contracts are shown, the destination contract has a key other
        /// than -1 and non-empty text. For example, with contracts shown and the destination still
        /// at -1, the button stays disabled.
        /// </summary>
        private void UpdateBtnOk()
        {
            if (((ShowContract == false) || ((ctrl_ContractDestination.ValeurCleInt != System.DBNull.Value && ctrl_ContractDestination.ValeurCleInt != null && Convert.ToInt32(ctrl_ContractDestination.ValeurCleInt) != -1) && !string.IsNullOrEmpty(ctrl_ContractDestination.Text))) &&
                (ctrl_ProjectSource.ValeurCleInt != System.DBNull.Value && ctrl_ProjectSource.ValeurCleInt != null && Convert.ToInt32(ctrl_ProjectSource.ValeurCleInt) != -1 &&
                !string.IsNullOrEmpty(ctrl_NameProjectCopy.Text)))
            {
                btn_Process.Enabled = true;
            }
            else
                btn_Process.Enabled = false;
        }

        /// <summary>
        /// Wired to the form's KeyDown with KeyPreview on, so Enter and Escape act from any
        /// control. The click handlers still check Enabled.
        /// </summary>
        private void btn_Save_Press_Enter(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                btn_Process.RaiseClick();
            else if (e.KeyData == Keys.Escape)
                btn_Cancel.RaiseClick();
        }

        /// <summary>
        /// Preselects a source so the dialog opens ready to use. Nothing is set when the needed
        /// elements are null, or when a contract source is missing while contracts are shown.
        /// </summary>
        public void SelectElement(Element contractSource, Element projectSource)
        {
            if (ShowContract && contractSource != null && projectSource != null)
            {
                // Source and destination contract boxes share one query, and both are set to the
                // source contract, so by default the copy goes into the same contract.
                ctrl_ContractDestination.Requete = Contract_Factory.sRequeteIdContract();
                ctrl_ContractSource.Requete = ctrl_ContractDestination.Requete;
                // The project query is built from contractSource.ID, which is assigned to the
                // contract controls below.
                ctrl_ProjectSource.Requete = Project_Factory.sRequeteIdNamProjectForContractAndCompany(contractSource.ID, CurrentCompany.ID);
                ctrl_ContractSource.ValeurCleInt = contractSource.ID;
                ctrl_ContractDestination.ValeurCleInt = contractSource.ID;
                ctrl_ProjectSource.ValeurCleInt = projectSource.ID;
                // The name starts as the source project's name. If Focus fails, for instance
                // before the form is shown, ActiveControl makes the name box the one that receives
                // focus.
                ctrl_NameProjectCopy.Text = projectSource.Name;
                if (!ctrl_NameProjectCopy.Focus())
                    ActiveControl = ctrl_NameProjectCopy;
            }
            else if (ShowContract == false && projectSource != null)
            {
                ctrl_ProjectSource.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
                ctrl_ProjectSource.ValeurCleInt = projectSource.ID;
                ctrl_NameProjectCopy.Text = projectSource.Name;
                if (!ctrl_NameProjectCopy.Focus())
                    ActiveControl = ctrl_NameProjectCopy;
            }
        }
    }
}
