/*
 * Runs a nesting check on the selected optimized cuttings. It groups them by workstation, sends
 * each group to a Minosse macro checker and writes the outcome back onto each cutting. OnRun first
 * queues each cutting under its main workstation and its trim-cut sub bar under its secondary
 * workstation, skipping workstations that run a post-nesting process. Each group is checked as
 * robot coping or saw, and the per-bar results are regrouped under the top-level cutting so a main
 * bar and its sub bar are reported together. Errors or an empty list then go to Checked, kerf SL
 * values are updated, and AvoidOptimizeCuttingTrimCutSubBar is called on every main cutting whose
 * sub bar was queued.
 */
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.WorkstationType;
using NormeLin.Base.ToolMill;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Plm.Minosse;

namespace Jalvavel.Processes.Plm.Nesting
{
  /// <summary>
  /// Takes the selected optimized cuttings as its run arguments.
  /// </summary>
  public class CheckNesting: ApplicationProcess<IEnumerable<Data.Plm.OptimizeCuttingView.OptimizeCutting>, object>
  {

    public override string Name => "CheckNesting";
    public override string Text => "Check nesting";

    public CheckNesting()
    {

    }

    #region CheckTypeEnum
    /// <summary>
    /// Result of checking one bar. Each subclass constructor fixes Ok: true for CheckTypeEnumOk and
    /// false for CheckTypeEnumErrors. OnRun relies on this to cast a result to the right subclass.
    /// </summary>
    private abstract class CheckTypeEnum
    {
      public bool Ok { get; private set; }
      protected CheckTypeEnum(bool ok)
      {
        Ok = ok;
      }
    }      

    private class CheckTypeEnumOk : CheckTypeEnum
    {
      /// <summary>
      /// Value read from the Minosse log for this bar. When it is null, no kerf SL is written for
      /// the bar.
      /// </summary>
      public double? SelectedBarSl { get; private set; } = null; 

      public CheckTypeEnumOk(double? selectedBarSl) :base(true)
      {
        SelectedBarSl = selectedBarSl;            
      }         
    }

    private class CheckTypeEnumErrors: CheckTypeEnum
    {
      public CheckError[] Errors { get; private set; }     

      public CheckTypeEnumErrors(List<CheckError> errors) : base(false)
      {
        // Copied to an array, so later changes to the caller's list do not alter the stored
        // errors.
        Errors = errors.ToArray();
      }
    }
    #endregion

    protected override void OnRun(RunParam<IEnumerable<Data.Plm.OptimizeCuttingView.OptimizeCutting>, object> param)
    {
      // Workstation rows, used later to decide whether a group is checked as robot coping or as
      // saw.
      var workstations = Ws_Factory.GetAll();

      ToolMill_Table toolMillTable = null;

      List<Data.Plm.OptimizeCuttingView.OptimizeCutting> mainParentSetToTrim = new List<Data.Plm.OptimizeCuttingView.OptimizeCutting>();
      
      // Maps a workstation id to the cuttings or trim-cut sub bars sent to that workstation's
      // checker. A cutting with a secondary workstation can appear in two lists.
      var dicWsIdOptimizeCutting_WsIdSecToCheck = new Dictionary<int, List<Data.Plm.OptimizeCuttingView.OptimizeCutting>>();
      foreach (var selectedOptimizeCutting in param.Args)
      {
        List<int> wsIdsToCheck = new List<int>();
          wsIdsToCheck.Add(selectedOptimizeCutting.WS_ID.ToInt32());

          // Gives -1 when no secondary workstation is set. The test below also treats zero as
          // none.
          int wsIdSec = selectedOptimizeCutting.WS_ID_SEC.ToInt32(-1);
        
          if (wsIdSec > 0)
          {
            wsIdsToCheck.Add(wsIdSec);
          }

        foreach (var wsId in wsIdsToCheck)
        {
          // Workstations that run a post-nesting process are left out entirely, so the cutting's
          // check state is neither cleared nor checked for them.
          if (!selectedOptimizeCutting.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsId, "IsPostNestingProcessActive", WsParamType.Integer).ToBoolean())
          {
            // A CheckedAndError state is kept, so an earlier error stays visible until Checked
            // replaces it with a new result.
            if (selectedOptimizeCutting.CheckState != NestBarCheckState.CheckedAndError)
            {
              OnInvokeMethod(selectedOptimizeCutting.ClearCheckState);
            }
            #region check optimizecutting
            if (selectedOptimizeCutting.CheckStateEnabled)
            {
              List<Data.Plm.OptimizeCuttingView.OptimizeCutting> wsIdOptimizeCuttingListToCheck = null;

              if (dicWsIdOptimizeCutting_WsIdSecToCheck.ContainsKey(wsId))
              {
                wsIdOptimizeCuttingListToCheck = dicWsIdOptimizeCutting_WsIdSecToCheck[wsId];
              }
              else
              {
                wsIdOptimizeCuttingListToCheck = new List<Data.Plm.OptimizeCuttingView.OptimizeCutting>();
                dicWsIdOptimizeCutting_WsIdSecToCheck.Add(wsId, wsIdOptimizeCuttingListToCheck);
              }

              // For the secondary workstation the checker receives the trim-cut sub bar instead of
              // the main cutting. The main cutting is remembered so the sub bar can be dropped
              // once all results are applied.
              if (wsId == selectedOptimizeCutting.WS_ID_SEC.ToInt32(-1))
              {
                wsIdOptimizeCuttingListToCheck.Add(selectedOptimizeCutting.GetOptimizeCuttingTrimCutSubBar());
                mainParentSetToTrim.Add(selectedOptimizeCutting);
              }
              else
              {
                wsIdOptimizeCuttingListToCheck.Add(selectedOptimizeCutting);
              }
            }
            #endregion
          }    
        }      
      }

      if (dicWsIdOptimizeCutting_WsIdSecToCheck.Count > 0)
      {
        // Keyed by top-level cutting. The inner dictionary holds the result of each bar checked
        // for it, meaning the cutting itself and/or its trim-cut sub bar, so their errors can be
        // merged into one Checked call.
        Dictionary<Data.Plm.OptimizeCuttingView.OptimizeCutting, Dictionary<Data.Plm.OptimizeCuttingView.OptimizeCutting, CheckTypeEnum>> dicBarsToCheckFromMinosse
          = new Dictionary<Data.Plm.OptimizeCuttingView.OptimizeCutting, Dictionary<Data.Plm.OptimizeCuttingView.OptimizeCutting, CheckTypeEnum>>();

          foreach (var keyValue in dicWsIdOptimizeCutting_WsIdSecToCheck)
          {
            if (keyValue.Value.Count > 0)
            {
              var wsRow = workstations.FindPrimaryKey(keyValue.Key);
              // Production group and machine type are read through the first cutting's parameter
              // table, using the group's workstation id as the key.
              string productionGroup = keyValue.Value[0].OptimizeCuttingViewTable.WsParamTable.GetParameterValue(keyValue.Key, "TFP_COD", WsParamType.String).ToString();
              var machineType = keyValue.Value[0].OptimizeCuttingViewTable.WsParamTable.GetParameterValue(keyValue.Key, "MachineType", WsParamType.Integer).ToEnumType<MachineType>(MachineType.None);
              // The checker is disposed at the end of each workstation group, after every bar
              // result has been read from its log.
              using (var minosseMacroChecking = new MinosseNestingMacroChecking(productionGroup, machineType, this))
              {
                MinosseLogFile file = null;

                // Only robot coping and saw workstations produce a log. For any other type, file
                // stays null and every result becomes null. Those bars are skipped when results
                // are applied, but their top-level cutting still receives an empty error list.
                if (wsRow.WS_TYP.ToEnumType<WsType>() == WsType.RobotCoping)
                {
                  file = minosseMacroChecking.CheckForRobot(keyValue.Value.ToArray(), machineType);
                }
                else if(wsRow.WS_TYP.ToEnumType<WsType>() == WsType.Saw)
                {
                  // The tool-mill table is loaded on the first saw group and reused for every
                  // later saw group.
                  if (toolMillTable == null)
                  {
                    toolMillTable = ToolMill_Factory.GetAll();
                  }
                  file = minosseMacroChecking.CheckForSaw(keyValue.Value.ToArray(), toolMillTable, machineType);
                }

                // Builds the result for one bar id from the log. Each message under each part key
                // becomes an Error-level CheckError, carrying the part name as an int, or null
                // when the name is empty. For example, two messages for part "12" give two errors
                // for part 12. Any error yields CheckTypeEnumErrors; otherwise the result is Ok
                // with the log's selected SL.
                Func<int, CheckTypeEnum> getCheckTypeEnum = (barId) =>
                {
                  if (file is object)
                  {
                    const NestbarErrorTypeValue cttError = NestbarErrorTypeValue.Error;

                    var errors = new List<CheckError>();    
                    var ddd = file.GetBarError(barId.ToString());
                    if (ddd != null)
                    {
                      foreach (var error in ddd)
                      {
                        foreach(var err in error.Value)
                        {
                          errors.Add(new CheckError(cttError, err.ToString(), string.IsNullOrEmpty(error.Key.PartName) ? default(int?) : error.Key.PartName.ToInt32()));
                        }
                      }
                    }
                    
                    if (errors != null && errors.Count > 0) return new CheckTypeEnumErrors(errors);
                    return new CheckTypeEnumOk(file.GetSelectedBarSl(barId.ToString()));
                  }
                  return null;   
                };

                foreach (var value in keyValue.Value)
                {
                  // A bar without a parent is keyed by itself, and a sub bar is keyed by its
                  // parent. So a main cutting checked on its main workstation and its sub bar
                  // checked on the secondary one land in the same inner dictionary.
                  if (value.ParentOptimizeCutting is null)
                  {
                    if (dicBarsToCheckFromMinosse.ContainsKey(value))
                    {
                      // If the same bar was already recorded, the first result is kept and this
                      // one is not computed.
                      if (!dicBarsToCheckFromMinosse[value].ContainsKey(value))
                      {
                        dicBarsToCheckFromMinosse[value].Add(value, getCheckTypeEnum(value.NestBarRow.BAR_ID.ToInt32()));
                      }
                    }
                    else
                    {
                      Dictionary<Data.Plm.OptimizeCuttingView.OptimizeCutting, CheckTypeEnum> dic = new Dictionary<Data.Plm.OptimizeCuttingView.OptimizeCutting, CheckTypeEnum>();
                      dic.Add(value, getCheckTypeEnum(value.NestBarRow.BAR_ID.ToInt32()));
                      dicBarsToCheckFromMinosse.Add(value, dic);
                    }
                  }
                  else
                  {
                    if (dicBarsToCheckFromMinosse.ContainsKey(value.ParentOptimizeCutting))
                    {
                      if (!dicBarsToCheckFromMinosse[value.ParentOptimizeCutting].ContainsKey(value))
                      {
                        dicBarsToCheckFromMinosse[value.ParentOptimizeCutting].Add(value, getCheckTypeEnum(value.NestBarRow.BAR_ID.ToInt32()));
                      }
                    }
                    else
                    {
                      var dic = new Dictionary<Data.Plm.OptimizeCuttingView.OptimizeCutting, CheckTypeEnum>();
                      dic.Add(value, getCheckTypeEnum(value.NestBarRow.BAR_ID.ToInt32()));
                      dicBarsToCheckFromMinosse.Add(value.ParentOptimizeCutting, dic);
                    }
                  }
                }
              }
            }
          }

          foreach (var dicValue in dicBarsToCheckFromMinosse)
          {
            var optimizeCutting = dicValue.Key;
            List<CheckError> allErrors = new List<CheckError>();
            foreach(var keyValue in dicValue.Value)
            {
              // A null result comes from a workstation type that produced no log, so the bar
              // contributes neither errors nor an SL.
              if (keyValue.Value != null)
              {
                var checkedOptimizeCutting = keyValue.Key;

                if (keyValue.Value.Ok == false)
                {
                  var checkTypeEnumErrors = (CheckTypeEnumErrors)keyValue.Value;
                  // Under the ProfileFixOnTable cutting technology, read for the top-level
                  // cutting's WS_ID, a bar with errors gets BAR_PRC 2. That is the value the Ok
                  // branch tests to skip the SL update.
                  OnInvokeMethod(() =>
                  {
                    if (checkedOptimizeCutting.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(optimizeCutting.WS_ID.ToInt32(), "OptimizeCuttingTechno", WsParamType.Integer).ToEnumType<WksCuttingTechno>(WksCuttingTechno.Standard) == WksCuttingTechno.ProfileFixOnTable)
                    {
                      checkedOptimizeCutting.BAR_PRC = 2;
                    }
                  });
                  allErrors.AddRange(checkTypeEnumErrors.Errors);
                }
                else
                {
                  var checkTypeEnumOk = (CheckTypeEnumOk)keyValue.Value;
                  Kerf accessorieKerfForTesting = null;
                  double? selectedBarSl = null;

                  // The selected SL is applied only when BarSelection is 1 on the bar's own
                  // workstation, BAR_PRC is not 2 and the log supplied a value. The kerf used is
                  // the one matching the bar's amperage.
                  if (checkedOptimizeCutting.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(checkedOptimizeCutting.WS_ID.ToInt32(), "BarSelection", WsParamType.Integer).ToInt32() == 1)
                  {
                    if ((ushort)checkedOptimizeCutting.BAR_PRC.ToInt32() != 2)
                    {
                      selectedBarSl = checkTypeEnumOk.SelectedBarSl;
                      if (selectedBarSl.HasValue)
                      {
                        accessorieKerfForTesting = checkedOptimizeCutting.KerfList.GetByAmperage(checkedOptimizeCutting.BAR_AMP.ToInt32());
                      }
                    }
                  }

                  OnInvokeMethod(() =>
                  {
                    // Nothing is written when no kerf matches the amperage or when the SL was not
                    // taken.
                    if (accessorieKerfForTesting != null && selectedBarSl.HasValue)
                    {                       
                      accessorieKerfForTesting.SetMinosseSl(selectedBarSl.Value);                         
                    }
                  });
                }
              }
            }
            // Checked is called once for every top-level cutting. It receives the merged errors of
            // the cutting and its sub bar, or an empty array when all bars passed or gave no
            // result.
            if (allErrors.Count > 0)
            {
              OnInvokeMethod(() =>
              {
                optimizeCutting.Checked(allErrors.ToArray());
              });
            }
            else
            {
              OnInvokeMethod(() =>
              {
                optimizeCutting.Checked(new CheckError[] { });
              });
            }
          }
      }

      // Runs after every result has been applied. It covers each main cutting whose trim-cut sub
      // bar was queued, even when that sub bar got no result.
      foreach (var item in mainParentSetToTrim)
      {
        item.AvoidOptimizeCuttingTrimCutSubBar();
      }
    }
  }
}
