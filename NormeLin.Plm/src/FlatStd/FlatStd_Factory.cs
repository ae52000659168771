/*
 * Loads and saves company flat standards (thickness, width, flange) through
 * ConnexionManager.PlmMain. The three table loaders fill the shared adapter dapFlatStd by ref and
 * wrap the result in FlatStd_Table. Save writes a table back through that same adapter, so it
 * should follow a load, and it uses whichever loader ran last. GetEpaisseurs and GetLargeurs
 * instead read one column with a data reader and leave the adapter untouched.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.FlatStd
{
  /************************ FLAT STANDARD FACTORY ********************************/
  static public class FlatStd_Factory
  {
    /// <summary>
    /// Shared by every loader and by Save; each load replaces it.
    /// </summary>
    private static DbDataAdapter dapFlatStd;

    public static FlatStd_Table GetAll()
    {
      return new FlatStd_Table
            (ConnexionManager.PlmMain.GetSPAll(SpProcStoredProc.GetFlatStdAll, ref dapFlatStd));
    }

    public static FlatStd_Table GetForCompany(Int32 iIdCompany)
    {
      return new FlatStd_Table
            (ConnexionManager.PlmMain.GetSPById(SpProcStoredProc.GetFlatStdById, SpProcStoredProc.GetFlatStdById_iIdCompany, iIdCompany, ref dapFlatStd));
    }

    public static FlatStd_Table GetCheckedForCompany(Int32 iIdCompany)
    {
      // Keeps only rows where width, thickness and flange are all equal: (10, 10, 10) is returned,
      // (10, 20, 10) is not.
      var sSql =
        $@"SELECT FLT_THK, FLT_WDT, FLT_FLG FROM FLAT_STANDARD WHERE CPY_ID = @ID 
        AND FLT_WDT = FLT_THK AND FLT_WDT = FLT_FLG ORDER BY FLT_THK";

      return new FlatStd_Table
        (ConnexionManager.PlmMain.GetSP(ref dapFlatStd, sSql,
        "@ID", iIdCompany));
    }

    public static System.Collections.Generic.List<Double> GetEpaisseurs(int iIdCompany)
    {
      var liReturn = new System.Collections.Generic.List<double>();
      DbDataReader rdr = null;

      try
      {
        var cmd = ConnexionManager.PlmMain.GetCommand(
          "SELECT DISTINCT FLT_THK FROM FLAT_STANDARD WHERE CPY_ID = @ID ORDER BY FLT_THK");
        ConnexionManager.PlmMain.AddParameter(cmd, "@ID", System.Data.DbType.Int32, iIdCompany);
        rdr = ConnexionManager.PlmMain.GetReader(cmd);

        while (rdr.Read())
        {
          // DISTINCT collapses rows that share a thickness, so rows (5, 20) and (5, 30) add a
          // single 5. The value is converted with 0 as the fallback and passed through
          // Tools.Math.Round with 3 digits.
          liReturn.Add(ValvoNia.Base.Tools.Math.Round(rdr["FLT_THK"].ToDouble(0d), 3, false));
        }
      }
      catch
      {
        throw;
      }
      finally
      {
        // If GetCommand or GetReader throws, rdr is still null here and is skipped,
        // so the first exception reaches the caller.
        rdr?.Close();
        rdr?.Dispose();
      }

      return liReturn;
    }

    public static System.Collections.Generic.List<Double> GetLargeurs(int iIdCompany)
    {
      var liReturn = new System.Collections.Generic.List<double>();
      DbDataReader rdr = null;

      try
      {
        var cmd = ConnexionManager.PlmMain.GetCommand(
          "SELECT DISTINCT FLT_WDT FROM FLAT_STANDARD WHERE CPY_ID = @ID ORDER BY FLT_WDT");
        ConnexionManager.PlmMain.AddParameter(cmd, "@ID", System.Data.DbType.Int32, iIdCompany);
        rdr = ConnexionManager.PlmMain.GetReader(cmd);

        while (rdr.Read())
        {
          // Same read as GetEpaisseurs, but on the width column.
          liReturn.Add(ValvoNia.Base.Tools.Math.Round(rdr["FLT_WDT"].ToDouble(0d), 3, false));
        }
      }
      catch
      {
        throw;
      }
      finally
      {
        rdr?.Close();
        rdr?.Dispose();
      }

      return liReturn;
    }

    public static void Save(FlatStd_Table tblFlatStd)
    {
      ConnexionManager.PlmMain.SaveTable(dapFlatStd, tblFlatStd);
    }

  }
}
