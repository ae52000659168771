/*
 * Handles the cancel, delete and workstation or material change events of the plate nesting
 * manager, each by extending the base override. The cancel paths call the base first and then
 * restore the display. Delete asks the user to confirm when bar nesters are linked to the nesting.
 * It then deletes or archives each plate offcut tied to one of the nesting's bars, removes the
 * nesting's temporary calculation folder and its bar nest data, and only then runs the base
 * deletion. A workstation change on nesting details recomputes the optimization and cutting files.
 * Bar workstation or material code changes are gathered per bar GUID and passed to a single
 * ChangeBarWorkstation call.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        protected override void Cancel()
        {
            // The base cancel runs first, so the progress reset, the refresh and the re-enabled
            // controls act on the state it leaves.
            base.Cancel();
            ResetProgression();
            RefreshCurrentNesting();
            EnableNestingControls(true);
        }

        protected override void AfterCancelNew()
        {
            base.AfterCancelNew();
            RefreshCurrentNesting();
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            PlateOffcut_Row plo = null;
            // The returned text is shown as the list of linked bar nesters; when it is null or
            // empty, no confirmation is asked.
            string barNesner = PlateOffcut_Factory.GetNesBonUsingPlateOffcut(nestingRow.MEF_ID.ToInt32(), 0, false);

            //Si le nesting est lié au Bar Nester, le supprimer quand même ?
            if(!string.IsNullOrEmpty(barNesner) && ElnoRa.MessageBox.Show(
                    Traduction.TradWord("Êtes-vous sûr de vouloir supprimer ce nesting ?"),
                    Traduction.TradWord("Liste des Bar Nester liés") + " : " + barNesner,
                    SP_Message_Image.Question,
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                // Choosing Cancel sets e.Cancel and returns before anything is removed, so the
                // base deletion is skipped as well.
                e.Cancel = true;
                return;
            }

            // This value is read before any removal and identifies the bar nest data that
            // DeleteBarNestFromNesting removes after the offcuts and the folder.
            int nesBonId = nestingRow.NES_BON.ToInt32();

            //Suppression des chutes obsolètes :
            foreach (NestBar_Row bar in nestBarTable)
            {
                plo = null;
                //Found PlateOffcut associated with the bar.
                plo = plateOffcutTable.FirstOrDefault(p => p.BAR_ID.ToInt32() == bar.BAR_ID.ToInt32());
                if (plo != null)
                {
                    // The bar link is cleared before the delete-or-archive call, so an archived
                    // offcut is kept without its bar.
                    plo.BAR_ID = DBNull.Value;
                    // A true result means the offcut was deleted and is dropped from
                    // plateOffcutTable; false means it was archived and stays in the table.
                    if (DeleteOrArchivePlateOffcut(plo, 0))
                    {
                        Log.WriteLog(LogEventType.Information, string.Format("La chute {0} a été supprimée.", plo.PLO_ID));
                        plateOffcutTable.Remove(plo);
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Information, string.Format("La chute {0} a été archivée.", plo.PLO_ID));
                    }
                }
            }

            //Suppression du répertoire temporaire de calculs du nesting.
            string path = Path.Combine(SolrozoPathHelper.GetMetResulPath(), nestingRow.MEF_ID.ToString());
            if (Directory.Exists(path))
            {
                try
                {
                    // This delete is not recursive, and any exception, such as one for a non-empty
                    // folder, is only logged while the deletion of the nesting continues.
                    Directory.Delete(path);
                }
                catch (Exception exc)
                {
                    Log.WriteLog(exc, "Une erreur est survenue lors de la suppression du répertoire.", "Répertoire: ", false);
                }
            }

            // Bar nest data and offcuts are handled before base.Delete, and the preview panel is
            // hidden only after it.
            DeleteBarNestFromNesting(nesBonId);
            base.Delete(e);
            ShowPreviewPanel(false);
        }
        protected override void OnBeforeWsChanging(int wsId, string wsName, ref bool cancel)
        {
            base.OnBeforeWsChanging(wsId, wsName, ref cancel);
            try
            {                
                // The assignment sets cancel when the workstation's technology is missing, and the
                // thrown exception lands in the catch below, which shows it to the user; any other
                // exception from the check also cancels the change.
                if (cancel = !SolrozoHelper.IsTechnologyPresent(wsName))
                    throw new ActcutTechnologyNotFoundException(wsName);
            }
            catch (Exception ex)
            {
                cancel = true;
                ElnoRa.MessageBox.Show(ex);
            }
        }

        protected override void OnNestdetWsChanged(int wsId, string wsName, System.Collections.Generic.List<Nestdet_Row> bradavanNestdetRow)
        {
            base.OnNestdetWsChanged(wsId, wsName, bradavanNestdetRow);
            // A null or empty list leaves everything after the base call unchanged.
            if(bradavanNestdetRow != null)
            {
                if (bradavanNestdetRow.Count > 0)
                {
                    Form.btnNester.Enabled = false;
                    abkw = default;
                    UpdateWsOptimization(bradavanNestdetRow.Select(nd => nd.NED_ID.ToInt32()).ToArray(), wsId, null);
                    // Only rows with NED_ERR equal to zero get cutting files, but when at least
                    // one such row exists, the default material is recomputed and applied for
                    // every row in the list.
                    string[] guids = bradavanNestdetRow.Where(nd => nd.NED_ERR.ToInt32() == 0).Select(nd => nd.NED_GUID.ToString()).ToArray();

                    if (guids.Length > 0)
                    {
                        bradavanNestdetRow.ForEach(nd => nd.DEFAULT_MAT_COD_ID = Nestdet_Factory.GetDefaultMaterialForWS(nd, 0, 0));
                        bradavanNestdetRow.ForEach(nd => ApplyNestdetMaterial(nd));
                        PrepareFilesCutting(guids, FileCreationMode.Cutting, false, false, false);
                    }
                }
            }
        }
        protected override void OnBarWorkstationChanged(int oldWsId, string oldWsName, int newWsId, string newWsName)
        {
            base.OnBarWorkstationChanged(oldWsId, oldWsName, newWsId, newWsName);
            Dictionary<string, string> guidWithNames = new Dictionary<string, string>();
            int n = 0;
            OptimizeCutting optimizeCutting;
            // Selected rows whose bound item is not an OptimizeCutting are skipped, and
            // Dictionary.Add throws if two selected rows share a bar GUID.
            while (n < dgvOptimizeCutting.SelectedRow.Count)
            {
                optimizeCutting = dgvOptimizeCutting.SelectedRow[n].DataBoundItem as OptimizeCutting;
                if (optimizeCutting != null)
                    guidWithNames.Add(((OptimizeCuttingViewRow)optimizeCutting).BAR_GUID.ToString(), optimizeCutting.GetPlateRootName());
                n++;
            }
            // The wait cursor is shown only around the ChangeBarWorkstation call, which receives
            // every collected bar at once.
            Form.Cursor = Cursors.WaitCursor;
            ChangeBarWorkstation(oldWsId, oldWsName, newWsId, newWsName, guidWithNames, true, null, -1);
            Form.Cursor = Cursors.Arrow;
        }
        protected override void OnBarMaterialCodeChanged(OptimizeCutting optimizeCutting, int oldMatCodId, int newMatCodId)
        {
            base.OnBarMaterialCodeChanged(optimizeCutting, oldMatCodId, newMatCodId);
            var guidWithNames = new Dictionary<string, string>();
            if (optimizeCutting != null)
                guidWithNames.Add(((OptimizeCuttingViewRow)optimizeCutting).BAR_GUID.ToString(), optimizeCutting.GetPlateRootName());
            Form.Cursor = Cursors.WaitCursor;
            // The workstation stays the same on both sides; only the material code changes, passed
            // as newMatCodId where a workstation change passes -1. Nothing is changed when
            // optimizeCutting is null.
            if (optimizeCutting != null)
                ChangeBarWorkstation(optimizeCutting.WS_ID.ToInt32(), optimizeCutting.WS_NAM.ToString(),
                    optimizeCutting.WS_ID.ToInt32(), optimizeCutting.WS_NAM.ToString(), guidWithNames, false, null, newMatCodId);
            Form.Cursor = Cursors.Arrow;
        }
    }
}
