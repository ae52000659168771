/*
 * Maps the Link_Data table, keyed by BRIDADOR_ID, to typed rows, and loads and saves it through
 * ConnexionManager.PlmMain. GetById and GetAll store their data adapter in a static field. Save,
 * called directly or through the table's GoFactorySave, passes whichever adapter the latest load
 * stored. New rows are stamped with the name of the machine that creates them.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin.Base.Properties;
using Expr = System.Linq.Expressions.Expression;

namespace NormeLin.Base.Link_Data
{
  public class Link_Data_Table : Table<Link_Data_Row>
  {
    public Link_Data_Table(SP_DataTable dt) : base(dt) { }

    protected override void SetDescription()
    {
      nomTable = "Link_Data";
      CreateColumn("BRIDADOR_ID", "LNK_ID");
      CreateKey("BRIDADOR_ID");
      sChampId = "BRIDADOR_ID";

        // BRIDADOR_COMPUTER comes from the standard column set rather than CreateColumn.
        CreateStandardColumn(TypSqlColumSpecif.BRIDADOR_COMPUTER);
    }

    protected override void GoFactorySave()
    {
      Link_Data_Factory.Save(this);
    }
  }

  public static class Link_Data_Factory
  {
    private static System.Data.Common.DbDataAdapter dap;

    #region SELECT
    public static Link_Data_Table GetById(int iIdLinkData)
    {
      return new Link_Data_Table(ConnexionManager.PlmMain.GetSPById("Link_Data", "BRIDADOR_ID", iIdLinkData, ref dap));
    }
    public static Link_Data_Table GetAll()
    {
      return new Link_Data_Table(ConnexionManager.PlmMain.GetSPAll("Link_Data", ref dap));
    }
    #endregion

    #region SAVE

    public static void Save(Link_Data_Table tblLinkData)
    {
      ConnexionManager.PlmMain.SaveTable(dap,tblLinkData);
    }
    #endregion
  }

  public class Link_Data_Row : Row
  {
    #region Accesseurs
    /// <summary>
    /// Read-only: it has no setter and reads the underlying DataRow directly instead of the Row
    /// indexer that the other accessors use.
    /// </summary>
    public object BRIDADOR_ID
    {
      get { return DataRow["BRIDADOR_ID"]; }
    }
    public object BRIDADOR_COMPUTER
    {
      get { return this["BRIDADOR_COMPUTER"]; }
      set { this["BRIDADOR_COMPUTER"] = value; }
    }
    public object LNK_ID
    {
      get { return this["LNK_ID"]; }
      set { this["LNK_ID"] = value; }
    }
    #endregion

    public override void SetDefaultValue()
    {
      // Environment.MachineName gives the local computer's name, so each new link records the
      // machine it was created on.
      BRIDADOR_COMPUTER = System.Environment.MachineName;
    }

    public Link_Data_Row(DataRow dtRow) : base(dtRow) { }
    public Link_Data_Row(DataTable dt) : base(dt) { }

  }
}
