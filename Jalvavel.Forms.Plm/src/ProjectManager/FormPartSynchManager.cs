/*
 * Runs a dialog that loads the processed parts of a target part into a grid and compares them with
 * a chosen source project, marking each row with its mismatch status. Handlers are attached in
 * HandleEvents and detached in UnhandleEvents. Each option change (material, name, tolerance, keep
 * auto mark) is saved to SpConfiguration and then triggers a new comparison through SynchWith.
 * Load sets the target from _partId, and that fills the grid through LoadPartSynch, which runs
 * SynchWith only when a source project is already selected. OK stores the row manager's result in
 * ProcessedPartList before the dialog closes.
 */
namespace Jalvavel.Forms.Plm.ProjectManager
{
    using DevComponents.DotNetBar;
    using ValvoNia.Base;
    using ValvoNia.Base.Configuration;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using NormeLin.Base.Project;
    using NormeLin.Plm.Enums;
    using Jalvavel.Forms;
    using Jalvavel.Processes.Plm.SynchPart;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using MessageBox = ElnoRa.MessageBox;
    using Log = ValvoNia.UI.Log;
    using Traduction = ValvoNia.Base.Traduction;

    public sealed partial class FormPartSynchManager : FormBaseDialogManager<FormPartSynch>
    {
        /// <summary>
        /// Keys for the options saved in SpConfiguration; the option handlers below write them on
        /// every change.
        /// </summary>
        public const string PartSynchProjectStdFilterConfigName = "PartSynchProjectStdFilter";
        public const string PartSynchKeepAutoMarkConfigName = "PartSynchKeepAutoMark";
        public const string PartSynchMaterialCheckConfigName = "PartSynchMaterialCheck";
        public const string PartSynchNameCheckConfigName = "PartSynchNameCheck";
        public const string PartSynchTolerenceConfigName = "PartSynchTolerence";
        private int _partId;
        private PartSynchRowManager _partSynchRowManager;
        /// <summary>
        /// Stays null unless OK succeeds, so callers should read ProcessedPartList only after a
        /// DialogResult of OK.
        /// </summary>
        private IReadOnlyCollection<PartSynchResult> _processedPartList;
        private DpiManager _dpiManager;

        public IReadOnlyCollection<PartSynchResult> ProcessedPartList => _processedPartList;


        public bool KeepAutoMark => Form.chbKeepAutoMark.Checked;


        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += ControlKeyDown;
            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;

            Form.dbstbSourceProject.PropertyChanged += SourceProject_PropertyChanged;
            Form.dbstbTarget.PropertyChanged += PartToSynch_PropertyChanged;

            Form.btnStdProject.CheckedChanged += BtnStdProject_CheckedChanged;
            Form.chbKeepAutoMark.CheckedChanged += ChbKeepAutoMark_CheckedChanged;
            Form.chbMaterial.CheckedChanged += ChbMaterial_CheckedChanged;
            Form.chbName.CheckedChanged += ChbName_CheckedChanged;
            Form.tbmTolerence.ValueChanged += TbmTolerence_ValueChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= ControlKeyDown;
            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;

            Form.dbstbSourceProject.PropertyChanged -= SourceProject_PropertyChanged;
            Form.dbstbTarget.PropertyChanged -= PartToSynch_PropertyChanged;

            Form.btnStdProject.CheckedChanged -= BtnStdProject_CheckedChanged;
            Form.chbKeepAutoMark.CheckedChanged -= ChbKeepAutoMark_CheckedChanged;
            Form.chbMaterial.CheckedChanged -= ChbMaterial_CheckedChanged;
            Form.chbName.CheckedChanged -= ChbName_CheckedChanged;
            Form.tbmTolerence.ValueChanged -= TbmTolerence_ValueChanged;
        }

        public override void Load()
        {
            base.Load();

            // Sets the target first, then loads the grid only for a positive id; zero or a
            // negative id leaves the grid empty.
            Form.dbstbTarget.ValeurCleInt = _partId;
            if (_partId > 0) LoadPartSynch();
        }

        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through the Cancel button, so it is logged and closes the dialog the
                // same way as a click.
                Form.btnCancel.RaiseClick();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // If GetResult throws, DialogResult is never set, so the dialog stays open and the
                // error is shown instead.
                _processedPartList = _partSynchRowManager.GetResult();
                Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            try
            {
                Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void SourceProject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the selected key reruns the comparison; other property
            // notifications from the box are ignored.
            if (e.PropertyName == "ValeurCleInt") SynchWith();
        }

        private void BtnStdProject_CheckedChanged(object sender, EventArgs e)
        {
            LoadProject();
            // Saves the filter state after the project query has been rebuilt for the new button
            // state.
            SpConfiguration.SetAttribute(PartSynchProjectStdFilterConfigName, Form.btnStdProject.Checked ? ProjectTypeStd.Default.ToString() : ProjectTypeStd.Standard.ToString(), true);
        }

        private void ChbKeepAutoMark_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            SpConfiguration.SetAttribute(PartSynchKeepAutoMarkConfigName, Form.chbKeepAutoMark.Checked ? Boolean.TrueString : Boolean.FalseString, true);
            SynchWith();
        }

        private void ChbMaterial_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            SpConfiguration.SetAttribute(PartSynchMaterialCheckConfigName, Form.chbMaterial.Checked ? Boolean.TrueString : Boolean.FalseString, true);
            SynchWith();
        }

        private void ChbName_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            SpConfiguration.SetAttribute(PartSynchNameCheckConfigName, Form.chbName.Checked ? Boolean.TrueString : Boolean.FalseString, true);
            SynchWith();
        }

        private void TbmTolerence_ValueChanged(object sender, EventArgs e)
        {
            // A tolerance that cannot be converted is saved as 0, while the comparison code falls
            // back to 0.01 for the same input.
            SpConfiguration.SetAttribute(PartSynchTolerenceConfigName, Form.tbmTolerence.ObjectValue.ToDouble(0d).ToString(), true);
            SynchWith();
        }

        /// <summary>
        /// Rebuilds the source project list for the standard filter: checked lists Standard
        /// projects only, unchecked lists Standard and Default.
        /// </summary>
        private void LoadProject()
        {
            // Clears the current comparison with no source project, using material on, name off
            // and a 0.01 tolerance, before the list changes.
            _partSynchRowManager.SynchWith(null, true, false, 0.01);

            ProjectTypeStd[] pType;
            if (Form.btnStdProject.Checked)
            {
                pType = new ProjectTypeStd[] { ProjectTypeStd.Standard };
            }
            else
            {
                pType = new ProjectTypeStd[] { ProjectTypeStd.Standard, ProjectTypeStd.Default };
            }

            DrawingStatus[] drawingStatus = null;
            Form.dbstbSourceProject.ModeRequete = true;

            // Clears the selection before the query is replaced, so a project picked under the old
            // filter does not stay selected.
            Form.dbstbSourceProject.ValeurCleInt = null;

            Form.dbstbSourceProject.Requete = Project_Factory.RequestGetByCpyId(CurrentCompany.ID, pType, drawingStatus);
        }

        private void PartToSynch_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ValeurCleInt") LoadPartSynch();
        }

        private void LoadPartSynch()
        {
            // A null or unconvertible target key is passed through ToInt32 without a fallback
            // value, so the row manager decides what that load yields.
            _partSynchRowManager.Load(Form.dbstbTarget.ValeurCleInt.ToInt32());

            // Batches the clear and refill so the grid redraws once; every row starts as
            // NoMissmatch until a comparison runs.
            Form.sgcData.PrimaryGrid.BeginDataUpdate();
            Form.sgcData.PrimaryGrid.Rows.Clear();

            if (_partSynchRowManager.ProcessedPartList != null)
            {
                foreach (var partProcessed in _partSynchRowManager.ProcessedPartList)
                {
                    PartDisplayRow partDisplayRow = new PartDisplayRow(partProcessed, PartProcessedSyncMissmatchStatus.NoMissmatch, Form.chbMaterial.Checked, Form.chbName.Checked, Form.tbmTolerence.ObjectValue.ToDouble(0.01));
                    Form.sgcData.PrimaryGrid.Rows.Add(partDisplayRow);
                }
            }
            Form.sgcData.PrimaryGrid.EndDataUpdate();

            // A null key converts to -1, so the comparison runs only for a selected project with a
            // positive id.
            if (Form.dbstbSourceProject.ValeurCleInt.ToInt32(-1) > 0)
            {
                SynchWith();
            }
        }

        /// <summary>
        /// Stays -1 until the first comparison that has a result list; after that, each comparison
        /// first resets the statuses left by the previous one.
        /// </summary>
        private int _actualIdPart = -1;
        private void SynchWith()
        {
            Form.sgcData.PrimaryGrid.BeginDataUpdate();
            if (Form.dbstbSourceProject.ValeurCleInt != null)
            {
                if (_actualIdPart != -1)
                {
                    _partSynchRowManager.ResetProcessedPartsSyncStatus();
                }
                // Uses the tolerance 0.01 when the tolerance box holds no usable number.
                _partSynchRowManager.SynchWith(Form.dbstbSourceProject.ValeurCleInt.ToInt32(), Form.chbMaterial.Checked, Form.chbName.Checked, Form.tbmTolerence.ObjectValue.ToDouble(0.01));

                if (_partSynchRowManager.ProcessedPartList != null)
                {
                    // Every row is cast to PartDisplayRow, which holds as long as LoadPartSynch is
                    // the only code that adds rows.
                    foreach (var row in Form.sgcData.PrimaryGrid.Rows)
                    {
                        var partDisplayRow = (PartDisplayRow)row;
                        partDisplayRow.CheckMaterial = Form.chbMaterial.Checked;
                        partDisplayRow.CheckName = Form.chbName.Checked;
                        partDisplayRow.Tolerence = Form.tbmTolerence.ObjectValue.ToDouble(0.01);

                        // Only rows whose part is selected in their combo get the computed status;
                        // all other rows go back to NoMissmatch.
                        if (partDisplayRow.SelectedPartInCombo)
                        {
                            // First throws when no processed part has this id; the ids match
                            // because the rows were built from the same ProcessedPartList.
                            PartProcessedSyncMissmatchStatus partSyncStatus = _partSynchRowManager.ProcessedPartList.First(p => p.Id == partDisplayRow.PartProcessed.Id).SyncMissmatchStatus;
                            partDisplayRow.UpdatePartSyncStatus(partSyncStatus);
                        }
                        else
                        {
                            partDisplayRow.UpdatePartSyncStatus(PartProcessedSyncMissmatchStatus.NoMissmatch);
                        }
                    }
                    // Records the compared project only after the rows are updated, so a run
                    // without a result list leaves the reset flag unchanged.
                    _actualIdPart = Form.dbstbSourceProject.ValeurCleInt.ToInt32(-1);
                }
            }
            else
            {
                // With no source project, the comparison is cleared with the same defaults as in
                // LoadProject, and the grid rows keep their current statuses.
                _partSynchRowManager.SynchWith(null, true, false, 0.01);
            }
            Form.sgcData.PrimaryGrid.EndDataUpdate();
        }
    }
}
