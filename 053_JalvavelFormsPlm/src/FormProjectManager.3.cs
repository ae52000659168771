#region NameSpaces

using ElnoRa.Data              ;
using ValvoNia.Base                  ;
using ValvoNia.Base.Enums            ;
using ValvoNia.Base.Extensions       ;
using ValvoNia.Base.Module           ;
using NormeLin                       ;
using NormeLin.Base.Document         ;
using NormeLin.Base.Project          ;
using NormeLin.Base.Project_Status_Evol;
using NormeLin.Base.Lock             ;
using NormeLin.Plm.Feedback          ;
using Jalvavel.Forms.Data                 ;
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace Jalvavel.Forms.Plm
{
    public partial class FormProjectManager : FormStandardManager<FormProject>, ILockField
    {
        private void UpdateProjectStatusUI()
        {
            DrawingStatus drawingStatus = (DrawingStatus)Convert.ToInt32(ehn.COM_CAT);
            form.drawingStatusChart.ComID = Convert.ToInt32(ehn.COM_ID);
            switch (drawingStatus)
            {
                case DrawingStatus.Draw:
                case DrawingStatus.EntreepriseValidated:
                case DrawingStatus.CompanyValidated:
                    form.grpPnlDrawingStatus.Visible = false;
                    ChangeFormStatus(true);
                    break;
            }
        }


        protected override void FormVisible()
        {
            form.tsPrincipal.SelectedTabIndex = 0;

            //Param
            {
                form.tiDocuments.Visible = Param.ElectronicDocumentManagement;
                form.sptbTtlNumPat.Visible = Param.BlueprintManagement;
                form.lblTtlNumPat.Visible = Param.BlueprintManagement;
                form.btnResetTtlNumPat.Visible = Param.BlueprintManagement;
                if (!form.tbProject.Focus())
                {
                    form.ActiveControl = form.tbProject;
                }
            }

        }

        protected override void BeforeClose()
        {
            form.dgvAssemblyTool.EndEdit();

            form.dgvPartTool.EndEdit();

            form.dgvProvisional.EndEdit();

            form.dgvRevision.EndEdit();

            form.dgvStatus.EndEdit();

            if (eig != null)
            {
                form.Cursor = Cursors.WaitCursor;
                // Spins without sleeping until the thread leaves the Running state, which holds
                // the UI thread and a CPU core the whole time. A thread blocked in a wait is not
                // Running, so the loop ends there.
                while (eig.ThreadState == ThreadState.Running)
                {
                }
                // Abort is requested only after the spin, and Join waits until the thread has
                // actually ended, so the cursor is reset only once the worker is gone.
                eig.Abort();
                eig.Join();
                form.Cursor = Cursors.Arrow;
            }

            if (eih != null)
            {
                form.Cursor = Cursors.WaitCursor;
                while (eih.ThreadState == ThreadState.Running)
                {
                }
                eih.Abort();
                eih.Join();
                form.Cursor = Cursors.Arrow;
            }

            form.Cursor = Cursors.WaitCursor;

            ValidateChildProjectGoTo();
            ReleaseProjectViews();

            form.Cursor = Cursors.Arrow;

            // A saved record whose edits are still pending is cancelled rather than kept. A record
            // that was still being created is removed from the table instead, so no half-built row
            // stays behind.
            if (!bEnCreation)
            {
                if (form.tsBtnCancel.Enabled)
                {
                    // A row already marked deleted is not cancelled, so the pending delete is not
                    // undone here.
                    if (!ehn.IsDelete)
                    {
                        Action_Cancel();
                    }
                }
            }
            else
            {
                if (ehm != null)
                {
                    if (ehn != null)
                    {
                        ehm.Remove(ehn);
                    }
                }
            }

            // The record lock is released on every close, whether or not the record was saved or
            // cancelled.
            if (m_Lock != null)
            {
                LockFonction.DelVerrou(m_Lock);
            }

            // Contract
            if (Param.Contract)
            {
                if (eip != null)
                {
                    LockFonction.DelVerrou(eip);
                    eip = null;
                }
            }

            if (eix != null)
            {
                eix.ClearSourceRowPropertyChangedEvent();
            }

            if (ehn != null)
            {
                // A return value is built only for a row that exists in the database. New or
                // detached rows have no stored ID to hand back.
                if (ehn.State != DataRowState.Added && ehn.State != DataRowState.Detached)
                {
                    Retour = new FormRetour(ehn.COM_ID.ToString(), ehn.COM_NAM.ToString());
                }
                // Handlers are unhooked before the references are cleared, so the row and tables
                // no longer call back into this closed form.
                ehn.PropertyChanged -= Project_Row_PropertyChanged;
                ehn = null;
            }

            if (ehm != null)
            {
                if (Param.GestionRevision)
                {
                    ehm.ProjectRevTable = null;
                }
                ehm.OnAfterInsertRowInDatabase -= Project_Table_OnAfterInsertRowInDatabase;
                if (ejf != null)
                {
                    // The status history is detached only when the drawing-status option is on.
                    // With the option off, ejf is left as it is.
                    if (Param.DrawingStatus)
                    {
                        ehm.ProjectStatusEvolTable = null;
                        ejf.RowAdded -= OnProjectStatusEvolRowAdded;
                        ejf = null;
                    }

                }
                ehm = null;
            }

            if (ehr != null)
            {
                ehr.ListChanged -= OnProjectAddressTableChanged;
                ehr.AddressTable.ListChanged -= OnAddressTableChanged;
            }
            // Base cleanup runs last, after all locks are released and all handlers are removed.
            base.BeforeClose();
        }

        protected override void AfterCancelNew()
        {
            if (ehm != null)
            {
                if (ehn != null)
                {
                    ehm.Remove(ehn);
                }
            }

            if (eix != null)
            {
                eix.ClearSourceRowPropertyChangedEvent();
                // Documents linked to a project that was never saved are deleted from the database
                // by their document numbers for the current company.
                ConnexionManager.Default.ExecDbCommandNonQuery(Document_Factory.GetCommandToDeleteWithDocNumList(eix.GetDocNumList(),CurrentCompany.ID),true);
            }

            if (ehn != null)
            {
                ehn.PropertyChanged -= Project_Row_PropertyChanged;
                ehn = null;
            }

            if (ehm != null)
            {
                ehm.OnAfterInsertRowInDatabase -= Project_Table_OnAfterInsertRowInDatabase;
                ehm = null;
            }

        }

        protected override void Cancel()
        {
            base.Cancel();

            // Contract
            if (eir != null)
            {
                if (form.tsPrincipal.SelectedTab == form.tiMaterialUpgrade)
                {
                    // When the upgrade tab is visible, its results are recalculated. Otherwise
                    // they are dropped and rebuilt the next time the tab is opened.
                    MaterialUpgradeResult();
                }
                else
                {
                    eik = null;
                    form.materialUpgradeEditor.Clear();
                }
            }

            if (eis != null)
            {
                if (form.tsPrincipal.SelectedTab == form.tiProfileUpgrade)
                {
                    ProfileUpgradeResult();
                }
                else
                {
                    eil = null;
                    form.profileUpgradeEditor.Clear();
                }
            }

            // The standard-project choice stays editable only while creating, and never for a
            // Standby project. If eiz is null it falls back to disabled.
            form.cboStdProject.Enabled = ehn.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standby ? eiz?.bCreation ?? false : false;

            // Document
            if (eix != null)
            {
                eix.ListChanged -= DocLink_Table_DataSourceListChanged;
                // The document link table is taken out of the save set, so the cancelled document
                // edits are not written later.
                SpDatabase.Remove(eix);
                eix = null;
            }
            // Document
            if (form.tsPrincipal.SelectedTab == form.tiDocuments)
            {
                OnDocument();
            }
            // Treeview
            if (form.tiInfosAdditional.Visible) this.form.tvAdditionalInfos.LoadData();
            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                eht?.Refresh();
            }

            
        }

        protected override void AfterSave()
        {
            // A contract change seen before the save is applied once, and the flag is cleared so a
            // later save does not apply it again.
            if (ein)
            {
                ein = false;
                OnContractChanged();
            }

            //Document
            if (m_Lock == null)
            {
                ResetDocumentToolbar();
            }


            // Contract
            if (eir != null)
            {
                // Upgrade tables are added to the save set only when they are not already in it,
                // have rows, and the first row has no project ID yet.
                if (!SpDatabase.Contains(eir) && eir.Count > 0)
                {
                    if (eir[0].COM_ID == DBNull.Value)
                    {
                        SpDatabase.Add(eir);
                    }
                }
            }

            if (eis != null)
            {
                if (!SpDatabase.Contains(eis) && eis.Count > 0)
                {
                    if (eis[0].COM_ID == DBNull.Value)
                    {
                        SpDatabase.Add(eis);
                    }
                }
            }

            // The status history is reloaded after a save flagged by ejg, so rows that got their
            // IDs during the save are read back from the database.
            if (Param.DrawingStatus && ejg)
            {
                ejg = false;

                // The data source is cleared first so the grid drops its binding to the old table
                // before the new one is bound.
                form.dgvStatus.DataSource = null;
                ejf = Project_Status_Evol_Factory.GetByProjectId(ValvoNia.Base.CurrentCompany.ID, Convert.ToInt32(ehn.COM_ID));
                form.dgvStatus.DataSource = ejf;

                UpdateProjectStatusUI();
            }

            #region Header

            if (form.tiInfosAdditional.Visible)
                this.form.tvAdditionalInfos.ComId = ehn.COM_ID.ToInt32(0);

            #endregion

            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                // Feedback scheduling is re-pointed at the saved project's ID. It is made editable
                // only outside simulation mode.
                if (eht.AllowOriginIdChangeAndResetAfterSave)
                {
                    eht.OriginId = ehn.COM_ID.ToInt32(0);
                    if (eht.FeedbackSchedulingViewMode != FeedbackSchedulingViewMode.Simulation)
                    {
                        eht.IsReadOnly = false;
                        form.dgvFbkProject.EditGrid = true;
                        form.dgvFbkProject.ReadOnly = false;
                        form.dgvFbkProject.Enabled = true;
                    }
                }
                if (form.cbProjectProductionSchedulingMode.SelectedValue != null)
                {
                    if (form.cbProjectProductionSchedulingMode.SelectedValue.ToEnumType<PlanProjectType>() !=
                        PlanProjectType.PlanProject)
                    {
                        // For any mode except PlanProject, the scheduling mode is locked once the
                        // project has feedback data.
                        form.cbProjectProductionSchedulingMode.Enabled =
                            !Project_Factory.HasProjectWithFeedbackTypData(ehn.COM_ID.ToInt32(0));
                        eht.Refresh();
                    }

                }
            }

        }
    }
}
