/*
 * Drives the detail form for one job line (a JobDet row) inside a job. It loads or creates the
 * row, binds it to the form, and sets which drawing, assembly and part pickers are enabled and
 * required according to the job type read from the table's rows. Each picker's Enter handler
 * narrows its query by the selection in the picker above it, falling back to the job's project.
 * The row's PropertyChanged handler refills display names after an ID changes. Before saving, the
 * element definition is checked, the entered quantity may be split across new rows by per-package
 * maxima, and the user is warned when it exceeds the allowed maximum.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Forms.Data;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Job;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using NormeLin.Plm.Part;
using NormeLin.Base.Profile;
using DevComponents.Editors;
using NormeLin.Plm;
using Jalvavel.Forms.Plm.Plan;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using ElnoRa;

namespace Jalvavel.Forms.Plm
{
    public class FormJobDetManager : FormStandardManager<FormJobDet>
    {
        /// <summary>
        /// Row currently bound to the form; BeforeSave may replace it with newly added rows while
        /// splitting a quantity, and close or cancel sets it to null.
        /// </summary>
        private JobDet_Row oJobDetRow;
        private JobDet_Table oJobDetTable;
        private Job_Row oJobRow;
        private Job_Table oJobTable;
        private int iJobId;

        /// <summary>
        /// Stays -1 until Open or AfterSave reads LAN_ID from the row; it is passed to the
        /// maximum-quantity and possible-detail queries.
        /// </summary>
        private int iLanId = -1;
        private int iComId;
        /// <summary>
        /// Set in AfterOpenAndNew from the row, with -1 standing for a null or DBNull drawing;
        /// ASS_ID below follows the same rule for the assembly.
        /// </summary>
        private int DWG_ID = -1;
        private int ASS_ID = -1;

        /// <summary>
        /// NO_SELECT leaves every picker enabled with only the quantity required, and lets
        /// BeforeSave derive eMode from the element definition.
        /// </summary>
        private JobType JobType = JobType.NO_SELECT;
        private ParamLancement eMode;

        /// <summary>
        /// Set by Open when the table holds a single row; together with the creation flag it turns
        /// on the type-exclusion check in BeforeSave.
        /// </summary>
        private bool bEtendre;

        public JobDet_Table JobDetTable
        {
            get { return oJobDetTable; }
            set { oJobDetTable = value; }
        }
        public Job_Table JobTable
        {
            get { return oJobTable; }
            set { oJobTable = value; }
        }
        public int JOB_ID
        {
            get { return iJobId; }
            set { iJobId = value; }
        }
        public int LAN_ID
        {
            get { return iLanId; }
        }
        public int COM_ID
        {
            get { return iComId; }
            set { iComId = value; }
        }

        /// <summary>
        /// The search panel is hidden because this manager always works on a single job line.
        /// </summary>
        public FormJobDetManager()
        {
            form.pnlRecherche.Visible = false;
        }


        /// <summary>
        /// Forces the New button back to disabled whenever anything changes its enabled state, so
        /// new lines cannot be started from this form.
        /// </summary>
        private void OnFormEnabledBtnNew(object sender, EventArgs e)
        {
            form.tsBtnNew.Enabled = false;
        }

        private void OnFormEnterDbstbDrawing(object sender, EventArgs e)
        {
            // Relies on oJobRow, which is loaded in AfterOpenAndNew, so this only works once the
            // form has been opened or created.
            form.dbstbDrawing.Requete = Drawing_Factory.sRequeteIdNamForProject(Convert.ToInt32(oJobRow.COM_ID), false);
        }

        private void OnFormEnterDbstbAssembly(object sender, EventArgs e)
        {
            // A drawing counts as selected only when its key is not DBNull, not null and not -1;
            // otherwise the list falls back to every assembly of the job's project.
            if (form.dbstbDrawing.ValeurCleInt != System.DBNull.Value && form.dbstbDrawing.ValeurCleInt != null && Convert.ToInt32(form.dbstbDrawing.ValeurCleInt) != -1)
                form.dbstbAssembly.Requete = Assembly_Factory.sRequeteIdNamForDrawing(Convert.ToInt32(form.dbstbDrawing.ValeurCleInt), false);
            else
                form.dbstbAssembly.Requete = Assembly_Factory.sRequeteIdNamForProject(Convert.ToInt32(oJobRow.COM_ID), false);
        }

        private void OnFormEnterDbstbPart(object sender, EventArgs e)
        {
            // An assembly selection takes precedence over a drawing, and a drawing over the
            // project-wide query, using the same not DBNull, not null, not -1 test for each.
            int iDrawingId = -1;
            if (form.dbstbAssembly.ValeurCleInt != System.DBNull.Value && form.dbstbAssembly.ValeurCleInt != null && Convert.ToInt32(form.dbstbAssembly.ValeurCleInt) != -1)
            {
                iDrawingId = Convert.ToInt32(form.dbstbAssembly.ValeurCleInt);
                form.dbstbPart.Requete = Part_Factory.sRequeteIdNamForAssembly(iDrawingId, false, true);
            }
            else if (form.dbstbDrawing.ValeurCleInt != System.DBNull.Value && form.dbstbDrawing.ValeurCleInt != null && Convert.ToInt32(form.dbstbDrawing.ValeurCleInt) != -1)
            {
                iDrawingId = Convert.ToInt32(form.dbstbDrawing.ValeurCleInt);
                form.dbstbPart.Requete = Part_Factory.sRequeteIdNamForDrawing(iDrawingId, false, true);
            }
            else
                form.dbstbPart.Requete = Part_Factory.sRequeteIdNamForProjectWithoutSubAssembly(Convert.ToInt32(oJobRow.COM_ID), false, true);
        }

        private void OnFormClickBtnMax(object sender, EventArgs e)
        {
            // Fills the quantity with the maximum allowed for the current row, COM_ID and LAN_ID;
            // nothing happens when no row is loaded.
            if (oJobDetRow != null)
                form.iiQuantity.Value = JobDet_Factory.GetMaxQtyForJobDet(oJobDetRow, COM_ID, LAN_ID);
        }

        /// <summary>
        /// Clears and re-marks required fields each time; quantity is always required. Example:
        /// PartInventory on an existing line requires drawing, assembly and part, while on a new
        /// line only the part is required. A type not listed here leaves the pickers' enabled
        /// states as they were.
        /// </summary>
        private void FormJobDetManager_NeedBeModified(JobType iType, bool bNew)
        {
            form.SuspendLayout();
            base.ResetChampsObligatoire();
            base.ChampObligatoire(form.iiQuantity);
            if (iType == JobType.PartInventory)
            {
                form.dbstbDrawing.Enabled = true;
                form.dbstbAssembly.Enabled = true;
                form.dbstbPart.Enabled = true;
                if (bNew == false)
                {
                    base.ChampObligatoire(form.dbstbDrawing);
                    base.ChampObligatoire(form.dbstbAssembly);
                }
                base.ChampObligatoire(form.dbstbPart);
            }
            else if (iType == JobType.AssemblyInventory)
            {
                form.dbstbDrawing.Enabled = true;
                form.dbstbAssembly.Enabled = true;
                form.dbstbPart.Enabled = false;
                if (!bNew)
                    base.ChampObligatoire(form.dbstbDrawing);
                base.ChampObligatoire(form.dbstbAssembly);
            }
            else if (iType == JobType.DrawingInventory)
            {
                form.dbstbDrawing.Enabled = true;
                form.dbstbAssembly.Enabled = false;
                form.dbstbPart.Enabled = false;
                base.ChampObligatoire(form.dbstbDrawing);
            }
            else if (iType == JobType.NO_SELECT)
            {
                form.dbstbDrawing.Enabled = true;
                form.dbstbAssembly.Enabled = true;
                form.dbstbPart.Enabled = true;
            }
            form.ResumeLayout();
            form.Refresh();
        }

        /// <summary>
        /// Keeps the name columns shown on the form in step with the ID columns, clearing a name to
        /// DBNull when its ID is cleared.
        /// </summary>
        private void OnPropertyChangedOJobDetRow(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (oJobDetRow != null)
            {
                if (e.PropertyName == nameof(oJobDetRow.DWG_ID))
                {
                    // For the drawing, -1 is treated the same as DBNull, so it clears the name
                    // instead of being looked up.
                    if (oJobDetRow.DWG_ID != System.DBNull.Value && Convert.ToInt32(oJobDetRow.DWG_ID) != -1)
                        oJobDetRow[nameof(oJobDetRow.DWG_NAM)] = Drawing_Factory.GetById(Convert.ToInt32(oJobDetRow.DWG_ID)).GetFirst().DWG_NAM.ToString();
                    else
                        oJobDetRow[nameof(oJobDetRow.DWG_NAM)] = System.DBNull.Value;
                }
                else if (e.PropertyName == nameof(oJobDetRow.ASS_ID))
                {
                    if (oJobDetRow.ASS_ID != System.DBNull.Value && oJobDetRow.ASS_ID != null)
                        oJobDetRow[nameof(oJobDetRow.ASS_NAM)] = Assembly_Factory.GetById(Convert.ToInt32(oJobDetRow.ASS_ID)).GetFirst().ASS_NAM.ToString();
                    else
                        oJobDetRow[nameof(oJobDetRow.ASS_NAM)] = System.DBNull.Value;
                }
                else if (e.PropertyName == nameof(oJobDetRow.PCE_ID))
                {
                    if (oJobDetRow.PCE_ID != System.DBNull.Value && oJobDetRow.PCE_ID != null)
                    {
                        // The profile name is found through the part's PRF_ID, and is written only
                        // when that profile exists.
                        Profile_Row oProfileRow = Profile_Factory.GetById(Convert.ToInt32(Part_Factory.GetById(Convert.ToInt32(oJobDetRow.PCE_ID)).GetFirst().PRF_ID)).GetFirst();
                        if (oProfileRow != null)
                            oJobDetRow[nameof(oJobDetRow.PRF_NAM)] = oProfileRow.PRF_NAM.ToString();
                    }
                    else
                    {
                        oJobDetRow[nameof(oJobDetRow.PCE_NAM)] = System.DBNull.Value;
                        oJobDetRow[nameof(oJobDetRow.PRF_NAM)] = System.DBNull.Value;
                    }
                }
            }
        }

        #region FormManager

        #region Function
        /// <summary>
        /// A new line takes its job type and launch mode from the first existing line of the job,
        /// so every line shares them; an empty table gives NO_SELECT. The row is built on the
        /// table's DataTable, given JOB_ID, and then added.
        /// </summary>
        protected override void New(string sNom)
        {
            if (oJobDetTable == null)
                oJobDetTable = JobDet_Factory.GetByJobId(JOB_ID);
            JobDet_Row oRowSelected = oJobDetTable.GetFirst();
            if (oRowSelected != null)
            {
                JobType = oRowSelected.GetJobType();
                eMode = oRowSelected.GetParamLancement();
            }
            else
                JobType = JobType.NO_SELECT;
            FormJobDetManager_NeedBeModified(JobType, true);
            oJobDetRow = new JobDet_Row(oJobDetTable.GetTable());
            oJobDetRow.JOB_ID = JOB_ID;
            oJobDetTable.NewRow(oJobDetRow);
        }
        /// <summary>
        /// sKey is the JobDet primary key. When no table was supplied, all lines of that line's job
        /// are loaded. With a single line, bEtendre is set and JobType is left as it was; otherwise
        /// type and mode come from the first line. A table supplied by the caller marks the line as
        /// being created, and the row is refreshed if it is out of date.
        /// </summary>
        protected override void Open(String sKey)
        {
            bool bEnCreation = true;
            if (oJobDetTable == null)
            {
                bEnCreation = false;
                oJobDetTable = JobDet_Factory.GetAllJobDetInJobForJobDet(Convert.ToInt32(sKey));
            }
            JobDet_Row oRowSelected = oJobDetTable.GetFirst();
            if (oJobDetTable.Count == 1)
            {
                bEtendre = true;
            }
            else
            {
                JobType = oRowSelected.GetJobType();
                eMode = oRowSelected.GetParamLancement();
            }
            FormJobDetManager_NeedBeModified(JobType, false);

            oJobDetRow = oJobDetTable.FindPrimaryKey(Convert.ToInt32(sKey));
            iLanId = Convert.ToInt32(oJobDetRow.LAN_ID);
            if (bEnCreation)
            {
                if (oJobDetRow.IsUpToDate() == false)
                    oJobDetRow.UpdateRow();
            }
            JOB_ID = Convert.ToInt32(oJobDetRow.JOB_ID);
        }
        /// <summary>
        /// Runs after both Open and New. It subscribes the name-sync handler, binds the row,
        /// registers the table with SpDatabase, and loads the job row that the picker Enter
        /// handlers depend on.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            oJobDetRow.PropertyChanged += OnPropertyChangedOJobDetRow;
            form.bsJobDet_Row.DataSource = oJobDetRow;
            SpDatabase.Add(oJobDetTable);
            form.tbCom.MaxLength = oJobDetTable.LAN_CMT_LENGTH;

            if (oJobTable == null)
                oJobTable = Job_Factory.GetById(JOB_ID);
            oJobRow = oJobTable.GetFirst();
            if (oJobDetRow.DWG_ID == null || oJobDetRow.DWG_ID == System.DBNull.Value)
                DWG_ID = -1;
            else
                DWG_ID = Convert.ToInt32(oJobDetRow.DWG_ID);
            if (oJobDetRow.ASS_ID == null || oJobDetRow.ASS_ID == System.DBNull.Value)
                ASS_ID = -1;
            else
                ASS_ID = Convert.ToInt32(oJobDetRow.ASS_ID);
        }
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            oJobDetTable.Remove(oJobDetRow);  // BeforeClose detectera un état deleted
        }
        protected override void FormVisible()
        {
            form.tsBtnNextDbInput.Enabled = true;
            form.dbstbDrawing.Focus();
        }
        /// <summary>
        /// JOB_ID is captured first because a deleted or detached row no longer gives access to its
        /// values. Outside creation, pending edits are cancelled while the Cancel button is
        /// enabled; during creation the unsaved row is removed from the table.
        /// </summary>
        protected override void BeforeClose()
        {
            if (oJobDetRow != null)
            {
                if (oJobDetRow.State != System.Data.DataRowState.Deleted && oJobDetRow.State != System.Data.DataRowState.Detached)
                    JOB_ID = Convert.ToInt32(oJobDetRow.JOB_ID);
            }
            if (!bEnCreation)
            {
                if (form.tsBtnCancel.Enabled)
                    Action_Cancel();
            }
            else if (oJobDetTable != null)
            {
                if (oJobDetRow != null)
                    oJobDetTable.Remove(oJobDetRow);
            }

            oJobDetRow = null;
            base.BeforeClose();
        }
        /// <summary>
        /// Drops the unsaved new row from the table so it is not kept after the cancel.
        /// </summary>
        protected override void AfterCancelNew()
        {
            if (oJobDetTable != null)
            {
                if (oJobDetRow != null)
                    oJobDetTable.Remove(oJobDetRow);
            }
            oJobDetRow = null;
        }

        /// <summary>
        /// After a save, type, mode and required fields are refreshed in edit mode from the saved
        /// row, and LAN_ID is read back.
        /// </summary>
        protected override void AfterSave()
        {
            eMode = oJobDetRow.GetParamLancement();
            JobType = oJobDetRow.GetJobType();
            FormJobDetManager_NeedBeModified(JobType, false);
            iLanId = Convert.ToInt32(oJobDetRow.LAN_ID);
        }
        /// <summary>
        /// Validates the element definition, finds the possible job details for it, and either
        /// spreads the quantity over them or asks for confirmation, setting e.Cancel to stop the
        /// save.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            ContractElementDef oElementDef = oJobDetRow.GetElementDef();
            // With no ID at any of the three levels, an error is placed on the drawing picker and
            // the method returns before any query.
            if (oElementDef.Level3.ID == -1 && oElementDef.Level4.ID == -1 && oElementDef.Level5.ID == -1)
            {
                base.SetError(form.dbstbDrawing, "Vide", true);
                return;
            }
            bool bTypeExcluded = false;
            if (bEnCreation || bEtendre)
            {
                // The launch mode is derived from the element definition only while the job type
                // is still unknown.
                if (JobType == JobType.NO_SELECT)
                    eMode = JobDet_Factory.GetParamLancement(oElementDef);
                // Example: Level3 -1, Level4 7, Level5 -1 gives true; Level3 2, Level4 -1, Level5
                // 9 gives true; Level3 2, Level4 7, Level5 9 gives false.
                bTypeExcluded = ((oElementDef.Level3.ID == -1 && oElementDef.Level4.ID != -1) ||
                                ((oElementDef.Level4.ID == -1 || oElementDef.Level3.ID == -1) && oElementDef.Level5.ID != -1));
            }

            ContractElementDefCollection oCollectionElementId = new ContractElementDefCollection();
            oCollectionElementId.Add(oElementDef);

            System.Data.DataTable table = Job_Factory.GetJobDetPossible(COM_ID, LAN_ID, eMode, oCollectionElementId, false, false);
            if (bTypeExcluded)
            {
                if (table != null)
                {
                    // Example: quantity 10 with MAX_QTE 4, 0, 3, 5 gives lines of 4 and 3, skips
                    // the 0, then puts the remaining 3 on the last line and stops.
                    int iQuantity = form.iiQuantity.Value;
                    if (iQuantity > 0)
                    {
                        for (int iRow = 0; iRow < table.Rows.Count; iRow++)
                        {
                            int iMaxQtyPkg = Convert.ToInt32(table.Rows[iRow]["MAX_QTE"]);
                            if (iMaxQtyPkg <= 0)
                                continue;
                            // Each possible detail's drawing, assembly and maximum are copied onto
                            // the current row; part columns are copied only when the definition
                            // names a part.
                            oJobDetRow.JOB_ID = JOB_ID;
                            oJobDetRow.DWG_ID = table.Rows[iRow][nameof(oJobDetRow.DWG_ID)];
                            oJobDetRow[nameof(oJobDetRow.ASS_NAM)] = table.Rows[iRow][nameof(oJobDetRow.ASS_NAM)];
                            oJobDetRow.ASS_ID = table.Rows[iRow][nameof(oJobDetRow.ASS_ID)];
                            oJobDetRow["MAX_QTE"] = table.Rows[iRow]["MAX_QTE"];
                            if (oElementDef.Level5.ID != -1)
                            {
                                oJobDetRow.PCE_ID = table.Rows[iRow][nameof(oJobDetRow.PCE_ID)];
                                oJobDetRow[nameof(oJobDetRow.PCE_NAM)] = table.Rows[iRow][nameof(oJobDetRow.PCE_NAM)];
                            }
                            else
                                oJobDetRow.PCE_ID = System.DBNull.Value;
                            if (iQuantity >= iMaxQtyPkg)
                            {
                                // The last possible detail takes the whole remainder, even when it
                                // is above that detail's maximum.
                                if (iRow == table.Rows.Count - 1)
                                {
                                    oJobDetRow.LAN_QTY = iQuantity;
                                    iQuantity = 0;
                                }
                                else
                                {
                                    oJobDetRow.LAN_QTY = iMaxQtyPkg;
                                    iQuantity = iQuantity - iMaxQtyPkg;
                                }
                            }
                            else
                            {
                                oJobDetRow.LAN_QTY = iQuantity;
                                iQuantity = 0;
                            }
                            if (iQuantity == 0)
                                break;
                            else
                            {
                                // A remainder is left, so a fresh row is added to the table and
                                // becomes the target of the next iteration.
                                oJobDetRow = new JobDet_Row(oJobDetTable.GetTable());
                                oJobDetTable.NewRow(oJobDetRow);
                            }
                        }
                        form.bsJobDet_Row.DataSource = oJobDetRow;
                        // Cancels when the final row got no drawing, for example when a fresh row
                        // was added but every remaining detail had MAX_QTE of zero or less.
                        e.Cancel = oJobDetRow.DWG_ID == System.DBNull.Value || oJobDetRow.DWG_ID == null || Convert.ToInt32(oJobDetRow.DWG_ID) == -1;
                        if (e.Cancel)
                            MessageBox.Show(Traduction.TradWord(29738), Traduction.TradWord(12824), SP_Message_Image.Exclamation);
                    }
                }
            }
            else if (table.Rows.Count == 0)
            {
                // With no possible detail, the user confirms saving anyway; choosing Cancel marks
                // the drawing picker and stops the save.
                if (MessageBox.Show(Traduction.TradWord(20530) + System.Environment.NewLine +
                    Traduction.TradWord(22954), "", SP_Message_Image.Exclamation, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    base.SetError(form.dbstbDrawing, "Vide", true);
                    e.Cancel = true;
                }
            }
            // A quantity above the maximum is allowed only when the user answers OK.
            if (e.Cancel == false && oJobDetRow.LAN_QTY.ToInt32() > JobDet_Factory.GetMaxQtyForJobDet(oJobDetRow, COM_ID, LAN_ID))
            {
                e.Cancel = MessageBox.Show(Traduction.TradWord(19162),
                    Traduction.TradWord(20217), SP_Message_Image.Exclamation, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel;
            }
        }
        #endregion

        #region Link
        /// <summary>
        /// Attaches the five form handlers; UnhandleEvents detaches the same five, so both lists
        /// must be changed together.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.tsBtnNew.EnabledChanged += OnFormEnabledBtnNew;
            this.form.dbstbDrawing.Enter += OnFormEnterDbstbDrawing;
            this.form.dbstbAssembly.Enter += OnFormEnterDbstbAssembly;
            this.form.dbstbPart.Enter += OnFormEnterDbstbPart;
            this.form.btnMax.Click += OnFormClickBtnMax;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.tsBtnNew.EnabledChanged -= OnFormEnabledBtnNew;
            this.form.btnMax.Click -= OnFormClickBtnMax;
            this.form.dbstbAssembly.Enter -= OnFormEnterDbstbAssembly;
            this.form.dbstbDrawing.Enter -= OnFormEnterDbstbDrawing;
            this.form.dbstbPart.Enter -= OnFormEnterDbstbPart;
        }
        #endregion

        #endregion
    }
}
