// FormPlateNestingManager (s35, pltc): members that the pieces .20 to .27, .PlateNestingRun, .Tools and FormPlateNesting.Others use
// and no piece declares. Written from their callers, with the types their uses need (chosen where no use shows more); routines
// whose work no piece shows throw NotImplementedException.
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Plm.WsPlateGap;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager
    {
        private const string NoPiece = "the plate nesting manager's routine of another version: its work is in no piece";

        // Cleared by .22 before CleanupResources and by .23 before the workstation optimisation is updated; nothing reads them
        // (object: no use shows more, chosen).
        private object abkh;
        private object abkw;

        // The data manager .Others hands to the recalculation (RecalcPlateNestingRunArgs.PlateNestingDataManager); no piece
        // creates one, so it stays null and 082's AgiFileCreator makes its own, as it does for a null manager.
        private NormeLin.Plm.PlateNesting.PlateNestingDataManager dataManager;

        // The current workstation's plate gaps per material code, the choices .26 lists in the bar material combo (the base
        // reads the combo's item back as a WsPlateGap_Row, FormNestingManager.11). No piece fills it: the combo stays empty.
        private List<WsPlateGap_Row> currentWorkstationMaterialGap;

        // The properties panel .21 refreshes after the drafter run; no piece creates it.
        private FormPlateNestingProperties formPlateNestingProperties => throw new System.NotImplementedException("the plate nesting properties panel of another version: it is in no piece");

        private sealed class FormPlateNestingProperties
        {
            public void RefreshNesting() => throw new System.NotImplementedException("the plate nesting properties panel of another version: it is in no piece");
        }

        // The GUID of the part whose tools .Tools' LoadTvTools lists; no piece shows its source.
        private string Id => throw new System.NotImplementedException("the part whose tools are listed: its source is in no piece");

        // Workstation and material changes (.23, .24, .25); the null arguments' types are in no use (object, chosen).
        private void UpdateWsOptimization(int[] nedIds, int wsId, object value) => throw new System.NotImplementedException(NoPiece);
        private void ChangeBarWorkstation(int oldWsId, string oldWsName, int newWsId, string newWsName, Dictionary<string, string> guidWithNames, bool value, object value2, int newMatCodId) => throw new System.NotImplementedException(NoPiece);
        private void MoveAgiMaterial(int barId, object value, int wsId) => throw new System.NotImplementedException(NoPiece);
        private void ApplyPlateNestingWorkstationEdition(int[] nedIds, int wsId, object value) => throw new System.NotImplementedException(NoPiece);
        private void LoadMatCadValues(int[] nedIds, object value, int matId) => throw new System.NotImplementedException(NoPiece);

        // The material conversion steps of the plate nesting run (.PlateNestingRun).
        private DialogResult PartsConversionPossbilityCheckInMetCaseWithoutIcamRicam(MaterialData materialData, bool nestingPartsCalculatedQuantity, out bool onlyParts, bool value) => throw new System.NotImplementedException(NoPiece);
        private void ProcessPartsConversionInIcamCase(List<MaterialData> materials, List<int> equivMatIds, bool convertParts) => throw new System.NotImplementedException(NoPiece);
    }
}
