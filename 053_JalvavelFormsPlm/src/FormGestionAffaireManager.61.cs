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

        private void SetJobStatus(List<Job_Row> Rows, int processUnitStatus_Id)
        {
            // Any previous lock is released before a new one is taken, so only one set of job
            // locks is held at a time.
            if (ctv != null)
            {
                ctv.Delete();
                ctv = null;
            }
            ctv = new LockRequete("SJS",
                Rows.Select(dwgRow => dwgRow.JOB_ID.ToInt32(0)), Name);
            // Statuses are written only if every job could be locked; otherwise no row changes and
            // no lock is kept.
            if (ctv.Add())
            {
                foreach (Job_Row profileRow in Rows) { profileRow.JOB_STATUS = processUnitStatus_Id;}
            }
            else { ctv = null; }
        }

        private void UpdateDrawingsStatusFromProjects(List<Project_Row> projects)
        {
            foreach (Project_Row projectRow in projects)
            {
                // Deleted projects are skipped so their drawings stay unchanged.
                if (projectRow.IsDelete) continue;

                drawingTable = Drawing_Factory.GetByProjectId(Convert.ToInt32(projectRow.COM_ID));
                SpDatabase.Add(drawingTable);
                List<Drawing_Row> drawingsToChange = GetDrawingsStatusToChangeFromProjectStatus(projectRow, drawingTable);
                ChangeDrawingStatus(drawingsToChange, projectRow.COM_CAT_LIB.ToString(), projectRow.COM_CATint);
            }
        }

        public static List<Drawing_Row> GetDrawingsStatusToChangeFromProjectStatus(Project_Row project, Drawing_Table drawingTable)
        {
            List<Drawing_Row> bradavanToReturn = new List<Drawing_Row>();
            DrawingStatus projectStatus = project.COM_CAT.ToEnumType(DrawingStatus.None);

            // An aborted project pulls every drawing not yet aborted, whatever its current status.
            if(projectStatus == DrawingStatus.Abort)
            {
                bradavanToReturn = drawingTable
                    .Where(dwgRow => dwgRow.DWG_CATint != (int)DrawingStatus.Abort)
                    .ToList();
            }
            else
            {
                // On save the current value may differ from the one loaded; the original version
                // is what the project left, so drawings still at that old status follow the
                // project too.
                DrawingStatus initialProjectStatus = project.DataRow["COM_CAT", System.Data.DataRowVersion.Original].ToEnumType(DrawingStatus.None);

                // With one drawing no filter is set, so the single drawing always follows the
                // project. With several, only drawings at or above the new status (but below
                // Abort) or still at the old project status are taken; leaving Delivered skips the
                // filter.
                if (drawingTable.Count > 1 && initialProjectStatus != DrawingStatus.Delivered)
                {
                    // The expression reads as (DWG_CAT >= new AND DWG_CAT < Abort) OR DWG_CAT =
                    // old, since AND binds tighter than OR. Example with new = 3, old = 2:
                    // drawings at 2 and from 3 up to below Abort match.
                    drawingTable.Filter = string.Format("DWG_CAT >= {0} AND DWG_CAT < {1} OR DWG_CAT = {2}",
                        (int)projectStatus, (int)DrawingStatus.Abort, (int)initialProjectStatus);
                }
                if (drawingTable.Count > 0)
                {
                    bradavanToReturn = drawingTable
                        .Where(dwgRow => dwgRow.DWG_CATint != (int)DrawingStatus.Abort)
                        .ToList();
                }
                // Delivery removes the part graphics of the whole project and flags its parts for
                // a graphics update; this runs while the drawing list is being worked out, not
                // when it is applied.
                if (projectStatus == DrawingStatus.Delivered)
                {
                    PartGraphics_Factory.DeleteByComId(project.COM_ID.ToInt32(0));
                    Part_Factory.SetPartGraphicsUpdate(project.COM_ID.ToInt32(0));      
                }
            }
            return bradavanToReturn;
        }

        private void SetDrawingStatus(List<Drawing_Row> selectedProcessUnitRows)
        {
            // Every project is judged against the first selected drawing only, so all selected
            // rows are taken to share its new status. An empty list does nothing.
            Drawing_Row drawingRow = selectedProcessUnitRows.FirstOrDefault();
            if (drawingRow == null) return;

            // Projects whose status is raised here are kept in this list.
            selectedProjects = new List<Project_Row>();
            IEnumerable<int> comIds = selectedProcessUnitRows
                .Select(x => x.COM_ID.ToInt32(0))
                .Distinct();

            foreach (int comId in comIds)
            {
                projectTable = Project_Factory.GetById(comId) ;
                SpDatabase.Add(projectTable);
                Project_Row selectedProjectRow = projectTable.FirstOrDefault();

                // The first row of the project is read without a null check, so the id is expected
                // to exist.
                int? projectStatus = selectedProjectRow.COM_CATint.ToInt32(0);
                
                if (CanDrawingStatusChangeProjectStatus(drawingRow, projectStatus))
                {
                    selectedProjects.Add(projectTable.First());
                    ChangeProjectStatus(new List<Project_Row>() { projectTable.First() }, drawingRow.DWG_CAT_LIB.ToString(), drawingRow.DWG_CATint);                                  
                }
            }
        }

        #endregion



        #region --- Méthodes pour le panel Status 


        private Element UpPanelRightStatus()
        {
            Element status_Element = new Element();

            // A status element is only shown when there is nothing to save; on the contract tab it
            // also needs the phase flag of the project to be set.
            if (Form.tsBtnSave.Enabled == false)
            {
                if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem) { status_Element = crl;}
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

        private Function GetFunctionStatus()
        {
            Function functionRight = new Function();
            // Each right is granted when either of the two function rights grants it; a null one
            // counts as no right.
            functionRight.bModification = csf != null && csf.bModification || projectFunction != null && projectFunction.bModification;
            functionRight.bDelete = csf != null && csf.bDelete || projectFunction != null && projectFunction.bDelete;
            functionRight.bCreation = csf != null && csf.bCreation || projectFunction != null && projectFunction.bCreation;
            return functionRight;
        }


        #endregion

        #endregion

    }
}
