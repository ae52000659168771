/*
 * Builds the status-bar text for the subcontracting manager and handles filter, tab, save, column
 * and search events. A filter change swaps the filter grid's data source and edit rights, shows or
 * hides the filter tab, and reloads data. A tab change toggles the state selectors and reloads the
 * grid. OnSubcontractingsChanged combines the current filter, the filtered row count and the part
 * table's counters into one string and passes it to SetStateString. A search opens each result by
 * sending synchronous OPEN messages from a background thread held in mSearchThread.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Threading;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Subcontracting;

using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Subcontracting;
using NormeLin.Plm.Analysis.ProjectFilter;
using NormeLin.Plm.Analysis.FabjobFilter;
using NormeLin.Plm.Analysis.SubcontractingFilter;

using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Subcontracting.Search;

using ValvoNia.Cn;
using Jalvavel.Processes;
using ValvoNia.UI.Cad;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    public partial class FormSubContractingManager : FormStandardManager<FormSubContracting>
    {
        #region Méthodes privées

        /// <summary>
        /// Assembles the label in stages: the filter name, then the filtered row count when the
        /// filter tab is visible, then, on the subcontracting tab, the counts of made and
        /// subcontracted parts and the selected group's name. With 12 children of which 5 are
        /// subcontracted, the text gains ", 7 Fab, 5 Sous-traitées".
        /// </summary>
        private void OnSubcontractingsChanged()
        {
            string st = string.Empty;

            SubcontractingFilter filter = SubcontractingFilter.None;

            // Affichage du nombre d'élément affiché et le filtre appliqué
            filter = SubcontractingFilter;
            switch (filter)
            {
                case SubcontractingFilter.Fabjob:
                    st = Traduction.TradWord("BO");
                    break;
                case SubcontractingFilter.None:
                    st = Traduction.TradWord("Pas de filtre");
                    break;
                case SubcontractingFilter.Project:
                    st = Traduction.TradWord("PG", "Projets");
                    break;
                case SubcontractingFilter.Subcontractor:
                    // The Subcontractor case uses the enum's description instead of a translated
                    // word.
                    st = filter.GetDescription();
                    break;
                // Any filter value not listed above gives an empty filter name.
                default:
                    st = string.Empty;
                    break;
            }

            if (form.btnLevelFilter.Visible)
            {
                // This replaces st, so the row count and the filter name appear together only
                // while the filter tab button is visible. Otherwise st keeps the bare name, and
                // later parts are appended to it.
                st = string.Format("{0} Éléments affichés avec le filtre {1}", form.bsFilter.Count, st);
                if (selectedFilterNames != null && selectedFilterNames.Count > 0)
                {
                    // Appends how many names are in selectedFilterNames. The names themselves are
                    // then added, joined by commas.
                    st += string.Format(Traduction.TradWord(", salariés sans sous-traitance associée : {0}.", ", Labor without any subcontracting:{0}.", ", Trabajadores sin subcontratación. :{0}."), selectedFilterNames.Count);
                    st += string.Join(", ", selectedFilterNames);
                }
            }

            if (form.spTabStrip1.SelectedTab == form.btnLevelSubContracting)
            {
                int nbOnSubcontracting = 0;
                int nbNoSubcontracting = 0;
                // Without a part table, both counts stay zero, so the text still reads "0 Fab, 0
                // Sous-traitées".
                if (mSubcontractingPartTable != null)
                {
                    nbOnSubcontracting = mSubcontractingPartTable.GetOnSubcontracting();
                    // Made parts are derived as all children minus the subcontracted ones.
                    nbNoSubcontracting = mSubcontractingPartTable.GetChildrenCount() - nbOnSubcontracting;
                }
                st += string.Format(", {0} {1}, {2} {3}", nbNoSubcontracting, Traduction.TradWord("Fab"), nbOnSubcontracting, Traduction.TradWord("Sous-traitées"));

                string name = GetSeletecteElementtNameForStat();
                if (!string.IsNullOrEmpty(name))
                {
                    st += ", " + name;
                }
            }
            SetStateString(st);
        }
        /// <summary>
        /// Returns a label for the first selected row. The label comes from the row's item, or from
        /// the parent item when the row is a sub-item. It is empty when no row is selected or the
        /// row is bound to neither type.
        /// </summary>
        private string GetSeletecteElementtNameForStat()
        {
            DataGridViewRow row = form.dgvSubcontracting.SelectedRow.OfType<DataGridViewRow>().FirstOrDefault();
            if (row == null)
            {
                return string.Empty;
            }

            SubcontractingPart_Item item = row.DataBoundItem as SubcontractingPart_Item;
            if (item == null)
            {
                SubcontractingPart_SubItem subcontracting = row.DataBoundItem as SubcontractingPart_SubItem;
                item = subcontracting?.ParentRowSubcontractingPartItem;
            }

            if (item == null)
            {
                return string.Empty;
            }

            // The Employees and NatureOperation groupings append the number of child rows, for
            // example "name/3" for a group with three sub-rows. The CodeArticle grouping shows
            // only the article code.
            switch (SubcontractingGrouping)
            {
                case SubcontractingGrouping.CodeArticle:
                    return item[SubcontractingPart.sArticle].ToStringValue();

                case SubcontractingGrouping.Employees:
                    return string.Format("{0}/{1}", item[SubcontractingPart.sUsername].ToStringValue(), item.ChildRows.Count);
                case SubcontractingGrouping.NatureOperation:
                    return string.Format("{0}/{1}", item[SubcontractingPart.sNatureOp].ToStringValue(), item.ChildRows.Count);
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region Méthodes de gestion des évènements
        /// <summary>
        /// Event adapter that lets the status refresh be wired to any EventHandler.
        /// </summary>
        private void OnSubcontractingsChanged(object sender, EventArgs e)
        {
            OnSubcontractingsChanged();
        }
        /// <summary>
        /// Fabjob, Project and Subcontractor show the filter tab and bind the filter grid to their
        /// table type. Any other value hides the filter tab, makes the grid read-only, clears both
        /// remembered elements and returns to the subcontracting tab. In every case, grid editing
        /// is switched off first.
        /// </summary>
        private void OnSubcontractingFilterChanged(SubcontractingFilter filter)
        {
            form.dgvSubcontracting.EditGrid = false;
            if (filter == SubcontractingFilter.Fabjob || filter == SubcontractingFilter.Project || filter == SubcontractingFilter.Subcontractor)
            {
                form.btnExport.Visible = false;

                if (filter == SubcontractingFilter.Project)
                {
                    form.bsFilter.DataSource = typeof(ProjectFilter_Table);
                    form.dgvSubcontracting.Function = Function.ReadOnlyFunction();
                }
                else if (filter != SubcontractingFilter.Subcontractor)
                {
                    form.bsFilter.DataSource = typeof(FabjobFilter_Table);
                    // Of the three filter tables, only Fabjob allows modifying rows (no creation
                    // or deletion) and shows the export button.
                    form.dgvSubcontracting.Function = new Function() { bCreation = false, bModification = true, bDelete = false };
                    form.btnExport.Visible = true;
                }
                else
                {
                    form.bsFilter.DataSource = typeof(SubcontractingFilter_Table);

                    form.dgvSubcontracting.Function = Function.ReadOnlyFunction();
                }
                // The filter tab is reset with no selected element and labelled with the
                // selector's current icon and description. The filter grid's columns are then
                // rebuilt for the chosen filter before its data loads.
                form.btnLevelFilter.SelectedElement = string.Empty;
                form.btnLevelFilter.Visible = true;
                form.btnLevelFilter.Icon = form.subcontractingFilterSelector.GetCurrentIcon();
                form.btnLevelFilter.LevelText = form.subcontractingFilterSelector.Value.GetDescription();
                form.spTabStrip1.SelectedTab = form.btnLevelFilter;
                BuildSubcontractingColumns.Filter(form.dgvFilter, filter, mDrawingStatusCollection);
                form.spTabStrip1.SelectedTab = form.btnLevelFilter;
                if (form.tsFilter.SelectedTab != form.tiFilter)
                {
                    form.tsFilter.SelectedTab = form.tiFilter;
                }
                LoadSubContDataGrid();
            }
            else
            {
                form.btnExport.Visible = false;
                form.dgvSubcontracting.Function = Function.ReadOnlyFunction();
                form.btnLevelFilter.Visible = false;
                // Clearing both elements means the next load starts without a selection carried
                // over from a filter view.
                mSelectedElement = Element.Null;
                mEtaSelectedElement = Element.Null;

                if (form.spTabStrip1.SelectedTab != form.btnLevelSubContracting)
                {
                    form.spTabStrip1.SelectedTab = form.btnLevelSubContracting;
                }
                LoadGridData();
            }
        }
        /// <summary>
        /// The state filter selectors are disabled on the subcontracting tab and enabled on any
        /// other tab. Every tab change ends by reloading the grid.
        /// </summary>
        private void OnSelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (e.NewTab == form.btnLevelSubContracting)
            {
                form.mefStateFilterSelector.Enabled = false;
                form.fabjobStateFilterSelector.Enabled = false;
            }
            else
            {
                form.mefStateFilterSelector.Enabled = true;
                form.fabjobStateFilterSelector.Enabled = true;
                if (mHaveShippinModule && mHaveShippinAutorisation)
                {
                    // Shipping is offered only for a filter that is neither None nor Operations,
                    // and only when both mHaveShippinModule and mHaveShippinAutorisation hold.
                    form.btnShipping.Enabled = form.subcontractingFilterSelector.Value != SubcontractingFilter.None && form.subcontractingFilterSelector.Value != SubcontractingFilter.Subcontractor;
                }
            }

            // Si nouveau = filtre on efface le dernier élément lu
            if (e.NewTab == form.btnLevelFilter && e.OldTab == form.btnLevelSubContracting)
            {
                // Only a move from the subcontracting tab to the filter tab forgets
                // mEtaSelectedElement. mSelectedElement is kept.
                mEtaSelectedElement = Element.Null;
            }

            LoadGridData();
        }
        private void OnSelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            // Tab changes are refused for as long as the save button is enabled.
            e.Cancel = form.tsBtnSave.Enabled;
        }

        /// <summary>
        /// On a failed save, stops the grid's wait animation so it does not keep running after the
        /// error.
        /// </summary>
        private void This_SaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
        {
            if (e.Exception != null)
            {
                if (form.dgvSubcontracting.EnableWaitAnim)
                {
                    form.dgvSubcontracting.EnableWaitAnim = false;
                }
            }
        }
        private void OnSubcontractingFilterChanged(object sender, EventArgs e)
        {
            OnSubcontractingFilterChanged(SubcontractingFilter);
            // The shipping rule used on tab changes is reapplied after the filter switch. The tab
            // strip is then refreshed so that the filter tab's visibility and label are repainted.
            if (mHaveShippinModule && mHaveShippinAutorisation)
            {
                form.btnShipping.Enabled = SubcontractingFilter != SubcontractingFilter.None
                                                && SubcontractingFilter != SubcontractingFilter.Subcontractor;
            }
            form.spTabStrip1.Refresh();
        }
        /// <summary>
        /// Keeps the column display order, adapts it to the current grouping, then rebuilds the
        /// part table with the wait animation shown. The finally block turns the animation off even
        /// if the rebuild throws.
        /// </summary>
        private void BuildColumns(object sender, EventArgs e)
        {
            try
            {
                // On conserve l'ordre d'affichage des colonnes dans le "form"
                BuildSubcontractingColumns.UpdateNoFrozenSubContractingDisplayIndex();
                // The update must come before the restore so that the restored order reflects the
                // user's latest column arrangement.
                BuildSubcontractingColumns.RestoreSubContractingDisplayIndex();

                BuildSubcontractingColumns.ApplySubContractingDisplayIndex(SubcontractingGrouping);

                form.dgvSubcontracting.EnableWaitAnim = true;

                mSubcontractingPartTable.DoBuildTable(SubcontractingGrouping);
            }
            finally
            {
                form.dgvSubcontracting.EnableWaitAnim = false;
            }
        }
        /// <summary>
        /// The grid is reloaded each time the save button becomes disabled.
        /// </summary>
        private void OnTsBtnSaveEnableChanged(object sender, EventArgs e)
        {
            if (!form.tsBtnSave.Enabled)
            {
                LoadGridData();
            }
        }
        /// <summary>
        /// The search dialog opens only when ForceUserToSave returns true. The search manager is
        /// created, hooked and loaded once, then reused for every Find click until its form closes.
        /// </summary>
        private void OnBtnFindClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(form.btnFind);

            if (ForceUserToSave())
            {
                if (mFormSearchManager == null)
                {
                    mFormSearchManager = new FormSubContractingSearchManager(OnSearch);
                    mFormSearchManager.FormClosed += new FormClosedEventHandler(SMFormSearch_FormClosed);
                    mFormSearchManager.Load();
                }
                mFormSearchManager.ShowDialog();
            }
        }

        /// <summary>
        /// Unhooks the handler, disposes the search manager and clears the field, so the next Find
        /// click builds and loads a new one.
        /// </summary>
        private void SMFormSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            mFormSearchManager.FormClosed -= new FormClosedEventHandler(SMFormSearch_FormClosed);
            mFormSearchManager.Dispose();
            mFormSearchManager = null;
        }

        /// <summary>
        /// CancelOldThreadMefList is called before every search, even one that is then ignored.
        /// </summary>
        private void OnSearch(SubContractingSearchResultArgs args)
        {
            CancelOldThreadMefList();
            if (mSearchThread == null)
            {
                // Parts are opened on a separate thread; a search that arrives while that thread
                // is still running is ignored, because mSearchThread is only cleared once the loop ends.
                mSearchThread = new Thread(() =>
                {
                    foreach (SubContractingSearchResult result in args.Results)
                    {
                        // Each result gets a fresh Element that carries only its identifier.
                        // Because sending is synchronous, parts open one at a time in result
                        // order.
                        Element element = new Element();
                        element.SetIdentifier(result.m_Identifier);

                        Msg msg = Msg.Build(Msg.MessageType.OPEN, element);
                        msg.Send(this, Msg.Receivers.ALL, Msg.SendMode.SYNCHRONOUS);
                    }
                    mSearchThread = null;
                });
                mSearchThread.Priority = ThreadPriority.Normal;
                mSearchThread.Start();
            }
        }
        #endregion
    }
}
