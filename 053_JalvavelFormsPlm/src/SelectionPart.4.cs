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

namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart: SpUserControl
    {
        void FilterValidButton_Click(object sender, EventArgs e)
        {
            // Starts true so every branch but the last flips the filter switch; the last branch
            // only runs the valid-parts pass and leaves the switch as it is.
            bool toggleFilter = true;
            // While the switch is checked the grid shows only valid parts, so this branch goes
            // back to the full list and makes every valid total equal its whole-list total.
            if (fpf.Checked)
            {
                // The flag is set after rows are removed from the grid, so the list is passed to
                // fsa before it is shown again.
                if (fnf)
                {
                    fsa(fna);
                }
                foreach (Select_Part_Row row in fna)
                {
                    // The row quantities are reset only when PceNotInMef is 1; with any other
                    // value they are left untouched.
                    if (fnd.PceNotInMef == 1)
                    {
                        row.SetUnfiltedQuantity();
                    }
                }
                // fnl stays true while the data source is swapped so the grid's change events skip
                // the recount and the save.
                fnl = true;
                Log.WriteLine(LogEventType.Information, string.Format("Ouvrages sélectionnés x{0}", fna.Count));
                fpl.DataSource = fna;
                Log.WriteLine(LogEventType.Information, string.Format("Chargement des ouvrages x{0}", fpl.Count));
                fnl = false;
                // With all parts shown, no part counts as invalid and each valid total is a copy
                // of its whole-list total.
                fnc.NbPartInvalide = 0;
                fnc.Poids_Valide = fnc.Poids;
                fnc.Surface_Valide = fnc.Surface;
                fnc.NbPartNestingImpossible_valide = fnc.NbPartNestingImpossible;
                fnc.NbPartNonExportable_valide = fnc.NbPartNonExportable;
                fnc.NbPartNoCut_valide = fnc.NbPartNoCut;
            }
            else if (!fne)
            {
                if (fnf)
                {
                    fsa(fnb);
                }
                fnl = true;
                Log.WriteLine(LogEventType.Information, string.Format("Ouvrages sélectionnés valides x{0}", fnb.Count));
                fpl.DataSource = fnb;
                Log.WriteLine(LogEventType.Information, string.Format("Chargement des ouvrages x{0}", fpl.Count));
                fnl = false;
                // For example, 120 selected parts of which 100 are valid gives 20 invalid.
                fnc.NbPartInvalide = fnc.NbPartSelect - fnb.Count;
                // The valid totals are zeroed and then summed again over the valid rows only, so
                // earlier values cannot be counted twice.
                fnc.Surface_Valide = 0;
                fnc.Poids_Valide = 0;
                fnc.NbPartNoCut_valide = 0;
                fnc.NbPartNonExportable_valide = 0;
                fnc.NbPartNestingImpossible_valide = 0;
                foreach (Select_Part_Row row in fnb)
                {
                    if (fnd.PceNotInMef == 1)
                    {
                        row.SetFiltredQuantity(null);
                    }
                    fnc.Poids_Valide = fnc.Poids_Valide + row.Poids;
                    fnc.Surface_Valide = fnc.Surface_Valide + row.Surface;
                    if (row.PartNoCut)
                    {
                        fnc.NbPartNoCut_valide++;
                    }
                    if (row.PartNonExportable)
                    {
                        fnc.NbPartNonExportable_valide++;
                    }
                    if (row.PartNestingImpossible)
                    {
                        fnc.NbPartNestingImpossible_valide++;
                    }
                }
                Refresh();
            }
            else
            {
                // The switch is not flipped here; frz runs instead.
                toggleFilter = false;
                frz();
            }
            if (toggleFilter)
            {
                fpf.Checked = !fpf.Checked;
                fry();
            }
            frw();
            // fnf is cleared after every path, so fsa runs again only after the next row removal.
            fnf = false;
            frs();
        }

        void ButtonItem_Click(object sender, EventArgs e)
        {
            fsc();
        }

        void SelectionPart_Load(object sender, EventArgs e)
        {
            SP_Traduction.TradControlRecursive(this);
            SetupControlsProperties();
            fnj.Init();
            fru();
            SetFirstTab();
            // fns is set last, after translation, setup and the first tab are in place.
            fns = true;
        }

        void TabStrip_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (e.NewTab == foz)
            {
                ActiveControl = fpk;
                ActiveControl.Focus();
            }
            else if (e.NewTab == fpa)
            {
                ActiveControl = fpj;
                ActiveControl.Focus();
            }
        }

        void SelectionPart_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ContractElementCollection)))
            {
                ContractElementCollection elements = e.Data.GetData(typeof(ContractElementCollection)) as ContractElementCollection;
                // Collections for which HasLevelJobDet is true are refused at drag time, so the
                // drop handler never receives them.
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
            // Only the ContractElementDefCollection format is read here, so a dropped
            // ContractElementCollection reaches AddToSelection as null.
            AddToSelection(e.Data.GetData(typeof(ContractElementDefCollection)) as ContractElementDefCollection);
        }

        void Grid_CurrentRowChanged(object sender, EventArgs e)
        {
            Select_Part_Row row = null;
            if (fpk.CurrentRow != null && fpk.CurrentRow.DataBoundItem != null)
            {
                row = fpk.CurrentRow.DataBoundItem as Select_Part_Row;
            }
            OnCurrentRowChanged(row);
        }

        void Grid_BeginRemove(object sender, CancelEventArgs e)
        {
            if (fpk.AllowUserToDeleteRows)
            {
                fpk.EnableWaitAnim = true;
                // foa stays true from the start of a removal until the grid reports its end.
                foa = true;
            }
        }

        void Grid_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            fnf = true;
            fpk.EnableWaitAnim = false;
            foa = false;
            // Recounting and saving are skipped while the data source is being swapped.
            if (!fnl)
            {
                fry();
                frs();
                fna.FactorySave(true);
                Select_Part_Row row = null;
                if (fpk.CurrentRow != null && fpk.CurrentRow.DataBoundItem != null)
                {
                    row = fpk.CurrentRow.DataBoundItem as Select_Part_Row;
                }
                OnCurrentRowChanged(row);
            }
        }

        void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!fnl)
            {
                fry();
                frs();
                fna.FactorySave(true);
            }
        }

        void Grid_Clic(object sender, NormeLinGridViewClicEventArgs e)
        {
            OnNormeLinGridViewClic(e);
        }

        /// <summary>
        /// Runs on the worker thread, so the grid is not rebound here; rebinding happens in the
        /// completed handler on the UI thread.
        /// </summary>
        void SelectionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                SelectInfo added = Select_Part_Factory.AddToSelectionTable(fng, fmz,
                    fna, false, Param.GestionProduit);
                // fng[0] is read without a check, so the selection must hold at least one element.
                fnm = fng[0].SelectedTopLevel == ValvoNia.Base.Enums.TopLevel.TopLevel;
                fne = added.NbPartAdd > 0;
                fnc.NbPartAdd = added.NbPartAdd;
                fnc.NbPartDejaSelect = added.NbPartDejaSelect;
                // The whole-list counts, weight and area add up across drops, while the counts of
                // added, already selected and invalid parts hold only the latest add.
                fnc.NbPartSelect = fnc.NbPartSelect + added.NbPartSelect;
                fnc.Poids = fnc.Poids + added.Poids;
                // After an add, every valid total is reset to its whole-list total; the valid-only
                // recount happens again when the filter runs.
                fnc.Poids_Valide = fnc.Poids;
                fnc.Surface = fnc.Surface + added.Surface;
                fnc.Surface_Valide = fnc.Surface;
                fnc.NbPartNestingImpossible = fnc.NbPartNestingImpossible + added.NbPartNestingImpossible;
                fnc.NbPartNestingImpossible_valide = fnc.NbPartNestingImpossible;
                fnc.NbPartNonExportable = fnc.NbPartNonExportable + added.NbPartNonExportable;
                fnc.NbPartNonExportable_valide = fnc.NbPartNonExportable;
                fnc.NbPartNoCut = fnc.NbPartNoCut + added.NbPartNoCut;
                fnc.NbPartNoCut_valide = fnc.NbPartNoCut;
                fnc.NbPartInvalide = added.NbPartInvalide;
                foreach (SelectMessage message in added.BradavanSelectMessage)
                {
                    fnc.BradavanSelectMessage.Add(message);
                }
                frs();
            }
            catch (SP_SQLDatabaseException ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        void SelectionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // List change events are turned back on and then a single reset rebinds the grid
                // once, under fnl so the change handlers do not save.
                fpl.RaiseListChangedEvents = true;
                fnl = true;
                fpl.ResetBindings(false);
                fnl = false;
                // If the filter is on, the valid-only view is rebuilt for the newly added rows.
                if (fpf.Checked)
                {
                    frz();
                }
                else
                {
                    fry();
                }
                // Messages from any drop so far switch the panel to the message tab.
                if (fnc.BradavanSelectMessage.Count > 0)
                {
                    foy.SelectedTab = fpa;
                }
            }
            else
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord("Une erreur est survenue pendant la sélection de la nomenclature"), Traduction.TradWord("Sélecteur de nomenclature"), SP_Message_Image.Error, e.Error.Message, null);
            }
            // The wait animation is stopped and OnSelectEnd is raised whether the add worked or
            // failed.
            fpk.EnableWaitAnim = false;
            OnSelectEnd();
        }
    }
}
