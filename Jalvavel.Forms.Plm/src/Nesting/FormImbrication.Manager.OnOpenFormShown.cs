/*
 * Tracks which fabjob and composition row are current in the nesting manager, pushes that choice
 * into bindings, cached elements and the composition path, and opens a part viewer for the
 * selected composition row. SetCurrentFabjob and SetCurrentComposition store the current rows and
 * rebuild the cached Element values, and both end by calling aabk. SetCurrentFabjob clears the
 * composition state whenever the fabjob's element changes. SelectFabjob and SelectMef move a
 * binding position to a requested id and otherwise fall back to the first row. The enable helpers
 * tie navigation controls to isUpdating and to whether Save is enabled, and OnOpenFormShown gives
 * an opened part form the keys of the selected composition row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Forms.Data;
using NormeLin.Plm;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        /// <summary>
        /// For a part manager form, this hands the keys of the selected composition row to the form
        /// once it has been shown, so the keys come from the grid's selection at that moment.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm is FormPartManager)
            {
                // Only exactly one selected row supplies keys; with zero or several rows the shown
                // form gets no keys from here.
                if (base.Form.dgvComposition.SelectedRow.Count == 1)
                {
                    // The "as" cast yields null when the bound item is not a Nestdet_Row, which
                    // the next check catches.
                    Nestdet_Row row = (base.Form.dgvComposition.SelectedRow[0].DataBoundItem as Nestdet_Row);

                    if (row != null)
                    {
                        if (Variables.IsModeDebugTech)
                        {
                            // In debug-tech mode the title gets the piece id in parentheses, so an
                            // id of 42 gives "(42)".
                            formManager.SetTitleExtension(String.Format("({0})", row.PCE_ID.ToString()));
                        }

                        managedForm.SetCle0(row.COM_NAM.ToString(), row.COM_ID.ToInt32(0));
                        // PCE_ID goes through Convert.ToInt32, which throws on a DBNull value,
                        // while COM_ID above goes through ToInt32(0).
                        managedForm.SetCle1(row.PCE_NAM.ToString(), Convert.ToInt32(row.PCE_ID));
                    }
                }
            }
        }
        private void OpenPartManager()
        {
            // Only the debug-tech mode or an IsUserSelbeRel user may open the part viewer; others
            // return without any message.
            if (Variables.IsModeDebugTech == false
                && CurrentUser.IsUserSelbeRel == false)
            {
                return;
            }

            // The viewer does not open while the composition grid is in edit mode, and it needs a
            // single selected row.
            if (base.Form.dgvComposition.EditGrid == false
                && base.Form.dgvComposition.SelectedRow.Count == 1)
            {
                Nestdet_Row row = (base.Form.dgvComposition.SelectedRow[0].DataBoundItem as Nestdet_Row);

                if (row != null)
                {
                    // The consultation is logged with the piece id before the form is created, so
                    // a log entry exists even if opening later fails.
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.ConsultationPieceSief, "Consultation de " + row.PCE_ID, "", "");

                    Function droits = new Function();
                    
                    FormPartManager form = new FormPartManager();

                    form.FermetureSurAutreSaisie = true;
                    form.AddLock = false;

                    form.SetDroits(droits);

                    base.OpenModalManagedForm(form, false);
                }
            }
        }
        /// <summary>
        /// Every navigation control follows the same rule: disabled while isUpdating is set or while Save
        /// is enabled, so the selection cannot move with pending edits.
        /// </summary>
        private void RefreshControlsEnabled()
        {
            // Call this after isUpdating or the Save button's Enabled state changes, because each
            // helper reads both values only at the moment it runs.
            UpdateRefreshButtonEnabled();
            UpdateTabStripEnabled();
            UpdateMefExplorerEnabled();
            UpdateFiltersEnabled();
        }
        private void UpdateRefreshButtonEnabled()
        {
            // With isUpdating false and Save disabled the button is enabled; either an update in
            // progress or an enabled Save turns it off.
            base.Form.btnRefresh.Enabled = this.isUpdating == false
                                            && base.Form.tsBtnSave.Enabled == false;
        }
        private void UpdateTabStripEnabled()
        {
            base.Form.spTabStrip1.Enabled = this.isUpdating == false
                                            && base.Form.tsBtnSave.Enabled == false;
        }
        private void UpdateFiltersEnabled()
        {
            // All five filter buttons and both state selectors use the same expression, so they
            // switch on and off together.
            base.Form.btnCustomerFilter.Enabled = this.isUpdating == false
                                                    && base.Form.tsBtnSave.Enabled == false;
            base.Form.btnAnyFilter.Enabled = this.isUpdating == false
                                                && base.Form.tsBtnSave.Enabled == false;
            base.Form.btnProfileFilter.Enabled = this.isUpdating == false
                                                    && base.Form.tsBtnSave.Enabled == false;
            base.Form.btnProjectFilter.Enabled = this.isUpdating == false
                                                    && base.Form.tsBtnSave.Enabled == false;
            base.Form.btnStatusFilter.Enabled = this.isUpdating == false
                                                    && base.Form.tsBtnSave.Enabled == false;

            base.Form.mefStateFilterSelector.Enabled = this.isUpdating == false
                                                        && base.Form.tsBtnSave.Enabled == false;
            base.Form.fabjobStateFilterSelector.Enabled = this.isUpdating == false
                                                            && base.Form.tsBtnSave.Enabled == false;
		}
        private void UpdateMefExplorerEnabled()
        {
            // mefExplorer may still be null at this point, and then there is nothing to enable.
            if (this.mefExplorer != null)
            {
                this.mefExplorer.Enabled = this.isUpdating == false
                                    && base.Form.tsBtnSave.Enabled == false;
            }
        }
        /// <summary>
        /// Makes fabjob the current one, rebinds its table when needed, and resets the composition
        /// state when the fabjob's element changes.
        /// </summary>
        private void SetCurrentFabjob(Fabjob_Row fabjob)
        {
            // A disposed form returns at once and leaves every field unchanged.
            if (base.Form.IsDisposed)
            {
                return;
            }

            // A null fabjob keeps the existing data source, and a row from a different table
            // rebinds bsFabJobTable to that row's table.
            if (fabjob != null && fabjob.Table != base.Form.bsFabJobTable.DataSource)
            {
                base.Form.bsFabJobTable.DataSource = fabjob.Table;
            }

            this.currentFabjob = fabjob;

            // metier stays Element.Null when there is no fabjob, so clearing a previously set
            // fabjob counts as a change below.
            Element metier = Element.Null;

            // The recalc button needs a current fabjob and a false result from the
            // ManualSectionNesting authorization check.
            base.Form.btnRecalcTimes.Enabled = (this.currentFabjob != null) && !VelviLor.Manager.HaveAutorisation(Features.ManualSectionNesting);

            if (this.currentFabjob != null)
            {
                metier = new Element(this.currentFabjob.MEF_NAM.ToString(), Convert.ToInt32(this.currentFabjob.MEF_ID));

                //droits des nouveaux menus
                base.Form.btnMiseBarre.Enabled = this.barFunction.bCreation;
                // The two creation buttons are set only when a fabjob is current; with null they
                // keep their previous state.
                base.Form.btnMiseTole.Enabled = this.plateFunction.bCreation;
            }

            // The reset runs only when the element differs from the cached one, so reselecting a
            // fabjob with the same element keeps the current composition.
            if (this.fabjobElement != metier)
            {
                //image des niveaux
                base.Form.btnLevelMef.Image = base.Form.ilFabjobStates.Images[(this.currentFabjob == null) ? 0 : (this.currentFabjob.MEF_DONE_ARCM).ToInt32(0)];

                //premiere ligne composition non dispo
                this.currentNestdet = null;

                // Binding a type instead of a table instance leaves the composition grid without
                // rows.
                base.Form.bsFabDetTable.DataSource = typeof(Nestdet_Table);

                //reset filtre composition
                base.Form.btnLevelComposition.SelectedElement = "";

                // The cache is updated before the event is raised, so handlers read the new
                // fabjobElement.
                this.fabjobElement = metier;

                RaiseCurrentMefIdChanged();
            }

            // aabk runs on every call that gets past the disposed check, whether or not the
            // element changed.
            aabk();
        }
        /// <summary>
        /// Stores the composition row, refreshes the six cached level elements and writes the row's
        /// path into btnLevelComposition.
        /// </summary>
        private void SetCurrentComposition(Nestdet_Row composition)
        {
            Element compro = Element.Null;
            Element ensembleCom = Element.Null;
            Element ensembleCli = Element.Null;
            Element sousEnsemble = Element.Null;
            Element lot = Element.Null;
            Element piece = Element.Null;

            this.currentNestdet = composition;

            // A null row, or one whose COM_NAM is null, leaves all six levels as Element.Null.
            if (this.currentNestdet != null
                && this.currentNestdet.COM_NAM != null)
            {
                compro = new Element(this.currentNestdet.COM_NAM.ToString(), Convert.ToInt32(this.currentNestdet.COM_ID));

                // The optional levels are built only when their id is neither null nor DBNull;
                // otherwise they stay Element.Null.
                if (this.currentNestdet.DWG_ID != null && this.currentNestdet.DWG_ID != DBNull.Value)
                {
                    ensembleCom = new Element(this.currentNestdet.DWG_NAM.ToString(), Convert.ToInt32(this.currentNestdet.DWG_ID));
                }

                if (this.currentNestdet.ASS_ID != null && this.currentNestdet.ASS_ID != DBNull.Value)
                {
                    ensembleCli = new Element(this.currentNestdet.ASS_NAM.ToString(), Convert.ToInt32(this.currentNestdet.ASS_ID));
                }

                if (this.currentNestdet.FAS_ID != null && this.currentNestdet.FAS_ID != DBNull.Value)
                {
                    sousEnsemble = new Element(this.currentNestdet.FAS_NAM.ToString(), Convert.ToInt32(this.currentNestdet.FAS_ID));
                }

                if (this.currentNestdet.JOB_ID != null && this.currentNestdet.JOB_ID != DBNull.Value)
                {
                    lot = new Element(this.currentNestdet.JOB_NAM.ToString(), Convert.ToInt32(this.currentNestdet.JOB_ID));
                }

                // Once COM_NAM is present the piece is always built, and Convert.ToInt32 throws if
                // PCE_ID is DBNull.
                piece = new Element(this.currentNestdet.PCE_NAM.ToString(), Convert.ToInt32(this.currentNestdet.PCE_ID));
            }

            // Each cache is replaced by a clone only when it differs, so the cached fields never
            // share an instance with these locals.
            if (compro != this.projectElement)
            {
                this.projectElement = compro.Clone();
            }

            if (ensembleCom != this.customerElement)
            {
                this.customerElement = ensembleCom.Clone();
            }

            if (ensembleCli != this.profileElement)
            {
                this.profileElement = ensembleCli.Clone();
            }

            if (sousEnsemble != this.statusElement)
            {
                this.statusElement = sousEnsemble.Clone();
            }

            if (lot != this.nestdetElement)
            {
                this.nestdetElement = lot.Clone();
            }

            if (piece != this.fabdetElement)
            {
                this.fabdetElement = piece.Clone();
            }
            // Example with Param.bPhase true: project P, drawing D, no assembly, sub-assembly S,
            // lot L and piece X give "P\D\NONE\S\L\X", with NONE being Resources.NONE. With bPhase
            // false, a missing sub-assembly or lot adds no segment.
            String fullPath = compro.Name;

            if (ensembleCom != Element.Null)
            {
                fullPath += "\\" + ensembleCom.Name;
            }
            else
            {
                fullPath += "\\" + Resources.NONE;
            }

            if (ensembleCli != Element.Null)
            {
                fullPath += "\\" + ensembleCli.Name;
            }
            else
            {
                fullPath += "\\" + Resources.NONE;
            }

            if (sousEnsemble != Element.Null)
            {
                fullPath += "\\" + sousEnsemble.Name;
            }
            else if (Param.bPhase)
            {
                fullPath += "\\" + Resources.NONE;
            }

            if (lot != Element.Null)
            {
                fullPath += "\\" + lot.Name;
            }
            else if (Param.bPhase)
            {
                fullPath += "\\" + Resources.NONE;
            }

            fullPath += "\\" + piece.Name;

            base.Form.btnLevelComposition.SelectedElement = fullPath;

            aabk();
        }
        /// <summary>
        /// Returns true when the id is found and selected; otherwise it selects the first row, if
        /// any, and returns false.
        /// </summary>
        private Boolean SelectFabjob(Int32 fabjobId)
        {
            Int32 position = -1;

            // Ids of zero or below, or a missing fabjobTable, skip the lookup and go to the
            // fallback.
            if (fabjobId > 0 && this.fabjobTable != null)
            {
                Fabjob_Row fabjob = this.fabjobTable.FindPrimaryKey(fabjobId);

                // The binding is pointed at fabjobTable before the index is taken, because the position is
                // an index into fabjobTable.
                if (base.Form.bsFabJobTable.DataSource != this.fabjobTable)
                {
                    base.Form.bsFabJobTable.DataSource = this.fabjobTable;
                }

                position = this.fabjobTable.IndexOf(fabjob);
            }

            // Any position other than -1 counts as found.
            if (position != -1)
            {
                base.Form.bsFabJobTable.Position = position;

                return true;
            }

            if (base.Form.bsFabJobTable.Count > 0)
            {
                base.Form.bsFabJobTable.Position = 0;
            }

            return false;
        }
        /// <summary>
        /// Works like SelectFabjob on the binding source chosen by mefFilter, but reports nothing
        /// back.
        /// </summary>
        private void SelectMef(Int32 mefId)
        {
            Int32 position = -1;

            BindingSource bindingSource = GetMefBindingSource(out String key);

            // Under AnyFilter GetMefBindingSource returns null, so calling SelectMef in that mode
            // throws.
            if (bindingSource == null)
            {
                throw new InvalidOperationException();
            }

            // An id of zero or below skips the search and falls through to the first row.
            if (mefId > 0)
            {
                position = bindingSource.Find(key, mefId);
            }

            if (position != -1)
            {
                bindingSource.Position = position;
                return;
            }

            // An empty binding source leaves its position unchanged.
            if (bindingSource.Count > 0)
            {
                bindingSource.Position = 0;
                return;
            }
        }
        /// <summary>
        /// Maps the current mefFilter to a binding source and the column to search: the customer
        /// filter searches COM_ID, the profile, project and status filters search MEF_ID, and any
        /// other filter value throws.
        /// </summary>
        private BindingSource GetMefBindingSource(out String key)
        {
            if (this.mefFilter == TvMefFilter.AnyFilter)
            {
                // AnyFilter has no binding source, so no key column is given either.
                key = null;

                return null;
            }


            if (this.mefFilter == TvMefFilter.ProfileFilter)
            {
                key = Column.MEF_ID;

                return base.Form.bsProfile;
            }

            if (this.mefFilter == TvMefFilter.ProjectFilter)
            {
                key = Column.MEF_ID;

                return base.Form.bsProjects;
            }

            if (this.mefFilter == TvMefFilter.CustomerFilter)
            {
                key = Column.COM_ID;

                return base.Form.bsCustomer;
            }

            if (this.mefFilter == TvMefFilter.StatusFilter)
            {
                key = Column.MEF_ID;

                return base.Form.bsStatut;
            }

            throw new InvalidOperationException();
        }
    }
}
