/*
 * Keeps a chain of grid selections in step: contract, project, phase, job and job detail. The row
 * handlers read an id and a display text from the selected grid row and hand them to a DoUpdate or
 * Select method, and a null row sends -1 and "" instead. Each DoUpdate method acts only when the
 * id differs from the one held in its view element. When it does, it stores the new id, refreshes
 * the info for that level, resets every lower level to -1 and clears the binding sources of the
 * lower grids. JobDet_LocalOnNumItemChanged moves the job-detail grid to the row with a given item
 * number, and JobDet_SelectionChanged then records that detail and switches column visibility
 * between the assembly and part layouts.
 */
#region Imports directives

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Part;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using ValvoNia.Cad;
using ValvoNia.UI.Cad;
using ValvoNia.Services.Cad;
using Jalvavel.Edition;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using NormeLin;
using NormeLin.Base.Project;
using Jalvavel.Processes.Plm;
using Jalvavel.Forms.Plm.Plan.TaskEditor;

#endregion

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Scans rows from the top and stops at the first row whose converted cell text equals
        /// EventNumItem, so with duplicate numbers only the first row is selected.
        /// </summary>
        private void JobDet_LocalOnNumItemChanged(int EventNumItem)
        {
            var actionRow = 0;

            // Find
            while (actionRow < Form.dgvPhaseJobDet.Rows.Count)
            {
                // Compares the displayed text (FormattedValue) after integer conversion, not the
                // raw cell value.
                if (ConversionFunctions.StringToInt(Form.dgvPhaseJobDet.Rows[actionRow].Cells[aps.aicm(298636)].FormattedValue.ToString()) == EventNumItem)
                {
                    // Setting CurrentCell moves the grid's current row, so CurrentRow on the
                    // following call is the matched row.
                    Form.dgvPhaseJobDet.CurrentCell = Form.dgvPhaseJobDet.Rows[actionRow].Cells[aps.aicm(298655)];

                    // Calls the handler directly with the new current row so the selected detail
                    // and the column layout follow the move.
                    JobDet_SelectionChanged(Form.dgvPhaseJobDet.CurrentRow);
                    return;
                }

                actionRow += 1;
            }
            // With no matching row, the first row is selected instead. An empty grid leaves the
            // selection and currentJobDet as they were.
            if (Form.dgvPhaseJobDet.Rows.Count > 0)
            {
                Form.dgvPhaseJobDet.CurrentCell = Form.dgvPhaseJobDet.Rows[0].Cells[aps.aicm(298655)];
                JobDet_SelectionChanged(Form.dgvPhaseJobDet.CurrentRow);
            }
        }
        /// <summary>
        /// A null row clears the contract to -1. A row whose id cell is null changes nothing at
        /// all. A null or DBNull name becomes "", so DoUpdateContract never receives a null name.
        /// </summary>
        private void UpdateContractByPhase(DataGridViewRow dataGridViewRow)
        {
            string Name;

            if (dataGridViewRow != null)
            {
                object idValue = dataGridViewRow.Cells[aps.aicm(298710)].Value; //contract id
                if (idValue != null)
                {
                    // The id goes through its text, e.g. a cell value 42 gives "42" and then 42.
                    // Text that is not an integer makes Convert.ToInt32 throw a FormatException.
                    int id = Convert.ToInt32(idValue.ToString());

                    var nameValue = dataGridViewRow.Cells[aps.aicm(298271)].Value;
                    if (nameValue != null)
                    {
                        // Data-bound cells hold DBNull rather than null for database nulls, so
                        // both cases are tested.
                        if(nameValue != DBNull.Value)
                        {
                            Name = nameValue.ToString();
                        }
                        else
                        {
                            Name = "";
                        }
                    }
                    else
                    {
                        Name = "";
                    }

                    // If this id equals the stored one, DoUpdateContract returns at once, so
                    // reselecting the same row does not clear the lower levels.
                    DoUpdateContract(id, Name);
                }
            }
            else
            {//Null
                DoUpdateContract(-1, "");
            }
        }
        /// <summary>
        /// Follows the same pattern as UpdateContractByPhase, passing this row's id and name to
        /// DoUpdateProject.
        /// </summary>
        private void UpdateProjectByContract(DataGridViewRow dataGridViewRow)
        {
            string projectName;

            if (dataGridViewRow != null)
            {
                object ContractID = dataGridViewRow.Cells[aps.aicm(298325)].Value;
                if (ContractID != null)
                {
                    int id = Convert.ToInt32(ContractID.ToString());

                    var nameValue = dataGridViewRow.Cells[aps.aicm(298406)].Value;
                    if (nameValue != null)
                    {
                        if(nameValue != DBNull.Value)
                        {
                            projectName = nameValue.ToString();
                        }
                        else
                        {
                            projectName = "";
                        }
                    }
                    else
                    {
                        projectName = "";
                    }

                    DoUpdateProject(id, projectName);
                }
            }
            else
            {
                //Null
                DoUpdateProject(-1, "");
            }
        }
        /// <summary>
        /// Follows the same pattern, passing this row's id and name to DoUpdatePhase.
        /// </summary>
        private void UpdatePhaseByProject(DataGridViewRow dataGridViewRow)
        {
            string Name;

            if (dataGridViewRow != null)
            {
                object idValue = dataGridViewRow.Cells[aps.aicm(298383)].Value;
                if (idValue != null)
                {
                    int id = Convert.ToInt32(idValue.ToString());

                    var nameValue = dataGridViewRow.Cells[aps.aicm(298482)].Value;
                    if (nameValue != null)
                    {
                        if(nameValue != DBNull.Value)
                        {
                            Name = nameValue.ToString();
                        }
                        else
                        {
                            Name = "";
                        }
                    }
                    else
                    {
                        Name = "";
                    }

                    DoUpdatePhase(id, Name);
                }
            }
            else
            {
                //Null
                DoUpdatePhase(-1, "");
            }
        }
        private void UpdateJobByPhase(DataGridViewRow dataGridViewRow)
        {
            int idJobStatus;
            string name;

            if (dataGridViewRow != null)
            {
                object idValue = dataGridViewRow.Cells[aps.aicm(298454)].Value;

                // The status comes from the bound Job_Row when there is one, otherwise -1. It is
                // read before the id check but is only passed on when the id cell is not null.
                idJobStatus = (dataGridViewRow.DataBoundItem is Job_Row job) ?
                    job.JOB_STATUS.ToInt32(-1) :
                    -1;

                if (idValue != null)
                {
                    int id = Convert.ToInt32(idValue.ToString());

                    object nameValue = dataGridViewRow.Cells[aps.aicm(298461)].Value;
                    // This single combined test has the same effect as the nested null and DBNull
                    // checks in the methods above.
                    if (nameValue != null && nameValue != DBNull.Value)
                    {
                        name = nameValue.ToString();
                    }
                    else
                    {
                        name = "";
                    }

                    SelectJob(id, name, idJobStatus);
                }
            }
            else
            {
                //Null
                SelectJob(-1, "", -1);
            }
        }
        //jobDetail --> JobDetRow
        private void JobDet_SelectionChanged(DataGridViewRow dataGridViewRow)
        {

            if (dataGridViewRow != null)
            {
                object idValue = dataGridViewRow.Cells[aps.aicm(298045)].Value; //JOB_ID
                if (idValue != null)
                {
                    // The label is built from the displayed text of three cells.
                    string pos = dataGridViewRow.Cells[aps.aicm(298012)].FormattedValue.ToString();

                    string post_item = dataGridViewRow.Cells[aps.aicm(298084)].FormattedValue.ToString();
                    string mark_number = dataGridViewRow.Cells[aps.aicm(298092)].FormattedValue.ToString();

                    // La clause IF est là pour réafficher le POSITION si il est saisi dans
                    // la colonne POST_ITEM et/ou MARKING uniquement.
                    string str;
                    // The label is chosen by which parts are present. With all three present it is
                    // pos, separator, post_item, separator, mark_number. With pos and post_item it
                    // is pos, separator, post_item. With only pos it is pos. Every other mix gives
                    // "", e.g. pos "3", post_item empty and mark "A" gives "".
                    if (!string.IsNullOrEmpty(pos)
                        && !string.IsNullOrEmpty(post_item)
                        && !string.IsNullOrEmpty(mark_number))
                    {
                        str = pos + aps.aicm(298100) + post_item + aps.aicm(298048) + mark_number;
                    }
                    else if (!string.IsNullOrEmpty(pos)
                        && !string.IsNullOrEmpty(post_item)
                        && string.IsNullOrEmpty(mark_number))
                    {
                        str = pos + aps.aicm(298048) + post_item;
                    }
                    else if (!string.IsNullOrEmpty(pos)
                        && string.IsNullOrEmpty(post_item)
                        && string.IsNullOrEmpty(mark_number))
                    {
                        str = pos;
                    }
                    else
                    {
                        str = "";
                    }

                    int idDwg = System.Convert.ToInt32(idValue.ToString());

                    SelectJobDet(idDwg, str);
                    // A row not bound to a JobDet_Row makes this cast throw. A null DataBoundItem
                    // leaves currentJobDet null and skips both layout branches.
                    currentJobDet = (JobDet_Row)dataGridViewRow.DataBoundItem;
                    if (currentJobDet != null)
                    {
                        // Assemblies get one column set shown and the child column hidden. A
                        // non-assembly has three columns hidden here, and the part branch below
                        // then sets its own layout.
                        if (currentJobDet.IsAssembly())
                        {
                            // On cache l'enfant
                            Form.dgvPhaseJobDet.Columns[aps.aicm(298075)].Visible = false;

                            Form.dgvPhaseJobDet.Columns[aps.aicm(298147)].Visible = true;
                            Form.dgvPhaseJobDet.Columns[aps.aicm(298155)].Visible = false;

                            Form.dgvPhaseJobDet.Columns[aps.aicm(298163)].Visible = true;
                            Form.dgvPhaseJobDet.Columns[aps.aicm(298171)].Visible = true;

                            Form.dgvPhaseJobDet.Columns[aps.aicm(298115)].Visible = true;
                            Form.dgvPhaseJobDet.Columns[aps.aicm(297220)].Visible = true;
                        }
                        else
                        {
                            Form.dgvPhaseJobDet.Columns[aps.aicm(297220)].Visible = false;
                            Form.dgvPhaseJobDet.Columns[aps.aicm(298115)].Visible = false;
                            Form.dgvPhaseJobDet.Columns[aps.aicm(298171)].Visible = false;
                        }
                    }

                    // For parts, the columns the assembly layout showed are hidden and the hidden
                    // ones shown. A detail that is neither an assembly nor a part keeps whatever
                    // visibility the other columns had before.
                    if (currentJobDet != null && currentJobDet.IsPart())
                    {
                        Form.dgvPhaseJobDet.Columns[aps.aicm(298075)].Visible = true;
                        Form.dgvPhaseJobDet.Columns[aps.aicm(298155)].Visible = true;
                        Form.dgvPhaseJobDet.Columns[aps.aicm(298163)].Visible = false;
                        Form.dgvPhaseJobDet.Columns[aps.aicm(298147)].Visible = false;
                        // The loading flag is set before RefreshWeight and is not reset in this
                        // method.
                        loading = true;
                        RefreshWeight();
                    }
                }
            }
            else
            {
                // Clearing currentJobDet keeps later code from acting on a detail that is no
                // longer selected.
                currentJobDet = null;
                SelectJobDet(-1, ""); //JOB_ID
            }
        }
        /// <summary>
        /// The guard on the stored id makes repeat calls with the same contract do nothing, so
        /// lower selections survive.
        /// </summary>
        private void DoUpdateContract(int contractId, string contractName)
        {
            if (phaseViewElement.ID != contractId)
            {
                phaseViewElement.Set(contractName, ProjectGuid.Null, contractId);

                if (contractId == -1)
                {
                    // on efface le contrat
                    //Efface les infos liees au contract
                    RetrieveSelectedPhaseElement(Level.Contract, null);
                }
                else
                {
                    // on affiche info du contrat
                    RetrieveSelectedPhaseElement(Level.Contract, contractName);
                }

                // If the stored project id is already -1, DoUpdateProject returns at once. For
                // that reason the phase, job and detail resets are also made here directly rather
                // than left to the cascade.
                DoUpdateProject(-1, "");
                DoUpdatePhase(-1, "");
                SelectJob(-1, "", -1);
                SelectJobDet(-1, "");

                // Unbinding the lower grids empties them until data for the new contract is
                // loaded.
                Form.bsPhaseProject.DataSource = null;
                Form.bsPhasePhase.DataSource = null;
                Form.bsPhaseJob.DataSource = null;
                Form.bsPhaseJobDet.DataSource = null;

                RefreshButtonStates();
            }
        }
        /// <summary>
        /// Works like DoUpdateContract one level down. It also sets openedProject, either from the
        /// grid row or by lookup.
        /// </summary>
        private void DoUpdateProject(int projectId, string projectName)
        {
            if (jobViewElement.ID != projectId)
            {
                jobViewElement.Set(projectName, ProjectGuid.Null, projectId);

                // The grid row is used only at Project level with a bound current row. If that row
                // is not a Project_Row, openedProject keeps its old value.
                if (currentLevel == Level.Project
                    && Form.dgvPhaseProject.CurrentRow != null
                    && Form.dgvPhaseProject.CurrentRow.DataBoundItem != null)
                {
                    if (Form.dgvPhaseProject.CurrentRow.DataBoundItem is Project_Row row)
                    {
                        openedProject = row;
                    }
                }
                else
                {
                    // At other levels, or with no current row, the project is fetched by id, and
                    // this also happens when projectId is -1.
                    openedProject = Project_Factory.GetById(projectId).GetFirst();
                }

                if (projectId == -1)
                {
                    // on efface le projet
                    //Efface les infos liees au projet
                    RetrieveSelectedPhaseElement(Level.Project, null);
                }
                else
                {
                    RetrieveSelectedPhaseElement(Level.Project, projectName);
                }

                DoUpdatePhase(-1, "");
                SelectJob(-1, "", -1);
                SelectJobDet(-1, "");

                Form.bsPhasePhase.DataSource = null;
                Form.bsPhaseJob.DataSource = null;
                Form.bsPhaseJobDet.DataSource = null;

                RefreshButtonStates();
            }
        }
        /// <summary>
        /// The stored phase id is kept in jobDetViewElement, and a repeat call with the same id
        /// does nothing.
        /// </summary>
        private void DoUpdatePhase(int phaseId, string phaseCode)
        {
            if (jobDetViewElement.ID != phaseId)
            {
                jobDetViewElement.Set(phaseCode, ProjectGuid.Null, phaseId);

                if (phaseId == -1)
                {
                    // on efface la phase
                    RetrieveSelectedPhaseElement(Level.Phase, null);
                }
                else
                {
                    // on affiche info de la phase
                    RetrieveSelectedPhaseElement(Level.Phase, phaseCode);
                }

                // Changing the phase resets the job and the job detail, but not the contract or
                // the project.
                SelectJob(-1, "", -1);
                SelectJobDet(-1, "");

                Form.bsPhaseJob.DataSource = null;
                Form.bsPhaseJobDet.DataSource = null;

                // Button states are refreshed after the clearing so they match the now-empty lower
                // levels.
                RefreshButtonStates();
            }
        }
    }
}
