/*
 * Handles the manager's grid, button and workload display logic for sending a fabrication job to
 * production. A ventilation row click selects the matching bar in the cutting tree. CheckExport
 * runs a chain of confirmation checks that can stop an export. RunExport drives
 * ExportToProductionProcess through a progress form, then refreshes the current MEF and marks
 * exported processings. TxtRequireWorkLoadChanged sets or clears computed DataColumn expressions
 * that show workload and timing totals. These methods share currentMefId, the nest tables,
 * processProductionManager and the SuspendBindingNormeLinBase flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.ViewWsWorkload;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Processes.Plm.Production;
using DevComponents.DotNetBar.Rendering;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.UI.Cad;
using NormeLin.Base;
using Jalvavel.Edition;
using ZalneBex;
using Jalvavel.Processes.Base.Link;
using Timer = System.Windows.Forms.Timer;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Production
{
  public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
  {
    #region vents

    private void Ventilation_RowClic(object a_sender, VentilationRowClicEventArgs a_e)
    {
      // Level2 carries the bar id; a selection is only made for a positive id, and only while
      // _syncBarSelection is set.
      int w_barId = a_e.Level2.ID;
      if (w_barId > 0 && _syncBarSelection)
      {
        // The bar tab is shown before the tree takes focus, so the node being selected is visible.
        Form.tabStripEntity.SelectedTab = Form.tiBar;
        Form.tvOptimizeCutting.Focus();

        // The previously selected bar node is collapsed, so only the newly selected bar ends up
        // expanded.
        if (Form.tvOptimizeCutting.SelectedNode is NodeBarreTole)
        {
          Form.tvOptimizeCutting.SelectedNode.CollapseAll();
        }

        // SelectNodeBarId can leave nothing selected when no node has this id, which is why
        // SelectedNode is checked for null before use.
        Form.tvOptimizeCutting.SelectNodeBarId(w_barId);
        if (Form.tvOptimizeCutting.SelectedNode != null)
        {
          Form.tvOptimizeCutting.SelectedNode.EnsureVisible();
          Form.tvOptimizeCutting.SelectedNode.ExpandAll();
        }
      }
    }

    #region "btn events"
    /// <summary>
    /// Returns true to stop the export and false to go ahead. The checks run in a fixed order and
    /// the first warning the user answers No to ends the method. Each check is skipped when the
    /// table or manager it reads is null.
    /// </summary>
    private bool CheckExport()
    {
      // The filter counts rows whose HasNestDetRows flag is false, meaning bars with no nested
      // pieces.
      if (nestBarTable != null && nestBarTable.SelectDataRows("HasNestDetRows = false").Length > 0)
      {
        if (MessageBox.Show(
                Traduction.TradWord(
                  "Certains plateaux ne contiennent pas de pièces nestées, voulez-vous ne pas tenir compte de ces plateaux ?",
                  "Some barres don't contains nested pieces, do you want to ignore these workshops ?"
                ),
                Traduction.TradWord("Pas de pièces nestées", "No nested pieces"),
                SP_Message_Image.Warning,
                MessageBoxButtons.YesNo
            ) == DialogResult.No)
        {
          // No means the user does not want these bars ignored, so the export is stopped.
          return true;
        }
      }

      if (processProductionManager != null && processProductionManager.HaveUncheckedBars())
      {
        if (MessageBox.Show(
          Traduction.TradWord("Certaines tôles ne sont pas cochées voulez-vous le faire ?", "Some bars are not checked, do you want to do it ?"),
          Traduction.TradWord("Pas de tôles validées", "No bars validated"),
          SP_Message_Image.Warning, 
          MessageBoxButtons.YesNo) == DialogResult.No)
        {
          return true;
        }
      }

      // The negative-remnant check only runs when MebTolerance is above zero; zero or a negative
      // value skips it entirely.
      if (Param.MebTolerance > 0)
      {
        if (processProductionManager != null && processProductionManager.HaveNegativeBarRemnantInTolerance())
        {
          if (MessageBox.Show(
             Traduction.TradWord(
               "Au moins une tôle a une chute négative dans la tolérance défini (p. 8.802), voulez-vous l'ignorer ?",
               "At least one bar has a negative remainder in the defined tolerance (p. 8.802), do you want to ignore it ?"),
             Traduction.TradWord("Chutes négatives dans la tolérance", "Negative remnants in tolerance"),
             SP_Message_Image.Warning, MessageBoxButtons.YesNo) == DialogResult.No)
          {
            return true;
          }
        }
      }

      // The assembly warning applies only without the 3D cutting module, only when _wsDaf holds at
      // least one entry and only when some nestdet row has ASS_OPE = 1.
      if (!ModuleManager.Manager.HaveModule(Features._3DCutting))
      {
        if (_wsDaf != null && _wsDaf.Count > 0)
        {
          if (nestdetTable != null && nestdetTable.SelectDataRows("ASS_OPE = 1").Length > 0)
          {
            if (MessageBox.Show(
              Traduction.TradWord(
                 "L'Atelier actuel est un Atelier découpe acier (DAF) et il y a au moins une opération de montage bloquant la découpe ! Voulez-vous opérer ?",
                 "Defined Workshop is of Cutting Steel Type and there is at least one assembly block cutting ! Do you want to save ?"
              ),
              Traduction.TradWord("Montage bloquant la découpe", "Assembly block cutting"),
              SP_Message_Image.Warning,
              MessageBoxButtons.YesNo
            ) == DialogResult.No)
            {
              return true;
            }
          }
        }
      }

      try
      {
        // The licence check reports failure by throwing ImportExportLicenceException; its message
        // is shown and the export is stopped.
        Link_Factory.CheckNbInterfaceExport();
      }
      catch (ImportExportLicenceException w_e)
      {
        MessageBox.Show(w_e.Message,
          Traduction.TradWord("Erreur licence", "License error"),
          SP_Message_Image.Error);
        return true;
      }

      return false;
    }

    private void RunExport()
    {
      Log.WriteLog(LogEventType.ActionUser,"Lancement de la manager d'export");
        // _exported is set to true before the run and is set back to false only when the result
        // reports a failed export state.
        _exported = true;

        var w_expToProd = new ExportToProductionProcess();

        // This stays null unless the export state is valid and at least one processing id came
        // back, so the state update below is skipped otherwise.
        HashSet<int> w_resultExportedProcessing = null;
        
        using (var w_form = new FormProcess(w_expToProd, false, true, false, false))
        {
          w_form.LogEnabled = true;
          w_form.TradText = false;
          w_form.Text = Traduction.TradWord(w_expToProd.Text);
          w_form.WorkerReportsProgress = true;
          w_form.WorkerSupportsCancellation = false;

          ExportToProductionArgs w_exp2dArgs = new ExportToProductionArgs();
          // The threading manager is bound to the progress form that runs the export.
          w_exp2dArgs.ExportThreadingManager = new ExportThreadingManager(w_form);
          w_exp2dArgs.NestingTable = mefNestingTable;
          w_exp2dArgs.NestdetTable = nestdetTable;
          w_exp2dArgs.MefName = fabjobRow.MEF_NAM.ToString().Trim();
          w_exp2dArgs.EntireMef = true;
          w_exp2dArgs.MefId = currentMefId;
          w_exp2dArgs.PrintShopDrawing = true;
          w_exp2dArgs.RunExports = true;
          Log.WriteLog(LogEventType.ActionUser,"Export2d (form): start processing");
          w_form.RunWorkerAsync(w_exp2dArgs);
          // The result is read from RunParam.Result as soon as RunWorkerAsync returns; a null
          // result skips both the success and the failure handling.
          ExportToProductionResult w_resultExport = w_expToProd.RunParam.Result;
          Log.WriteLog(LogEventType.ActionUser,"Export2d (form): End processing");

          if (w_resultExport != null)
          {
            if (w_resultExport.CheckExportState())
            {
              if (w_resultExport.ExportedProcessings != null && w_resultExport.ExportedProcessings.Count > 0)
              {
                w_resultExportedProcessing = w_resultExport.ExportedProcessings;
              }
            }
            // CheckExportState is evaluated a second time here, so the failure message is shown
            // exactly when the earlier success branch was not taken.
            if (!w_resultExport.CheckExportState())
            {
              _exported = false;
              MessageBox.Show(
                  Traduction.TradWord("Une erreur est survenue lors de la génération du dossier de production\nVeuillez vérifier les paramètres d'impression",
                  "An error has occured during production folder generation\nPlease check print settings"),
                  Traduction.TradWord("Erreur de génération", "Generation error"),
                  SP_Message_Image.Warning);
            }
          }
        }

        //Dans tous les cas des exports sont lancé donc on met a jour les infos
        Update(new HashSet<int>() { currentMefId });
        // This runs after the MEF refresh. A null set does nothing, as does an empty one.
        UpdateExportedProcessingState(w_resultExportedProcessing);
    }

    /// <summary>
    /// Sets Processing.estatus to 1 on each processing row whose primary key is in the given set.
    /// </summary>
    public void UpdateExportedProcessingState(HashSet<int> exportedProcessing)
    {
      if(exportedProcessing == null || exportedProcessing.Count <= 0)
      {
        return;
      }

      foreach (int w_idProc in exportedProcessing)
      {
        Processing_Row w_row = processProductionManager.ProcessProductionData.ProcessingTable.FindPrimaryKey(w_idProc);
        // The flag is raised only for the duration of each UpdateField call. UpdateFormCommands
        // reads the same flag to decide whether the refresh button is enabled.
        SuspendBindingNormeLinBase = true;
        w_row.UpdateField("Processing.estatus", 1, false);
        SuspendBindingNormeLinBase = false;
      }
    }

    /// <summary>
    /// Forwards progress from the project load to wrv. Nothing is reported when wrv is null.
    /// </summary>
    private void ProjectLoadForm_ProgressChanged(object a_sender, ProgressChangedEventArgs a_e)
    {
      if (wrv != null)
      {
        wrv.ReportProgress(a_e.ProgressPercentage, a_e.UserState);
      }
    }
    #endregion

    /// <summary>
    /// Builds a contract path from the first selected part row. Contract and project elements get
    /// null ids. Drawing, assembly and part ids are converted with 0 as the fallback. Returns null
    /// when nothing is selected or the bound item is not a NestDetViewRow.
    /// </summary>
    private ContractElementDef GetContractElementSelectedRow()
    {
      if (Form.dgvPart.SelectedRow.Count > 0)
      {
        NestDetViewRow w_row = Form.dgvPart.SelectedRow[0].DataBoundItem as NestDetViewRow;

        if (w_row != null)
        {
          ContractElement e0 = new ContractElement(Level.Contract, null),
                          e1 = new ContractElement(Level.Project, null),
                          e2 = new ContractElement(Level.Drawing, w_row.DWG_ID.ToInt32(0)),
                          e3 = new ContractElement(Level.Assembly, w_row.ASS_ID.ToInt32(0)),
                          e4 = new ContractElement(Level.Part, w_row.PCE_ID.ToInt32(0));

          return new ContractElementDef(e0, e1, e2, e3, e4, Level.Part, TopLevel.Gantry);
        }
      }
      return null;
    }

    private void UpdateFormState()
    {
      // The layout stays enabled only while no activate, deactivate or select-deactivate
      // processing is pending.
      bool w_enabled = !_haveActivateProcessing && !_haveDeactivateProcessing && !_haveSelectDeactivateProcessing;

      //Layout group
      Form.layoutContainer.Enabled = w_enabled;
      // Edition needs a loaded MEF, which means currentMefId is positive.
      Form.btnEdition.Enabled = currentMefId > 0;
    }

    private void UpdateFormCommands()
    {
      // Refresh is offered only while binding is not suspended and there is nothing to save.
      Form.btnRefresh.Enabled = !SuspendBindingNormeLinBase && !Form.tsBtnSave.Enabled;
    }

    #region "Work load"
    /// <summary>
    /// Switches the workload display on or off by assigning DataColumn expressions. The label
    /// columns get string-literal expressions with the current sums written into them when this
    /// method runs. Those labels therefore keep their values until the method is called again.
    /// Example: a Workloa sum of 12.3 gives the expression 'Charge requise (s) : 12.3'.
    /// </summary>
    private void TxtRequireWorkLoadChanged(bool a_checked)
    {
      if(wsTable != null)
      {
        string w_colExp = null;

        //Charge requise:
        if (a_checked && viewWsWorkloadTable != null && (Form.btnWorkLoad.Checked || currentMefId <= 0))
        {
          // Required workload is shown only when a_checked is true and a workload view is present.
          // It also needs the workload button to be checked or no MEF to be loaded.
          wsTable.GetTable().Columns["DAZ"].Expression = "[COUNT(Fk_Ws)]";

          double w_val = viewWsWorkloadTable.GetTable().Compute("ROUND(SUM(Workloa),1)", null).ToDouble(0d);
          if(w_val == 0)
          {
            w_colExp = "'Charge requise (s) : 0'";
          }
          else
          {
            w_colExp = string.Format("'Charge requise (s) : {0}'", w_val);
          }


          wsTable.GetTable().Columns["LB_DAZ"].Expression = w_colExp;

          double w_val2 = viewWsWorkloadTable.GetTable().Compute("ROUND(SUM(EmptyWorke),1)", null).ToDouble(0d);
          // With a zero empty-time sum, the label is shown without a value.
          w_colExp = "'Temps vide requis (s)'";

          if(w_val2 != 0)
          {
            w_colExp = string.Format("'Temps vide requis (s) : {0}'", w_val2);
          }

          //Temps v requis:
          wsTable.GetTable().Columns["LIB_DEB10"].Expression = w_colExp;
          wsTable.GetTable().Columns["DEB10"].Expression = "ROUND(SUM(Workloa),1)";

          // Converts the summed seconds to hours with two decimals; for example, 7200 s gives 2.
          wsTable.GetTable().Columns["DAZ_hcubed"].Expression = "ROUND(CONVERT((SUM(Workloa) / 3600), System.Double), 2)";
          // The value from this sum is inserted into the hour label expression below.
          double w_val3 = viewWsWorkloadTable.GetTable().Compute("SUM(Workloa)", null).ToDouble(0d);
          if (w_val3 == 0)
          {
            w_colExp = "'Charge requise (h)'";
          }
          else
          {
            w_colExp = string.Format("'Charge requise (h) : ' + ROUND(CONVERT({0}, System.Double), 2) + 'h'", w_val3);
          }

          wsTable.GetTable().Columns["LIB_DAZ_hcubed"].Expression = w_colExp;
        }
        else
        {
          // When the display is off, all six workload columns are cleared so they hold no computed
          // values.
          wsTable.GetTable().Columns["LB_DAZ"].Expression = string.Empty;
          wsTable.GetTable().Columns["DAZ"].Expression = string.Empty;
          wsTable.GetTable().Columns["DEB10"].Expression = string.Empty;
          wsTable.GetTable().Columns["LIB_DEB10"].Expression = string.Empty;
          wsTable.GetTable().Columns["LIB_DAZ_hcubed"].Expression = string.Empty;
          wsTable.GetTable().Columns["DAZ_hcubed"].Expression = string.Empty;
        }

        //Nombre de machines:
        if (currentMefId > 0 && a_checked)
            {
                // The machine count is only set up when a MEF is loaded and the display is on.
                wsTable.GetTable().Columns["GDG_IDD"].Expression = "[nestingdetail.FK_Ws]";

                int w_count = nestdetTable.GetTable().Compute("[COUNT(Nt_Workshop)]", "Nt_Workshop").ToInt32(0);

                // A zero count shows a prompt to add pieces instead of a count.
                if (w_count == 0)
                {
                    w_colExp = "'Ajouter les pièces requises'";
                }
                else
                {
                    w_colExp = string.Format("'Pièces à ajouter dans le dossier de fabrication courant : {0}' + [COUNT(Nt_Workshop)]", w_count);
                }

                wsTable.GetTable().Columns["LB_GDG_IDD"].Expression = w_colExp;
            }
            else
            {
                wsTable.GetTable().Columns["LB_GDG_IDD"].Expression = string.Empty;
                wsTable.GetTable().Columns["GDG_IDD"].Expression = string.Empty;
            }

            // The machining and drying times are computed in minutes by dividing by 60. Example
            // for one tooling row: before 10, after 20, duration 5, repeat 4, interval 3 gives
            // ((10 + 20 + 5 × 4) × 3) / 60 = 2.5.
            if (a_checked)
            {
                //Feuille d'usinage
                processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Columns["GDPIW"].Expression = "ROUND(SUM(en_attente_op * pInterval) / 60, 1)";
                wsTable.GetTable().Columns["LIB_GDITE3"].Expression = "'Temps d\'attente entre fours'";
                double w_val4 = processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Compute("SUM(en_attente_op)", null).ToDouble(0d);
                if(w_val4 == 0)
                {
                    w_colExp = "'Usinage feuille (min) : 0'";
                }
                else
                {
                    w_colExp = string.Format("'Usinage feuille (s) : {0}'", w_val4);
                }

                wsTable.GetTable().Columns["LIB_GDPIW"].Expression = w_colExp;

                //Sechage filetage
                processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Columns["GDSTORAGE"].Expression =
                  "SUM( ((tooling_dur_before + tooling_dur_after +" +
                  " (tooling_dur * nb_repeat))* pInterval)/60 ) ";

                // The tooling table gets the same formula per row, while GDSTORAGE on the
                // processing table sums it over all rows.
                processProductionManager.ProcessProductionData.ProcessingToolingTable.GetTable().Columns["GDPIW"].Expression =
                  "((tooling_dur_before + tooling_dur_after +" +
                  " (tooling_dur * nb_repeat))* pInterval)/60 ";

                wsTable.GetTable().Columns["LIB_GDSTORAGE"].Expression = "'Séchage filetage (min)'";
            }
            else
            {
                wsTable.GetTable().Columns["LIB_GDSTORAGE"].Expression = string.Empty;

                // On the clearing path, ProcessingTable is checked for null before its expression
                // columns are reset.
                if(processProductionManager.ProcessProductionData.ProcessingTable != null)
                {
                    processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Columns["GDPIW"].Expression = string.Empty;
                    processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Columns["GDSTORAGE"].Expression = string.Empty;
                }

                wsTable.GetTable().Columns["LIB_GDPIW"].Expression = string.Empty;
                wsTable.GetTable().Columns["LIB_GDITE3"].Expression = string.Empty;
            }
        }
    }
    #endregion

    /// <summary>
    /// Runs _expForm_DoWork inside a BackGroundWorkerForm. Both handlers are attached before the
    /// worker starts, so completion is always handled. The form is disposed when the using block
    /// ends.
    /// </summary>
    private void UpdateChilds()
    {
      using (BackGroundWorkerForm w_expForm = new BackGroundWorkerForm(false, false, false))
      {
        w_expForm.Text = "Préparation du dossier d'export...";
        w_expForm.DoWork += _expForm_DoWork;
        w_expForm.RunWorkerCompleted += _expForm_RunWorkerCompleted;
      
        // Any exception thrown by RunWorkerAsync is caught and discarded, so the method returns
        // normally.
        try
        {
          w_expForm.RunWorkerAsync();
        }
        catch
        {
        }
      }
    }    

    /// <summary>
    /// The part refresh button reverts pending changes by calling OnButtonRevert with a null sender
    /// and false.
    /// </summary>
    private void FormWorkflowSTP_btnRefreshPart_Click(object sender, EventArgs e)
    {
      OnButtonRevert(null, false);
    }
    #endregion
  }
}
