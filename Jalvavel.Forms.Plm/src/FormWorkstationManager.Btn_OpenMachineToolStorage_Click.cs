/*
 * Handles the workstation manager's buttons and service callbacks for the selected workstation
 * row. Two handlers open modal tool-comparison forms for that row and the hole paramset table. The
 * connection check tests TCP reachability of the selected machine and reads two keys from the
 * machine's ini file, and a service callback fills the same connection text boxes from a returned
 * MachineStatus. A palletising handler chains two modal forms over one new layout. The macro dump
 * writes enabled mill and robot macros to ini files after a background worker completes.
 */
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Services.Cad.Macros;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Material_Cod_Thk;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using Jalvavel.Edition;
using Jalvavel.Fnc.Tools;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Actcut;
using Jalvavel.Forms.Plm.MachineTools;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Palletizing;
using Jalvavel.Forms.Plm.Palletizing.Model;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Hmi.Models;
using Jalvavel.Hmi.Processes;
using VelviLor;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Jalvavel.Forms.Plm
{
  public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
  {
    /// <summary>
    /// Does nothing when no workstation row is selected; otherwise the storage comparison form gets
    /// the row, the hole paramset table and a FNC tool list comparer.
    /// </summary>
    private void Btn_OpenMachineToolStorage_Click(object sender, EventArgs e)
    {
      if (this.workstationViewRow != null)
      {
        int retour = 0;

        FncToolListComparer toolListComparer = new FncToolListComparer();
        FormMachineToolsCompareManager form = new FormMachineToolsCompareManager(this.workstationViewRow, this.wsHoleParamsetTable, toolListComparer);
        form.HeaderTextRight = ValvoNia.Base.Traduction.TradWord("Storage");
        if (form.Saved)
          retour += 1;
        this.OpenModalManagedForm(form, false);
        if (this.Form.tsGeneral.SelectedTab != this.Form.tiWsHoleParamset)
          retour += 2;

        if (retour != 0)
          return;
      }

      return;
    }
    /// <summary>
    /// Same flow as the storage button but with a generic comparer; it also sets the row's
    /// ValidateMachineTools flag.
    /// </summary>
    private void Btn_OpenFNCCompareTools_Click(object sender, EventArgs e)
    {
      if (this.workstationViewRow != null)
      {
        // Set before the form is constructed, so the form's constructor already sees the flag set.
        this.workstationViewRow.ValidateMachineTools = true;

        int retour = 0;
        GenericToolListComparer genericToolListComparer = new GenericToolListComparer();

        FormFNCCompareToolsManager form = null;

        form = new FormFNCCompareToolsManager(this.workstationViewRow, this.wsHoleParamsetTable, genericToolListComparer);

        if (form.Saved)
          retour += 1;

        this.OpenModalManagedForm(form, false);

        // Runs only after the modal form has closed.
        form.SetUseToolsMenu(false);

        if (this.Form.tsGeneral.SelectedTab != this.Form.tiWsHoleParamset)
          retour += 2;

        if (retour != 0)
          return;
      }

      return;
    }

    /// <summary>
    /// On success the first memory value must be a MachineStatus; the direct cast throws otherwise,
    /// and an empty Values list throws on the index. On failure no control is touched.
    /// </summary>
    public void Service_SetGetMachineParamsFinished(object sender,
                                                    OperationResult result,
                                                    MemoryValuesEventArgs memValues)
    {
      if (result.Succeeded)
      {
        MachineStatus mStatus = (MachineStatus)memValues.Values[0];

        this.form.tbConnexion.Text = Core.Base.Traduction.TradWord("connectTrue");
        // Name and plant are joined by one space, e.g. "M1" and "P2" give "M1 P2".
        this.form.tbTELSAZOType.Text = $"{mStatus.MachineName} {mStatus.PlantName}";
        this.form.tbTIPO.Text = mStatus.RensarenVersion;
        this.Form.btnDumpMemory.Enabled = false;
        this.Form.btnRefresh.Enabled = true;
      }
    }

    /// <summary>
    /// The two ini values default to empty strings, so the text boxes are cleared when the machine
    /// is unreachable, has no int WS_ID, or the keys are absent.
    /// </summary>
    private void BtnMemory_Check_Connexion_Click(object sender, EventArgs e)
    {
      TcpClient client = new TcpClient();
      bool isConnect = false;
      string tang = string.Empty;
      string tIPO = string.Empty;

      // All three conditions must hold; a non-numeric port skips the test and isConnect stays
      // false.
      if (this.Form.cbbMachineIpAdress.SelectedValue != null
       && this.Form.tbTELSAZORefPort.Text != null
       && int.TryParse(this.Form.tbTELSAZORefPort.Text, out int fineplusPort))
      {
        isConnect = client.TestConnection((string)this.Form.cbbMachineIpAdress.SelectedValue, fineplusPort);
        if (this.Form.cbbMachineName.SelectedItem is IDataRowView pardefFmv)
        {
          // Skipped when this check failed.
          if (isConnect && pardefFmv.Row["WS_ID"] is int wsId)
          {
            // The using block disposes the service at its end, while the _machineService field
            // keeps a reference to that disposed instance.
            using (_machineService = new MachineService(wsId, SpIdSes, ItiSqlConnection))
            {
              _machineService.GetIniMachine();
              byte[] sFile = _machineService.FileTo_DOWNEND.GetDecompressBytesArray();

              if (sFile is byte[] sFile1)
              {
                // The bytes are read as ASCII and split only on '\n', so with CRLF endings each
                // value keeps its trailing '\r'.
                List<string> lignes = Encoding.ASCII.GetString(sFile1).Split(new char[] { '\n' }).ToList();
                foreach (string ligne in lignes)
                {
                  string clef, val;
                  // Split never returns null, so this pattern always matches. Only the first two
                  // pieces are used: "a=b=c" gives key "a" and value "b". Lines without '=' are
                  // skipped.
                  if (ligne.Split(new char[] { '=' }) is string[] dLigne)
                  {
                    if (dLigne.Length >= 2)
                    {
                      clef = dLigne[0];
                      val = dLigne[1];

                      // Keys match case-insensitively, and a later line with the same key
                      // overwrites the earlier value.
                      if (string.Equals(clef, "TELSAZOType", StringComparison.OrdinalIgnoreCase))
                      {
                        tang = val;
                      }
                      else if (string.Equals(clef, "tIPO", StringComparison.OrdinalIgnoreCase))
                      {
                        tIPO = val;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      client.Dispose();

      // Stored with the result of this check.
      _machineConnectionError = !isConnect;

      if (this.Form.btnDumpMemory is SolveVanButton spButtonCheck)
      {
        spButtonCheck.TimerProgress.Properties.Text = Core.Base.Traduction.TradWord("ChkFncBtn");
        // The interval scales with the translated text length, e.g. a 10-character text gives
        // 1000.
        spButtonCheck.TimerProgress.Interval = Core.Base.Traduction.TradWord("ChkFncBtn").Length * 100;
      }

      this.Form.tbConnexion.Text = isConnect ? Core.Base.Traduction.TradWord("connectTrue") : Core.Base.Traduction.TradWord("connectFalse");
      this.Form.tbTELSAZOType.Text = tang;
      this.Form.tbTIPO.Text = tIPO;
      // Refresh is always re-enabled, but dump only when connected and the manager is not
      // read-only.
      this.Form.btnDumpMemory.Enabled = isConnect && !this.isReadOnly;
      this.Form.btnRefresh.Enabled = true;
    }

    /// <summary>
    /// Acts only when the workstation has no palletising link. A new layout is built from the row
    /// and the code text boxes, the pallet comparison form opens, and the slot form follows unless
    /// the first form was cancelled.
    /// </summary>
    private void BtnPalletisingManager_ButtonClick(object sender, EventArgs e)
    {
      string configFile = null;

      if (this.workstationViewRow.IsWS_PALLETISING_LINK_IDNull())
      {
        ConfigLayout newConfig = new ConfigLayout();
        newConfig.WsId = this.workstationViewRow.WS_ID;
        newConfig.PaletteName = this.workstationViewRow.WS_DIM_PALETTISATION;
        newConfig.CodeRef = tbCodeRef.Text;
        newConfig.CodeMachine = tbCodeMachine.Text;

        FormPalletisingComparePalletsManager form = new FormPalletisingComparePalletsManager(this.fxy, newConfig);
        this.OpenModalManagedForm(form, false);

        bool configSavedInBdd = form.Saved;
        if (!form.Cancelled)
        {
          // Both forms receive the same ConfigLayout instance.
          FormPalletizingCompareSlotsManager palletizingForm = new FormPalletizingCompareSlotsManager(this.fxy, newConfig);
          this.OpenModalManagedForm(palletizingForm, false);
          // The combined flag is true if either form saved.
          configSavedInBdd |= palletizingForm.Saved;
        }

        if (configSavedInBdd)
        {
          configFile = this.Form.ofdPalletisingConfigFile.FileName;
        }
      }
    }

    /// <summary>
    /// Returns as soon as the worker starts. The ini files are written and their paths appended to
    /// filePath only in the completion handler, so filePath is not yet filled when this method
    /// returns.
    /// </summary>
    public void DumpFromMemory(string macroIniBaseFolder, List<string> filePath)
    {
      BackgroundWorker dumpMemoryBackgroundWorker = new BackgroundWorker();
      dumpMemoryBackgroundWorker.DoWork += DumpMemoryBackgroundWorker_DoWork;
      dumpMemoryBackgroundWorker.RunWorkerCompleted += (sender, result) =>
      {
        // If DoWork threw, reading Result rethrows that error. A result of any other type skips
        // all file writing.
        if (result.Result is GetMachineMacroProcessResult processResult)
        {
          string jser = JsonConvert.SerializeObject(processResult);
          // A null or empty mill group list writes no mill file.
          if (processResult.MachineMacrosConfiguration.MacroMill is List<MachineMacrosConfigurationGroup> macrosMills
            && macrosMills.Count > 0)
          {
            Dictionary<SectionType, List<PartMacro>> macroPartMillConfiguration = new Dictionary<SectionType, List<PartMacro>>();
            foreach (MachineMacrosConfigurationGroup macrosMill in processResult.MachineMacrosConfiguration.MacroMill)
            {
              ProfileTypeEnum myProfileType = macrosMill.ProgarlaVel;
              // The second tuple element is ignored. Groups whose profile type maps to Unsupported
              // are dropped.
              if (Cam3DHelper.GetSectionTypeFromFncProgarlaVel(myProfileType.ToString()) is (SectionType sectionType, int _)
                && sectionType != SectionType.Unsupported)
              {
                if (macrosMill.Macros != null)
                {
                  foreach (MachineMacrosConfigurationMacro mill in macrosMill.Macros)
                  {
                    // Only macros whose Enable equals true are converted.
                    if (mill.Enable == true)
                    {
                      PartMacro m = mill.ConvertToPartMacro();
                      // Groups that map to the same section type merge into one list, kept in
                      // input order.
                      if (!macroPartMillConfiguration.ContainsKey(sectionType))
                      {
                        macroPartMillConfiguration.Add(sectionType, new List<PartMacro>());
                      }
                      macroPartMillConfiguration[sectionType].Add(m);
                    }
                  }
                }
              }
            }

            // The file is written only when at least one enabled macro survived, so an
            // all-disabled configuration adds no path.
            if (macroPartMillConfiguration != null && macroPartMillConfiguration.Keys.Count > 0)
            {
              string macroIniBaseMillFilePath = Path.Combine(macroIniBaseFolder, Core.Base.Constants.HmiFileName.FILE_NAME_PARTIAL_FIRST_MACHINING_MACROS);
              filePath.Add(macroIniBaseMillFilePath);
              PartMacroService.CreateMacroIniFile(
                                                   MacroFileType.Mill,
                                                   macroPartMillConfiguration,
                                                   macroIniBaseMillFilePath,
                                                   true);
            }
          }
          // Mirrors the mill branch, using the second file name and MacroFileType.Robot.
          if (processResult.MachineMacrosConfiguration.MacroRobot is List<MachineMacrosConfigurationGroup> macrosRobots
           && macrosRobots.Count > 0)
          {
            Dictionary<SectionType, List<PartMacro>> macroPartRobotConfiguration = new Dictionary<SectionType, List<PartMacro>>();
            foreach (MachineMacrosConfigurationGroup macrosRobot in processResult.MachineMacrosConfiguration.MacroRobot)
            {
              ProfileTypeEnum myProfileType = macrosRobot.ProgarlaVel;
              if (Cam3DHelper.GetSectionTypeFromFncProgarlaVel(myProfileType.ToString()) is (SectionType sectionType, int _)
                && sectionType != SectionType.Unsupported)
              {
                if (macrosRobot.Macros != null)
                {
                  foreach (MachineMacrosConfigurationMacro robot in macrosRobot.Macros)
                  {
                    if (robot.Enable == true)
                    {
                      PartMacro m = robot.ConvertToPartMacro();
                      if (!macroPartRobotConfiguration.ContainsKey(sectionType))
                      {
                        macroPartRobotConfiguration.Add(sectionType, new List<PartMacro>());
                      }
                      macroPartRobotConfiguration[sectionType].Add(m);
                    }
                  }
                }
              }
            }

            if (macroPartRobotConfiguration != null && macroPartRobotConfiguration.Keys.Count > 0)
            {
              string macroIniBaseRobotFilePath = Path.Combine(macroIniBaseFolder, Core.Base.Constants.HmiFileName.FILE_NAME_PARTIAL_SECOND_MACHINING_MACROS);
              filePath.Add(macroIniBaseRobotFilePath);
              PartMacroService.CreateMacroIniFile(
                                                   MacroFileType.Robot,
                                                   macroPartRobotConfiguration,
                                                   macroIniBaseRobotFilePath,
                                                   true);
            }
          }
        }
      };
      dumpMemoryBackgroundWorker.RunWorkerAsync();
    }
  }
}
