/*
 * These button handlers let the user change nest-detail (nestdet) quantities and add catalog parts
 * from the nesting manager, and each one starts only when ForceUserToSave returns false. The
 * active handler asks for a quantity, runs AddAdditionalQtyProcess inside a FormProcess, and
 * saves. For plate nesting it then reports the created nestdet's GUID through OnNestdetAdded and
 * saves again. The older variant edits rows directly while holding an assembly lock, and its
 * finally block releases the lock and the part view table. The catalog handler opens a dialog over
 * the manager's shared tables and forwards any new nestdet GUIDs to OnNestdetAdded through an
 * event.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock;
using NormeLin.Base.Profile;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Nesting;


using NormeLin.Plm.Fabdet;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyDwg;
using NormeLin.Base.Material;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Ws;
using NormeLin.Base.Treatment;

using NormeLin.Base.Project;
using NormeLin.Base.MaterialEquality;
using System.Data;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Manager du détail des plaques
    /// </summary>
    public abstract partial class FormNestingManager<T> : FormStandardManager<T>
        where T : FormNesting
    {
        /// <summary>
        /// The handler acts only on a selected Nestdet_Row that has a WS_ID and whose COM_STD is
        /// not ProjectTypeStd.Standard. In every other case it returns without showing anything.
        /// </summary>
        private void picAddQuantityToNestDet_BtnClick(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnAddOtherQuantity);
            if (!ForceUserToSave())
            {
                // A missing current row, or a bound item that is not a Nestdet_Row, leaves
                // nestdetrow null, and the check below then skips the whole handler.
                Nestdet_Row nestdetrow = dgvPart.CurrentRow != null ? dgvPart.CurrentRow.DataBoundItem as Nestdet_Row : null;

                if ((nestdetrow != null) && (nestdetrow.WS_ID != DBNull.Value) && nestdetrow.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard)
                {
                    using (FormAddQuantityToNestDetCatalogManager form = new FormAddQuantityToNestDetCatalogManager())
                    {
                        // Load is called before ShowDialog, and a zero or negative NewQuantity is
                        // treated the same as a cancelled dialog.
                        form.Load();
                        // on affiche la boite de dialogue
                        if (form.ShowDialog() == DialogResult.OK && form.NewQuantity > 0)
                        {
                            try
                            {
                                // result stays null until RunWorkerAsync returns, and its return
                                // value is cast here. A return of another type makes the cast
                                // throw, which the catch below shows to the user.
                                AddAdditionalQtyProcessResult result = null;
                                // The process receives the selected row, the fabdet, nestdet,
                                // project and drawing tables, the quantity entered and storedId,
                                // so it works on the same in-memory tables that Action_Save
                                // persists afterwards.
                                using (AddAdditionalQtyProcess process = new AddAdditionalQtyProcess(nestdetrow, fabdetTable, nestdetTable, form.NewQuantity, storedId, projectTable, drawingTable))
                                {
                                    if (process != null)
                                    {
                                        using (FormProcess formProcess = new FormProcess(process, false, true))
                                        {
                                            // On logue le lancement du process
                                            ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Debut du process de suppression ...");
                                            // On passe la variable pour les logs vers le traitement
                                            formProcess.StartLogMode(false);
                                            // Log mode with auto-close is configured, and
                                            // cancellation is turned off for the worker, before
                                            // the run starts.
                                            formProcess.LogEnabled = true;
                                            formProcess.LogModeAutoClose = true;
                                            formProcess.WorkerSupportsCancellation = false;
                                            ValvoNia.Base.Log.WriteLog(LogEventType.Information, "Lancement du thread de suppression ...");
                                            // The value returned by this call is the only source
                                            // of result that the code after the using blocks
                                            // reads.
                                            result = (AddAdditionalQtyProcessResult)formProcess.RunWorkerAsync();
                                        }

                                    }
                                }
                                // This first save persists the process's changes before any
                                // notification about a created nestdet is raised.
                                Action_Save();

                                // A notification is sent only when the process reports a created
                                // nestdet and this manager is a FormPlateNestingManager.
                                if (result.NestdetCreated != null)
                                {
                                    if (this is FormPlateNestingManager)
                                    {
                                        // The single GUID is passed as a one-element string array,
                                        // and the second argument is always true inside this
                                        // branch.
                                        OnNestdetAdded(new string[] { result.NestdetCreated.NED_GUID.ToString() }, this is FormPlateNestingManager);
                                        // The second save persists whatever OnNestdetAdded
                                        // changes.
                                        Action_Save();

                                    }
                                } 
                            }
                            catch (Exception ex)
                            {
                                // Any exception from the process, the cast or either save ends up
                                // here, and this method does not undo changes already made to the
                                // tables.
                                MessageBox.Show(ex);
                            }
                        }
                    }
                }
            }
        }

        private void picAddQuantityToNestDet_BtnClickOrigine(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnAddQuantityToNestDet);
            if (!ForceUserToSave())
            {
                // Binding is suspended for the whole edit, and the finally block resets the flag
                // on every path.
                SuspendBindingNormeLinBase = true;
                PartView_Table viewTable = null;
                NormeLin.Base.Lock.Lock verrou = null;
                try
                {
                    Nestdet_Row nestdetrow = dgvPart.CurrentRow.DataBoundItem as Nestdet_Row;

                    if (nestdetrow != null && nestdetrow.WS_ID != DBNull.Value)
                    {
                        // For standard projects the dialog is seeded with QTY_USE, and the
                        // quantity entered replaces the existing values instead of being added to
                        // them.
                        if (nestdetrow.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Standard)
                        {
                            using (FormAddQuantityToNestDetCatalogManager form = new FormAddQuantityToNestDetCatalogManager(nestdetrow.QTY_USE.ToInt32(0)))
                            {
                                form.Load();
                                // on affiche la boite de dialogue
                                if (form.ShowDialog() == DialogResult.OK && form.NewQuantity > 0)
                                {
                                    // The suspension is lifted here, before the quantities are
                                    // written, and not only in finally.
                                    SuspendBindingNormeLinBase = false;
                                    nestdetrow.NED_QTY = form.NewQuantity;
                                    // The DataTable.Select filter is built by formatting the ids
                                    // into the expression. When no fabdet matches, FirstOrDefault
                                    // gives null and only NED_QTY changes.
                                    Fabdet_Row fabdetRowModif = fabdetTable.Select(string.Format("MEF_ID ={0} and DWG_ID ={1} and ASS_ID={2} and PCE_ID={3}", nestingRow.MEF_ID, nestdetrow.DWG_ID, nestdetrow.ASS_ID, nestdetrow.PCE_ID)).FirstOrDefault();
                                    if (fabdetRowModif != null)
                                    {
                                        fabdetRowModif.LMF_QTY = form.NewQuantity;
                                    }
                                }
                            }
                        }
                        else if (!nestdetrow.ASS_ID.IsNullOrDbNull() && !nestdetrow.DWG_ID.IsNullOrDbNull())
                        {
                            // The lock is taken on table NK_GERE with a key built from the
                            // assembly id, the other key parts being LockKey._K. Work continues
                            // only on Verrou.LockOk, and the out lock is released in finally.
                            if (LockFonction.AddVerrou(LockType.Table, Name, MaxNumTable.NK_GERE, LockKey.Key(LockKey._K, LockKey._K, LockKey._K, nestdetrow.ASS_ID.ToString(), LockKey._K), false, out verrou) == Verrou.LockOk)
                            {
                                // The drawing, assembly and piece ids of the row, together with
                                // this nesting's NES_ID, are passed to get the quantity the dialog
                                // needs.
                                int quantityInNestDetExceptOne = Nestdet_Factory.GetQuantityInNestdetExeptOne(nestdetrow.DWG_ID.ToInt32(0), nestdetrow.ASS_ID.ToInt32(0), nestdetrow.PCE_ID.ToInt32(0), nestingRow.NES_ID.ToInt32(0));

                                // planningOfSet defaults to 1 and is replaced by the drawing's
                                // DWG_QTY only when Param.bQuantitePlan is set.
                                int planningOfSet = 1;
                                if (Param.bQuantitePlan)
                                {
                                    planningOfSet = ((Drawing_Row)Drawing_Factory.GetById(nestdetrow.DWG_ID.ToInt32(0), false).GetFirst()).DWG_QTY.ToInt32(0);
                                }

                                KeyDwg_Table keyDwgTable = KeyDwg_Factory.GetByDwgIdAndAssId(nestdetrow.DWG_ID.ToInt32(0), nestdetrow.ASS_ID.ToInt32(0));
                                NormeLin.Plm.KeyAss.KeyAss_Table keyAssTable = KeyAss_Factory.GetByPceIdAndAssId(nestdetrow.PCE_ID.ToInt32(0), nestdetrow.ASS_ID.ToInt32(0));
                                int nestDetQty = nestdetrow.NED_QTY.ToInt32(0);
                                // Only the first row of each key table is read, and a null
                                // quantity converts to 0 through ToInt32(0).
                                int dwgSetQty = ((KeyDwg_Row)keyDwgTable.GetFirst()).KEYD_QTY.ToInt32(0);
                                int assSetQty = ((KeyAss_Row)keyAssTable.GetFirst()).KEYR_QTY.ToInt32(0);
                                int nestdetUseQty = nestdetrow.QTY_USE.ToInt32(0);
                                // The dialog receives these six quantities and returns two
                                // separate amounts, NestdetAddedQuantity and PartAddedQuantity.
                                using (FormAddQuantityToNestDetManager form = new FormAddQuantityToNestDetManager(quantityInNestDetExceptOne, nestDetQty, planningOfSet, dwgSetQty, assSetQty, nestdetUseQty))
                                {
                                    form.Load();
                                    if (form.ShowDialog() == DialogResult.OK)
                                    {
                                        Fabdet_Row fabdetRow = fabdetTable.Select(string.Format("MEF_ID ={0} and DWG_ID ={1} and ASS_ID={2} and PCE_ID={3}", nestingRow.MEF_ID, nestdetrow.DWG_ID, nestdetrow.ASS_ID, nestdetrow.PCE_ID)).First();
                                        if (fabdetRow != null)
                                        {
                                            // The amount is added, not replaced. For example,
                                            // LMF_QTY 4 with NestdetAddedQuantity 2 becomes 6.
                                            fabdetRow.LMF_QTY = fabdetRow.LMF_QTY.ToInt32(0) + form.NestdetAddedQuantity;
                                        }

                                        //dans nestdet
                                        nestdetrow.NED_QTY = nestdetrow.NED_QTY.ToInt32(0) + form.NestdetAddedQuantity;

                                        //dans part
                                        SP_Database database = new SP_Database();
                                        // The part view is loaded into its own SP_Database, so it
                                        // is saved separately from Action_Save and removed in
                                        // finally.
                                        viewTable = PartView_Factory.GetPartView(database, nestdetrow.COM_ID.ToInt32(0), nestdetrow.DWG_ID.ToInt32(0), nestdetrow.ASS_ID.ToInt32(0), ProjectGuid.Null, nestdetrow.PCE_ID.ToInt32(0), null, false, false, false, false);
                                        PartView_Row partViewRow = viewTable.FindPceId(nestdetrow.PCE_ID.ToInt32(0), false);
                                        // KEYR_QTY is increased by PartAddedQuantity, which can
                                        // differ from the amount added to the nestdet.
                                        partViewRow.KEYR_QTY = partViewRow.KEYR_QTY.ToInt32(0) + form.PartAddedQuantity;
                                        // The part view changes are saved before the manager's own
                                        // tables are saved.
                                        database.Save();

                                        Action_Save(); // on enregistre
                                    }
                                }
                            }
                            else
                            {
                                // When the lock cannot be taken, only a warning is logged and the
                                // user is shown nothing.
                                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, "Impossible de bloquer les lignes.");
                            }
                        }
                        else
                        {
                            // Both the message and its title go through Traduction.TradWord.
                            MessageBox.Show(Traduction.TradWord("Ce bouton ne doit pas être appliqué aux lignes sans assemblage et/ou plan."), Traduction.TradWord("Attention"), SP_Message_Image.Attention);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex);
                }
                finally
                {
                    // These cleanup steps run even after an exception, so the lock, the temporary
                    // part view and the binding flag never outlive the handler.
                    if (verrou != null)
                    {
                        LockFonction.DelVerrou(verrou);
                        verrou = null;
                    }
                    if (viewTable != null)
                    {
                        viewTable.RemoveFromDataBase();
                        viewTable = null;
                    }
                    SuspendBindingNormeLinBase = false;
                }
            }
        }

        private void picAddCatalogPart_BtnClick(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnAddCatalogPart);
            if (!ForceUserToSave())
            {
                // The dialog works on the manager's nestdet, fabdet, profile, material, treatment
                // and workstation tables, together with the nesting's NES_ID and MEF_ID, the
                // nesting type and the equivalence tables.
                using (FormAddNestDetCatalogManager form = new FormAddNestDetCatalogManager(nestdetTable, profileTable, materialTable, treatmentTable, workStationTable, nestingRow.NES_ID.ToInt32(0), fabdetTable, nestingRow.MEF_ID.ToInt32(0), nestingType, GetMaterialEquivTable(), GetProfileEquivTable(), materialEqualityTable))
                {
                    // The handler is attached before ShowDialog so that new nestdets are reported
                    // while the dialog is still open.
                    form.NewNestdetBeforeClose += FormAddNestDetCatalog_NewNestdetBeforeClose;
                    form.Load();
                    form.ShowDialog();
                    form.NewNestdetBeforeClose += FormAddNestDetCatalog_NewNestdetBeforeClose;
                }
            }
        }

        /// <summary>
        /// An empty GUID list is ignored, and false is always passed as the second argument of
        /// OnNestdetAdded.
        /// </summary>
        private void FormAddNestDetCatalog_NewNestdetBeforeClose(object sender, NewNestdetEventArgs e)
        {
            if (e.NewGuid.Count > 0)
                OnNestdetAdded(e.NewGuid.ToArray(), false);
        }

    }
}
