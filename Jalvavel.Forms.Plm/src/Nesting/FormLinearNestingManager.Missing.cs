// FormLinearNestingManager: members of the linear nesting manager that its pieces use and no piece declares. Written
// from their callers (the pieces' other-version names that match no declared member), with the types their uses show.
// A routine whose work no piece shows throws NotImplementedException.
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager
    {
        // True only while the modal drag started from the part grid runs (.DoPathFinderTube); .IsOffcutUsable/.ImbricationAuto/.LoadBundleNestingItemsTable skip their refresh meanwhile.
        private bool draggingPart;

        // Routines the pieces call whose work no piece shows.
        private void RefreshNestingState() { throw new NotImplementedException("the nesting state's refresh is in no piece"); }
        private void LoadBundleStockControls() { throw new NotImplementedException("the bundle stock controls' load is in no piece"); }
        private void RefreshCutterBradavanAndCommonBarUsable() { throw new NotImplementedException("the usable bars' refresh is in no piece"); }
        private void RefreshHiddenBarsBradavanAndLabel() { throw new NotImplementedException("the hidden bars' refresh is in no piece"); }
        private bool NoPlanScrapButtonEnabled() { throw new NotImplementedException("the tube nesting button's rule is in no piece"); }
        private bool CheckDisplayValidPathfinderButton() { throw new NotImplementedException("the path finder button's rule is in no piece"); }
        private bool CheckDisplayValidDocViewerButton(OptimizeCutting optimizeCutting) { throw new NotImplementedException("the document viewer button's rule is in no piece"); }
        private bool WsHasManualSimuExported() { throw new NotImplementedException("the manual simulation export check is in no piece"); }
        private void FormFnc_Export(List<string> barGuids) { throw new NotImplementedException("the bars' export is in no piece"); }
        private void FormFnc_Export3D() { throw new NotImplementedException("the 3D cutting export is in no piece"); }
        // The deleted nesting details' results in the tube application (the V100 nesting steps hand their ids): the tube
        // destructor deletes them (Delete3DPart, which the 3D cutting screen's DeleteTube hands nesting detail ids too) in a
        // process form that cannot be cancelled; a failure is only logged. Written from the other version's RemoveFromTube
        // (.AddRelatedFiles, its DeleteListedPart: this version's Delete3DPart).
        private void DeleteNestResult(List<int> nestdetIds)
        {
            using (var formProcess = new Jalvavel.Forms.FormProcess(new Jalvavel.Processes.Plm.Tube.SolrozoTubeDestructor(), false, true, false, false))
            {
                var runArgs = new Jalvavel.Processes.Plm.Tube.SolrozoTubeDestructorRunArgs(Jalvavel.Processes.Plm.Tube.SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.Delete3DPart)
                {
                    RemovedPartIdList = nestdetIds
                };
                formProcess.LogEnabled = true;
                formProcess.WorkerSupportsCancellation = false;
                try
                {
                    formProcess.RunWorkerAsync(runArgs);
                }
                catch (Exception ex)
                {
                    ValvoNia.UI.Log.WriteLog(ex, "FormLinearNestingManager - DB ERROR:", "", false);
                }
            }
        }
        private void SwitchEditNestingInFormLinear(bool edit) { throw new NotImplementedException("the edit mode switch is in no piece"); }
        private void TryCalculateEquipmentOptimizeCutting() { throw new NotImplementedException("the equipment calculation is in no piece"); }
        private void InitBundleNestItemTable() { throw new NotImplementedException("the bundle nest item table's init is in no piece"); }
        private bool HasLaser() { throw new NotImplementedException("the laser workstation check is in no piece"); }
        // The tool path file the tool path screen opens for the selected cutting: the program stored on its bar (BAR_ISO,
        // zipped, or as it is when it is not) written to a temporary file named after the bar's GUID; null when not exactly
        // one cutting is selected, its bar holds no program or the file cannot be written (the error is shown). Written from
        // the other version's GetCurrentBarFilePath (.AddRelatedFiles).
        private string OptimizeCuttingManagerToolPath()
        {
            if (this.selectedOptimizeCutting != null && this.dgvOptimizeCutting.SelectedRow.Count == 1)
            {
                OptimizeCutting dataBoundItem = this.dgvOptimizeCutting.SelectedRow[0].DataBoundItem as OptimizeCutting;
                if (dataBoundItem != null && dataBoundItem.NestBarRow.BAR_ISO != DBNull.Value)
                {
                    string path = System.IO.Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.GetPlmTempRootDir(), dataBoundItem.NestBarRow.BAR_GUID.ToString());
                    try
                    {
                        System.IO.File.WriteAllBytes(path, ValvoNia.Base.Tools.ConversionFunctions.ByteUnzip((byte[])dataBoundItem.NestBarRow.BAR_ISO));
                    }
                    catch (ArgumentNullException)
                    {
                        System.IO.File.WriteAllBytes(path, (byte[])dataBoundItem.NestBarRow.BAR_ISO);
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                        return null;
                    }
                    return path;
                }
            }
            return null;
        }
        private void CalculPartWorkstationItem() { throw new NotImplementedException("the parts-per-workstation calculation is in no piece"); }
        private bool CanShowDocViewerTube(OptimizeCutting optimizeCutting) { throw new NotImplementedException("the document viewer rule is in no piece"); }
        private void ApplyNestingTubeEditResponses(MaterialData materialData, OptimizeCutting optimizeCutting) { throw new NotImplementedException("the tube edit responses' application is in no piece"); }
        private bool AreThereAnyActcutFileForThisWorkstation(int wsId) { throw new NotImplementedException("the workstation's Actcut file check is in no piece"); }
        private void DoTroughPath(List<string> barGuids) { throw new NotImplementedException("the path run over the bars is in no piece"); }
        private void DeleteNestdetPrograms(List<int> nestdetIds) { throw new NotImplementedException("the parts' programs' deletion is in no piece"); }
        private void ExportAltmaBarProductionOrderAndUpdateManufacturingFiles(List<string> barGuids) { throw new NotImplementedException("the removed bars' production order export is in no piece"); }
        private void SynchronizeAxeDefinitions() { throw new NotImplementedException("the AXE definitions' synchronisation is in no piece"); }
        // Routines whose signatures their calls fix and whose work no piece shows.
        private void BeforeCancel(bool cancelNew) { throw new NotImplementedException("the linear screen's own cancel step is in no piece"); }
        private void syncBindingSource(bool refresh) { throw new NotImplementedException("the grids' pending edits push is in no piece"); }
        private void DgvPart_DataGridViewDragStart(object sender, EventArgs e) { throw new NotImplementedException("the part grid's drag start is in no piece"); }
        private void SaveInTread(List<NormeLin.Plm.Nestdet.Nestdet_Row> nestdetToRemove, NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable) { throw new NotImplementedException("the threaded save of the nesting details is in no piece"); }
        private List<MaterialData> GetExistingMaterialData(ValvoNia.Base.Tools.UnitConverter unitConverter) { throw new NotImplementedException("the existing tube material data is in no piece"); }
        private void AddJsonFromPart(List<MaterialData> result, ValvoNia.Base.Tools.UnitConverter unitConverter, string rootDir, int plateIndex, int key, NormeLin.Plm.Part.Part_Table parts, MaterialData materialData, ref int stockIndex, bool updateTableStocks) { throw new NotImplementedException("the parts' tube data files are in no piece"); }
        private void UpdateTableStocks(IEnumerable<MaterialData> materialDatas) { throw new NotImplementedException("the tube stock update is in no piece"); }
        private string GetPartGridFilter(OptimizeCutting optimizeCutting) { throw new NotImplementedException("the part grid's filter for a cutting is in no piece"); }
        private void AddTubeOperation(List<MaterialData> materialDatas, Dictionary<MaterialData, List<Tuple<int, string>>> amperageCheck) { throw new NotImplementedException("the tube operations' addition is in no piece"); }
        // Members whose types their uses fix (chosen where said) and whose work no piece shows.
        // The nesting grids' builds the constructors run (by bar, by part): every open stops there.
        private void BuildDgvNestingLoop() { throw new NotImplementedException("the nesting grid's build by bar is in no piece"); }
        private void BuildDgvNestingPart() { throw new NotImplementedException("the nesting grid's build by part is in no piece"); }
        // The obfuscated step PrepareLinearNesting runs after setting the key query (obfuscated name kept).
        private void aaia(bool value) { throw new NotImplementedException("the linear nesting's preparation step is in no piece"); }
        // The tube material data of the workstations; the call passes null (parameter type chosen as Generate3DwebPlates').
        private List<MaterialData> GetMaterialDatas(Dictionary<int, HashSet<int>> wsLines) { throw new NotImplementedException("the tube material data is in no piece"); }
        // The parts' per-workstation items that CalculPartWorkstationItem fills; type chosen from its use (a nest detail row is taken from it).
        private List<NormeLin.Plm.Nestdet.Nestdet_Row> dgvPartWorkstationItems;
        // The name of the PLC progress parameter of the workstations (a WSPARAM name): in no part.
        private static string ConstParamAvancementParametrePLC => throw new NotSupportedException("the PLC progress parameter's name is in no part");
    }
}
