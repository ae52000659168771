/*
 * Runs a simulation export, drives a feedback-details dialog off the production Gantt chart,
 * highlights parts in the tooling tree from a search box, and sets which project-level grid
 * columns are shown. SimulWorker passes SimulArgs into a FormProcess, then uses the SimulResult it
 * returns to run a link export and save the database, in that order. Double-clicking a project
 * appointment opens a details dialog over the ordered appointments; the dialog calls back to get
 * detail rows and to move the Gantt selection. In the search box, Enter clears earlier highlights
 * and then marks the matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Schedule.Model;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan.Schedule;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Plan;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
    {
        #region SimulWorker
        /// <summary>
        /// Carries the CpyId and MefId given to SimulWorker; both are set once in the constructor
        /// and cannot be changed from outside.
        /// </summary>
        public class SimulArgs
        {
            public int CpyId { get; private set; }
            public int MefId { get; private set; }

            public SimulArgs(int cpyId, int mefId)
            {
                this.CpyId = cpyId;
                this.MefId = mefId;
            }
        }
        public partial class SimulResult
        {
            /// <summary>
            /// SimulWorker reads all three values after the worker returns: LnkId picks the link,
            /// Params feeds its export, and DataBase is saved last.
            /// </summary>
            public SP_Database DataBase { get; private set; }
            public int LnkId { get; private set; }
            public FabJobSimulationExportParameters Params { get; private set; }

        }
        /// <summary>
        /// Opens a FormProcess with a SimulParamsBuilder and disposes it when done, even if the
        /// export or save throws.
        /// </summary>
        private static void SimulWorker(int cpyId, int mefId)
        {
            using (FormProcess form = new FormProcess(new SimulParamsBuilder(), false, true, false, false))
            {
                // The returned object is used at once, so this call must hand back the finished
                // result; anything other than a SimulResult fails the cast.
                SimulResult simulResult = (SimulResult)form.RunWorkerAsync(new SimulArgs(cpyId, mefId));
                new LinkManager(Link_Factory.GetById(simulResult.LnkId).GetFirst()).RunExport(simulResult.Params);
                // Reached only if RunExport returns without throwing, so the database is never
                // saved after a failed export.
                simulResult.DataBase.Save();
            }
        }
        #endregion
        #region Event handlers
        private void ProdGantt_ItemMouseDoubleClick(object sender, ItemEventArgs args)
        {
            // Only appointments tagged with a ProjectAppointment open the dialog; other Gantt
            // items are ignored.
            if (args?.Appointment?.Appointment?.Tag != null && args?.Appointment?.Appointment.Tag is ProjectAppointment)
            {
                // The dialog pages through this ordered list, and Position starts it on the
                // clicked appointment.
                List<Appointment> appointments = AnalysisHelper.GetOrderedAppointments(Form.formFeebbackProdGantt.scheduleDotNetBar.CalendarModel);
                using (FormAppointmentDetailsManager mgr = new FormAppointmentDetailsManager(new System.Windows.Forms.BindingSource()
                {
                    DataSource = appointments,
                    Position = appointments.IndexOf(args.Appointment.Appointment)
                }))
                {
                    mgr.CurrentAppointmentChanged += ProdGantt_ItemMouseDoubleClick_AppointmentChanged;
                    mgr.LoadDetailsRequired += Ganttchart_Detail_LoadRequired;
                    // Both handlers are attached before Load and ShowDialog, so they are in place
                    // for anything the dialog raises while loading or while open.
                    mgr.Load(); 
                    mgr.ShowDialog();
                    mgr.CurrentAppointmentChanged -= ProdGantt_ItemMouseDoubleClick_AppointmentChanged;
                }
            }
        }

        /// <summary>
        /// Returns null when the dialog has no ProjectAppt or the query yields no rows; otherwise
        /// one node per feedback row. If a row throws, the error is shown and the nodes built so
        /// far are still returned.
        /// </summary>
        private List<Node> Ganttchart_Detail_LoadRequired(object sender, EventArgs e)
        {
            List<Node> nodes = null;
            FormAppointmentDetailsManager mgr = (FormAppointmentDetailsManager)sender;
            if (mgr.ProjectAppt != null)
            {
                ProjectAppointment pt = mgr.ProjectAppt;
                try
                {
                    // Feedback is filtered by the appointment's level, item and workstation and by
                    // its start and end times.
                    DataTable dtFeedback = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetDetailsForProjectWSPlan(pt.Level, pt.ItemId, pt.WsId, pt.StartTime, pt.EndTime);
                    if (dtFeedback != null && dtFeedback.Rows.Count > 0)
                    {
                        nodes = new List<Node>();
                        foreach (DataRow dr in dtFeedback.Rows)
                        {
                            dr["FbkId"].ToInt32();
                            string color = dr["Color"].ToString();
                            string wsName = dr["WsName"].ToString();
                            DateTime startTime = dr["StartTime"].ToDateTime(true);
                            DateTime endTime = dr["EndTime"].ToDateTime(true);
                            double workTime = dr["WorkTime"].ToDouble();
                            string itemName = dr["ItemName"].ToString();
                            string levelDesignation = dr["LevelDesignation"].ToString();
                            string levelName = dr["LevelName"].ToString();


                            Node node = new Node();
                            // The node text holds the start time, and the first cell, despite its
                            // name, holds the end time.
                            node.Text = startTime.ToString();
                            Cell cellStartTime = new Cell(endTime.ToString());
                            // The empty cells are named so they can be found by name later; the
                            // raw color string goes into a separate cell named "Color".
                            Cell cellColor = new Cell(string.Empty);
                            cellColor.Name = Logic.CommonFieldNamesPlm.FbkCsl.Color;
                            Cell cellWsName = new Cell(wsName);
                            Cell cellChronoWorkTime = new Cell(string.Empty);
                            cellChronoWorkTime.Name = Logic.CommonFieldNamesPlm.FbkFbk.ChronoWorktime;
                            // WorkTime is read as seconds, so 5400 becomes a TimeSpan of 1 hour 30
                            // minutes before formatting.
                            Cell cellWorkTime = new Cell(ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(workTime)));
                            Cell cellItemName = new Cell(itemName);
                            Cell cellLevelDesignation = new Cell(levelDesignation);
                            Cell cellLevelName = new Cell(levelName);
                            Cell cellColorValue = new Cell(color);
                            cellColorValue.Name = "Color";

                            // The order of adding sets each cell's column position, so reordering
                            // these lines shifts every column after it.
                            node.Cells.Add(cellStartTime);
                            node.Cells.Add(cellColor);
                            node.Cells.Add(cellWsName);
                            node.Cells.Add(cellChronoWorkTime);
                            node.Cells.Add(cellWorkTime);
                            node.Cells.Add(cellItemName);
                            node.Cells.Add(cellLevelDesignation);
                            node.Cells.Add(cellLevelName);
                            node.Cells.Add(cellColorValue);

                            nodes.Add(node);

                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc);
                }
            }
            return nodes;
        }

        /// <summary>
        /// Moves the Gantt chart to the appointment now shown in the dialog. It matches only on
        /// WsId, so it takes the first appointment for that workstation, which may be a different
        /// item.
        /// </summary>
        private void ProdGantt_ItemMouseDoubleClick_AppointmentChanged(object sender, EventArgs e)
        {
            FormAppointmentDetailsManager mgr = (FormAppointmentDetailsManager)sender;
            if (mgr.ProjectAppt != null)
            {
                Appointment appt =
                    Form.formFeebbackProdGantt.scheduleDotNetBar.CalendarModel.Appointments.FirstOrDefault(
                        appointment => appointment.OwnerKey == ((ProjectAppointment)mgr.ProjectAppt).WsId.ToString());
                if (appt != null)
                {
                    // ToList takes a snapshot of the selected appointments before any of them is
                    // deselected.
                    foreach (Appointment selected in Form.formFeebbackProdGantt.scheduleDotNetBar.CalendarModel.Appointments.Where(item => item.IsSelected)
                        .ToList())
                    {
                        selected.IsSelected = false;
                    }
                    Form.formFeebbackProdGantt.scheduleDotNetBar.ScheduleCalendarView.SelectedOwner = appt.OwnerKey;
                    Form.formFeebbackProdGantt.scheduleDotNetBar.ScheduleCalendarView.ShowDate(appt.StartTime);
                    // ShowDate and EnsureVisible bring the target into view before it is marked
                    // selected.
                    Form.formFeebbackProdGantt.scheduleDotNetBar.ScheduleCalendarView.EnsureVisible(appt);
                    appt.IsSelected = true;
                }

            }
        }
        /// <summary>
        /// Clearing the box removes the highlights at once; non-empty text searches only when Enter
        /// is pressed.
        /// </summary>
        private void SearchPlanningTextBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Form.tbPartSearch.Text))
            {
                ReloadNode();
            }


        }

        private void SearchPlanningTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Letters, digits, ';', '.' and Backspace reach the box; Enter runs the search; every
            // other key is swallowed.
            if (Char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == ';' || (e.KeyChar == '.' || e.KeyChar == (char)System.Windows.Forms.Keys.Back))
                return;
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Enter)
            {
                ReloadNode();
                SearchNode();
                // Marking Enter as handled stops it from being typed into the box.
                e.Handled = true;
            }
            else
                e.Handled = true;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Only top-level nodes are reset; child nodes keep any style they already have.
        /// </summary>
        private void ReloadNode()
        {
            if (Form.tvPartToolingMonitor.Nodes.Count > 0)
            {
                Form.tvPartToolingMonitor.BeginUpdate();
                foreach (Node node in Form.tvPartToolingMonitor.Nodes)
                    node.Style = null;
                Form.tvPartToolingMonitor.EndUpdate();
            }
        }

        private void SearchNode()
        {
            if (!string.IsNullOrWhiteSpace(Form.tbPartSearch.Text) && Form.tvPartToolingMonitor.Nodes.Count > 0)
            {
                // For example "A1;;B2" splits into "A1", "", "B2", and the blank entry is dropped.
                // Kept entries are not trimmed, so " A1" matches only a node whose text is exactly
                // " A1".
                string[] stringList = Form.tbPartSearch.Text.Split(';');
                var strList = stringList.Where(str => !string.IsNullOrWhiteSpace(str.ToStringValue())).Select(str => str).ToList();

                if (strList.Count > 0)
                {
                    Node selectedNode = null;
                    foreach (var partName in strList)
                    {
                        // Matching is exact and case-sensitive against top-level node text only.
                        Node[] nodes = Form.tvPartToolingMonitor.Nodes.OfType<Node>().Where(node => node.Text == partName).ToArray();
                        if (nodes.Length == 0) continue;
                        // The tree is frozen only for terms that have matches, and each freeze is
                        // paired with EndUpdate below.
                        Form.tvPartToolingMonitor.BeginUpdate();
                        foreach (var node in nodes)
                        {
                            node.Style = new ElementStyle();
                            node.Style.BackColor = System.Drawing.Color.Yellow;
                            selectedNode = node;
                        }
                        Form.tvPartToolingMonitor.EndUpdate();
                    }
                    // selectedNode ends up as the last match of the last term that matched, so
                    // only that node is scrolled into view.
                    if (selectedNode != null)
                        selectedNode.EnsureVisible();

                }
            }
        }

        /// <summary>
        /// Dock tab display is set before input permissions are applied.
        /// </summary>
        private  void InitPermissions()
        {
            AlwaysDisplayDockTabOnFillDockSite(false);
            SetInputsPermission();
        }

      
        private void CheckVisibleColumnPartProject()
        {
            // The project-level column is shown only when _analysisFilterObj.IsMultiple() is true or
            // _analysisFilterObj.LevelIsContractOrFabjob() is true; the same rule is applied to the part,
            // assembly and operation grids.
            bool bVisiblePerm = _analysisFilterObj.IsMultiple() || _analysisFilterObj.LevelIsContractOrFabjob();            
            // PRT_CODE is the project column in the parts grid.
            Form.dgvParts.Columns["PRT_CODE"].Visible =bVisiblePerm;
        }

        private void CheckVisibleColumnAssemblyProject()
        {
                        bool bVisiblePerm = _analysisFilterObj.IsMultiple() || _analysisFilterObj.LevelIsContractOrFabjob();            
            // ASS_RIMLEVEL is the column controlled in the assemblies grid.
            Form.dgvAssemblies.Columns["ASS_RIMLEVEL"].Visible =bVisiblePerm;
        }
        private void CheckVisibleColumnOperationProject()
        {
                        bool bVisiblePerm = _analysisFilterObj.IsMultiple() || _analysisFilterObj.LevelIsContractOrFabjob(); 
            // OPE_RIMLEVEL is the column controlled in the operations grid.
            Form.dgvOperations.Columns["OPE_RIMLEVEL"].Visible =bVisiblePerm;
            
        }
        private void LoadProject()
        {
            LoadTable();
        }
        #endregion
    }
}
