/*
 * Edits a planning project and lets the user pick standard projects, and some of their tasks, from
 * a checkable tree to merge into it. Open loads the project by key, and New builds a row for the
 * current company from the trimmed name. AfterOpenAndNew then registers the table with SpDatabase
 * and binds the company's standard tasks to the tree. On save, each checked or partly checked
 * top-level node queues a merge command on the project row, and after a save or cancel the
 * top-level nodes are unchecked. A flag keeps the tree's check handler from reacting to the check
 * changes it makes itself.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;
using ZalneBex;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Plan
{
    public class FormPlanningProjectComposerManager
        : Jalvavel.Forms.Data.FormStandardManager<FormPlanningProjectComposer>
    {
        #region properties
        /// <summary>
        /// The project row being edited, set by Open or New; the check handler writes to it and
        /// save attaches the merge commands to it.
        /// </summary>
        private PlanningProject_Row _PlpRow;
        private PlanningProject_Table _PlpTable;
        /// <summary>
        /// Standard tasks bound to the tree through bsStandardPlPList; a node's BindingIndex
        /// indexes that list.
        /// </summary>
        private Task_Table _TskPlpTable;
        /// <summary>
        /// True while AfterCheck is changing checks itself, so the check events those changes raise
        /// return at once.
        /// </summary>
        private Boolean _HandleCheckBehavior;
        #endregion properties

        #region constructor
        public FormPlanningProjectComposerManager() : base()
        { }
        #endregion constructor

        #region protected methodes 
        protected override void Open(string Key)
        {
            base.Open(Key);
            
            _PlpTable = PlanningProject_Factory.GetById(Key.ToInt32(-1));
            _PlpRow = _PlpTable.GetFirst();
        }

        protected override void New(string Nom)
        {
            base.New(Nom);

            // The table fetched for id -1 supplies the schema that the new row on the next line is
            // built from.
            _PlpTable = PlanningProject_Factory.GetById(-1);

            _PlpRow = new PlanningProject_Row(_PlpTable.GetTable());
            _PlpRow.CPY_ID = CurrentCompany.ID;
            _PlpRow.PLP_NAM = Nom.Trim();
            _PlpRow.PLP_STD = 0;

            _PlpTable.NewRow(_PlpRow);
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Runs after both Open and New, so either path registers the table with SpDatabase and
            // fills the tree.
            SpDatabase.Add(_PlpTable);
            FillStandardPlP();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // The list of commands run after the last table is emptied before the merge commands
            // are queued again.
            SpDatabase.dbcExecAfterLastTable.Clear();
            
            // Binding is suspended only while the commands are queued, and restored before
            // base.BeforeSave runs.
            SuspendBindingNormeLinBase = true;
            ManageProjectStandardEditionIndex();
            SuspendBindingNormeLinBase = false;
            base.BeforeSave(e);
        }

        protected override void FormVisible()
        {
            
            base.FormVisible();
        }

        protected override void AfterSave()
        {
            base.AfterSave();

            // Clears the tree selection so the next edit starts with nothing checked.
            ReazeCheckBox();
        }

        protected override void Cancel()
        {
            base.Cancel();

            ReazeCheckBox();
        }

        #region HandleEvents
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.sptvSourcePlPs.DataColumnCreated += sptvPlListForStd_DataColumnCreated;
            Form.sptvSourcePlPs.BeforeNodeInsert  += sptvSourcePlPs_BeforeNodeInsert;
            Form.ecCle0.CreateNewData += ecCle0_CreateNewData;
            Form.ecCle0.Enter         += ecCle0_Enter;
            Form.sptvSourcePlPs.AfterCheck += sptvSourcePlPs_AfterCheck;
        }
        #endregion HandleEvents

        #region UnHandlEvents
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.sptvSourcePlPs.DataColumnCreated -= sptvPlListForStd_DataColumnCreated;
            this.Form.sptvSourcePlPs.BeforeNodeInsert  -=sptvSourcePlPs_BeforeNodeInsert  ;
            this.Form.ecCle0.CreateNewData -= ecCle0_CreateNewData ;
            this.Form.ecCle0.Enter         -= ecCle0_Enter         ;
            this.Form.sptvSourcePlPs.AfterCheck-= sptvSourcePlPs_AfterCheck;
        }
        #endregion UnHandlEvents
        #endregion protected methodes   

        #region private methodes 
        private void ecCle0_Enter(object sender, EventArgs e)
        {
            // The lookup query is rebuilt each time the field gains focus, using the current
            // company's ID.
            this.form.ecCle0.Requete = PlanningProject_Factory.PlpListForCompanyWOStandardQuery(CurrentCompany.ID);
        }

        private void ecCle0_CreateNewData(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Creating a new entry is cancelled, with an error shown, when the trimmed name
            // already exists for the company.
            e.Cancel = PlanningProject_Factory.AlreadyExists(CurrentCompany.ID, this.form.ecCle0.Text.Trim());

            if (e.Cancel)
                ElnoRa.MessageBox.Show(
                    Traduction.TradWord("Ce projet existe déjà"), 
                    "Erreur", 
                    ValvoNia.Base.Enums.SP_Message_Image.Error,
                    MessageBoxButtons.OK);
        }

        private void sptvSourcePlPs_BeforeNodeInsert(object sender, DevComponents.AdvTree.TreeNodeCollectionEventArgs e)
        {
            // Every inserted node gets a checkbox; top-level nodes take image 0 and child nodes
            // image 1.
            e.Node.CheckBoxVisible = true;

            if (e.ParentNode == null)
                e.Node.ImageIndex = 0;
            else
                e.Node.ImageIndex = 1;
        } 

        private void sptvPlListForStd_DataColumnCreated(object sender, DataColumnEventArgs e)
        {
            // Only the PLP_NAM and TSK_NAM columns are renamed and sized (minimum 120, width 180);
            // other columns keep their defaults.
            if (e.ColumnHeader.Text == "PLP_NAM")
            {
                e.ColumnHeader.Text = Traduction.TradWord("Template");
                e.ColumnHeader.MinimumWidth = 120;
                e.ColumnHeader.Width.Absolute = 180;
            }
            else
            if (e.ColumnHeader.Text == "TSK_NAM")
            {
                e.ColumnHeader.Text = Traduction.TradWord("Tâche");

                e.ColumnHeader.MinimumWidth = 120;
                e.ColumnHeader.Width.Absolute = 180;
            }
        }
        private void sptvSourcePlPs_AfterCheck(object sender, DevComponents.AdvTree.AdvTreeCellEventArgs e)
        {
            if (_HandleCheckBehavior)
                return;

            _HandleCheckBehavior = true;

            // The parent of the toggled cell is the node whose check changed.
            var node = e.Cell.Parent;

            // A top-level node copies its check to every child; the AfterCheck events those
            // children raise are ignored because of the flag.
            if (node.Parent == null)
            {
                foreach(DevComponents.AdvTree.Node n in node.Nodes)
                    n.Checked = e.Cell.Checked;
            }
            else
            {
                // A child node sets its parent from its siblings: for Checked, Checked, Unchecked
                // the first sets Checked, the second matches, and the third differs, so the parent
                // becomes Indeterminate; if all are Checked, the parent becomes Checked.
                var state = System.Windows.Forms.CheckState.Indeterminate;

                foreach(DevComponents.AdvTree.Node n in node.Parent.Nodes)
                {
                    if (state == CheckState.Indeterminate)
                        state = n.CheckState;
                    else
                    if (state != n.CheckState)
                    {
                        state = System.Windows.Forms.CheckState.Indeterminate;
                        break;
                    }
                }
                
                node.Parent.CheckState = state;
            }

            _HandleCheckBehavior = false;

            // Writing 1 and then 0 leaves PLP_STD at 0, whatever it held before, after two writes
            // to the row.
            _PlpRow.PLP_STD = 1;
            _PlpRow.PLP_STD = 0;
        }

        private void FillStandardPlP()
        {
            this._TskPlpTable = Task_Factory.GetByCpyId( CurrentCompany.ID, true, false, PlanningProjectKind.Standard);

            this.form.bsStandardPlPList.DataSource = _TskPlpTable;
        }

        private void ManageProjectStandardEditionIndex()
        {
            Int32 plpId = -1;
            System.Collections.Generic.List<Int32> tskExcep = null;

            // Only top-level nodes are visited; unchecked nodes and nodes without children queue
            // nothing.
            foreach(DevComponents.AdvTree.Node aNode in this.form.sptvSourcePlPs.Nodes)
            {
                if (aNode.CheckState == System.Windows.Forms.CheckState.Unchecked)
                    continue;
                
                if (aNode.Nodes.Count <= 0)
                    continue;
                
                // The project id comes from the task row bound to the node's first child.
                plpId = (this.form.bsStandardPlPList[aNode.Nodes[0].BindingIndex] as Task_Row).PLP_ID.ToInt32(-1);

                tskExcep = null;

                // A fully checked node passes null instead of a list. A partly checked node passes
                // the ids of its unchecked tasks.
                if (aNode.CheckState == CheckState.Indeterminate)
                {
                    tskExcep = new System.Collections.Generic.List<Int32>();

                    foreach (DevComponents.AdvTree.Node subNode in aNode.Nodes)
                    {
                        var tskId = (this.form.bsStandardPlPList[subNode.BindingIndex] as Task_Row).TSK_ID.ToInt32(-1);

                        if (subNode.CheckState == System.Windows.Forms.CheckState.Unchecked)
                            tskExcep.Add(tskId);
                    }
                }

                var cmd = PlanningProject_Factory.PlanningProjectStdMerge(plpId, tskExcep);

                // The parameter is bound to the row's current PLP_ID column instead of a fixed
                // number, so the command reads the id the row holds when it runs after the row.
                ConnexionManager.PlmMain.AddParameter(cmd, "@SEP_PLP_STD_ID", DbType.Int32, "PLP_ID", DataRowVersion.Current);
                _PlpRow.AddDbRowCommandExecAfter(cmd);
            }
        }
       
        private void ReazeCheckBox()
        {
            foreach (DevComponents.AdvTree.Node aNode in this.form.sptvSourcePlPs.Nodes)
            {
                // Only top-level nodes are set here.
                aNode.CheckState = System.Windows.Forms.CheckState.Unchecked;
            }
        }
        #endregion private methodes 
    }
}
