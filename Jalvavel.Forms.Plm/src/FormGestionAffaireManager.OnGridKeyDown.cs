/*
 * Handles the management form's navigation and shortcut actions: moving one level up or down the
 * planning hierarchy or the contract hierarchy, running a CAM 3D import check in a background
 * form, releasing held locks, a Ctrl+X check shortcut on the grid, and deciding whether the
 * project context menu may open. The up and down methods only choose which Show…Level handler to
 * call, based on the stored level. Each pair is skipped while its loader reports busy. The
 * background check shows its log dialog only from the worker's completion callback.
 */
using ElnoRa.Link;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Import;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Import;
using System;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm
{
  public sealed partial class FormGestionAffaireManager : 
    FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
  {
    /// <summary>
    /// Dispatch depends on the level held in openLevel; levels not listed, and the project level when previewLoaded is false,
    /// do nothing.
    /// </summary>
    private void ShowPhaseLevelAbove(object sender, EventArgs e)
    {
      // While the phase loader is busy the request is dropped, not queued, so a key or button
      // press during loading has no effect.
      if (!IsPhaseLoaderBusy())
      {
        switch (openLevel)
        {
          case Level.Project:
            if (previewLoaded)
            {
              ShowPlanningContractLevel(sender, e);
            }
            break;
          case Level.Phase:
            ShowPlanningProjectLevel(sender, e);
            break;
          case Level.Job:
            ShowPlanningPhaseLevel(sender, e);
            break;
          case Level.JobDet:
            ShowPlanningSubPhaseLevel(sender, e);
            break;
        }
      }
    }

    /// <summary>
    /// Same guard as above but each level maps one level further down, so the job level reaches
    /// ShowPlanningOperationLevel.
    /// </summary>
    private void ShowPhaseLevelBelow(object sender, EventArgs e)
    {
      if (!IsPhaseLoaderBusy())
      {
        switch (openLevel)
        {
          case Level.Contract:
            ShowPlanningProjectLevel(sender, e);
            break;
          case Level.Project:
            ShowPlanningPhaseLevel(sender, e);
            break;
          case Level.Phase:
            ShowPlanningSubPhaseLevel(sender, e);
            break;
          case Level.Job:
            ShowPlanningOperationLevel(sender, e);
            break;
        }
      }
    }

    /// <summary>
    /// Routes by the level in currentLevel rather than openLevel, guarded by IsContractLoaderBusy instead of IsPhaseLoaderBusy.
    /// </summary>
    private void ShowContractLevelAbove(object sender, EventArgs e)
    {
      if (!IsContractLoaderBusy())
      {
        switch (currentLevel)
        {
          case Level.Project:
            if (previewLoaded)
            {
              ShowContractLevel(sender, e);
            }
            break;
          case Level.Drawing:
            ShowProjectLevel(sender, e);
            break;
          case Level.Assembly:
            ShowDrawingLevel(sender, e);
            break;
          case Level.Part:
            ShowAssemblyLevel(sender, e);
            break;
        }
      }
    }

    /// <summary>
    /// The mirror of ShowContractLevelAbove: contract, project, drawing and assembly each step one
    /// level down, ending at parts. The part level and any level not listed do nothing.
    /// </summary>
    private void ShowContractLevelBelow(object sender, EventArgs e)
    {
      if (!IsContractLoaderBusy())
      {
        switch (currentLevel)
        {
          case Level.Contract:
            ShowProjectLevel(sender, e);
            break;
          case Level.Project:
            ShowDrawingLevel(sender, e);
            break;
          case Level.Drawing:
            ShowAssemblyLevel(sender, e);
            break;
          case Level.Assembly:
            ShowPartLevel(sender, e);
            break;
        }
      }
    }

    private void CheckImportCam3DInBackground(Refresh3DPartLevel level, int[] ids)
    {
      // The completion handler is attached before RunWorkerAsync, so the result cannot arrive
      // before anything is listening for it.
      BackGroundWorkerForm formCheckFile = new FormProcess(new CheckImportCam3D(level), false, true, false, false);
      try
      {
        ((BackgroundWorker)formCheckFile).RunWorkerCompleted += delegate(object processSender, RunWorkerCompletedEventArgs processE)
        {
          // The log dialog opens only when the worker finished without error or cancellation and
          // returned a result implementing ILinkImportResultWithCam3D. Any other outcome ends
          // silently.
          if (processE.Error == null && !processE.Cancelled && processE.Result != null && processE.Result is ILinkImportResultWithCam3D linkImportResultWithCam3D)
          {
            // The log manager gets a new default ProjectImportOptions, not options from this form.
            // The using block disposes it once the modal dialog closes. Load must run before
            // ShowDialog so the dialog has data.
            using (FormConfigLogManager configLogManager = new FormConfigLogManager(new Jalvavel.Processes.Plm.Import.ImportManager.ProjectImportOptions(), (ILinkImportResult)linkImportResultWithCam3D))
            {
              ((ObjectManager<FormConfigLog>)configLogManager).Load();
              configLogManager.ShowDialog();
            }
          }
        };
        formCheckFile.RunWorkerAsync(ids);
      }
      finally
      {
        if (formCheckFile != null)
        {
          ((IDisposable)formCheckFile).Dispose();
        }
      }
    }

    /// <summary>
    /// Each non-null lock is deleted and its field then set to null, so calling this twice or with
    /// no locks held does nothing.
    /// </summary>
    private void ReleaseActionLocks()
    {
      if (productionPlanLock!=null)
      {
        productionPlanLock.Delete();
        productionPlanLock=null;
      }
      if (ctz!=null)
      {
        ctz.Delete();
        ctz=null;
      }
    }

    private void OnGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // The shortcut works only for Ctrl+X, only while the save button is disabled, and only on
      // the contract tab. Otherwise the key passes through untouched.
      if (e.KeyCode==System.Windows.Forms.Keys.X && e.Control && !base.Form.tsBtnSave.Enabled && base.Form.tabStripGeneral.SelectedTab==base.Form.ContratTabItem)
      {
        switch (currentLevel)
        {
          // Project, drawing and assembly levels raise their check events with the schematic
          // filter and this form as sender. The part level goes through the check button's click
          // handler instead. Other levels ignore the shortcut.
          case Level.Project:
            OnCheckPart(this, new CheckPartsEventArgs(CheckPartFilter.eSchematic));
            break;
          case Level.Drawing:
            OnCheckDrawing(this, new CheckPartsEventArgs(CheckPartFilter.eSchematic));
            break;
          case Level.Assembly:
            OnCheckAssembly(this, new CheckPartsEventArgs(CheckPartFilter.eSchematic));
            break;
          case Level.Part:
            btnCheckPart_Click(this, new EventArgs());
            break;
        }
      }
    }

    /// <summary>
    /// Any level other than project also cancels the popup, whatever the element ID or lock state.
    /// </summary>
    private void ProjectMenu_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
    {
      // The menu may open only for a saved project element (ID above zero) whose archive is not
      // locked; otherwise opening is cancelled.
      if (currentLevel == Level.Project && projectElement.ID > 0 && !currentProject.ArcLocked)
      {
        e.Cancel = false;
      }
      else
      {
        e.Cancel = true;
      }
    }
  }
}
