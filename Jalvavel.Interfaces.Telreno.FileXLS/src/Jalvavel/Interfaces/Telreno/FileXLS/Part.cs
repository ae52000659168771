/*
 * Collects the data of one piece read from one spreadsheet row: identifiers, length, profile,
 * notch, mark and holes. Each Fill method reads its own columns of the given row through
 * FileUtilities, converts lengths with Imperial2Metric and writes into the part's fields or owned
 * objects. Most of them return false when the row gives no usable data. The constructor creates
 * the hole list, profile, mark and notch, so the Fill methods can write into them directly.
 * FillBaseDataFromXls and FillHole both clear the hole list, so holes read before either call are
 * lost.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Xls;

namespace Jalvavel.Interfaces.Telreno.FileXLS
{
  [System.Diagnostics.DebuggerDisplay("Project={this.ProjectSequence}, Phase={this.PhaseName}, Assembly={this.AssemblyName}, Component={this.ComponentName}, Quantity={this.Quantity}, Length={this.Length}, Holes={this.Holes.Count}")]
  internal class Part
  {
    private string projectSequence;
    private string phaseName;
    private string assemblyName;
    private string componentName;
    private int quantity;
    private Profile profile;
    private double length = 0.0;
    private List<Hole> holeList;

    private Notch notchData;
    private Mark mrkData;


    #region public Members

    public string ProjectSequence
    {
      get { return projectSequence; }
      set { projectSequence= value; }
    }

    public string PhaseName
    {
      get { return phaseName; }
      set { phaseName= value; }
    }

    public string AssemblyName
    {
      get { return assemblyName; }
      set { assemblyName= value; }
    }

    public string ComponentName
    {
      get { return componentName; }
      set { componentName= value; }
    }

    public int Quantity
    {
      get { return quantity; }
      set { quantity= value; }
    }

    public Profile Profile
    {
      get { return profile; }
      set { profile= value; }
    }

    public double Length
    {
      get { return length; }
      set { length= value; }
    }

    public List<Hole> Holes
    {
      get { return holeList; }
      set { holeList= value; }
    }

    public Mark MarkData
    {
      get { return mrkData; }
      set { mrkData= value; }
    }

    public Notch NotchData
    {
      get { return notchData; }
      set { notchData = value; }
    }

    #endregion

    #region Constructor

    public Part()
    {
      holeList = new List<Hole>();
      profile = new Profile();
      mrkData = new Mark();
      notchData = new Notch();
    }

    #endregion

    #region private Methodes

    /// <summary>
    /// Lese die Stammdaten aus einer XLS-Zeile
    /// </summary>
    /// <remarks>Vorhandene Löcher werden gelöscht</remarks>
    public bool FillBaseDataFromXls(int row, SpWorkBook workBook)
    {
      // All base fields are reset before the try, so a failed or partial read does not keep values
      // from an earlier row.
      projectSequence = null;
      phaseName = null;
      assemblyName = null;
      componentName = null;
      quantity = 0;
      length = 0;
      holeList.Clear();

      try
      {
        projectSequence = FileUtilities.GetXlsRowValue(File.FldPrjName, row, workBook);
        phaseName = "";
        // Quantity is set to one per row rather than read from a cell, so the quantity check below
        // passes.
        quantity = 1;
        assemblyName = "";
        componentName = FileUtilities.GetXlsRowValue(File.FldPcsName, row, workBook);
        length = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldPrfLen, row, workBook));

        if(string.IsNullOrEmpty(projectSequence))
          return false;
        if(string.IsNullOrWhiteSpace(projectSequence))
          return false;

        if(string.IsNullOrEmpty(phaseName))
          return false;
        if(string.IsNullOrWhiteSpace(phaseName))
          return false;

        if(string.IsNullOrEmpty(assemblyName))
          return false;
        if(string.IsNullOrWhiteSpace(assemblyName))
          return false;

        if(string.IsNullOrEmpty(componentName))
          return false;
        if(string.IsNullOrWhiteSpace(componentName))
          return false;

        if(quantity <= 0)
          return false;

        if(length <= 0)
          return false;


        //Alles in Grossbuchstaben
        projectSequence = projectSequence.ToUpper();
        phaseName = phaseName.ToUpper();
        assemblyName = assemblyName.ToUpper();
        componentName = componentName.ToUpper();

        return true;
      }
      catch(Exception e)
      {
        // An exception from reading or converting a cell is logged and turned into false; fields
        // assigned before the exception keep their values.
        Log.WriteLog(e, "", "", false);
        return false;
      }
    }

    public bool FillShapeDataFromXls(int row, SpWorkBook workBook)
    {
      double lenB;
      double lenA;

      // The H, B and A cells are converted and handed to the part's Profile, which looks them up
      // in its shared table; the result tells whether a table row matched.
      var lenH = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldPrfH, row, workBook));

      lenB = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldPrfB, row, workBook));
      lenA = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldPrfA, row, workBook));

      return Profile.ParseName(lenH, lenB, lenA);
    }

    public bool FillNotch(int row, SpWorkBook workBook)
    {
      // The four notch cells overwrite the notch in place without any check, so whatever
      // Imperial2Metric returns for a cell is stored.
      notchData.DimA = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldNotchA, row, workBook));      
      notchData.DimD = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldNotchD, row, workBook));      
      notchData.DimB = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldNotchB, row, workBook));      
      notchData.DimC = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldNotchC, row, workBook));      

      return notchData.IsValid;
    }

    public bool FillMark(int row, SpWorkBook workBook)
    {
      string txt;
      double x;

      txt = FileUtilities.GetXlsRowValue(File.FldMrkText, row, workBook);
      // X is read even without text but stored only together with non-empty text, placed on the
      // left side; an empty text cell leaves the earlier mark untouched and still returns true.
      x = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldMrkX, row, workBook));
      if (!string.IsNullOrEmpty(txt))
      {
        mrkData.X= x;
        mrkData.Text = txt;
        mrkData.Side = Side.Left;
      }
      return true;
    }

    public bool FillHole(int row, SpWorkBook workBook)
    {
      double x;
      double y;
      string typ = "";
      string placement = "";

      // Earlier holes are dropped, so the list holds only the holes of this row.
      holeList.Clear();

      // Each returned value is passed as the group index to the X, leg, Y and type cell reads
      // below.
      List<int> grpSequence = FileUtilities.GetGrpStartSequences(File.FldHoleX, workBook);

      // Without any group the result is false; with groups it is true even if every group is
      // skipped.
      if (grpSequence == null || grpSequence.Count == 0)
        return false;

      foreach (int element in grpSequence)
      {
        x = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldHoleX, row, workBook, element));
        placement = FileUtilities.GetXlsRowValue(File.FldHoleLeg, row, workBook, element);
        y = FileUtilities.Imperial2Metric(FileUtilities.GetXlsRowValue(File.FldHoleY, row, workBook, element));
        // A group adds a hole only if Y and X are positive, a type is given and the leg cell is
        // not empty.
        if (y <= 0)
          continue;

        typ = FileUtilities.GetXlsRowValue(File.FldHoleType, row, workBook, element);
        if (x <= 0)
          continue;

        if (string.IsNullOrEmpty(typ))
          continue;

        if (!string.IsNullOrEmpty(placement))
        {
          // The type text is parsed into a diameter and a slot length; text that does not parse
          // skips the group.
          if (FileUtilities.Imperial2Metric(typ, out double tmpSlotD, out double tmpSlotL))
          {
            if (placement != "1" && placement != "2")
              continue;

            // Leg 1 maps to the left side and leg 2 to the right; other leg values are skipped
            // above.
            Side side = ((placement == "1") ? Side.Left : Side.Right);

            // Equal values such as 20 and 20 give a round hole of diameter 20; different values
            // such as 20 and 30 give a slot of diameter 20 and length 30.
            if (tmpSlotD != tmpSlotL)
              holeList.Add(new Hole(side, tmpSlotD, x, y, ElemType.HoleSlot, tmpSlotL, 0));
            else
              holeList.Add(new Hole(side, tmpSlotD, x, y, ElemType.HoleRound, 0, 0));
          }
        }
      }

      return true;
    }

    #endregion
	}
}
