/*
 * Wraps a production phase data row and exposes its columns as untyped properties through the row
 * indexer. It implements progress monitoring, late loading and scheduling interfaces. Phases are
 * matched on FAS_ID both for late loading and for reloading through Phase_Factory, and
 * Scheduling_ID is mapped to the LAC_URC_PMI column. WEIGHT, WEIGHT_PRD, AREA, NUMBEROFPARTS and
 * the scheduling week bounds live in fields, not in row columns. SCHEDULING_PERIOD turns those
 * week bounds into a label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Feedback;

namespace NormeLin.Plm.Phase
{
  public class Phase_Row:Row,SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading,NormeLin.Base.Project.IRowForFTScheduling

  {
    #region Another Properties

    public object FAS_ID
    {
      get { return this["FAS_ID"]; }
    }

    public object COM_ID
    {
      get { return this["COM_ID"];}
      set { this["COM_ID"]=value;}
    }

    public object FAS_NAM
    {
      get { return this["FAS_NAM"]; }
      set { this["FAS_NAM"] = value; }
    }

    public object FAS_DES
    {
      get { return this["FAS_DES"]; }
      set { this["FAS_DES"] = value; }
    }

    public object JOB_ID
    {
      get { return this["JOB_ID"]; }
      set { this["JOB_ID"] = value; }
    }

    public object JOB_NAM
    {
      get { return this["JOB_NAM"]; }
      set { this["JOB_NAM"] = value; }
    }

    public object BAR_ID
    {
      get { return this["BAR_ID"]; }
    }

    public object SCE_ID
    {
      get { return this["SCE_ID"]; }
      set { this["SCE_ID"] = value; }
    }


    public object FAS_DEB_PROD
    {
      get { return this["FAS_DEB_PROD"]; }
      set { this["FAS_DEB_PROD"] = value; }
    }

    public object FAS_FIN_PROD
    {
      get { return this["FAS_FIN_PROD"]; }
      set { this["FAS_FIN_PROD"] = value; }
    }

    /// <summary>
    /// Always -1 for a phase.
    /// </summary>
    public int MaxQty => -1;


    /// <summary>
    /// For FAS_ID 42 this yields "FAS_ID = 42"; the value is formatted as it stands.
    /// </summary>
    public string JoinExpression => string.Format("FAS_ID = {0}", FAS_ID);


    #endregion
    public string Name
    {
      get { return (this["FAS_NAM"]).ToString(); }
    }


    #region "Implements IProgressMonitorRow"

    private Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData> _progressMonitor;
    public Dictionary<string, ValvoNia.Base.ProgressMonitor.ProgressMonitorData> ProgressMonitor
    {
      get
      {
        return _progressMonitor;
      }
      set
      {
        _progressMonitor = value;
      }
    }
    #endregion "Implements IProgressMonitorRow"

    #region Implement IRowForSchedulingFT

    /// <summary>
    /// The scheduling ID reads the same FAS_ID column as the FAS_ID property.
    /// </summary>
    public object ID
    {
      get { return this["FAS_ID"]; }
    }

    public object NAM
    {
      get
      {
        // The label reads like "Name [BAR B1]".
        return ((this["FAS_NAM"]).ToString() + " [BAR " + (this["BAR_NAM"]).ToString() + "]");
      }
    }

    public object END_DAT
    {
      // Reads the FAS_FIN_PROD column that the FAS_FIN_PROD property exposes.
      get { return this["FAS_FIN_PROD"]; }
    }


    public object Scheduling_ID
    {
      get { return this["LAC_URC_PMI"]; }
      set
      {
        // This compares the boxed values with Equals, so a value equal to the stored one is not
        // written again.
        if (!object.Equals(value, this["LAC_URC_PMI"]))
        {
          this["LAC_URC_PMI"] = value;
        }
      }
    }


    /// <summary>
    /// Always 0 for a phase.
    /// </summary>
    public object ComCalcProd
    {
      get { return 0; }
    }

    #endregion


    /// <summary>
    /// These values are held in fields, so they are not written to the data row and UpdateRow does
    /// not refresh them.
    /// </summary>
    private object _WEIGHT;
    public object WEIGHT
    {
      get { return _WEIGHT; }
      set { _WEIGHT = value; }
    }

    private object _WEIGHT_PRD;
    public object WEIGHT_PRD
    {
      get { return _WEIGHT_PRD; }
      set { _WEIGHT_PRD = value; }
    }

    private object _AREA;
    public object AREA
    {
      get { return _AREA; }
      set { _AREA = value; }
    }

    private object _NUMBEROFPARTS;
    public object NUMBEROFPARTS
    {
      get { return _NUMBEROFPARTS; }
      set { _NUMBEROFPARTS = value; }
    }
    #region "Implements SOLVEVAN_LateLoading"
    private Dictionary<string, bool> _loaded;
    public Dictionary<string, bool> Loaded
    {
      get { return _loaded; }
      set { _loaded = value; }
    }


    public object COM_NAM
    {
      // Returns DBNull.Value when the row has no COM_NAM column, instead of reading the indexer.
      get { return ContainProperty("COM_NAM") ? this["COM_NAM"] : DBNull.Value; }
    }



    #endregion

    public object SCHEDULING_PERIOD
    {
      get
      {
        // Both bounds must be set; each is read as year * 100 + week, so 123407 gives year 1234
        // and week 7 through / 100 and % 100. Null is returned if either bound is null.
        if (SCHEDULING_PERIOD_MAX_YEARWEEK != null && SCHEDULING_PERIOD_MIN_YEARWEEK != null)
        {
          int minYearWeek = SCHEDULING_PERIOD_MIN_YEARWEEK.ToInt32(0);
          int maxYearWeek = SCHEDULING_PERIOD_MAX_YEARWEEK.ToInt32(0);
          WeekNumber startWeek = WeekNumber.GetWeekNumber(minYearWeek / 100, minYearWeek % 100);
          WeekNumber endWeek = WeekNumber.GetWeekNumber(maxYearWeek / 100, maxYearWeek % 100);
          return FeedbackHelper.GetWeekPeriodLabel(startWeek, endWeek);
        }
        return null;
      }
    }

    private object _SCHEDULING_PERIOD_MAX_YEARWEEK;
    public object SCHEDULING_PERIOD_MAX_YEARWEEK
    {
      get { return _SCHEDULING_PERIOD_MAX_YEARWEEK; }
      set { _SCHEDULING_PERIOD_MAX_YEARWEEK = value; }
    }

    private object _SCHEDULING_PERIOD_MIN_YEARWEEK;
    public object SCHEDULING_PERIOD_MIN_YEARWEEK
    {
      get { return _SCHEDULING_PERIOD_MIN_YEARWEEK; }
      set { _SCHEDULING_PERIOD_MIN_YEARWEEK = value; }
    }


    #region Constructors

    public Phase_Row(DataRow dtRow)
      : base(dtRow)
    {
    }

    public Phase_Row(DataTable dt)
      : base(dt)
    {
    }

    #endregion
    public bool IsUpToDate()
    {

      // Checked with FAS_ID as key and FAS_UDT as the column to compare.
      return IsUpToDate("FAS_ID", new string[] { "FAS_UDT" });
    }

    public void UpdateRow()
    {
      // Convert.ToInt32 throws InvalidCastException when FAS_ID is DBNull.
      int fas_Id = System.Convert.ToInt32(FAS_ID);
      UpdateWithDataRow(
        Phase_Factory.GetDataRowByFasId(fas_Id), true, null
        );
    }




    public override void SetDefaultValue()
    {
      // New phases start with FAS_ODR set to -1.
      this["FAS_ODR"] = -1;
    }



    /// <summary>
    /// Raises a change notification for ProgressMonitor so bound views refresh after the
    /// dictionary's contents change, because the setter is not called then.
    /// </summary>
    public void UpdateProgressMonitor()
    {
      NotifyPropertyChanged("ProgressMonitor");
    }

    public virtual List<LateLoadingInfo> LateLoadingInfos
    {
      get
      {
        // A new list is built on each get, naming the five late-loaded columns.
        return
          new List<LateLoadingInfo>
          {
            new LateLoadingInfo {ColumnName = "PmI_BAD"},
            new LateLoadingInfo {ColumnName = "PmI_BFD"},
            new LateLoadingInfo {ColumnName = "PmI_BAD_SSTT"},
            new LateLoadingInfo {ColumnName = "PmI_BFD_SP"},
            new LateLoadingInfo {ColumnName = "PmI_BAD_SPO"},
          };
      }
    }

    public virtual void UpdateLateLoading()
    {
      // Raises one change notification per late-loaded column so bound views reread the loaded
      // values.
      foreach (LateLoadingInfo item in LateLoadingInfos)
        NotifyPropertyChanged(item.ColumnName);
    }

    public virtual string LateLoadingJoinExpression
    {
      // Late loading matches rows with the same FAS_ID expression as JoinExpression.
      get { return JoinExpression; }
    }
  }
}
