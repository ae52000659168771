/*
 * Drives a dialog that edits a project scheduling filter. On load it fills a checkable project
 * list from the project table and sets the date pickers and the scheduled checkbox from the
 * filter. Apply writes the checked project IDs and the control values back into that same filter
 * object, then closes with OK. The filter is the caller's own instance, so Quit (Abort) and RAZ
 * leave it as it was. A null date is shown as DateTime.MinValue in the pickers and turned back
 * into null on Apply.
 */
using System.Linq;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Reflection;
using DevComponents.DotNetBar.Layout;
using DevComponents.DotNetBar.Rendering;
using NormeLin.Base.Project;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public class FormConfigureProjectSchedulingFilterManager : FormManager<Forms.Plm.ProjectScheduling.FormConfigureProjectSchedulingFilter>
    {
        /// <summary>
        /// Gets/Sets the filter
        /// </summary>
        internal ProjectSchedulingFilter ProjectSchedulingFilter { get; set; }

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectTable"></param>
        /// <param name="projectSchedulingFilter"></param>
        internal FormConfigureProjectSchedulingFilterManager(NormeLin.Base.Project.Project_Table projectTable, ProjectSchedulingFilter projectSchedulingFilter)
        {
            // Only the references are kept here. The table is read when the form loads, so it must
            // still hold the projects at that point.
            _projectTable = projectTable;
            ProjectSchedulingFilter = projectSchedulingFilter;

            // traduction
            Form.Text = Traduction.TradWord(Form.Text);
        }

        private NormeLin.Base.Project.Project_Table _projectTable;



        #endregion

        #region Events

        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents. New handlers must be
        /// added to both, or a handler can fire after unwiring or twice after rewiring.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.Load += _Form_Load;
            Form.btnQuit.Click += btnQuit_Click;
            Form.btnApply.Click += btnApply_Click;
            Form.btnRAZ.Click += btnRAZ_Click;
            Form.btnAllProject.Click += btnAllListProject_Click;
            Form.btnNoProject.Click += btnNoListProject_Click;
            Form.btnReverseProject.Click += btnReverseListProject_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.Load -= _Form_Load;
            Form.btnQuit.Click -= btnQuit_Click;
            Form.btnApply.Click -= btnApply_Click;
            Form.btnRAZ.Click -= btnRAZ_Click;
            Form.btnAllProject.Click -= btnAllListProject_Click;
            Form.btnNoProject.Click -= btnNoListProject_Click;
            Form.btnReverseProject.Click -= btnReverseListProject_Click;
        }

        #endregion

        #region Function

        #region Event Form

        private void _Form_Load(object a, EventArgs b)
        {
            Init_Filter();
        }

        private void btnQuit_Click(object a, EventArgs b)
        {
            // Setting DialogResult on a modal form closes it. The filter is not touched, so the
            // caller keeps its previous values.
            Form.DialogResult = DialogResult.Abort;
        }

        private void btnApply_Click(object a, EventArgs b)
        {
            // Reset runs first so that projects unchecked since load are dropped, and the list is
            // rebuilt from the checked items only. Subitem 1 holds the project ID as text, the
            // same column Init_Filter reads.
            ProjectSchedulingFilter.Reset();
            foreach (ListViewItem item in Form.lstvProject.CheckedItems)

            {
                ProjectSchedulingFilter
                    .ProjectList.Add(item.SubItems[1].Text.ToInt32(0));
            }

            ProjectSchedulingFilter.Scheduled = Form.cbScheduled.Checked;
            // DateTime.MinValue is the picker value that Init_Filter and RAZ use for a missing
            // date, so it maps back to null here.
            ProjectSchedulingFilter.StarDate = Form.dpStartDate.Value != DateTime.MinValue ? Form.dpStartDate.Value : (DateTime?)null;
            ProjectSchedulingFilter.EndDate = Form.dpEndDate.Value != DateTime.MinValue ? Form.dpEndDate.Value : (DateTime?)null;

            // OK signals that ProjectSchedulingFilter now holds the new selection.
            Form.DialogResult = DialogResult.OK;
        }

        private void btnRAZ_Click(object a, EventArgs b)
        {
            // The filter is snapshotted, with a copy of the project list, because Reset is used
            // here only to get default values for the controls.
            var previousProjects = ProjectSchedulingFilter.ProjectList.ToList();
            var previousStarDate = ProjectSchedulingFilter.StarDate;
            var previousEndDate = ProjectSchedulingFilter.EndDate;
            var previousScheduled = ProjectSchedulingFilter.Scheduled;
            ProjectSchedulingFilter.Reset();
            // Unchecks every project, whatever Reset leaves in the filter's list.
            btnNoListProject_Click(a, b);
            Form.dpStartDate.Value = ProjectSchedulingFilter.StarDate.HasValue ? ProjectSchedulingFilter.StarDate.Value : DateTime.MinValue;
            Form.dpEndDate.Value = ProjectSchedulingFilter.EndDate.HasValue ? ProjectSchedulingFilter.EndDate.Value : DateTime.MinValue;
            Form.cbScheduled.Checked = ProjectSchedulingFilter.Scheduled;

            // The shared filter keeps its previous values until Apply is clicked.
            foreach (var projectId in previousProjects)
            {
                // The old values are put back after the controls are set. The dialog then shows
                // the defaults while the caller's filter stays unchanged unless Apply is clicked.
                ProjectSchedulingFilter.ProjectList.Add(projectId);
            }
            ProjectSchedulingFilter.StarDate = previousStarDate;
            ProjectSchedulingFilter.EndDate = previousEndDate;
            ProjectSchedulingFilter.Scheduled = previousScheduled;
        }
        private  void Init_Filter()
        {
            // Names and IDs are taken as strings. Ordering the tuples compares Label first and
            // uses ID only to break ties, so (Alpha, "12") sorts before (Alpha, "3") because the
            // IDs compare as text.
            var projects = _projectTable.Select(p => (Label: p.COM_NAM.ToString(), ID: p.COM_ID.ToString())).ToList();

            foreach (var item in projects.OrderBy(x => x).Select(project => new ListViewItem(new[] { project.Label, project.ID })))
            {
                // A project starts checked when its parsed ID is in the filter. Applying without
                // changes therefore reproduces the same project list.
                if (ProjectSchedulingFilter.ProjectList.Contains(item.SubItems[1].Text.ToInt32(0)))
                {
                    item.Checked = true;
                }
                Form.lstvProject.Items.Add(item);
            }

            // A null date is shown as DateTime.MinValue, which Apply converts back to null.
            Form.dpStartDate.Value = ProjectSchedulingFilter.StarDate.HasValue ? ProjectSchedulingFilter.StarDate.Value : DateTime.MinValue;
            Form.dpEndDate.Value = ProjectSchedulingFilter.EndDate.HasValue ? ProjectSchedulingFilter.EndDate.Value : DateTime.MinValue;
            Form.cbScheduled.Checked = ProjectSchedulingFilter.Scheduled;
        }
        /// <summary>
        /// Builds one list of distinct (Label, ID) pairs per Mapping row, reading the values from
        /// each item by reflection. Row i names three properties: a text property, a key property
        /// and an optional prefix property. The dictionary is keyed by the key property's name.
        /// Example: row {Name, Code, Project} with Name=Pump, Code=P1 and Project=Alpha adds (Alpha
        /// - P1, Pump) under "Code".
        /// </summary>
        private Dictionary<string, List<(string Label, string ID)>> Init_Filter<T>(IEnumerable<T> itemsGroup, string[,] Mapping)
        {
            var dicProject = new Dictionary<string, List<(string Label, string ID)>>();
            for (int i = 0; i < Mapping.GetLength(0); i++)
            {
                // Every key gets its list before any item is read, so the later lookups always
                // find an entry. Rows that share a key name end up sharing one list.
                dicProject[Mapping[i, 1]] = new List<(string Label, string ID)>();
            }

            foreach (var projetGroup in itemsGroup)
            {
                for (int i = 0; i < Mapping.GetLength(0); i++)
                {
                    var fieldName = Mapping[i, 0];

                    string colText = default, colSec = default;
                    PropertyInfo propCol;
                    

                    // Colonne Text
                    propCol = typeof(T).GetProperty(fieldName);

                    colText = string.Empty;

                    if (propCol != null)
                    {
                        colText = propCol.GetValue(projetGroup)?.ToString() ?? string.Empty;
                    }

                    var fieldNameSec = Mapping[i, 1];
                 
                    // Colonne 2
                    propCol = typeof(T).GetProperty(fieldNameSec);
                    colSec = string.Empty;
                    if (propCol != null)
                    {
                        colSec = propCol.GetValue(projetGroup)?.ToString() ?? string.Empty;
                    }
                    // Items whose text and key values are both empty add nothing for this row.
                    if (!string.IsNullOrEmpty(colText + colSec))
                    {
                        var fieldNameRef = Mapping[i, 2];

                        if (!string.IsNullOrEmpty(fieldNameRef))
                        {
                            // Colonne Projet
                            propCol = typeof(T).GetProperty(fieldNameRef);
                            string projtName = string.Empty;

                            if (propCol != null)
                            {
                                projtName = propCol.GetValue(projetGroup)?.ToString() ?? string.Empty;
                            }

                            if (!string.IsNullOrEmpty(projtName))
                            {
                                // The prefix is applied only when the prefix property exists on T
                                // and has a non-empty value.
                                colSec = projtName + " - " + colSec;

                            }
                        
                        }
                        // Label receives the key value (with any prefix) and ID receives the text
                        // value.
                        var projectToAdd = (colSec, colText);
                        // Pairs without a key value are dropped. Value-tuple equality removes
                        // exact duplicates coming from different items.
                        if (!string.IsNullOrEmpty(colSec) && !dicProject[fieldNameSec].Contains(projectToAdd))
                        {


                             dicProject[fieldNameSec].Add(projectToAdd);

                        }
                        
                      
                      

                    }


                }



            }
            return dicProject;

        }
        #endregion

        #region lstvProject Event

        private void btnAllListProject_Click(object a, EventArgs b)
        {
            // Passing true checks every item despite the helper's name.
            UncheckAll(Form.lstvProject, true);
        }

        private void btnNoListProject_Click(object a, EventArgs b)
        {
            UncheckAll(Form.lstvProject, false);
        }

        private void btnReverseListProject_Click(object a, EventArgs b)
        {
            UncheckInverse(Form.lstvProject);
        }

        private void UncheckAll(ListView me, bool value)
        {
            foreach (ListViewItem _item in me.Items)
            {
                _item.Checked = value;
            }
        }

        private void UncheckInverse(ListView me)
        {
            foreach (ListViewItem _item in me.Items)
            {
                // Flips each item individually, so checked and unchecked items swap states.
                _item.Checked = !_item.Checked;
            }
        }

        #endregion

        #endregion
    }


}
