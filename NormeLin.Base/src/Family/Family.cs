/*
 * Maps the FAMILY table to typed rows, and loads and saves it through ConnexionManager.PlmMain.
 * Family_Table declares the columns and key, and sends its own save to Family_Factory.Save.
 * Family_Row exposes FAM_ID, FAM_TYP and FAM_NAM as untyped accessors. Every factory load call
 * stores its data adapter in the one static field that Save later passes to SaveTable, so a table
 * is saved with the adapter from the most recent load, whichever table that load returned.
 */
using System;
using System.Data;
using ValvoNia.Base;
using Expr = System.Linq.Expressions.Expression;

namespace NormeLin.Base.Family
{
  public class Family_Table : Table<Family_Row>
  {
    public Family_Table(SP_DataTable dt) : base(dt) { }
    public Family_Table() { }

    #region Operations
    /// <summary>
    /// Filters the table's rows with an expression such as "FAM_ID = 7" and returns the first
    /// match, or null when no row matches.
    /// </summary>
    public Family_Row FindFamId(int famId)
    {
      var rows = SelectDataRows(string.Format("FAM_ID = {0}", famId));
      if (rows.Length >= 1)
      {
        return (Family_Row)(rows[0] as SP_DataRow).Row;
      }
      return null;
    }

    #endregion

    protected override void SetDescription()
    {
      nomTable = "FAMILY";
      CreateColumn("FAM_ID", "FAM_TYP");
      CreateKey("FAM_ID");
      sChampId = "FAM_ID";
      // FAM_NAM is added from the standard column set rather than listed in CreateColumn.
      CreateStandardColumn(TypSqlColumSpecif.FAM_NAM);
    }

    protected override void GoFactorySave()
    {
      Family_Factory.Save(this);
    }
  }

  public static class Family_Factory
  {
    private static System.Data.Common.DbDataAdapter dap;

    #region SELECT
    public static Family_Table GetAll()
    {
      return new Family_Table(ConnexionManager.PlmMain.GetSPAll("FAMILY", ref dap));
    }
    public static Family_Table GetById(int iIdFamily)
    {
      return new Family_Table(ConnexionManager.PlmMain.GetSPById("FAMILY", "FAM_ID", iIdFamily, ref dap));
    }

    public static Family_Table GetByFamTyp(string famTyp)
    {
      try{
      SP_DataTable dtTemp = null;
      string sRqt = "SELECT *" + Environment.NewLine;
      sRqt = sRqt + "FROM Family" + Environment.NewLine;
      sRqt = sRqt + "WHERE FAMILY.FAM_TYP = @FAM_TYP";
      var vCmd = ConnexionManager.PlmMain.GetCommand(sRqt);
      ConnexionManager.PlmMain.AddParameter(vCmd, "FAM_TYP", DbType.String, famTyp);
      dap = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(vCmd, ref dtTemp);
      return new Family_Table(dtTemp);
      }
      catch{
      return null;
      }
    }

    public static void SetAll(SOLVEVAN_Table tbl)
    {
      tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("FAMILY", ref dap));
    }
    public static void DeleteAll()
    {
      ConnexionManager.PlmMain.DeleteAll("FAMILY");
    }

    /// <summary>
    /// Counts the rows of FAMILY.
    /// </summary>
    public static int NbEnregistrement()
    {
      return ConnexionManager.PlmMain.GetRowCount("FAMILY");
    }

    #endregion

    #region SAVE
    public static void Save(Family_Table tblFamily)
    {
      ConnexionManager.PlmMain.SaveTable(dap,tblFamily);
    }
    #endregion
  }

  public class Family_Row : Row
  {
    #region Accesseurs
    public object FAM_ID
    {
      get { return this["FAM_ID"]; }
      set { this["FAM_ID"] = value; }
    }
    public object FAM_TYP
    {
      get { return this["FAM_TYP"]; }
      set { this["FAM_TYP"] = value; }
    }

    public object FAM_NAM
    {
      get { return this["FAM_NAM"]; }
      set { this["FAM_NAM"] = value; }
    }
    #endregion

    public override void SetDefaultValue()
    {
    }

    public Family_Row(DataRow dtRow) : base(dtRow) { }
    public Family_Row(DataTable dt) : base(dt) { }
  }
}
