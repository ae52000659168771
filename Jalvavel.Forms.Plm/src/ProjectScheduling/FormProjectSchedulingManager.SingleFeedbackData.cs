/*
 * Handles a double-click on a planning grid row by opening the editor that matches the row's plan
 * type and refreshing the grid if that editor reports a changed feedback type. The double-click
 * handler records the clicked row in editedLineData before opening the editor. While the editor is
 * shown, OnOpenFormShown calls GetData, which builds a list of ids and names from
 * projectNamesTable, and uses that list to preset the editor's keys. The wait cursor set by the
 * double-click handler is set back to the arrow in OnOpenFormShown. A separate helper derives the
 * current-cell colour from the grid header background.
 */
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.Job;
using NormeLin.Plm.Phase;
using NormeLin.Plm.WorkResource.ScheduleEntity;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using ElnoRa;
using ElnoRa.Data.Alridex;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        /// <summary>
        /// Pairs a property name with an id and a grid column index.
        /// </summary>
        class SingleFeedbackData
        {
            public string PropertyName;
            public int Id;
            public int ColIndex;
        }

        /// <summary>
        /// Carries an id, a display name and a plan type; it serves both as the record of the
        /// edited grid line and as each key entry returned by GetData.
        /// </summary>
        class ManagedFormData
        {
            private int _id;
            private string _name;
            private PlanProjectType _planProjectType;

            public int Id { get => _id; set => _id = value; }
            public string Name { get => _name; set => _name = value; }
            public PlanProjectType PlanProjectType { get => _planProjectType; set => _planProjectType = value; }
        }

        /// <summary>
        /// Holds a quantity and a total time for each of the four weeks Week1 to Week4, together
        /// with the COM_ID, COM_PLAN_MGT_LVL, OBJ_ID and FDB_TYP_ID values they belong to.
        /// </summary>
        class WeeklyLoadData
        {
            public int COM_ID;
            public int COM_PLAN_MGT_LVL;
            public int OBJ_ID;
            public int FDB_TYP_ID;
            public double Week1Qty;
            public double Week1TotalTime;
            public double Week2Qty;
            public double Week2TotalTime;
            public double Week3Qty;
            public double Week3TotalTime;
            public double Week4Qty;
            public double Week4TotalTime;
        }

        /// <summary>
        /// Dispatches on the row's PlanProjectType to one of four editors, opens it modally and,
        /// after it closes, refreshes the grid only if that editor's feedback-type-changed flag is
        /// set; any other plan type opens nothing.
        /// </summary>
        private void dgv_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            // A header-row click (RowIndex -1) or a row not bound to a SchedulingProjectRow is
            // ignored, so editedLineData and the cursor stay unchanged.
            if (e.RowIndex >= 0 && Form.dgvPlanning.Rows[e.RowIndex].DataBoundItem is SchedulingProjectRow row)
            {
                bool flagRefresh = false;
                Function funProj, funDraw, funPhase, funJob;
                PlanProjectType pptType;
                // The wait cursor is not reset in this method; OnOpenFormShown sets it back to the
                // arrow once the editor has been shown.
                Form.dgvPlanning.Cursor = Cursors.WaitCursor;
                // OnOpenFormShown reads editedLineData while the editor opens, so editedLineData must be assigned before
                // any OpenModalManagedForm call below.
                editedLineData = new ManagedFormData
                {
                    Id = row.ID.ToInt32(0),
                    PlanProjectType = row.PlanProjectType
                };
                pptType = row.PlanProjectType;
                // Each case sets the editor's rights from the current user's function for that
                // editor type, sets FermetureSurAutreSaisie and passes the row id, read as 0 when
                // it cannot be converted.
                switch (pptType)
                {
                    case PlanProjectType.Project:
                        funProj = CurrentUser.GetFunctionByType(typeof(FormProjectManager));
                        var formProjectManager = new FormProjectManager();
                        formProjectManager.SetDroits(funProj);
                        formProjectManager.FermetureSurAutreSaisie = true;
                        formProjectManager.SelectedProject = row.ID.ToInt32(0);
                        // The project editor is handed _dalProjectTable while the table is out of
                        // SpDatabase; once the modal editor returns, the table is added back.
                        SpDatabase.Remove(_dalProjectTable);
                        formProjectManager.Projecttable = _dalProjectTable;
                        OpenModalManagedForm(formProjectManager, true);
                        SpDatabase.Add(_dalProjectTable);
                        // Re-declares the link between _dalProjectTable and _projectFbkTypTable on
                        // the FDB_TYP_ID column after the table has been added back.
                        SpDatabase.AddDependency(_dalProjectTable, new string[] { Project_Table.FDB_TYP_ID_col }, _projectFbkTypTable, new string[] { Project_Table.FDB_TYP_ID_col }, "");
                        if (formProjectManager.FlagProjectFeedbackTypeChanged)
                        {
                            flagRefresh = true;
                        }
                        break;
                    case PlanProjectType.Drawing:
                        funDraw = CurrentUser.GetFunctionByType(typeof(FormDrawingManager));
                        var formDrawingManager = new FormDrawingManager();
                        formDrawingManager.SetDroits(funDraw);
                        formDrawingManager.FermetureSurAutreSaisie = true;
                        formDrawingManager.SelectedDrawing = (row.ID.ToInt32(0));
                        formDrawingManager.ShowFeedbackTypTable = true;
                        // Only the project editor is opened with true as the second argument; the
                        // drawing, phase and job editors all get false. The drawing editor is also
                        // told to show its feedback type table.
                        OpenModalManagedForm(formDrawingManager, false);
                        if (formDrawingManager.FlagDrawingFeedbackTypeChanged)
                        {
                            flagRefresh = true;
                        }
                        break;
                    case PlanProjectType.Phase:
                        funPhase = CurrentUser.GetFunctionByType(typeof(FormPhaseManager));
                        var formPhaseManager = new FormPhaseManager();
                        formPhaseManager.SetDroits(funPhase);
                        formPhaseManager.FermetureSurAutreSaisie = true;
                        formPhaseManager.SelectedPhase = row.ID.ToInt32(0);
                        OpenModalManagedForm(formPhaseManager, false);
                        if (formPhaseManager.FlagPhaseFeedbackTypeChanged)
                        {
                            flagRefresh = true;
                        }
                        break;
                    case PlanProjectType.Job:
                        funJob = CurrentUser.GetFunctionByType(typeof(FormJobManager));
                        var formJobManager = new FormJobManager();
                        formJobManager.SetDroits(funJob);
                        formJobManager.FermetureSurAutreSaisie = true;

                        formJobManager.SelectedJob = row.ID.ToInt32(0);
                        OpenModalManagedForm(formJobManager, false);

                        if (formJobManager.FlagJobFeedbackTypeChanged)
                        {
                            flagRefresh = true;
                        }
                        break;
                    default:
                        break;
                }
                // When flagRefresh is false, the grid keeps its current data.
                if (flagRefresh)
                {
                    RefreshData();
                    // Replays the row-enter handling after the reload so that anything driven by
                    // the current row is rebuilt from the refreshed data.
                    OnTableauRowEnter(sender, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Presets the opened editor's key fields from GetData. The project editor gets only key 0.
        /// The drawing, phase or job editor also gets key 1, but only when the list has exactly two
        /// entries and editedLineData has the plan type matching that editor; otherwise no keys are
        /// set.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
            List<ManagedFormData> listOfFormData = GetData();
            if (listOfFormData.Count > 0)
            {
                // GetData always puts the Project entry first in a non-empty list, so this picks
                // entry 0.
                ManagedFormData mfd = listOfFormData.Where(row => row.PlanProjectType == PlanProjectType.Project).First();
                if (mfd != null)
                {
                    // For the project editor, key 0 is set only when the edited line itself is a
                    // Project row, so a project editor opened for any other row type gets no
                    // preset key.
                    if (managedForm is FormProjectManager) 
                    {
                        ManagedFormData mfdMain = editedLineData;
                        if (mfdMain != null && mfdMain.PlanProjectType == PlanProjectType.Project)
                        {
                            managedForm.SetCle0(mfd.Name, mfd.Id);
                            if (Variables.IsModeDebugTech)
                            {
                                formManager.SetTitleExtension(string.Format("{0}", editedLineData.Id));
                            }
                        }
                    }
                    else if (listOfFormData.Count == 2
                        && (
                                (managedForm is FormDrawingManager && (editedLineData?.PlanProjectType == PlanProjectType.Drawing))
                                || (managedForm is FormPhaseManager && (editedLineData?.PlanProjectType == PlanProjectType.Phase))
                                || (managedForm is FormJobManager && (editedLineData?.PlanProjectType == PlanProjectType.Job))
                            )
                    )
                    {
                        // Key 0 is the parent project and key 1 the row's own drawing, phase or
                        // job. For example, a Drawing row with PDR_ID 42 yields [Project(PRJ_ID,
                        // PRJ_Name), Drawing(42, PDR_Name)].
                        managedForm.SetCle0(mfd.Name, mfd.Id);
                        if (Variables.IsModeDebugTech)
                        {
                            formManager.SetTitleExtension(string.Format("{0}", editedLineData.Id));
                        }
                        // Index 1 is the second-level entry that GetData adds after the project in
                        // the Drawing, Phase and Job cases.
                        ManagedFormData mfdComp = listOfFormData[1];
                        managedForm.SetCle1(mfdComp.Name, mfdComp.Id);
                    }
                }
            }
            // This runs even when no keys were preset, so the cursor is restored on every path
            // through the method.
            Form.dgvPlanning.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Builds the key list for the edited line from one row of projectNamesTable: a single
        /// Project entry for Project rows, or the Project entry followed by the row's drawing,
        /// phase or job entry for other rows.
        /// </summary>
        private List<ManagedFormData> GetData()
        {
            List<ManagedFormData> result = new List<ManagedFormData>();
            if (projectNamesTable?.Rows?.Count > 0)
            {
                // The row is matched against editedLineData.Id on the id column of editedLineData's plan type (PRJ_ID,
                // PDR_ID, PPH_ID or JOB_ID). If projectNamesTable is null or empty, or nothing matches, the list
                // comes back empty and no keys are preset. A DBNull id reads as 0.
                string idCol = editedLineData?.PlanProjectType == PlanProjectType.Project ? "PRJ_ID"
                    : editedLineData?.PlanProjectType == PlanProjectType.Drawing ? "PDR_ID"
                    : editedLineData?.PlanProjectType == PlanProjectType.Phase ? "PPH_ID"
                    : "JOB_ID";
                // Only the first matching row is used, so duplicate ids in projectNamesTable
                // resolve to whichever comes first.
                DataRow row = projectNamesTable.AsEnumerable().FirstOrDefault(x => x[idCol].ToInt32(0) == editedLineData.Id);
                if (row != null)
                {
                    // Every entry's id and name are read from the one matched row, so the project
                    // and its child both come from the same line of projectNamesTable.
                    switch (editedLineData?.PlanProjectType)
                    {
                        case PlanProjectType.Project:
                            result.Add(
                                new ManagedFormData
                                {
                                    Id = row["PRJ_ID"].ToInt32(0),
                                    Name = row["PRJ_Name"].ToString(),
                                    PlanProjectType = PlanProjectType.Project
                                }
                            );
                            break;
                        case PlanProjectType.Drawing:
                            result.Add(
                                new ManagedFormData
                                {
                                    Id = row["PRJ_ID"].ToInt32(0),
                                    Name = row["PRJ_Name"].ToString(),
                                    PlanProjectType = PlanProjectType.Project
                                }
                            );
                            result.Add(
                                new ManagedFormData
                                {
                                    Id = row["PDR_ID"].ToInt32(0),
                                    Name = row["PDR_Name"].ToString(),
                                    PlanProjectType = PlanProjectType.Drawing
                                }
                            );
                            break;
                        case PlanProjectType.Phase:
                            result.Add(
                                new ManagedFormData
                                {
                                    Id = row["PRJ_ID"].ToInt32(0),
                                    Name = row["PRJ_Name"].ToString(),
                                    PlanProjectType = PlanProjectType.Project
                                }
                            );
                            result.Add(
                                new ManagedFormData
                                {
                                    Id = row["PPH_ID"].ToInt32(0),
                                    Name = row["PPH_Name"].ToString(),
                                    PlanProjectType = PlanProjectType.Phase
                                }
                            );
                            break;
                        // Job shares this branch with the default case, which matches the JOB_ID
                        // fallback used when the id column was chosen.
                        case PlanProjectType.Job:
                        default:
                            result.Add(
                                new ManagedFormData
                                {
                                    Id = row["PRJ_ID"].ToInt32(0),
                                    Name = row["PRJ_Name"].ToString(),
                                    PlanProjectType = PlanProjectType.Project
                                }
                            );
                            result.Add(
                                new ManagedFormData
                                {
                                    Id = row["JOB_ID"].ToInt32(0),
                                    Name = row["JOB_Name"].ToString(),
                                    PlanProjectType = PlanProjectType.Job
                                }
                            );
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets _currentCellColor to the grid header's normal background start colour darkened by
        /// 15 percent on each RGB channel.
        /// </summary>
        private void setChangeColorRatio()
        {
            var color = ValvoNia.UI.Variables.ColorTable.DataGridView.ColumnHeaderNormalBackground.Start;
            int percentage = 15;
            int middleR;
            int middleG;
            int middleB;
            // Integer arithmetic truncates the reduction; for example, R = 200 loses 200 * 15 /
            // 100 = 30 and becomes 170, and R = 7 loses 105 / 100 = 1 and becomes 6.
            middleR = Math.Max(0, color.R - (color.R * percentage / 100));
            middleG = Math.Max(0, color.G - (color.G * percentage / 100));
            middleB = Math.Max(0, color.B - (color.B * percentage / 100));
            // The alpha of the header colour is kept as it is, so only the brightness changes.
            _currentCellColor = Color.FromArgb(color.A, middleR, middleG, middleB);
        }
    }
}
