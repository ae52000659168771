/*
 * Each time the assembly edit menu pops up, this handler recomputes the Enabled and Visible state
 * of its items, so the menu reflects the current project, drawing and mode at that moment. Most
 * items take their enabled state from IsItemEnabled and their visibility from Checker. A few cases
 * add extra conditions: the archive lock and move flags of currentProject, the import error flag
 * of currentDrawing, the ProductionManager mode and the debug flags. The order of steps matters:
 * the tools entry is hidden or shown from its count of visible sub-items, so it is evaluated only
 * after the visibility assignments that come before it.
 */
#nullable disable
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm;

public sealed partial class FormGestionAffaireManager :
    Jalvavel.Forms.Data.FormStandardManager<FormGestionAffaire>,
    Jalvavel.Processes.Plm.PartAction.IPartActionContext,
    Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
{
    /// <summary>
    /// Nothing is cached between openings; every item listed here is recomputed from the current
    /// state on each call.
    /// </summary>
    private void onPopUpOpenEditionMenu(object sender, PopupOpenEventArgs arg)
    {
        this.Form.btnEditerAssembly.Enabled = this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnEditerAssembly);
        // The edit caption is only rewritten when the button is enabled; with no currentProject or an
        // unlocked archive it shows word 64, otherwise word 133.
        if (this.Form.btnEditerAssembly.Enabled)
            this.Form.btnEditerAssembly.Text = this.currentProject == null || !this.currentProject.ArcLocked ? this.Form.btnEditerAssembly.Text = ValvoNia.Base.Traduction.TradWord(64 /*0x40*/) : this.Form.btnEditerAssembly.Text = ValvoNia.Base.Traduction.TradWord(133);
        // IsItemEnabled is called once per item and receives the item itself, so the decision is
        // made per button.
        this.Form.btnCopierAssembly.Enabled = this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnCopierAssembly);
        this.Form.btnAssemblyRefresh3D.Enabled = this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnAssemblyRefresh3D);
        this.Form.btnAssemblyDraw.Enabled = this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnAssemblyDraw);
        this.Form.btnAssemblyTools.Enabled = this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnAssemblyTools);
        this.Form.btnVentilationAssembly.Enabled = this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnVentilationAssembly);
        // FromArchive is left unchanged when currentProject is null or the button is disabled.
        if (this.Form.btnVentilationAssembly.Enabled && this.currentProject != null)
            this.Form.btnVentilationAssembly.FromArchive = this.currentProject.ArcMoved;
        // From here Checker drives visibility. Refresh3D and Draw also received an Enabled value
        // above, so either can be visible yet disabled.
        this.Form.btnCheckAssembly.Visible = this.Checker(this.Form.btnCheckAssembly);
        this.Form.btnAssemblyVentilationError.Visible = this.Checker(this.Form.btnAssemblyVentilationError);
        this.Form.btnValidateAssembly.Visible = this.Checker(this.Form.btnValidateAssembly);
        this.Form.btnAssemblyWelding.Visible = this.Checker(this.Form.btnAssemblyWelding);
        this.Form.btnAssemblyTekla.Visible = this.Checker(this.Form.btnAssemblyTekla);
        this.Form.btnAssemblyTeklaFilter.Visible = this.Checker(this.Form.btnAssemblyTeklaFilter);
        this.Form.btnAssemblyRefresh3D.Visible = this.Checker(this.Form.btnAssemblyRefresh3D);
        this.Form.btnAssemblyDraw.Visible = this.Checker(this.Form.btnAssemblyDraw);
        // Unlike its neighbours, btnAssemblyProduction takes the Checker result on Enabled, so its
        // visibility is not changed by this handler.
        this.Form.btnAssemblyProduction.Enabled = this.Checker(this.Form.btnAssemblyProduction);
        // The Cam3D export entry is shown only when both debug flags are true. Its Enabled value
        // is computed separately on the next line from the state of btnAssemblyTools.
        this.Form.btnAssemblyExportCam3D.Visible = ValvoNia.Base.Variables.IsModeDebug && ValvoNia.Base.Variables.IsModeDebugTech;
        this.Form.btnAssemblyExportCam3D.Enabled = this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnAssemblyTools);
        this.Form.btnAssemblyPRS.Visible = this.Checker(this.Form.btnAssemblyPRS);
        this.Form.btnAssemblyContourAnalysis.Enabled = this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnAssemblyContourAnalysis);
        // Outside ProductionManager mode the && short-circuits, so Checker is not called and the
        // analysis entry ends up both disabled and hidden.
        this.Form.btnAssemblyAnalysis.Enabled = this.mode == ProjectManagerMode.ProductionManager && this.Checker(this.Form.btnAssemblyAnalysis);
        this.Form.btnAssemblyAnalysis.Visible = this.mode == ProjectManagerMode.ProductionManager;
        this.Form.btnBuildPartGuidAssembly.Visible = this.Checker(this.Form.btnBuildPartGuidAssembly);
        this.Form.btnAssemblyCheckTubes.Visible = this.Checker(this.Form.btnAssemblyCheckTubes);
        this.Form.btnAssemblyCheckAngles.Visible = this.Checker(this.Form.btnAssemblyCheckAngles);
        this.Form.btnAssemblyAddMark.Visible = this.Checker(this.Form.btnAssemblyAddMark);
        this.Form.btnAssemblyDeleteMark.Visible = this.Checker(this.Form.btnAssemblyDeleteMark);
        this.Form.btnAssemblyAddScribing.Visible = this.Checker(this.Form.btnAssemblyAddScribing);
        this.Form.btnAssemblyDeleteScribing.Visible = this.Checker(this.Form.btnAssemblyDeleteScribing);
        this.Form.btnAssemblyProcessTooling.Visible = this.Checker(this.Form.btnAssemblyProcessTooling);
        this.Form.btnAssemblyDrilling.Visible = this.Checker(this.Form.btnAssemblyDrilling);
        this.Form.btnAssemblyChamfer.Visible = this.Checker(this.Form.btnAssemblyChamfer);
        this.Form.btnAssemblyCutting.Visible = this.Checker(this.Form.btnAssemblyCutting);
        this.Form.btnAssemblyMacro.Visible = this.Checker(this.Form.btnAssemblyMacro);
        this.Form.btnAssemblyConvertToScribing.Visible = this.Checker(this.Form.btnAssemblyConvertToScribing);
        this.Form.btnAssemblyAddScribingToEdge.Visible = this.Checker(this.Form.btnAssemblyAddScribingToEdge);
        this.Form.btnAssemblyAddWeldingSymbols.Visible = this.Checker(this.Form.btnAssemblyAddWeldingSymbols);
        this.Form.btnAssemblyDeleteWeldingSymbols.Visible = this.Checker(this.Form.btnAssemblyDeleteWeldingSymbols);
        this.Form.btnAssemblyAddErectionMark.Visible = this.Checker(this.Form.btnAssemblyAddErectionMark);
        this.Form.btnAssemblyDeleteErectionMark.Visible = this.Checker(this.Form.btnAssemblyDeleteErectionMark);
        this.Form.btnAssemblyProbingAssign.Visible = this.Checker(this.Form.btnAssemblyProbingAssign);
        // VisibleSubItems is read after all the visibility assignments above, so any of them that
        // belong to this entry are counted. With zero visible sub-items the entry itself is
        // hidden.
        this.Form.btnAssemblyTools.Visible = this.Form.btnAssemblyTools.VisibleSubItems > 0;
        // When the error entry is hidden, its text, icon and column title keep whatever values the
        // previous opening left.
        if (this.Form.btnAssemblyVentilationError.Visible)
        {
            // A PCE_ERR_IMP value of exactly 1 marks an import error; any other value, or no currentDrawing,
            // falls to the error check state. ToInt32(0) supplies 0 when the field cannot be read
            // as a number.
            if (this.currentDrawing != null && this.currentDrawing.PCE_ERR_IMP.ToInt32(0) == 1)
            {
                this.Form.btnAssemblyVentilationError.Text = ValvoNia.Base.Traduction.TradWord(134);
                this.Form.btnAssemblyVentilationError.Icon = Jalvavel.Forms.Plm.Properties.Resources.Error_Import;
                // The inner button is hidden only in the import error case and shown in the check
                // case, so the two branches always set it to opposite values.
                this.Form.btnAssemblyVentilationError.Button.Visible = false;
            }
            else
            {
                this.Form.btnAssemblyVentilationError.Text = ValvoNia.Base.Traduction.TradWord(65);
                this.Form.btnAssemblyVentilationError.Icon = Jalvavel.Forms.Plm.Properties.Resources.Check_Error;
                this.Form.btnAssemblyVentilationError.Button.Visible = true;
            }
            // The title of the first column is copied from whichever caption was just chosen, so
            // the heading matches the branch taken. This requires Columns to hold at least one
            // entry.
            this.Form.btnAssemblyVentilationError.Columns[0].Titre = this.Form.btnAssemblyVentilationError.Text;
        }
        // All three conditions must hold. Because && evaluates left to right, IsItemEnabled is
        // consulted only when both ShowShipping and HaveShippingLicence are true.
        this.Form.btnExpeditionVentilationAssembly.Enabled = this.Form.btnExpeditionVentilationAssembly.ShowShipping && this.Form.btnExpeditionVentilationAssembly.HaveShippingLicence && this.IsItemEnabled((DevComponents.DotNetBar.BaseItem) this.Form.btnExpeditionVentilationAssembly);
    }
}
