/*
 * Handles the project manager form's lifecycle hooks: showing the form, closing it, cancelling a
 * new project, cancelling edits and finishing a save. They all work on the same fields
 * (projectRow, projectTable, docLinkTable, the equivalence and status tables, and the locks).
 * Close and cancel-new detach event handlers and drop those references, while Cancel and AfterSave
 * reload or re-register them. UpdateProjectStatusUI turns the stored drawing status into panel
 * visibility, and AfterSave calls it after reloading the status history.
 */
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
            // COM_CAT holds the drawing status as a number. ComID is set for every status, but
            // only Draw, EntreepriseValidated and CompanyValidated hide the status panel and call
            // ChangeFormStatus(true). Any other value leaves the panel as it is.
            DrawingStatus drawingStatus = (DrawingStatus)Convert.ToInt32(projectRow.COM_CAT);
            form.drawingStatusChart.ComID = Convert.ToInt32(projectRow.COM_ID);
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
            // The form always opens on the first tab.
            form.tsPrincipal.SelectedTabIndex = 0;

            //Param
            {
                // The documents tab depends on the electronic document option, and the three
                // blueprint controls are shown or hidden together by one flag.
                form.tiDocuments.Visible = Param.ElectronicDocumentManagement;
                form.sptbTtlNumPat.Visible = Param.BlueprintManagement;
                form.lblTtlNumPat.Visible = Param.BlueprintManagement;
                form.btnResetTtlNumPat.Visible = Param.BlueprintManagement;
                // Focus returns false when the text box cannot take focus yet, for example before
                // the form is shown. Setting ActiveControl makes it the focused control once the
                // form can take focus.
                if (!form.tbProject.Focus())
                {
                    form.ActiveControl = form.tbProject;
                }
            }

        }

        protected override void BeforeClose()
        {
            // Ends any in-progress cell edits in all five grids so typed values reach their data
            // sources before the cancel or removal below.
            form.dgvAssemblyTool.EndEdit();

            form.dgvPartTool.EndEdit();

            form.dgvProvisional.EndEdit();

            form.dgvRevision.EndEdit();

            form.dgvStatus.EndEdit();

            if (loadingThread1 != null)
            {
                form.Cursor = Cursors.WaitCursor;
                while (loadingThread1.ThreadState == ThreadState.Running)
                {
                }
                loadingThread1.Abort();
                loadingThread1.Join();
                form.Cursor = Cursors.Arrow;
            }

            if (loadingThread2 != null)
            {
                form.Cursor = Cursors.WaitCursor;
                while (loadingThread2.ThreadState == ThreadState.Running)
                {
                }
                loadingThread2.Abort();
                loadingThread2.Join();
                form.Cursor = Cursors.Arrow;
            }

            form.Cursor = Cursors.WaitCursor;

            ValidateChildProjectGoTo();
            ReleaseProjectViews();

            form.Cursor = Cursors.Arrow;

            // For an existing project, pending edits are cancelled only when the cancel button is
            // enabled and the row is not marked deleted. For a project still being created, the
            // unsaved row is removed from the table.
            if (!bEnCreation)
            {
                if (form.tsBtnCancel.Enabled)
                {
                    if (!projectRow.IsDelete)
                    {
                        Action_Cancel();
                    }
                }
            }
            else
            {
                if (projectTable != null)
                {
                    if (projectRow != null)
                    {
                        projectTable.Remove(projectRow);
                    }
                }
            }

            if (m_Lock != null)
            {
                // m_Lock is released but not set to null. The contract lock is released only when
                // the contract option is on, and is then cleared.
                LockFonction.DelVerrou(m_Lock);
            }

            // Contract
            if (Param.Contract)
            {
                if (projectLock != null)
                {
                    LockFonction.DelVerrou(projectLock);
                    projectLock = null;
                }
            }

            if (docLinkTable != null)
            {
                // Clears the property-changed events the document link table has on its source
                // rows.
                docLinkTable.ClearSourceRowPropertyChangedEvent();
            }

            if (projectRow != null)
            {
                if (projectRow.State != DataRowState.Added && projectRow.State != DataRowState.Detached)
                {
                    // A return value is built only for a row that exists in the database. A new
                    // project closed without saving is in the Added state and yields no Retour.
                    // This must run before projectRow is set to null below.
                    Retour = new FormRetour(projectRow.COM_ID.ToString(), projectRow.COM_NAM.ToString());
                }
                // Unsubscribing stops the row's events from reaching this form after it closes.
                projectRow.PropertyChanged -= form_PropertyChanged;
                projectRow = null;
            }

            if (projectTable != null)
            {
                if (Param.GestionRevision)
                {
                    // The revision table is detached only when revision management is on.
                    projectTable.ProjectRevTable = null;
                }
                projectTable.OnAfterInsertRowInDatabase -= Project_Equivalence_SPRowInsertInDatabase;
                if (projectStatusEvolTable != null)
                {
                    // The status history is detached only when the drawing-status option is on.
                    // With the option off, projectStatusEvolTable is left as it is.
                    if (Param.DrawingStatus)
                    {
                        projectTable.ProjectStatusEvolTable = null;
                        projectStatusEvolTable.RowAdded -= OnProjectRowAdded;
                        projectStatusEvolTable = null;
                    }

                }
                projectTable = null;
            }

            if (projectAddressTable != null)
            {
                // Both address handlers are removed, which requires AddressTable to be non-null
                // whenever projectAddressTable is set.
                projectAddressTable.ListChanged -= OnProjectAddressListChanged;
                projectAddressTable.AddressTable.ListChanged -= OnAddressListChanged;
            }
            // The base close runs last, after this form's own cleanup.
            base.BeforeClose();
        }

        protected override void AfterCancelNew()
        {
            if (projectTable != null)
            {
                if (projectRow != null)
                {
                    // The new, never-saved row is taken out of the table before the references are
                    // dropped.
                    projectTable.Remove(projectRow);
                }
            }

            if (docLinkTable != null)
            {
                docLinkTable.ClearSourceRowPropertyChangedEvent();
                // Deletes, for the current company, the documents whose numbers are in the link
                // table, so documents attached during creation do not remain after the cancel.
                ConnexionManager.Default.ExecDbCommandNonQuery(Document_Factory.GetCommandToDeleteWithDocNumList(docLinkTable.GetDocNumList(),CurrentCompany.ID),true);
            }

            if (projectRow != null)
            {
                projectRow.PropertyChanged -= form_PropertyChanged;
                projectRow = null;
            }

            if (projectTable != null)
            {
                projectTable.OnAfterInsertRowInDatabase -= Project_Equivalence_SPRowInsertInDatabase;
                projectTable = null;
            }

        }

        protected override void Cancel()
        {
            // The base cancel runs first, and the views below are then reloaded or cleared.
            base.Cancel();

            // Contract
            if (equivalenceTable != null)
            {
                // The material editor is reloaded only when its tab is the one shown. Otherwise
                // the editor is emptied and the loader thread reference is dropped. The profile
                // editor below follows the same rule.
                if (form.tsPrincipal.SelectedTab == form.tiMaterialUpgrade)
                {
                    LoadMaterialEquivalence();
                }
                else
                {
                    loadingThread5 = null;
                    form.materialUpgradeEditor.Clear();
                }
            }

            if (secondEquivalenceTable != null)
            {
                if (form.tsPrincipal.SelectedTab == form.tiProfileUpgrade)
                {
                    LoadProfileEquivalence();
                }
                else
                {
                    loadingThread6 = null;
                    form.profileUpgradeEditor.Clear();
                }
            }

            // The standard-project choice stays editable only while creating, and never for a
            // Standby project. If composerFunction is null it falls back to disabled.
            form.cboStdProject.Enabled = projectRow.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.SubContracting ? composerFunction?.bCreation ?? false : false;

            // Document
            if (docLinkTable != null)
            {
                // The document link table is unsubscribed and removed from SpDatabase before
                // OnDocument runs, so that call does not work on the old table.
                docLinkTable.ListChanged -= DocLink_ListChanged;
                SpDatabase.Remove(docLinkTable);
                docLinkTable = null;
            }
            // Document
            if (form.tsPrincipal.SelectedTab == form.tiDocuments)
            {
                OnDocument();
            }
            // Treeview
            if (form.tiInfosAdditional.Visible) this.form.tvAdditionalInfos.LoadData();
            // The scheduling view is refreshed only when the production scheduling module is
            // present. The null-conditional call skips it if the view was never created.
            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                feedbackSchedulingView?.Refresh();
            }

            
        }

        protected override void AfterSave()
        {
            // isBusy is cleared before OnContractChanged is called, so the contract change is
            // handled once per flagged save.
            if (isBusy)
            {
                isBusy = false;
                OnContractChanged();
            }

            //Document
            if (m_Lock == null)
            {
                // The document toolbar is reset only when no lock is held.
                ResetDocumentToolbar();
            }


            // Contract
            if (equivalenceTable != null)
            {
                // An equivalence table is added back to SpDatabase only if it is not already
                // there, has rows, and its first row has no COM_ID yet. Only row 0 is checked:
                // with three rows and row 0's COM_ID set to DBNull, the table is added.
                if (!SpDatabase.Contains(equivalenceTable) && equivalenceTable.Count > 0)
                {
                    if (equivalenceTable[0].COM_ID == DBNull.Value)
                    {
                        SpDatabase.Add(equivalenceTable);
                    }
                }
            }

            if (secondEquivalenceTable != null)
            {
                if (!SpDatabase.Contains(secondEquivalenceTable) && secondEquivalenceTable.Count > 0)
                {
                    if (secondEquivalenceTable[0].COM_ID == DBNull.Value)
                    {
                        SpDatabase.Add(secondEquivalenceTable);
                    }
                }
            }

            // The status history is reloaded after a save flagged by sortApplied, so rows that got their
            // IDs during the save are read back from the database.
            if (Param.DrawingStatus && sortApplied)
            {
                // Resetting the flag first means later saves skip this reload unless it is set
                // again.
                sortApplied = false;

                // The grid's binding is cleared before the freshly read table is bound.
                form.dgvStatus.DataSource = null;
                projectStatusEvolTable = Project_Status_Evol_Factory.GetByProjectId(ValvoNia.Base.CurrentCompany.ID, Convert.ToInt32(projectRow.COM_ID));
                form.dgvStatus.DataSource = projectStatusEvolTable;

                // Applies the reloaded project's drawing status to the status panel.
                UpdateProjectStatusUI();
            }

            #region Header

            if (form.tiInfosAdditional.Visible)
                this.form.tvAdditionalInfos.ComId = projectRow.COM_ID.ToInt32(0);

            #endregion

            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                // The origin id is updated only when the view allows it, and the feedback grid is
                // made editable only outside Aggregate mode.
                if (feedbackSchedulingView.AllowOriginIdChangeAndResetAfterSave)
                {
                    feedbackSchedulingView.OriginId = projectRow.COM_ID.ToInt32(0);
                    if (feedbackSchedulingView.FeedbackSchedulingViewMode != FeedbackSchedulingViewMode.Aggregate)
                    {
                        feedbackSchedulingView.IsReadOnly = false;
                        form.dgvFbkProject.EditGrid = true;
                        form.dgvFbkProject.ReadOnly = false;
                        form.dgvFbkProject.Enabled = true;
                    }
                }
                if (form.cbProjectProductionSchedulingMode.SelectedValue != null)
                {
                    // For any mode other than PlanProject, the mode combo stays enabled only while
                    // the project has no feedback-type data. Once such data exists, the combo is
                    // disabled and the view is refreshed.
                    if (form.cbProjectProductionSchedulingMode.SelectedValue.ToEnumType<PlanProjectType>() !=
                        PlanProjectType.PlanProject)
                    {
                        form.cbProjectProductionSchedulingMode.Enabled =
                            !Project_Factory.HasProjectWithFeedbackTypData(projectRow.COM_ID.ToInt32(0));
                        feedbackSchedulingView.Refresh();
                    }

                }
            }

        }
    }
}
