/*
 * Lets the user edit production priorities either per project or per drawing, as chosen by
 * Param.ProdPriorityMode. The constructor builds the grid columns, and data loads only once the
 * form is shown, through the grid's auto-load events. The loaded table is registered with an
 * SP_Database so that OK can save it on a background worker. Editing a priority first takes a
 * database lock on that record; locks are kept in Locks and released when the form closes. The
 * worker's completion either closes the dialog with OK or shows a warning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Forms;
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;
using NormeLin;
using NormeLin.Base.Lock;
using ElnoRa.Data;
using NormeLin.Plm.Drawing;
using NormeLin.Base.Project;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm
{
    using Traduction = ValvoNia.Base.Traduction;
    public class FormEditPrioritiesManager : FormManager<FormEditPriorities>
    {
        #region Private properties

        MultiThreading mtx;
        /// <summary>
        /// Only one of tbPro and tbDrw is filled, depending on the priority mode; the other stays
        /// null.
        /// </summary>
        Project_Table tbPro;
        Drawing_Table tbDrw;
        /// <summary>
        /// Collects the loaded table during LoadingDataAuto; bgwUpdate_DoWork saves everything it
        /// holds in one call.
        /// </summary>
        SP_Database db;

        /// <summary>
        /// Its Index is used to place the first current cell and to make a single priority cell
        /// read-only after a failed row update.
        /// </summary>
        IntegerInputColumn colPri;
        /// <summary>
        /// Holds the locks this form has taken, at most one per record key, since the ListChanged
        /// handlers check Key1 before adding; Form_FormClosing releases all of them.
        /// </summary>
        List<NormeLin.Base.Lock.Lock> Locks = new List<NormeLin.Base.Lock.Lock>();

        #endregion

        #region Constructor

        public FormEditPrioritiesManager()
        {
            this.db = new SP_Database();
            this.mtx = new MultiThreading((System.Windows.Forms.Control)this.Form.dgvPriorities);
            InitializeDataGridView();

            // The extra 130 pixels matches the width of the drawing column that
            // InitializeDataGridView adds in the same mode.
            if (Param.Contract)
            {
                this.Form.Size = new System.Drawing.Size(this.Form.Width + 130, this.Form.Height);
            }
        }

        #endregion

        #region Override methods

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Form.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.Form.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Form.dgvPriorities.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(this.dgvPriorities_BeginLoadDataAuto);
            this.Form.dgvPriorities.LoadingDataAuto += new LoadingDataAutoEventHandler(this.dgvPriorities_LoadingDataAuto);
            this.Form.dgvPriorities.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(this.dgvPriorities_LoadDataAutoCompleted);
            this.Form.Shown += new System.EventHandler(this.Form_Shown);
            this.Form.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);

            this.Form.bgwUpdate.DoWork += new DoWorkEventHandler(this.bgwUpdate_DoWork);
            this.Form.bgwUpdate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwUpdate_RunWorkerCompleted);
        }

        /// <summary>
        /// Removing a handler through a new delegate instance works because delegates compare equal
        /// when they share target and method.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Form.btnOK.Click -= new System.EventHandler(this.btnOK_Click);
            this.Form.btnCancel.Click -= new System.EventHandler(this.btnCancel_Click);
            this.Form.dgvPriorities.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(this.dgvPriorities_BeginLoadDataAuto);
            this.Form.dgvPriorities.LoadingDataAuto -= new LoadingDataAutoEventHandler(this.dgvPriorities_LoadingDataAuto);
            this.Form.dgvPriorities.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(this.dgvPriorities_LoadDataAutoCompleted);
            this.Form.Shown -= new System.EventHandler(this.Form_Shown);
            this.Form.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);

            this.Form.bgwUpdate.DoWork -= new DoWorkEventHandler(this.bgwUpdate_DoWork);
            this.Form.bgwUpdate.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.bgwUpdate_RunWorkerCompleted);
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        /// <summary>
        /// Resulting column order is an optional drawing column, then project, an optional revision
        /// column in Drawing mode, comment, edit start and priority last. Project mode binds the
        /// priority column to "PRIORITY" and Drawing mode to "PRIORITY_FAB", the same property
        /// names the ListChanged handlers filter on.
        /// </summary>
        void InitializeDataGridView()
        {
            //CTR
            if (Param.Contract)
            {
                var colDrw = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Drg", "DWG_FULL_NAME", true);
                colDrw.Width = 130;
                this.Form.dgvPriorities.Columns.Add(colDrw);
            }
            //END CTR

            var colProId = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Proj", "COM_FULL_NAME", true);
            colProId.Width = 130;
            this.Form.dgvPriorities.Columns.Add(colProId);

            string name = "";
            switch (Param.ProdPriorityMode)
            {
                case ProdPriorityMode.None:
                    break;
                case ProdPriorityMode.Project:
                    name = "PRIORITY";
                    break;
                case ProdPriorityMode.Drawing:
                    name = "PRIORITY_FAB";
                    // In Drawing mode the rows are drawings, so the project column shows the
                    // drawing's project name instead.
                    colProId.DataPropertyName = "DWG_COM_FULL_NAME";

                    var colRev = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Rev", "DWG_REVISION", true);
                    colRev.Width = 130;
                    this.Form.dgvPriorities.Columns.Add(colRev);
                    break;
                default:
                    break;
            }

            var colComment = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Comment", "COMMENT", true);
            colComment.Width = 130;
            this.Form.dgvPriorities.Columns.Add(colComment);

            var colRealStartTime = ElnoRa.SP_DataGridViewColumn.AddDateTimeColumn("Edit start", "COM_FULL_NAME", true);
            colRealStartTime.Width = 150;
            this.Form.dgvPriorities.Columns.Add(colRealStartTime);

            colPri = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn(name, name, false);
            // The header is translated from a fixed word, whatever property the column is bound
            // to.
            colPri.HeaderText = Traduction.TradWord("Priority");
            colPri.Width = 140;
            this.Form.dgvPriorities.Columns.Add(colPri);
        }

        /// <summary>
        /// Releases every lock held by the form, then joins a save that is still running so the
        /// dialog does not go away in the middle of it.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs ea)
        {
            //Déverru
            if (this.Locks != null)
            {
                this.Locks.ForEach(lck => LockFonction.DelVerrou(lck));
            }

            if (this.Form.bgwUpdate.IsBusy)
                this.Form.bgwUpdate.Join();
        }

        /// <summary>
        /// EndEdit commits the cell being edited, so its value reaches the table and the lock logic
        /// before the save starts. The grid is made read-only and shows a wait animation while the
        /// worker runs.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs ea)
        {
            this.Form.dgvPriorities.EndEdit();

            this.Form.dgvPriorities.EditGrid = false;
            this.Form.dgvPriorities.EnableWaitAnim = true;
            this.Form.bgwUpdate.RunWorkerAsync();
        }

        /// <summary>
        /// The pending edit is committed as well, but nothing is saved, and Form_FormClosing still
        /// releases any locks taken.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs ea)
        {
            this.Form.dgvPriorities.EndEdit();
            this.Form.DialogResult = DialogResult.Cancel;
        }

        private void dgvPriorities_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs ea)
        {
        }

        /// <summary>
        /// Runs when LoadDataAuto starts a load. In None mode neither branch runs and ea.DataSource
        /// is left unchanged. When a factory returns null, the grid gets no data and no table is
        /// registered for saving.
        /// </summary>
        private void dgvPriorities_LoadingDataAuto(object sender, LoadingDataAutoEventArgs ea)
        {
            var mode = Param.ProdPriorityMode;

            if (mode == ProdPriorityMode.Project)
            {
                tbPro = NormeLin.Base.Project.Project_Factory.GetProjectWithoutStandardWithPri(CurrentCompany.ID);
                ea.DataSource = this.tbPro;

                //Ajoute la table Projet à la liste de sauvegarde
                if (this.tbPro != null)
                {
                    this.db.Add(this.tbPro);
                    // This hook starts the lock-on-edit behaviour for the project table.
                    this.tbPro.ListChanged += new ListChangedEventHandler(tbPro_ListChanged);
                }
            }

            if (mode == ProdPriorityMode.Drawing)
            {
                tbDrw = NormeLin.Plm.Drawing.Drawing_Factory.GetDrawingWithPri(CurrentCompany.ID);
                ea.DataSource = this.tbDrw;

                //Ajoute la table Drg à la liste de sauvegarde
                if (this.tbDrw != null)
                {
                    this.db.Add(this.tbDrw);
                    this.tbDrw.ListChanged += new ListChangedEventHandler(tbDrw_ListChanged);
                }
            }
        }

        /// <summary>
        /// With at least one row, the grid becomes editable and the cursor starts on the first
        /// row's priority cell. With zero rows it stays non-editable. When Focus() fails, making
        /// the grid the ActiveControl is the fallback.
        /// </summary>
        private void dgvPriorities_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs ea)
        {
            if (this.Form.dgvPriorities.Rows.Count > 0)
            {
                this.Form.dgvPriorities.EditGrid = true;
                this.Form.dgvPriorities.CurrentCell = this.Form.dgvPriorities.Rows[0].Cells[this.colPri.Index];
            }

            if (!this.Form.dgvPriorities.Focus())
                this.Form.ActiveControl = this.Form.dgvPriorities;

            this.Form.dgvPriorities.Refresh();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Loading is deferred until the form is visible instead of being done in the
            // constructor.
            this.Form.dgvPriorities.LoadDataAuto();
        }

        /// <summary>
        /// KeyData includes modifier keys, so only a bare Escape or Return matches; Shift+Return,
        /// for example, does nothing here.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs ea)
        {
            if (ea.KeyData == Keys.Escape)
            {
                this.Form.btnCancel.RaiseClick();
                return;
            }
            if (ea.KeyData == Keys.Return)
            {
                this.Form.btnOK.RaiseClick();
            }
        }
        
        void bgwUpdate_DoWork(object sender, DoWorkEventArgs ea)
        {
            //Met à jour la base de donnée et s'occupe des transactions/rool-back
            try
            {
                // A database exception is shown from inside the worker and then rethrown, so it
                // also reaches the completed handler through ea.Error.
                this.db.Save(null);
            }
            catch (SP_SQLDatabaseException ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
                throw;
            }
        }

        /// <summary>
        /// On success the wait animation stops and DialogResult OK closes the dialog. On failure
        /// the grid stays in the read-only, animated state that btnOK_Click set, and the translated
        /// warning shows the exception message as detail.
        /// </summary>
        void bgwUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs ea)
        {
            if (ea.Error == null)
            {
                this.Form.dgvPriorities.EnableWaitAnim = false;
                this.Form.DialogResult = DialogResult.OK;
            }
            else
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord("Validation failed while updating database.!"), this.Form.Text, SP_Message_Image.Warning, ea.Error.Message);
            }
        }

        /// <summary>
        /// Reacts only to item changes of PRIORITY_FAB. Example: editing the priority in row 3
        /// gives NewIndex 3. A key is built from that drawing's DWG_ID, and if no held lock has
        /// Key1 equal to that id, AddVerrou is called. Unless the result is ErrorLocked or
        /// LockVisualisationOk, the row is written with UpdateRow and the lock is stored. Later
        /// edits of a row already in Locks skip both the lock and UpdateRow.
        /// </summary>
        void tbDrw_ListChanged(object sender, ListChangedEventArgs ea)
        {
            if (ea.ListChangedType == ListChangedType.ItemChanged && ea.PropertyDescriptor != null && ea.PropertyDescriptor.Name == "PRIORITY_FAB")
            {
                var drw = tbDrw[ea.NewIndex];

                //Récupère le Key de l'élément que l'on souhaite locker
                var key = NormeLin.Base.Lock.LockKey.Key("", "", drw.DWG_ID.ToString());

                //Si la clé n'est pas encore verrouillée par ce formulaire, on ajoute le verrou dans la base de donnée
                if (this.Locks.FirstOrDefault(lck => lck.Key.Key1 == drw.DWG_ID.ToString()) == null)
                {
                    NormeLin.Base.Lock.Lock lck = null;
                    var verrou = NormeLin.Base.Lock.LockFonction.AddVerrou(this.Form.Name, "aa", key, out lck);
                    if (verrou != Verrou.ErrorLocked && verrou != Verrou.LockVisualisationOk)
                    {
                        try
                        {
                            // Detaching first keeps any ListChanged raised by UpdateRow from
                            // re-entering this handler; the finally block reattaches it on every
                            // path.
                            tbDrw.ListChanged -= new ListChangedEventHandler(tbDrw_ListChanged);
                            drw.UpdateRow();
                        }
                        catch
                        {
                            // When the update fails, the edit is rolled back and that one priority
                            // cell is made read-only. The early return skips adding the lock to
                            // Locks.
                            drw.CancelEdit();
                            this.Form.dgvPriorities.Rows[ea.NewIndex].Cells[this.colPri.Index].ReadOnly = true;
                            return;
                        }
                        finally
                        {
                            tbDrw.ListChanged += new ListChangedEventHandler(tbDrw_ListChanged);
                        }

                        // The lock is recorded only after UpdateRow succeeded.
                        this.Locks.Add(lck);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as tbDrw_ListChanged for project rows, filtered on PRIORITY. The lock key is
        /// built with COM_ID as its second argument, and the duplicate check compares Key1 with the
        /// same COM_ID.
        /// </summary>
        void tbPro_ListChanged(object sender, ListChangedEventArgs ea)
        {
            if (ea.ListChangedType == ListChangedType.ItemChanged && ea.PropertyDescriptor != null && ea.PropertyDescriptor.Name == "PRIORITY")
            {
                var drw = tbPro[ea.NewIndex];

                //Récupère le Key de l'élément que l'on souhaite locker
                var key = NormeLin.Base.Lock.LockKey.Key("", drw.COM_ID.ToString());

                //Si la clé n'est pas encore verrouillée par ce formulaire, on ajoute le verrou dans la base de donnée
                if (this.Locks.FirstOrDefault(lck => lck.Key.Key1 == drw.COM_ID.ToString()) == null)
                {
                    NormeLin.Base.Lock.Lock lck = null;
                    var verrou = NormeLin.Base.Lock.LockFonction.AddVerrou(this.Form.Name, "aa", key, out lck);
                    if (verrou != Verrou.ErrorLocked && verrou != Verrou.LockVisualisationOk)
                    {
                        try
                        {
                            // Detached for the same re-entry reason as in the drawing handler, and
                            // reattached in finally.
                            tbPro.ListChanged -= new ListChangedEventHandler(tbPro_ListChanged);
                            drw.UpdateRow();
                        }
                        catch
                        {
                            drw.CancelEdit();
                            // Rolls back the failed edit and blocks further edits of that priority
                            // cell.
                            this.Form.dgvPriorities.Rows[ea.NewIndex].Cells[this.colPri.Index].ReadOnly = true;
                            return;
                        }
                        finally
                        {
                            tbPro.ListChanged += new ListChangedEventHandler(tbPro_ListChanged);
                        }

                        this.Locks.Add(lck);
                    }
                }
            }
        }

        #endregion
    }
}
