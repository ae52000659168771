/*
 * Event handlers for a part-selection control. A filter click swaps the grid between the full row
 * list (lastTableResult) and the valid rows (tableResult) and rebuilds the valid totals in
 * selctInfo. Drag-and-drop accepts contract element collections, and grid edits and removals
 * recount and save the list. A background worker adds elements to lastTableResult and merges the
 * returned counts. The flags isRefreshing, isLoaded and isInitialized link these handlers:
 * isRefreshing mutes the change handlers while a list is rebound, and isLoaded (set by removals)
 * makes the next filter click call Selection first.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Select_Part;
using NormeLin.Plm.Selection;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart: SpUserControl
    {
        /// <summary>
        /// Takes one of three paths. If the check box is set, it shows every row and copies each
        /// overall total into its valid total. If it is clear and isInitialized is false, it shows
        /// only tableResult and sums the valid totals from those rows. Otherwise it only calls
        /// RefreshSelectionGrid.
        /// </summary>
        void FilterValidButton_Click(object sender, EventArgs e)
        {
            // Only the third path clears this, so the first two paths flip the check box at the
            // end.
            bool toggleFilter = true;
            if (ckbSelectAll.Checked)
            {
                // The flag is set after rows are removed from the grid, so the list is passed to
                // Selection before it is shown again.
                if (isLoaded)
                {
                    Selection(lastTableResult);
                }
                foreach (Select_Part_Row row in lastTableResult)
                {
                    // Quantities are touched only when PceNotInMef is exactly 1; any other value
                    // leaves the rows as they are.
                    if (filtreSelection.PceNotInMef == 1)
                    {
                        row.SetUnfiltedQuantity();
                    }
                }
                // isRefreshing stays true while the data source is swapped so the grid's change events skip
                // the recount and the save.
                isRefreshing = true;
                Log.WriteLine(LogEventType.Information, string.Format("Ouvrages sélectionnés x{0}", lastTableResult.Count));
                bindingSource.DataSource = lastTableResult;
                Log.WriteLine(LogEventType.Information, string.Format("Chargement des ouvrages x{0}", bindingSource.Count));
                isRefreshing = false;
                // In the all-rows view every row counts as valid, so no part is invalid and each
                // valid total equals its overall total.
                selctInfo.NbPartInvalide = 0;
                selctInfo.Poids_Valide = selctInfo.Poids;
                selctInfo.Surface_Valide = selctInfo.Surface;
                selctInfo.NbPartNestingImpossible_valide = selctInfo.NbPartNestingImpossible;
                selctInfo.NbPartNonExportable_valide = selctInfo.NbPartNonExportable;
                selctInfo.NbPartNoCut_valide = selctInfo.NbPartNoCut;
            }
            else if (!isInitialized)
            {
                if (isLoaded)
                {
                    Selection(tableResult);
                }
                isRefreshing = true;
                Log.WriteLine(LogEventType.Information, string.Format("Ouvrages sélectionnés valides x{0}", tableResult.Count));
                bindingSource.DataSource = tableResult;
                Log.WriteLine(LogEventType.Information, string.Format("Chargement des ouvrages x{0}", bindingSource.Count));
                isRefreshing = false;
                // Invalid parts are those selected but not in the valid list, for example
                // NbPartSelect 10 and 7 valid rows give 3.
                selctInfo.NbPartInvalide = selctInfo.NbPartSelect - tableResult.Count;
                // The valid totals are zeroed so the loop below rebuilds them from the shown rows
                // rather than adding onto the values from the previous view.
                selctInfo.Surface_Valide = 0;
                selctInfo.Poids_Valide = 0;
                selctInfo.NbPartNoCut_valide = 0;
                selctInfo.NbPartNonExportable_valide = 0;
                selctInfo.NbPartNestingImpossible_valide = 0;
                foreach (Select_Part_Row row in tableResult)
                {
                    if (filtreSelection.PceNotInMef == 1)
                    {
                        row.SetFiltredQuantity(null);
                    }
                    selctInfo.Poids_Valide = selctInfo.Poids_Valide + row.Poids;
                    selctInfo.Surface_Valide = selctInfo.Surface_Valide + row.Surface;
                    if (row.PartNoCut)
                    {
                        selctInfo.NbPartNoCut_valide++;
                    }
                    if (row.PartNonExportable)
                    {
                        selctInfo.NbPartNonExportable_valide++;
                    }
                    if (row.PartNestingImpossible)
                    {
                        selctInfo.NbPartNestingImpossible_valide++;
                    }
                }
                // The control is redrawn after the valid totals are rebuilt.
                Refresh();
            }
            else
            {
                // The switch is not flipped here; RefreshSelectionGrid runs instead.
                toggleFilter = false;
                RefreshSelectionGrid();
            }
            if (toggleFilter)
            {
                // Flipping the box after rebinding makes each click alternate views: after the
                // all-rows path the box is cleared, so the next click takes the filtered path
                // while isInitialized is false.
                ckbSelectAll.Checked = !ckbSelectAll.Checked;
                RefreshSummaryText();
            }
            SetTooltipFilter();
            // isLoaded is cleared after every path, so Selection runs again only after the next row removal.
            isLoaded = false;
            // ResetEdition runs on all three paths, after the grid and totals have been updated.
            ResetEdition();
        }

        void ButtonItem_Click(object sender, EventArgs e)
        {
            DeleteSelectTable();
        }

        void SelectionPart_Load(object sender, EventArgs e)
        {
            // Controls are translated before SetupControlsProperties and the filter reset run.
            SP_Traduction.TradControlRecursive(this);
            SetupControlsProperties();
            configForm.Init();
            ResetFilters();
            SetFirstTab();
            // modeLocked is set last, after translation, setup and the first tab are in place.
            modeLocked = true;
        }

        void TabStrip_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // Only the parts and selection tabs move focus, to the grid and the filter box; any
            // other tab leaves focus where it is.
            if (e.NewTab == tabParts)
            {
                ActiveControl = gcPart;
                ActiveControl.Focus();
            }
            else if (e.NewTab == tabSelection)
            {
                ActiveControl = txtFilter;
                ActiveControl.Focus();
            }
        }

        void SelectionPart_DragEnter(object sender, DragEventArgs e)
        {
            // ContractElementCollection is checked first; the drop is allowed only for a non-null
            // collection whose HasLevelJobDet is false, and every other format is refused.
            if (e.Data.GetDataPresent(typeof(ContractElementCollection)))
            {
                ContractElementCollection elements = e.Data.GetData(typeof(ContractElementCollection)) as ContractElementCollection;
                if (elements != null && !elements.HasLevelJobDet())
                {
                    e.Effect = DragDropEffects.All;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if (e.Data.GetDataPresent(typeof(ContractElementDefCollection)))
            {
                ContractElementDefCollection elements = e.Data.GetData(typeof(ContractElementDefCollection)) as ContractElementDefCollection;
                if (elements != null && !elements.HasLevelJobDet())
                {
                    e.Effect = DragDropEffects.All;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        void SelectionPart_DragDrop(object sender, DragEventArgs e)
        {
            // The data is read only as ContractElementDefCollection; the as cast yields null for
            // any other format, and that value goes to AddToSelection as is.
            AddToSelection(e.Data.GetData(typeof(ContractElementDefCollection)) as ContractElementDefCollection);
        }

        void Grid_CurrentRowChanged(object sender, EventArgs e)
        {
            // The row stays null when the grid has no current row, the row is unbound or its item
            // is not a Select_Part_Row, and OnCurrentRowChanged still receives it.
            Select_Part_Row row = null;
            if (gcPart.CurrentRow != null && gcPart.CurrentRow.DataBoundItem != null)
            {
                row = gcPart.CurrentRow.DataBoundItem as Select_Part_Row;
            }
            OnCurrentRowChanged(row);
        }

        void Grid_BeginRemove(object sender, CancelEventArgs e)
        {
            // The wait animation and isDeleting are set only when the grid lets users delete rows.
            if (gcPart.AllowUserToDeleteRows)
            {
                gcPart.EnableWaitAnim = true;
                // isDeleting stays true from the start of a removal until the grid reports its end.
                isDeleting = true;
            }
        }

        void Grid_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            // isLoaded is set even during a refresh, so the next filter click passes the list to
            // Selection first.
            isLoaded = true;
            gcPart.EnableWaitAnim = false;
            isDeleting = false;
            // Outside a refresh, the removal is saved and the current row is reported again, since
            // removing rows can change which row is current.
            if (!isRefreshing)
            {
                RefreshSummaryText();
                ResetEdition();
                lastTableResult.FactorySave(true);
                Select_Part_Row row = null;
                if (gcPart.CurrentRow != null && gcPart.CurrentRow.DataBoundItem != null)
                {
                    row = gcPart.CurrentRow.DataBoundItem as Select_Part_Row;
                }
                OnCurrentRowChanged(row);
            }
        }

        void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Each cell change outside a refresh recounts, resets the edit state and saves the
            // whole list through FactorySave(true).
            if (!isRefreshing)
            {
                RefreshSummaryText();
                ResetEdition();
                lastTableResult.FactorySave(true);
            }
        }

        void Grid_Clic(object sender, NormeLinGridViewClicEventArgs e)
        {
            OnNormeLinGridViewClic(e);
        }

        /// <summary>
        /// Runs as the BackgroundWorker's DoWork. Running totals add the batch values, for example
        /// Poids 100 plus an added 25 gives 125 and Poids_Valide becomes 125. NbPartAdd,
        /// NbPartDejaSelect and NbPartInvalide instead take the last batch's values.
        /// </summary>
        void SelectionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                SelectInfo added = Select_Part_Factory.AddToSelectionTable(contractElements, selectionRow,
                    lastTableResult, false, Param.GestionProduit);
                // contractElements[0] is read without a check, so the selection must hold at least one element.
                isFiltering = contractElements[0].SelectedTopLevel == ValvoNia.Base.Enums.TopLevel.TopLevel;
                // A batch that adds at least one part sets isInitialized, which sends the next
                // unchecked filter click to RefreshSelectionGrid instead of the filtered view.
                isInitialized = added.NbPartAdd > 0;
                selctInfo.NbPartAdd = added.NbPartAdd;
                selctInfo.NbPartDejaSelect = added.NbPartDejaSelect;
                selctInfo.NbPartSelect = selctInfo.NbPartSelect + added.NbPartSelect;
                selctInfo.Poids = selctInfo.Poids + added.Poids;
                selctInfo.Poids_Valide = selctInfo.Poids;
                selctInfo.Surface = selctInfo.Surface + added.Surface;
                selctInfo.Surface_Valide = selctInfo.Surface;
                selctInfo.NbPartNestingImpossible = selctInfo.NbPartNestingImpossible + added.NbPartNestingImpossible;
                selctInfo.NbPartNestingImpossible_valide = selctInfo.NbPartNestingImpossible;
                selctInfo.NbPartNonExportable = selctInfo.NbPartNonExportable + added.NbPartNonExportable;
                selctInfo.NbPartNonExportable_valide = selctInfo.NbPartNonExportable;
                selctInfo.NbPartNoCut = selctInfo.NbPartNoCut + added.NbPartNoCut;
                selctInfo.NbPartNoCut_valide = selctInfo.NbPartNoCut;
                selctInfo.NbPartInvalide = added.NbPartInvalide;
                // Messages are appended and not cleared here, so they build up across batches.
                foreach (SelectMessage message in added.BradavanSelectMessage)
                {
                    selctInfo.BradavanSelectMessage.Add(message);
                }
                ResetEdition();
            }
            catch (SP_SQLDatabaseException ex)
            {
                // Only SP_SQLDatabaseException is handled here; any other exception ends DoWork
                // and reaches RunWorkerCompleted through e.Error.
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        void SelectionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On success, the grid view is refreshed if the check box is set, and otherwise only
            // the summary text.
            if (e.Error == null)
            {
                // List change events are turned back on and then a single reset rebinds the grid
                // once, under isRefreshing so the change handlers do not save.
                bindingSource.RaiseListChangedEvents = true;
                isRefreshing = true;
                bindingSource.ResetBindings(false);
                isRefreshing = false;
                if (ckbSelectAll.Checked)
                {
                    RefreshSelectionGrid();
                }
                else
                {
                    RefreshSummaryText();
                }
                if (selctInfo.BradavanSelectMessage.Count > 0)
                {
                    // Any message in the cumulative list moves the user to the selection tab.
                    tabStrip.SelectedTab = tabSelection;
                }
            }
            else
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord("Une erreur est survenue pendant la sélection de la nomenclature"), Traduction.TradWord("Sélecteur de nomenclature"), SP_Message_Image.Error, e.Error.Message, null);
            }
            // The wait animation stops and OnSelectEnd runs on both success and error.
            gcPart.EnableWaitAnim = false;
            OnSelectEnd();
        }
    }
}
