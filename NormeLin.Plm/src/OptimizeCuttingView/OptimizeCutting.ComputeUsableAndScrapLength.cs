/*
 * Derives a bar's usable and scrap lengths from its bar length and the remainder set by the
 * nesting technique, and stores them, raising change notifications only when a value differs.
 * RecheckBar, unless suspended or disposing, refreshes cutting technology and initialization, then
 * resets the validation state and checks each child part, marking the bar invalid if an error
 * remains.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.LinearNesting;
using System;
using System.ComponentModel;
namespace NormeLin.Plm.OptimizeCuttingView
{
  public partial class OptimizeCutting :
    OptimizeCuttingViewRow,
    IExpandParentObject<OptimizeCuttingItem>,
    ILinearNestingBar,
    ILinearNestingProfile,
    INotifyPropertyChanged,
    SOLVEVAN_Cam3DRowItem,
    SOLVEVAN_Cam3DManagerItem
  {

    void ComputeUsableAndScrapLength()
    {
      double usableLength = 0;
      double scrapLength = 0;

      if (!IsCutToLength)
      {
        var barLength = nestBarRow.BAR_CHU.ToDouble(0);

        var remainderLength = 0d;

        // RecoveryScraps adds Sc and DeltaSc, LinearCuttings uses Sp, and any other technique
        // throws.
        if (linearNestingParameters.Tec == LinearNestingTec.RecoveryScraps)
          remainderLength = linearNestingParameters.Sc + linearNestingParameters.DeltaSc;
        else if (linearNestingParameters.Tec == LinearNestingTec.LinearCuttings)
          remainderLength = linearNestingParameters.Sp;

        else
          throw new InvalidOperationException();

        // Bar length and remainder are each classed separately, so one can count as usable while
        // the other counts as scrap.
        if (!linearNestingParameters.IsScrap(barLength))
          usableLength += barLength;
        else
          scrapLength += barLength;

        if (!linearNestingParameters.IsScrap(remainderLength))
          usableLength += remainderLength;
        else
          scrapLength += remainderLength;
      }
      else
      {

        // Cut-to-length bars report zero for both lengths.
        usableLength = 0;
        scrapLength = 0;
      }

      // Comparing first means listeners hear of a change only when the value actually moves, and
      // both the length and its percent are announced.
      if (doubleValue01 != usableLength)
      {
        doubleValue01 = usableLength;
        OnPropertyChanged(nameof(BAR_CHU));
        OnPropertyChanged(nameof(BAR_CHU_PERCENT));
      }

      if (doubleValue02 != scrapLength)
      {
        doubleValue02 = scrapLength;
        OnPropertyChanged(nameof(BAR_RIB));
        OnPropertyChanged(nameof(BAR_RIB_PERCENT));
      }
    }


    void RecheckBar()
    {
      if (suspendManager.IsSuspend || isDisposing || isDisposed)
        return;

      nestBarRow.BAR_ID.ToInt32(0);


      if (optimizeCuttingViewTable.WsTable != null)
      {
        if (childRows != null)
        {
          // A missing BAR_FORC_PRM counts as false, so cutting technology is recomputed.
          if (!BAR_FORC_PRM.ToBoolean(false))
            UpdateCuttingTechno();
        }

        init(wsRow == null);
      }

      if (wsRow != null && this.OptimizeCuttingViewTable.WsParamTable != null && this.OptimizeCuttingViewTable.CheckBar)
      {
        // Reset to valid and clear the results of earlier checks before every child part is
        // checked again.
        nestBarRow.BAR_NO_VALID = 0;

        objectValue01 = null;
        ggc.Clear();
        flag20 = false;

        ges.Clear();
        geo.Clear();
        geq.Clear();

        intValue12 = 0;

        ggh.Clear();
        gep.Clear();

        intValue10 = 0;
        ger.Clear();

        intValue11 = 0;

        if (childRows != null)
          foreach (var item in childRows)
            CheckPartsValidity(item);

        if (Error != null)
          nestBarRow.BAR_NO_VALID = 1;
      }

    }
  }
}
