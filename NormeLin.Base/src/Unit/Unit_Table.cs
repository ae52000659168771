/*
 * Holds Unit rows loaded from UNI_UNIT, along with the factory that fetches, counts, deletes and
 * saves them. Reads default to ConnexionManager.Default, while DeleteAll, NbEnregistrement and
 * Save always use PlmMain. Save depends on the adapter stored by the most recent read.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Linq;

namespace NormeLin.Base.Unit
{
  public class Unit_Table : Table<Unit_Row>
  {
    public Unit_Table(SP_DataTable dt)
      : base(dt) { }

    public int UNI_CODE_LENGTH => 15;

    /// <summary>
    /// Returns the first row whose trimmed category equals the trimmed argument and whose base flag
    /// converts to 1, or null when none matches. A null argument throws on Trim.
    /// </summary>
    public Unit_Row FindUnitBaseCat(string cat)
    {
      foreach (Unit_Row row in this)
      {
        if (row.UNI_CAT.ToString().Trim() == cat.Trim())
        {
          Unit_Row uniRow;
          if (ObjectExtensions.ToInt32(row.UNI_BASE_FLAG, 0) == 1)
          {
            uniRow = row;
            return uniRow;
          }
        }
      }
      return null;
    }

    protected override void SetDescription()
    {
      nomTable = "Unit";
      sChampId = "UNI_ID";
      CreateColumn("UNI_ID", "UNI_CODE", "UNI_NAME", "UNI_SYMB", "UNI_CAT", "UNI_BASE_FLAG", "UNI_COEF", "UNI_SYS");
      CreateKey("UNI_ID");
      CreateStandardColumn("UNI_SYS", "UNI_MET_SYS_FLAG", "UNI_IMP_SYS_FLAG", "UNI_DEL_DATE");
    }

    protected override void GoFactorySave() => Unit_Factory.Save(this);
  }
  public static class Unit_Factory
  {
    private static System.Data.Common.DbDataAdapter dataAdapter;

    public static Unit_Table GetAll(ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      return new Unit_Table(cnxObject.GetSPAll("Sp_All_Units", ref dataAdapter));
    }

    public static Unit_Table GetById(int iIdUnit, ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      return new Unit_Table(cnxObject.GetSPById("Sp_Units_By_Id", nameof (iIdUnit), iIdUnit, ref dataAdapter));
    }

    /// <summary>
    /// Loads non-system units ordered by code. Any exception gives null instead of propagating, so
    /// callers must check the result.
    /// </summary>
    public static Unit_Table GetActives(ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      SP_DataTable dt = null;
      try
      {
        string Sql = "select UNI_ID, UNI_CODE, UNI_NAME, UNI_SYMB, UNI_CAT, UNI_BASE_FLAG, UNI_COEF, UNI_MET_SYS_FLAG, UNI_IMP_SYS_FLAG, UNI_SYS  " +
                     " FROM UNI_UNIT" + Environment.NewLine;
        Sql = Sql + "WHERE UNI_SYS = 0" + Environment.NewLine;
        Sql += "ORDER BY UNI_CODE" + Environment.NewLine;
        System.Data.Common.DbCommand command = cnxObject.GetCommand(Sql);
        dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref dt);
        return new Unit_Table(dt);
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Requires an MS SQL connection, which passes the id set to the stored procedure as a list
    /// parameter.
    /// </summary>
    public static Unit_Table GetByIds(
      System.Collections.Generic.HashSet<int> unitIds,
      ConnectionFlavorBase cnxObject = null)
    {
      if (cnxObject == null)
        cnxObject = ConnexionManager.Default;
      if (!(cnxObject is ConnectionMsSqlBase mSqLcnx))
        throw new ArgumentOutOfRangeException("SqlCnx expected");
      return new Unit_Table(mSqLcnx.GetSPByIds("Sp_Units_By_Ids", "iIdUnitList", unitIds, ref dataAdapter, "iIdUnitList"));
    }

    /// <summary>
    /// Removes every UNI_UNIT row on PlmMain, whether or not any table is loaded.
    /// </summary>
    public static void DeleteAll() => ConnexionManager.PlmMain.DeleteAll("UNI_UNIT");

    public static int NbEnregistrement()
    {
      return ConnexionManager.PlmMain.GetRowCount("UNI_UNIT");
    }

    /// <summary>
    /// Uses the adapter stored by the last GetAll, GetById, GetActives or GetByIds call.
    /// </summary>
    public static void Save(Unit_Table tblUnit)
    {
      ConnexionManager.PlmMain.SaveTable(Unit_Factory.dataAdapter, (SOLVEVAN_Table) tblUnit);
    }
  }
}
