// FormPlateNestingManager: members of the plate nesting manager that its pieces use and no piece declares. Written
// from their callers (the pieces' other-version names that match no declared member), with the types their uses show.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using NormeLin.Plm.NestBar;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager
    {
        // Fields that pieces of another version set and read and no piece declares; their types are those of their uses.
        // The optimisation's result messages (.12, .18 add to it; shown then cleared).
        private string abkt = string.Empty;
        // The offcuts of the automatic nesting (.12 takes the nester's SolrozoOffcutList; .18 adds to it).
        private List<string> abkv;
        // Set while the nester runs (.12) and read by .4.
        private bool abkn;
        // Set while an AGI transfer runs (.11, .8).
        private bool abkp;
        // The material equivalence table of the export link, loaded once (.18's GetMaterialEquivTable).
        private System.Data.DataTable abkm;
        // The production-item tree and its dock panel (.25/.26 create and dock it).
        private SpTreeView treeViewProductionItem;
        private DockPanel treeViewProductionItemDockPanel;
        // The nester's dock panel with its configuration key and title key (.25 creates it and sizes it by the title);
        // the keys are their own names (chosen).
        private DockPanel pDpNester;
        private readonly string pDpNester_Id = "pDpNester_Id";
        private readonly string pDpNester_Title = "pDpNester_Title";
        // The part tools tree (.27's LoadPartTools fills it).
        private DevComponents.AdvTree.AdvTree tvTools;
        // The AGI file manager of the nesting shown (.6 keeps one per nesting and disposes it when it changes).
        private AgiFileManager pAgiFileManager;
        // The messages of a failed run and of a plate's AGI file, shown then cleared.
        private string errorInProcessing = string.Empty;
        private string plateErrorMessage = string.Empty;
        // Set when the nesting workflow ends; the running steps test it.
        private bool workflowEnded;
        // The draw-part tasks that a continuation waits on (.9).
        private List<Task> listTask;
        // Set while AGI files move; whether the AGI file is checked (Param.MetAutoCheckAgiFile); whether a MET run waits.
        private bool isAgiMoving;
        private bool checkAgiFileAvailability;
        private bool isMetProcessingInQueue;
        // The configuration key .26 reads and writes the preview panel's dock layout under: the base manager's key for the same
        // layout (FormNestingManager.31's "KeyPreviewPanel"; chosen).
        private readonly string _configStringPreviewPanelDockAttribute = "KeyPreviewPanel";
        // The material of the selected part, that a run takes.
        private MaterialData SelectedMatPart;

        // The material of a nest bar among the nester's materials (GetMaterialData): the one whose bar prefix begins the bar's
        // GUID, as .12 picks a material's bars; null when none does (the callers test it).
        private MaterialData GetMaterialDataByMaterialNesting(NestBar_Row nestBar)
        {
            string guid = nestBar.BAR_GUID?.ToString() ?? string.Empty;
            return GetMaterialData().FirstOrDefault(md => md != null && guid.StartsWith(md.GetBarPrefix()));
        }

        // The AGI file manager's Error handler that .24 attaches around ChangeWsAgi: the plate errors are collected into
        // plateErrorMessage, one a line, and shown once at the end.
        private void OnPlateError(string errorMessage)
        {
            plateErrorMessage += (plateErrorMessage.Length > 0 ? System.Environment.NewLine : string.Empty) + errorMessage;
        }

        // The plate scope that .29's SamePlateAfterIndexScope filters against: it holds the plate nesting.
        private sealed class afw
        {
            public PlateNesting plateNesting;
        }

        // .29's same-plate-at-index predicate reads the plate scope and the index it compares with.
        private sealed partial class afx
        {
            public afw abyh;
            public int idx;
        }
    }
}
