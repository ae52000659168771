/*
 * Reads, counts, deletes and saves rows of the WIP_FEEDBACK_PNT_RAW table, and exposes each row's
 * columns as named properties. Every read in FeedbackPntRaw_Factory goes through
 * ConnexionManager.PlmMain and stores the data adapter it gets back in one static field. Save then
 * writes a FeedbackPntRaw_Table through that stored adapter, so a save uses the adapter of the
 * most recent read, whichever table that read filled. FeedbackPntRaw_Row maps each property
 * directly onto the column of the same name.
 */
using System;
using System.Data;
using NormeLin;

namespace NormeLin.Plm.Feedback.FeedbackPntRaw
{
/// <summary>
/// All methods are static and share the one adapter field, so reads and saves from different
/// callers act on the same adapter.
/// </summary>
public static class FeedbackPntRaw_Factory
{
/// <summary>
/// Written by GetAll, GetById, SetAll and GetExistingRawKey, and read only by Save, so a Save must
/// come after one of those reads. Each new read replaces the adapter, so Save writes through
/// whichever command was loaded last.
/// </summary>
private static System.Data.Common.DbDataAdapter dta;

/// <summary>
/// Loads every row through the WIP_FEEDBACK_PNT_RAW_Enr_Lire stored procedure and replaces the
/// shared adapter as a side effect.
/// </summary>
public static FeedbackPntRaw_Table GetAll() { return new FeedbackPntRaw_Table(ConnexionManager.PlmMain.GetSPAll("WIP_FEEDBACK_PNT_RAW_Enr_Lire", ref dta)); }
/// <summary>
/// Loads the row with the given id through the WIP_FEEDBACK_PNT_RAW_Enr_LireId stored procedure,
/// passing the two empty strings through unchanged, and replaces the shared adapter.
/// </summary>
public static FeedbackPntRaw_Table GetById(int iIdFeedbackPntRaw) { return new FeedbackPntRaw_Table(ConnexionManager.PlmMain.GetSPById("WIP_FEEDBACK_PNT_RAW_Enr_LireId", "", iIdFeedbackPntRaw, ref dta, "")); }

/// <summary>
/// Returns the raw rows that match a company, a CNC value, a date and a time, using a parameterized
/// SELECT instead of a stored procedure. Because the WHERE clause tests W.CPY_ID and W.WS_CNC, a
/// raw row comes back only when its WS_ID finds a workshop of that company with that CNC. Any
/// exception, whether building the command or running it, makes the method return null instead of a
/// table, so callers must test for null separately from an empty result.
/// </summary>
public static FeedbackPntRaw_Table GetExistingRawKey(int cpyId, string cnc, int dat, int tim)
{
// Starts as null and is filled through the ref argument of GetSPTableEtDataAdapter.
SP_DataTable sp_dt = null;
try
{
System.Data.Common.DbCommand cmd;
FeedbackPntRaw_Table tbl;
// The search values reach the query only through the @ parameters, never by string concatenation.
string sCommandPlm = 

@"SELECT FPR.*
From WIP_FEEDBACK_PNT_RAW FPR
LEFT JOIN WIP_WORKSHOP W ON FPR.WS_ID = W.WS_ID
WHERE W.CPY_ID = @CPY_ID " + Environment.NewLine;

// Each clause ends with Environment.NewLine so it stays apart from the next one. Without it,
// "@CNC" and "AND" would join into "@CNCAND" and break the query.
sCommandPlm += "AND W.WS_CNC = @CNC" + Environment.NewLine;
sCommandPlm += "AND FPR.FPR_DAT = @FPR_DAT" + Environment.NewLine;
sCommandPlm += "AND FPR.FPR_TIM = @FPR_TIM" + Environment.NewLine;
// Sorting on FPR_ID gives the rows a stable order whenever one key matches more than one row.
sCommandPlm += "Order By FPR.FPR_ID";

// The parameters below are attached to this command, so they must be added before it runs.
cmd = ConnexionManager.PlmMain.GetCommand(sCommandPlm);

// The parameter names match the @ names in the SQL. Date and time are sent as Int32, so the
// callers' dat and tim must use the same integer encoding as the stored FPR_DAT and FPR_TIM.
ConnexionManager.PlmMain.AddParameter(cmd, "CPY_ID", System.Data.DbType.Int32, cpyId);
ConnexionManager.PlmMain.AddParameter(cmd, "FPR_DAT", System.Data.DbType.Int32, dat);
ConnexionManager.PlmMain.AddParameter(cmd, "FPR_TIM", System.Data.DbType.Int32, tim);
ConnexionManager.PlmMain.AddParameter(cmd, "CNC", System.Data.DbType.String, cnc);

// Runs the command, fills sp_dt and replaces the shared adapter with the one built from this
// custom SELECT, so a later Save writes through that adapter.
dta = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sp_dt);
// Wraps the filled data in a typed table. If no rows match, the table is empty rather than null.
tbl = new FeedbackPntRaw_Table(sp_dt);
return tbl;
}
catch {return null;}
}

/// <summary>
/// Fills a caller-supplied SOLVEVAN_Table with every raw row instead of returning a new table, and
/// also replaces the shared adapter.
/// </summary>
public static void SetAll(SOLVEVAN_Table tbl) { tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("WIP_FEEDBACK_PNT_RAW_Enr_Lire", ref dta)); }

/// <summary>
/// Deletes by table name, not through a stored procedure, and does not touch the shared adapter.
/// </summary>
public static void DeleteAll() { ConnexionManager.PlmMain.DeleteAll("WIP_FEEDBACK_PNT_RAW"); }

/// <summary>
/// Returns the row count reported by the WIP_FEEDBACK_PNT_RAW_Enr_Compte stored procedure, without
/// loading any rows.
/// </summary>
public static int NbEnregistrement() { return ConnexionManager.PlmMain.GetRowCount("WIP_FEEDBACK_PNT_RAW_Enr_Compte"); }

/// <summary>
/// Writes the table's changes through the adapter left by the last read, so the table passed in
/// should come from that same read.
/// </summary>
public static void Save(FeedbackPntRaw_Table tblFeedbackPntRaw) { ConnexionManager.PlmMain.SaveTable(dta, tblFeedbackPntRaw); }
}


/// <summary>
/// Each property passes values through unchanged as object with no type conversion, so readers must
/// cast and check for DBNull themselves. Renaming a property has no effect on the database, but
/// changing its string changes the column it reaches.
/// </summary>
public class FeedbackPntRaw_Row : Row
{
/// <summary>
/// FPR_ID is the row's id and the value GetById looks up; GetExistingRawKey sorts its results by
/// it.
/// </summary>
public object      FPR_ID      { get { return this["FPR_ID"]     ; } set { this["FPR_ID"] = value     ; } }
public object      WS_ID       { get { return this["WS_ID"]      ; } set { this["WS_ID"] = value      ; } }
public object      COM_ID      { get { return this["COM_ID"]     ; } set { this["COM_ID"] = value     ; } }
public object      DWG_ID      { get { return this["DWG_ID"]     ; } set { this["DWG_ID"] = value     ; } }
public object      ASS_ID      { get { return this["ASS_ID"]     ; } set { this["ASS_ID"] = value     ; } }
public object      PCE_ID      { get { return this["PCE_ID"]     ; } set { this["PCE_ID"] = value     ; } }
public object      FPR_PRC_CNT { get { return this["FPR_PRC_CNT"]; } set { this["FPR_PRC_CNT"] = value; } }
public object      FPR_COM_MM  { get { return this["FPR_COM_MM"] ; } set { this["FPR_COM_MM"] = value ; } }
public object      FPR_DWG_MM  { get { return this["FPR_DWG_MM"] ; } set { this["FPR_DWG_MM"] = value ; } }
public object      FPR_ASS_MM  { get { return this["FPR_ASS_MM"] ; } set { this["FPR_ASS_MM"] = value ; } }
public object      FPR_PCE_MM  { get { return this["FPR_PCE_MM"] ; } set { this["FPR_PCE_MM"] = value ; } }
public object      CPY_ID      { get { return this["CPY_ID"]     ; } set { this["CPY_ID"] = value     ; } }
public object      FPR_DAT     { get { return this["FPR_DAT"]    ; } set { this["FPR_DAT"] = value    ; } }
public object      FPR_TIM     { get { return this["FPR_TIM"]    ; } set { this["FPR_TIM"] = value    ; } }
public object      FPR_COM     { get { return this["FPR_COM"]    ; } set { this["FPR_COM"] = value    ; } }
public object      FPR_DWG     { get { return this["FPR_DWG"]    ; } set { this["FPR_DWG"] = value    ; } }
public object      FPR_ASS     { get { return this["FPR_ASS"]    ; } set { this["FPR_ASS"] = value    ; } }
public object      FPR_PCE     { get { return this["FPR_PCE"]    ; } set { this["FPR_PCE"] = value    ; } }
/// <summary>
/// Four numbered V groups each carry only an X and a Y column.
/// </summary>
public object      FPR_V1X     { get { return this["FPR_V1X"]    ; } set { this["FPR_V1X"] = value    ; } }
public object      FPR_V1Y     { get { return this["FPR_V1Y"]    ; } set { this["FPR_V1Y"] = value    ; } }
public object      FPR_V2X     { get { return this["FPR_V2X"]    ; } set { this["FPR_V2X"] = value    ; } }
public object      FPR_V2Y     { get { return this["FPR_V2Y"]    ; } set { this["FPR_V2Y"] = value    ; } }
public object      FPR_V3X     { get { return this["FPR_V3X"]    ; } set { this["FPR_V3X"] = value    ; } }
public object      FPR_V3Y     { get { return this["FPR_V3Y"]    ; } set { this["FPR_V3Y"] = value    ; } }
public object      FPR_V4X     { get { return this["FPR_V4X"]    ; } set { this["FPR_V4X"] = value    ; } }
public object      FPR_V4Y     { get { return this["FPR_V4Y"]    ; } set { this["FPR_V4Y"] = value    ; } }
/// <summary>
/// Nine numbered CP groups follow, each with X, Y, Z and R columns. For example, group 1 is
/// FPR_CP1X, FPR_CP1Y, FPR_CP1Z and FPR_CP1R.
/// </summary>
public object      FPR_CP1X    { get { return this["FPR_CP1X"]   ; } set { this["FPR_CP1X"] = value   ; } }
public object      FPR_CP1Y    { get { return this["FPR_CP1Y"]   ; } set { this["FPR_CP1Y"] = value   ; } }
public object      FPR_CP1Z    { get { return this["FPR_CP1Z"]   ; } set { this["FPR_CP1Z"] = value   ; } }
public object      FPR_CP1R    { get { return this["FPR_CP1R"]   ; } set { this["FPR_CP1R"] = value   ; } }
public object      FPR_CP2X    { get { return this["FPR_CP2X"]   ; } set { this["FPR_CP2X"] = value   ; } }
public object      FPR_CP2Y    { get { return this["FPR_CP2Y"]   ; } set { this["FPR_CP2Y"] = value   ; } }
public object      FPR_CP2Z    { get { return this["FPR_CP2Z"]   ; } set { this["FPR_CP2Z"] = value   ; } }
public object      FPR_CP2R    { get { return this["FPR_CP2R"]   ; } set { this["FPR_CP2R"] = value   ; } }
public object      FPR_CP3X    { get { return this["FPR_CP3X"]   ; } set { this["FPR_CP3X"] = value   ; } }
public object      FPR_CP3Y    { get { return this["FPR_CP3Y"]   ; } set { this["FPR_CP3Y"] = value   ; } }
public object      FPR_CP3Z    { get { return this["FPR_CP3Z"]   ; } set { this["FPR_CP3Z"] = value   ; } }
public object      FPR_CP3R    { get { return this["FPR_CP3R"]   ; } set { this["FPR_CP3R"] = value   ; } }
public object      FPR_CP4X    { get { return this["FPR_CP4X"]   ; } set { this["FPR_CP4X"] = value   ; } }
public object      FPR_CP4Y    { get { return this["FPR_CP4Y"]   ; } set { this["FPR_CP4Y"] = value   ; } }
public object      FPR_CP4Z    { get { return this["FPR_CP4Z"]   ; } set { this["FPR_CP4Z"] = value   ; } }
public object      FPR_CP4R    { get { return this["FPR_CP4R"]   ; } set { this["FPR_CP4R"] = value   ; } }
public object      FPR_CP5X    { get { return this["FPR_CP5X"]   ; } set { this["FPR_CP5X"] = value   ; } }
public object      FPR_CP5Y    { get { return this["FPR_CP5Y"]   ; } set { this["FPR_CP5Y"] = value   ; } }
public object      FPR_CP5Z    { get { return this["FPR_CP5Z"]   ; } set { this["FPR_CP5Z"] = value   ; } }
public object      FPR_CP5R    { get { return this["FPR_CP5R"]   ; } set { this["FPR_CP5R"] = value   ; } }
public object      FPR_CP6X    { get { return this["FPR_CP6X"]   ; } set { this["FPR_CP6X"] = value   ; } }
public object      FPR_CP6Y    { get { return this["FPR_CP6Y"]   ; } set { this["FPR_CP6Y"] = value   ; } }
public object      FPR_CP6Z    { get { return this["FPR_CP6Z"]   ; } set { this["FPR_CP6Z"] = value   ; } }
public object      FPR_CP6R    { get { return this["FPR_CP6R"]   ; } set { this["FPR_CP6R"] = value   ; } }
public object      FPR_CP7X    { get { return this["FPR_CP7X"]   ; } set { this["FPR_CP7X"] = value   ; } }
public object      FPR_CP7Y    { get { return this["FPR_CP7Y"]   ; } set { this["FPR_CP7Y"] = value   ; } }
public object      FPR_CP7Z    { get { return this["FPR_CP7Z"]   ; } set { this["FPR_CP7Z"] = value   ; } }
public object      FPR_CP7R    { get { return this["FPR_CP7R"]   ; } set { this["FPR_CP7R"] = value   ; } }
public object      FPR_CP8X    { get { return this["FPR_CP8X"]   ; } set { this["FPR_CP8X"] = value   ; } }
public object      FPR_CP8Y    { get { return this["FPR_CP8Y"]   ; } set { this["FPR_CP8Y"] = value   ; } }
public object      FPR_CP8Z    { get { return this["FPR_CP8Z"]   ; } set { this["FPR_CP8Z"] = value   ; } }
public object      FPR_CP8R    { get { return this["FPR_CP8R"]   ; } set { this["FPR_CP8R"] = value   ; } }
public object      FPR_CP9X    { get { return this["FPR_CP9X"]   ; } set { this["FPR_CP9X"] = value   ; } }
public object      FPR_CP9Y    { get { return this["FPR_CP9Y"]   ; } set { this["FPR_CP9Y"] = value   ; } }
public object      FPR_CP9Z    { get { return this["FPR_CP9Z"]   ; } set { this["FPR_CP9Z"] = value   ; } }
public object      FPR_CP9R    { get { return this["FPR_CP9R"]   ; } set { this["FPR_CP9R"] = value   ; } }
/// <summary>
/// Nine numbered SP groups repeat the CP pattern of X, Y, Z and R. Each group also has a ZB column,
/// declared after the single O, L and R columns.
/// </summary>
public object      FPR_SP1X    { get { return this["FPR_SP1X"]   ; } set { this["FPR_SP1X"] = value   ; } }
public object      FPR_SP1Y    { get { return this["FPR_SP1Y"]   ; } set { this["FPR_SP1Y"] = value   ; } }
public object      FPR_SP1Z    { get { return this["FPR_SP1Z"]   ; } set { this["FPR_SP1Z"] = value   ; } }
public object      FPR_SP1R    { get { return this["FPR_SP1R"]   ; } set { this["FPR_SP1R"] = value   ; } }
public object      FPR_SP2X    { get { return this["FPR_SP2X"]   ; } set { this["FPR_SP2X"] = value   ; } }
public object      FPR_SP2Y    { get { return this["FPR_SP2Y"]   ; } set { this["FPR_SP2Y"] = value   ; } }
public object      FPR_SP2Z    { get { return this["FPR_SP2Z"]   ; } set { this["FPR_SP2Z"] = value   ; } }
public object      FPR_SP2R    { get { return this["FPR_SP2R"]   ; } set { this["FPR_SP2R"] = value   ; } }
public object      FPR_SP3X    { get { return this["FPR_SP3X"]   ; } set { this["FPR_SP3X"] = value   ; } }
public object      FPR_SP3Y    { get { return this["FPR_SP3Y"]   ; } set { this["FPR_SP3Y"] = value   ; } }
public object      FPR_SP3Z    { get { return this["FPR_SP3Z"]   ; } set { this["FPR_SP3Z"] = value   ; } }
public object      FPR_SP3R    { get { return this["FPR_SP3R"]   ; } set { this["FPR_SP3R"] = value   ; } }
public object      FPR_SP4X    { get { return this["FPR_SP4X"]   ; } set { this["FPR_SP4X"] = value   ; } }
public object      FPR_SP4Y    { get { return this["FPR_SP4Y"]   ; } set { this["FPR_SP4Y"] = value   ; } }
public object      FPR_SP4Z    { get { return this["FPR_SP4Z"]   ; } set { this["FPR_SP4Z"] = value   ; } }
public object      FPR_SP4R    { get { return this["FPR_SP4R"]   ; } set { this["FPR_SP4R"] = value   ; } }
public object      FPR_SP5X    { get { return this["FPR_SP5X"]   ; } set { this["FPR_SP5X"] = value   ; } }
public object      FPR_SP5Y    { get { return this["FPR_SP5Y"]   ; } set { this["FPR_SP5Y"] = value   ; } }
public object      FPR_SP5Z    { get { return this["FPR_SP5Z"]   ; } set { this["FPR_SP5Z"] = value   ; } }
public object      FPR_SP5R    { get { return this["FPR_SP5R"]   ; } set { this["FPR_SP5R"] = value   ; } }
public object      FPR_SP6X    { get { return this["FPR_SP6X"]   ; } set { this["FPR_SP6X"] = value   ; } }
public object      FPR_SP6Y    { get { return this["FPR_SP6Y"]   ; } set { this["FPR_SP6Y"] = value   ; } }
public object      FPR_SP6Z    { get { return this["FPR_SP6Z"]   ; } set { this["FPR_SP6Z"] = value   ; } }
public object      FPR_SP6R    { get { return this["FPR_SP6R"]   ; } set { this["FPR_SP6R"] = value   ; } }
public object      FPR_SP7X    { get { return this["FPR_SP7X"]   ; } set { this["FPR_SP7X"] = value   ; } }
public object      FPR_SP7Y    { get { return this["FPR_SP7Y"]   ; } set { this["FPR_SP7Y"] = value   ; } }
public object      FPR_SP7Z    { get { return this["FPR_SP7Z"]   ; } set { this["FPR_SP7Z"] = value   ; } }
public object      FPR_SP7R    { get { return this["FPR_SP7R"]   ; } set { this["FPR_SP7R"] = value   ; } }
public object      FPR_SP8X    { get { return this["FPR_SP8X"]   ; } set { this["FPR_SP8X"] = value   ; } }
public object      FPR_SP8Y    { get { return this["FPR_SP8Y"]   ; } set { this["FPR_SP8Y"] = value   ; } }
public object      FPR_SP8Z    { get { return this["FPR_SP8Z"]   ; } set { this["FPR_SP8Z"] = value   ; } }
public object      FPR_SP8R    { get { return this["FPR_SP8R"]   ; } set { this["FPR_SP8R"] = value   ; } }
public object      FPR_SP9X    { get { return this["FPR_SP9X"]   ; } set { this["FPR_SP9X"] = value   ; } }
public object      FPR_SP9Y    { get { return this["FPR_SP9Y"]   ; } set { this["FPR_SP9Y"] = value   ; } }
public object      FPR_SP9Z    { get { return this["FPR_SP9Z"]   ; } set { this["FPR_SP9Z"] = value   ; } }
public object      FPR_SP9R    { get { return this["FPR_SP9R"]   ; } set { this["FPR_SP9R"] = value   ; } }
/// <summary>
/// Single, unnumbered columns that belong to no group.
/// </summary>
public object      FPR_OX      { get { return this["FPR_OX"]     ; } set { this["FPR_OX"] = value     ; } }
public object      FPR_OY      { get { return this["FPR_OY"]     ; } set { this["FPR_OY"] = value     ; } }
public object      FPR_OZ      { get { return this["FPR_OZ"]     ; } set { this["FPR_OZ"] = value     ; } }
public object      FPR_OA      { get { return this["FPR_OA"]     ; } set { this["FPR_OA"] = value     ; } }
public object      FPR_LB      { get { return this["FPR_LB"]     ; } set { this["FPR_LB"] = value     ; } }
public object      FPR_RI      { get { return this["FPR_RI"]     ; } set { this["FPR_RI"] = value     ; } }
public object      FPR_RF      { get { return this["FPR_RF"]     ; } set { this["FPR_RF"] = value     ; } }
/// <summary>
/// Each SP group's ZB column, in the same order 1 to 9 as the groups above.
/// </summary>
public object      FPR_SP1ZB   { get { return this["FPR_SP1ZB"]  ; } set { this["FPR_SP1ZB"] = value  ; } }
public object      FPR_SP2ZB   { get { return this["FPR_SP2ZB"]  ; } set { this["FPR_SP2ZB"] = value  ; } }
public object      FPR_SP3ZB   { get { return this["FPR_SP3ZB"]  ; } set { this["FPR_SP3ZB"] = value  ; } }
public object      FPR_SP4ZB   { get { return this["FPR_SP4ZB"]  ; } set { this["FPR_SP4ZB"] = value  ; } }
public object      FPR_SP5ZB   { get { return this["FPR_SP5ZB"]  ; } set { this["FPR_SP5ZB"] = value  ; } }
public object      FPR_SP6ZB   { get { return this["FPR_SP6ZB"]  ; } set { this["FPR_SP6ZB"] = value  ; } }
public object      FPR_SP7ZB   { get { return this["FPR_SP7ZB"]  ; } set { this["FPR_SP7ZB"] = value  ; } }
public object      FPR_SP8ZB   { get { return this["FPR_SP8ZB"]  ; } set { this["FPR_SP8ZB"] = value  ; } }
public object      FPR_SP9ZB   { get { return this["FPR_SP9ZB"]  ; } set { this["FPR_SP9ZB"] = value  ; } }

#region Member Factory
/// <summary>
/// Both constructors pass their argument straight to the Row base class, so how a row is bound or
/// created is decided there.
/// </summary>
public FeedbackPntRaw_Row(System.Data.DataRow dtRow) : base (dtRow) { }
public FeedbackPntRaw_Row(System.Data.DataTable dt) : base (dt) { }
#endregion

#region Custom member methods

/// <summary>
/// The body is empty, so this row type sets no default column values. Any defaults must come from
/// the base class or the database.
/// </summary>
public override void SetDefaultValue()
{
}
#endregion

}
}
