/*
 * Reads feedback type data from the PlmMain connection into Feedback_Type_Table objects and writes
 * edits back with Save. Reads use either named stored-procedure calls or SQL text built one
 * fragment per line and run as a parameterized command. Each loader passes the shared adapter
 * field to the connection as an out argument, so a later Save of a table no load filled uses the
 * adapter from whichever load ran last. Two members only build SQL: one returns query text for a
 * company, the other returns an unexecuted command with the company id bound.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Linq.Expressions;
using System.Data;
using System.Data.Common;
namespace NormeLin.Plm.Feedback.Feedback_Type {
 /// <summary>
 /// Every load stores its data adapter in one shared static field; Save writes a loaded table
 /// through the adapter that loaded it, and uses that field only for a table no load filled.
 /// </summary>
 public static class Feedback_Type_Factory {
  static DbDataAdapter dataAdapter;
  public static Feedback_Type_Table GetAll() {
   return new Feedback_Type_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(1552495) , out dataAdapter));
  }
  public static Feedback_Type_Table GetById(int iIdFeedback_Type) {
   // The procedure name and the name of its id parameter are separate lookups, and the id is
   // passed as that parameter's value.
   return new Feedback_Type_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(1552499) , lm.iwe(1552472) , iIdFeedback_Type, out dataAdapter));
  }
  public static Feedback_Type_Table GetForScheduling(int cpyId, ConnectionFlavorBase cnxObject = null)
{
   // The middle fragment goes through Traduction.TradWord, so the query text changes with the
   // translation in effect.
   string sRequete = lm.iwe(1552413) + Traduction.TradWord(lm.iwe(1553613)) + lm.iwe(1553603);
   // The procedure argument is given as a flat name, value pair in the object array, with cpyId as
   // the value.
   return new Feedback_Type_Table(ConnexionManager.PlmMain.GetSP(out dataAdapter, sRequete, new object[] { lm.iwe(1554387) , cpyId }));
  }
  public static Feedback_Type_Table GetByCpyId(int cpyId) {
   string _sqlcmd = "";
#pragma warning disable
   DbCommand cmd;
#pragma warning restore
   SP_DataTable tblColl = null;
   // Each fragment ends with a line break so adjacent fragments don't run together.
   _sqlcmd += lm.iwe(1554350) + Environment.NewLine;
   _sqlcmd += lm.iwe(1554278) + Environment.NewLine;
   _sqlcmd += lm.iwe(1554210) + Environment.NewLine;
   _sqlcmd += lm.iwe(1554065) + Environment.NewLine;
   _sqlcmd += lm.iwe(1554033) + Environment.NewLine;
   cmd = ConnexionManager.PlmMain.GetCommand(_sqlcmd);
   ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(1554041) , cpyId);
   // The connection fills tblColl and returns its adapter, which replaces the shared field before
   // the table is wrapped.
   dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tblColl);
   return new Feedback_Type_Table(tblColl);
  }
  public static Feedback_Type_Table GetByNamAndCpyId(string FDB_TYP_NAM, int cpyId) {
   // Any failure while building or running the command returns null instead of throwing, so
   // callers must check for null as well as for an empty table.
   try {
#pragma warning disable
    DbCommand cmd;
#pragma warning restore
    SP_DataTable tblColl = null;
    string _sqlcmd = lm.iwe(1555246) + Environment.NewLine;
    _sqlcmd += lm.iwe(1555231) + Environment.NewLine;
    cmd = ConnexionManager.PlmMain.GetCommand(_sqlcmd);
    // The company id is bound twice under two parameter names, once through the int helper and
    // once as DbType.Int32.
    ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(1555197) , cpyId);
    ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(1555173) , DbType.Int32, cpyId);
    ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(1555137) , DbType.String, FDB_TYP_NAM);
    dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tblColl);
    return new Feedback_Type_Table(tblColl);
   } catch {
    return null;
   }
  }
  public static void SetAll(SOLVEVAN_Table tbl) {
   // Fills a caller-supplied table of another type in place, and the call still replaces the
   // shared adapter.
   tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(lm.iwe(1555155) , out dataAdapter));
  }
  public static string sRequeteIdNamFeedbackTypeForCompany(int cpyId) {
   string sqlCmd = "";
   sqlCmd += lm.iwe(1555108) + Environment.NewLine;
   sqlCmd += lm.iwe(1555133) + Environment.NewLine;
   sqlCmd += lm.iwe(1555087) + Environment.NewLine;
   sqlCmd += lm.iwe(1555090) + Environment.NewLine;
   sqlCmd += lm.iwe(1555044) + Environment.NewLine;
   sqlCmd += lm.iwe(1555067) + Environment.NewLine;
   sqlCmd += lm.iwe(1555023) + Environment.NewLine;
   // Here the company id is written into the text itself rather than bound; as an int it yields
   // only digits and an optional minus sign.
   sqlCmd += lm.iwe(1555015) + cpyId.ToString() + Environment.NewLine;
   sqlCmd += lm.iwe(1555030) + Environment.NewLine;
   sqlCmd += lm.iwe(1554988) + Environment.NewLine;
   sqlCmd += lm.iwe(1554995) + Environment.NewLine;
   return sqlCmd;
  }
  public static void DeleteAll() {
   ConnexionManager.PlmMain.DeleteAll(lm.iwe(1554969));
  }
  public static int NbEnregistrement() {
   return ConnexionManager.PlmMain.GetRowCount(lm.iwe(1554967));
  }
  /// <summary>
  /// Saves through the adapter that loaded this table, or the one from the last load when no load
  /// filled it.
  /// </summary>
  public static void Save(Feedback_Type_Table tblFeedback_Type) {
   ConnexionManager.PlmMain.SaveTable(tblFeedback_Type.DbDataAdapter ?? dataAdapter, tblFeedback_Type);
  }
  public static DbCommand GetCommandForAcceptOrderModificationForCompany(int cpyId) {
   string strSqlTemp = "";
   int originCompanyId = cpyId;
#pragma warning disable
   DbCommand cmdParentTierIden;
#pragma warning restore
   strSqlTemp += lm.iwe(1555865) + Environment.NewLine;
   strSqlTemp += lm.iwe(1555941) + Environment.NewLine;
   strSqlTemp += lm.iwe(1591137) + Environment.NewLine;
   strSqlTemp += lm.iwe(1590321) + Environment.NewLine;
   strSqlTemp += lm.iwe(1589363) + Environment.NewLine;
   strSqlTemp += lm.iwe(1555941) + Environment.NewLine;
   strSqlTemp += lm.iwe(1555927) + Environment.NewLine;
   strSqlTemp += lm.iwe(1555958) + Environment.NewLine;
   strSqlTemp += lm.iwe(1555687) + Environment.NewLine;
   strSqlTemp += lm.iwe(1555887) + Environment.NewLine;
   // The command is returned without being run, so executing it is left to the caller.
   cmdParentTierIden = ConnexionManager.PlmMain.GetCommand(strSqlTemp);
   ConnexionManager.PlmMain.AddParameter(cmdParentTierIden, lm.iwe(1555841) , DbType.Int32, originCompanyId);
   return cmdParentTierIden;
  }
 }
}
