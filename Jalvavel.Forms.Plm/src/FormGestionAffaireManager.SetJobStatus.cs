/*
 * Changes statuses across jobs, drawings and projects, and picks what the status panel shows and
 * which rights apply. Job status changes happen only under a fresh lock on the selected job ids,
 * and any lock from an earlier call is released first. Drawing and project status changes pass
 * both ways: project changes push to their drawings, and a drawing change is pushed up to each
 * distinct project it belongs to. Each loaded table is registered with SpDatabase before its rows
 * are edited.
 */
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Job;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartGraphics;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Plan;
using ElnoRa;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Ship;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Processes.Plm;
using NormeLin.Base.Lock;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>,
        IPartActionContext, IAssemblyActionContext
    {

        #region === Méthodes privées

        #region --- Méthodes pour toutes les grilles, louts, puit 

        /// <summary>
        /// Holds at most one lock at a time: the previous one is deleted before a new one is
        /// requested. If Add fails, the field is cleared and no row's status is touched.
        /// </summary>
        private void SetJobStatus(List<Job_Row> Rows, int processUnitStatus_Id)
        {
            if (jobStatusLock != null)
            {
                jobStatusLock.Delete();
                jobStatusLock = null;
            }
            jobStatusLock = new LockRequete("SJS",
                Rows.Select(dwgRow => dwgRow.JOB_ID.ToInt32(0)), Name);
            if (jobStatusLock.Add())
            {
                foreach (Job_Row profileRow in Rows) { profileRow.JOB_STATUS = processUnitStatus_Id;}
            }
            else { jobStatusLock = null; }
        }

        /// <summary>
        /// Deleted projects are skipped. For each other project, its drawings are reloaded into the
        /// shared drawingTable field, which each iteration overwrites, and are given that project's
        /// category label and value.
        /// </summary>
        private void UpdateDrawingsStatusFromProjects(List<Project_Row> projects)
        {
            foreach (Project_Row projectRow in projects)
            {
                if (projectRow.IsDelete) continue;

                drawingTable = Drawing_Factory.GetByProjectId(Convert.ToInt32(projectRow.COM_ID));
                SpDatabase.Add(drawingTable);
                List<Drawing_Row> drawingsToChange = GetDrawingsStatusToChangeFromProjectStatus(projectRow, drawingTable);
                ChangeDrawingStatus(drawingsToChange, projectRow.COM_CAT_LIB.ToString(), projectRow.COM_CATint);
            }
        }

        /// <summary>
        /// Only the first selected drawing is checked and used as the source category, even when
        /// rows come from several projects. With an empty list it returns early and
        /// selectedProjects keeps its previous contents.
        /// </summary>
        private void SetDrawingStatus(List<Drawing_Row> selectedProcessUnitRows)
        {
            Drawing_Row drawingRow = selectedProcessUnitRows.FirstOrDefault();
            if (drawingRow == null) return;

            // Reset on each call with rows, so it lists only projects changed by this call.
            selectedProjects = new List<Project_Row>();
            IEnumerable<int> comIds = selectedProcessUnitRows
                .Select(x => x.COM_ID.ToInt32(0))
                .Distinct();

            foreach (int comId in comIds)
            {
                projectTable = Project_Factory.GetById(comId) ;
                SpDatabase.Add(projectTable);
                Project_Row selectedProjectRow = projectTable.FirstOrDefault();

                int? projectStatus = selectedProjectRow.COM_CATint.ToInt32(0);
                
                if (CanDrawingStatusChangeProjectStatus(drawingRow, projectStatus))
                {
                    selectedProjects.Add(projectTable.First());
                    ChangeStatusProject(new List<Project_Row>() { projectTable.First() }, drawingRow.DWG_CAT_LIB.ToString(), drawingRow.DWG_CATint);                                  
                }
            }
        }

        #endregion



        #region --- Méthodes pour le panel Status 


        /// <summary>
        /// Returns an empty Element unless saving is disabled. On the phase tab it returns the job
        /// view element. On the contract tab it returns the project element only when the current
        /// project's phase flag reads "True".
        /// </summary>
        private Element UpPanelRightStatus()
        {
            Element status_Element = new Element();

            if (Form.tsBtnSave.Enabled == false)
            {
                if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem) { status_Element = jobViewElement;}
                else
                {
                    if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
                    {
                        if (currentProject != null && currentProject != null)
                        {
                            if (currentProject.COM_BOO_PHASE.ToString() == "True") { status_Element = projectElement; }
                        }
                    }
                }
            }
            return status_Element;
        }

        /// <summary>
        /// Each right is granted when either function grants it, and a null function grants
        /// nothing. Because &amp;&amp; binds tighter than ||, each line reads as (composer grants)
        /// or (project grants).
        /// </summary>
        private Function GetFunctionStatus()
        {
            Function functionRight = new Function();
            functionRight.bModification = projectComposerFunction != null && projectComposerFunction.bModification || projectFunction != null && projectFunction.bModification;
            functionRight.bDelete = projectComposerFunction != null && projectComposerFunction.bDelete || projectFunction != null && projectFunction.bDelete;
            functionRight.bCreation = projectComposerFunction != null && projectComposerFunction.bCreation || projectFunction != null && projectFunction.bCreation;
            return functionRight;
        }


        #endregion

        #endregion

    }
}
