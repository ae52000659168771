/*
 * Loads rows that link pieces to assemblies from the PLM database, through stored procedures or
 * through SQL text built in strings, and wraps each result in a KeyAss_Table or returns it as a
 * DataTable or DataRow. Each loader runs its command through a connection helper and keeps the
 * resulting adapter in the shared static dataAdapter, so Save and SetPartViewCommand work on
 * whatever was loaded last. The drawing-filtered loaders also record currentDrawingId, which
 * SetPartViewCommand copies into its delete command, so the order is load, then
 * SetPartViewCommand, then Save. PartCopyCommandRow and NbPartInProject leave that shared state
 * alone.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using ValvoNia.Base;

namespace NormeLin.Plm.KeyAss
{
	/// <summary>
	/// Static factory for assembly-to-part link rows. Every loader stores its adapter in the one
	/// shared static field, so Save and SetPartViewCommand always act on the adapter of the most
	/// recent load, whichever method made it.
	/// </summary>
	public static class KeyAss_Factory
	{
		/// <summary>
		/// Drawing id from the last GetByAssId or GetByAssIdWithSumQty call. SetPartViewCommand
		/// reads it, so that command must be built after the load it is meant for. -1 means no
		/// drawing.
		/// </summary>
		private static int currentDrawingId = -1;
		/// <summary>
		/// Replaced by each load. Save writes through whichever adapter is held here, so loading
		/// another table between a load and its Save redirects the save.
		/// </summary>
		private static DbDataAdapter dataAdapter = null;

		/// <summary>
		/// Loads every link row through the stored procedure and keeps its adapter for a later
		/// Save.
		/// </summary>
		public static KeyAss_Table GetAll()
		{
		
			// GetSPAll runs the named procedure on the main connection and returns the filled
			// table. The ref argument receives the adapter that filled it. Because the static
			// field itself is passed by ref, the new adapter replaces the one from any earlier
			// load in the same step, with no separate assignment.
			return new KeyAss_Table(ConnexionManager.PlmMain.GetSPAll("PLM.U_KEY_ASS_GET_ALL", ref dataAdapter));
			
		}

		/// <summary>
		/// fromArchive picks the archive connection instead of the main one. The procedure is given
		/// only the assembly id.
		/// </summary>
		public static KeyAss_Table GetByAssId(int assId, bool fromArchive = false)
		{
		
			// The connection chosen by Plm(fromArchive) also supplies the adapter, so after an
			// archive load a later Save writes through an archive adapter. This single-id overload
			// leaves currentDrawingId as it was. SetPartViewCommand therefore still binds the
			// drawing id of an earlier drawing-filtered load, or -1 if there was none.
			return new KeyAss_Table(ConnexionManager.Plm(fromArchive).GetSPById("PLM.U_KEY_ASS_GET_AS_ASS_ID", "KEY_ASS_ASM_ID", assId, ref dataAdapter));
			
		}

		/// <summary>
		/// Always reads the main connection. There is no archive option here.
		/// </summary>
		public static KeyAss_Table GetByPceId(int pceId)
		{
		
			// GetSPById binds pceId under the KEY_ASS_PCE_ID argument name. The filter is by
			// piece, so the table can hold links to many assemblies, one row for each link the
			// procedure returns.
			return new KeyAss_Table(ConnexionManager.PlmMain.GetSPById("PLM.U_KEY_ASS_GET_AS_PCE_ID", "KEY_ASS_PCE_ID", pceId, ref dataAdapter));
			
		}

		/// <summary>
		/// Both ids are bound as typed parameters. Only the links of that part inside that assembly
		/// are returned.
		/// </summary>
		public static KeyAss_Table GetByPceIdAndAssId(int pceId, int assId)
		{
			DbCommand com;
			SP_DataTable spTable = null;

			// Unlike the loaders above, this method builds the command itself so that both ids can
			// be bound with an explicit DbType.Int32. The procedure name is passed as the command
			// text. The argument names added below must match the procedure's own argument names.
			com = ConnexionManager.PlmMain.GetCommand("PLM.U_KEY_ASS_GET_AND_AS_PCE_ID");
			ConnexionManager.PlmMain.AddParameter(com, "KEY_ASS_ASM_ID", DbType.Int32, assId);
			ConnexionManager.PlmMain.AddParameter(com, "KEY_ASS_PCE_ID", DbType.Int32, pceId);

			// The table comes back through the ref argument. The adapter is kept for Save.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);
			// Nothing here checks spTable, so KeyAss_Table receives it exactly as the helper left
			// it.
			return new KeyAss_Table(spTable);
		}

		/// <summary>
		/// iNoImport 1, 2 or 3 reads the matching U_KEY_ASS_n import table. Any other value reads
		/// PLM.U_KEY_ASS itself.
		/// </summary>
		public static KeyAss_Table GetForImport(int iNoImport)
		{
			DbCommand com;
			KeyAss_Table tblKeyAss;

			try
			{
				// spTable is declared inside the try and is filled only through the ref argument
				// of GetSPTableEtDataAdapter below.
				SP_DataTable spTable = null;

				// The query is assembled in four parts: the column list, the FROM with two INNER
				// joins, and two LEFT joins that only add columns. Each part ends with a newline
				// so the fragments stay apart when concatenated. PartWeight.DbField is called with
				// an empty first argument and 'ASS', and the text it returns is inserted verbatim
				// as the WEIGHT expression.
				string strLevel = "";
				// The column list and aliases must match what KeyAss_Table expects. EN_SIRET and
				// EB_SIRET come from the joined function and are null when no code matches.
				strLevel += "SELECT KEY_ASS_ID, " + NormeLin.Base.Tools.PartWeight.DbField("","ASS") + " AS WEIGHT, KEY_ASS_ASM_ID, KEY_ASS_PCE_ID, " +
					   " KEY_ASS_PARENT_ID, KEY_ASS_LEVEL, " +
					   " ASS_CODE, ASS_NUM, ASS_VERSION, ASS_TYPE, ASS_STATUS, ASS_DESIGNATION, " +
					   " ASS_FROM_TYPE, ASS_QUANTITY, ASS_IMAGE_2D, ASS_ID, ASS_CODE_NOMENCLATURE, " +
					   " ASS_ENTREPOT, ASS_EMPLACEMENT, ASS_YEAR, ASS_SORT, ASS_UPDATE, ASS_UPDATE_BY, " +
					   " PCE_CODE, PCE_NUM, PCE_VERSION, PCE_TYPE, PCE_STATUS, PCE_FROM_TYPE, " +
					   " PCE_VALUATION, PCE_MATIERE_CODE, PCE_UNIT, PCE_DESIGNATION, PCE_DELAY_SANITATION, " +
					   " PCE_QUANTITY, PCE_IMAGE_2D, PCE_IMAGE_3D, PCE_COLOR_3D, PCE_SYMBOL, PCE_DIAMETER, " +
					   " PCE_HEIGHT, PCE_WIDTH, PCE_LENGTH, PCE_MASSE, PCE_FINISH, PCE_COLOR_DEG, PCE_DEBIT, " +
					   " PCE_DEBIT_WIDTH, PCE_DEBIT_LENGTH, PCE_UPDATE, PCE_UPDATE_BY, PCE_GROUPE, " +
					   " PCE_UTILITY, PCE_QUANTITY_REQUIRED, PCE_QUOTATION, PCE_YEAR, PCE_MEMO, PCE_NESTING, " +
					   " PCE_MP_PURCHASE, PCE_TRAITABLE, PCE_NOMENCLATURE, " +
					   " ETAT_SIRET EN_SIRET, ETB_SIRET EB_SIRET" +
					   System.Environment.NewLine;
				// The two INNER joins require both the assembly row and the piece row to exist, so
				// a link missing either one is left out of the result. The joined tables have no
				// aliases, so every unqualified column selected above must resolve to a single
				// table among them.
				strLevel += " FROM PLM.U_KEY_ASS " +
					   " INNER JOIN PLM.U_ASSEMBLY ON KEY_ASS_ASM_ID = ASS_ID " +
					   " INNER JOIN PLM.U_PIECE ON KEY_ASS_PCE_ID = PCE_ID " +
					   System.Environment.NewLine;
				// LEFT join, so a piece with no nomenclature row is still returned.
				strLevel += " LEFT OUTER JOIN PLM.U_MP_NOMENCLATURE ON CURRENT_COMPANY_ID = NOMENCLATURE_COMPANY_ID AND PARAM = PCE_CODE" +
					   System.Environment.NewLine;
				// Being a LEFT join, this cannot remove links. If the function returns more than
				// one row for the same CODE, the link is repeated once per match. The same holds
				// for the nomenclature join just above.
				strLevel += " LEFT OUTER JOIN archive.ET_EB_SIRET_EXCEL_SP(2017) ON PCE_CODE = CODE  " + System.Environment.NewLine;

				// This is a plain text replace on the table name. Only the FROM table carries that
				// name, so only it is switched.
				if (iNoImport == 1)
					strLevel = strLevel.Replace("U_KEY_ASS", "U_KEY_ASS_1");
				else if (iNoImport == 2)
					strLevel = strLevel.Replace("U_KEY_ASS", "U_KEY_ASS_2");
				else if (iNoImport == 3)
					strLevel = strLevel.Replace("U_KEY_ASS", "U_KEY_ASS_3");

				// strLevel is final at this point. For example, iNoImport 2 has turned 'FROM
				// PLM.U_KEY_ASS' into 'FROM PLM.U_KEY_ASS_2', while 0 or 4 leave it reading
				// PLM.U_KEY_ASS. String.Replace is case-sensitive, and column names such as
				// KEY_ASS_ID lack the 'U_' prefix, so they are not changed.
				com = ConnexionManager.PlmMain.GetCommand(strLevel);
				//Paramètres
				ConnexionManager.PlmMain.AddParameter(com, "IDCOM", DbType.Int32, CurrentCompany.ID);


				// The two false flags are passed on to the connection helper. Their meaning is
				// defined there.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable, false, false);
				// If the call above throws, dataAdapter keeps the previous load's adapter because
				// the assignment never completes. The exception then reaches the caller through
				// the rethrow.
				tblKeyAss = new KeyAss_Table(spTable);
			}
			catch
			{
				// Rethrows unchanged, so callers see the original exception and stack.
				throw;
			}

			// This line is reached only when the try block ran to its end, so tblKeyAss is always
			// assigned here.
			return tblKeyAss;
		}

		public static KeyAss_Table GetVirtualForMefId(int mefId)
		{
			SP_DataTable spTable = null;

			string strLevel = "";
			// The SELECT is written one column per append, and each column after the first starts
			// with a comma, so a column can be removed by deleting one line. Every append ends
			// with NewLine, which also ends the '--' SQL comments that some lines carry.
			strLevel += "SELECT" + System.Environment.NewLine;
			// '--Ignored' is SQL comment text up to the newline. KEY_ASS_ID is still selected.
			strLevel += "KEY_ASS_ID  --Ignored" + System.Environment.NewLine;
			// The first argument is appended inside the weight expression. It also counts memo
			// text containing "virtuel" in the weight condition.
			strLevel += ", " + NormeLin.Base.Tools.PartWeight.DbField("or pce.PCE_MEMO LIKE '%virtuel%')", "ass") + " AS WEIGHT" + System.Environment.NewLine;
			// KEY_ASS_ASM_ID is still returned even though the WHERE clause fixes it to mefId in
			// every row.
			strLevel += ", 	KEY_ASS_ASM_ID  --Ignored" + System.Environment.NewLine;
			strLevel += ", 	KEY_ASS_PCE_ID" + System.Environment.NewLine;
			strLevel += ", 	KEY_ASS_PARENT_ID" + System.Environment.NewLine;
			strLevel += ", 	KEY_ASS_LEVEL" + System.Environment.NewLine;
			strLevel += ", 	ASS_CODE" + System.Environment.NewLine;
			// SQL reads the repeated name as a column alias, so the output column is still called
			// ASS_NUM.
			strLevel += ", 	ASS_NUM		ASS_NUM" + System.Environment.NewLine;
			strLevel += ", 	ASS_VERSION" + System.Environment.NewLine;
			strLevel += ", 	ASS_TYPE" + System.Environment.NewLine;
			strLevel += ", 	ASS_STATUS  " + System.Environment.NewLine;
			strLevel += ", 	ASS_DESIGNATION" + System.Environment.NewLine;
			// The ASS. prefix refers to the alias declared in the U_ASSEMBLY join further down.
			// The PCE. prefixes below refer to the U_PIECE alias in the same way.
			strLevel += ", 	ASS.ASS_FROM_TYPE" + System.Environment.NewLine;
			strLevel += ", 	ASS_QUANTITY" + System.Environment.NewLine;
			strLevel += ", 	ASS_IMAGE_2D" + System.Environment.NewLine;
			// ASS_ID is a constant -1 in these rows, so callers cannot use it to identify the
			// assembly.
			strLevel += ", 	-1 ASS_ID  --Ignored" + System.Environment.NewLine;
			strLevel += ", 	ASS_CODE_NOMENCLATURE" + System.Environment.NewLine;
			strLevel += ", 	ASS_ENTREPOT" + System.Environment.NewLine;
			strLevel += ", 	ASS_EMPLACEMENT" + System.Environment.NewLine;
			strLevel += ", 	ASS_YEAR" + System.Environment.NewLine;
			strLevel += ", 	ASS_SORT" + System.Environment.NewLine;
			strLevel += ", 	ASS_UPDATE" + System.Environment.NewLine;
			strLevel += ", 	ASS_UPDATE_BY" + System.Environment.NewLine;
			strLevel += ", 	PCE_CODE" + System.Environment.NewLine;
			strLevel += ", 	PCE_NUM" + System.Environment.NewLine;
			strLevel += ", 	PCE_VERSION" + System.Environment.NewLine;
			strLevel += ", 	PCE_TYPE" + System.Environment.NewLine;
			strLevel += ", 	PCE_STATUS" + System.Environment.NewLine;
			strLevel += ", 	PCE.PCE_FROM_TYPE" + System.Environment.NewLine;
			strLevel += ", 	PCE_VALUATION" + System.Environment.NewLine;
			strLevel += ", 	PCE_MATIERE_CODE" + System.Environment.NewLine;
			strLevel += ", 	PCE_UNIT" + System.Environment.NewLine;
			strLevel += ", 	PCE_DESIGNATION" + System.Environment.NewLine;
			strLevel += ", 	PCE_DELAY_SANITATION" + System.Environment.NewLine;
			strLevel += ", 	PCE.PCE_QUANTITY" + System.Environment.NewLine;
			strLevel += ", 	PCE_IMAGE_2D" + System.Environment.NewLine;
			// The 3D image and colour are returned empty rather than read.
			strLevel += ", 	'' PCE_IMAGE_3D  --Ignored" + System.Environment.NewLine;
			strLevel += ", 	'' PCE_COLOR_3D  --Ignored" + System.Environment.NewLine;
			strLevel += ", 	PCE_SYMBOL" + System.Environment.NewLine;
			strLevel += ", 	PCE_DIAMETER" + System.Environment.NewLine;
			strLevel += ", 	PCE_HEIGHT" + System.Environment.NewLine;
			strLevel += ", 	PCE_WIDTH" + System.Environment.NewLine;
			strLevel += ", 	PCE_LENGTH" + System.Environment.NewLine;
			strLevel += ", 	PCE_MASSE" + System.Environment.NewLine;
			strLevel += ", 	PCE_FINISH" + System.Environment.NewLine;
			strLevel += ", 	PCE_COLOR_DEG" + System.Environment.NewLine;
			strLevel += ", 	PCE_DEBIT" + System.Environment.NewLine;
			strLevel += ", 	PCE_DEBIT_WIDTH" + System.Environment.NewLine;
			strLevel += ", 	PCE_DEBIT_LENGTH" + System.Environment.NewLine;
			strLevel += ", 	PCE_UPDATE" + System.Environment.NewLine;
			strLevel += ", 	PCE_UPDATE_BY" + System.Environment.NewLine;
			strLevel += ", 	PCE_GROUPE" + System.Environment.NewLine;
			strLevel += ", 	PCE_UTILITY" + System.Environment.NewLine;
			strLevel += ", 	PCE_QUANTITY_REQUIRED" + System.Environment.NewLine;
			strLevel += ", 	PCE_QUOTATION" + System.Environment.NewLine;
			strLevel += ", 	PCE_YEAR" + System.Environment.NewLine;
			strLevel += ", 	PCE_MEMO" + System.Environment.NewLine;
			strLevel += ", 	PCE_NESTING" + System.Environment.NewLine;
			strLevel += ", 	PCE_MP_PURCHASE" + System.Environment.NewLine;
			strLevel += ", 	PCE_TRAITABLE" + System.Environment.NewLine;
			strLevel += ", 	PCE_NOMENCLATURE" + System.Environment.NewLine;
			// ETAT_SIRET and ETB_SIRET come from the table-valued function joined last. They are
			// renamed to EN_SIRET and EB_SIRET, the names GetForImport and GetByComId also return.
			strLevel += ", 	ETAT_SIRET EN_SIRET" + System.Environment.NewLine;
			strLevel += ", 	ETB_SIRET EB_SIRET" + System.Environment.NewLine;

			//Optimized to use indexes
			strLevel += "FROM archive.U_KEY_ASS_VWS_BYPIECE_NM  --Changed from original U_KEY_ASS." + System.Environment.NewLine;

			// Both INNER joins read the archive copies of the assembly and piece tables, so a link
			// whose assembly or piece is missing there is left out.
			strLevel += "INNER JOIN archive.U_ASSEMBLY ASS ON KEY_ASS_ASM_ID = ASS_ID" + System.Environment.NewLine;
			strLevel += "INNER JOIN archive.U_PIECE PCE ON KEY_ASS_PCE_ID = PCE_ID" + System.Environment.NewLine;
			// The company filter is a bound parameter here, unlike the literal ids used in some
			// other loaders.
			strLevel += "LEFT OUTER JOIN archive.U_MP_NOMENCLATURE NM_PIECE ON NM_PIECE.CURRENT_COMPANY_ID = @IDCOM AND NM_PIECE.PARAM = PCE.PCE_CODE" + System.Environment.NewLine;
			// As in GetForImport, this LEFT join adds the two SIRET columns. A code that matches
			// several function rows repeats the link once per match.
			strLevel += "LEFT OUTER JOIN archive.ET_EB_SIRET_EXCEL_SP(2017) ON PCE.PCE_CODE = CODE" + System.Environment.NewLine;

			// This is the only row filter. It compares the view's assembly id with the bound
			// value, so the mefId argument is used as an assembly id.
			strLevel += "WHERE KEY_ASS_ASM_ID = @ASMID" + System.Environment.NewLine;

			
			// GetCommand receives the complete text. Both @ names used in it are bound on the next
			// two lines.
			DbCommand com = ConnexionManager.PlmMain.GetCommand(strLevel);
			ConnexionManager.PlmMain.AddParameter(com, "IDCOM", DbType.Int32, CurrentCompany.ID);
			ConnexionManager.PlmMain.AddParameter(com, "ASMID", DbType.Int32, mefId);

			// Unlike the drawing-filtered loaders, this method does not mark any column as
			// editable or nullable, so the column flags are whatever the helper produced.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);
			return new KeyAss_Table(spTable);
		}

		/// <summary>
		/// dwgId and assId use -1 to mean "no filter". The Data CTE selects the link ids that match
		/// the filters, and the outer query joins back on KEY_ASS_ID to fetch the full row. On any
		/// exception it logs and returns null instead of throwing.
		/// </summary>
		public static KeyAss_Table GetByAssId(int dwgId, int assId, bool withAssQty, bool fromArchive = false, ConnectionFlavorBase cnxObject = null)
		{
			KeyAss_Table tblKeyAss;
			// Stored before the query runs, so it is set even when the load fails.
			currentDrawingId = dwgId;
			SP_DataTable spTable = null;

			try
			{
				// strNomMEF is passed as the second argument of dbo.CalcPoidsPieceHorsProj for the
				// second WEIGHT column.
				string strNomMEF = "ASS";



				// Requete tjs avec ASM_CODE / ASM_DESIGNATION
				// Pour distinguer les puces nestées et fabriquées à partir découpage
				// et de section rectangulaire, si deja nestées / ou pas

				string strLevel = "";
				// The CTE joins each link to its piece, then to the piece's drawing associations
				// and drawings, so the DWG_ID filter can be applied. A link whose piece sits on
				// several drawings yields one Data row per drawing, and the final join repeats
				// that link once per Data row. A link whose piece has no drawing association is
				// never returned, even when both filters are -1.
				strLevel += "WITH Data AS " + System.Environment.NewLine;
				strLevel += "(" + System.Environment.NewLine;
				strLevel += "SELECT" + System.Environment.NewLine;
				strLevel += "PCE_ID" + System.Environment.NewLine;
				strLevel += "," + System.Environment.NewLine;
				strLevel += "KEY_ASS_ID" + System.Environment.NewLine;
				strLevel += "FROM PLM.U_KEY_ASS" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_PIECE ON PCE_ID = KEY_ASS_PCE_ID" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_DWG_FILE_ASSOCIATE ON FAS_RETURN_PIECE = PCE_ID" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_DRAWING ON FAS_DRAWING = DWG_ID" + System.Environment.NewLine;
				// WHERE is always written, so one of the branches below must add a condition to
				// keep the SQL valid.
				strLevel += "WHERE " + System.Environment.NewLine;
				// The AND is added only when both filters are present. For example, assId 12 and
				// dwgId 5 give "KEY_ASS_ASM_ID = 12 AND DWG_ID = 5".
				if (assId != -1)
					strLevel += "KEY_ASS_ASM_ID = " + assId  + System.Environment.NewLine;
				// For example, assId -1 with dwgId 5 skips both the assembly condition and the
				// AND, giving only 'DWG_ID = 5'.
				if (dwgId != -1)
				{
					if (assId != -1)
						strLevel += "AND ";
					strLevel += "DWG_ID = " + dwgId  + System.Environment.NewLine;
				}
				// With both filters at -1, '1 = 1' completes the WHERE, and every link that
				// reaches a drawing is selected.
				if (assId == -1 && dwgId == -1)
					strLevel += "1 = 1" + System.Environment.NewLine;
				// The CTE ends here. The outer SELECT reads full rows from U_KEY_ASS, U_ASSEMBLY
				// and U_PIECE.
				strLevel += ")" + System.Environment.NewLine;
				strLevel += "SELECT" + System.Environment.NewLine;
				// KEY_ASS_ID is taken from Data, which carries the same value as U_KEY_ASS through
				// the final join.
				strLevel += "Data.KEY_ASS_ID AS KEY_ASS_ID " + System.Environment.NewLine;
				// PartWeight.DbField is called here with 'ASS' and true, a different overload from
				// the one GetForImport uses. Its text is inserted verbatim, so it may only refer
				// to names the outer query can resolve.
				strLevel += ", " + NormeLin.Base.Tools.PartWeight.DbField("ASS", true) + " AS WEIGHT" + System.Environment.NewLine;
				strLevel += ", KEY_ASS_ASM_ID  " + System.Environment.NewLine;
				strLevel += ", KEY_ASS_PCE_ID  " + System.Environment.NewLine;
				strLevel += ", KEY_ASS_PARENT_ID  " + System.Environment.NewLine;
				strLevel += ", KEY_ASS_LEVEL  " + System.Environment.NewLine;
				strLevel += ", ASS_CODE  " + System.Environment.NewLine;
				strLevel += ", ASS_NUM  " + System.Environment.NewLine;
				strLevel += ", ASS_VERSION  " + System.Environment.NewLine;
				strLevel += ", ASS_TYPE  " + System.Environment.NewLine;
				strLevel += ", ASS_STATUS  " + System.Environment.NewLine;
				strLevel += ", ASS_DESIGNATION  " + System.Environment.NewLine;
				// ASS.ASS_FROM_TYPE is qualified with the alias declared in the outer U_ASSEMBLY
				// join.
				strLevel += ", ASS.ASS_FROM_TYPE  " + System.Environment.NewLine;
				// When withAssQty is false, every row reports quantity 1. This is used to count
				// occurrences instead of summing quantities.
				strLevel += ", CAST(" + (withAssQty ? "ASS_QUANTITY" : "1") + " AS DECIMAL(10, 4))  AS ASS_QUANTITY" + System.Environment.NewLine;
				strLevel += ", ASS_IMAGE_2D  " + System.Environment.NewLine;
				// ASS_ID is forced to -1 in every returned row.
				strLevel += ", -1 AS ASS_ID " + System.Environment.NewLine;
				strLevel += ", ASS_CODE_NOMENCLATURE " + System.Environment.NewLine;
				strLevel += ", ASS_ENTREPOT  " + System.Environment.NewLine;
				strLevel += ", ASS_EMPLACEMENT  " + System.Environment.NewLine;
				strLevel += ", ASS_YEAR  " + System.Environment.NewLine;
				strLevel += ", ASS_SORT  " + System.Environment.NewLine;
				strLevel += ", ASS_UPDATE  " + System.Environment.NewLine;
				strLevel += ", ASS_UPDATE_BY  " + System.Environment.NewLine;
				strLevel += ", PCE_CODE  " + System.Environment.NewLine;
				strLevel += ", PCE_NUM  " + System.Environment.NewLine;
				strLevel += ", PCE_VERSION  " + System.Environment.NewLine;
				strLevel += ", PCE_TYPE  " + System.Environment.NewLine;
				strLevel += ", PCE_STATUS  " + System.Environment.NewLine;
				strLevel += ", PCE.PCE_FROM_TYPE  " + System.Environment.NewLine;
				strLevel += ", PCE_VALUATION  " + System.Environment.NewLine;
				strLevel += ", PCE_MATIERE_CODE  " + System.Environment.NewLine;
				strLevel += ", PCE_UNIT  " + System.Environment.NewLine;
				strLevel += ", PCE_DESIGNATION  " + System.Environment.NewLine;
				strLevel += ", PCE_DELAY_SANITATION  " + System.Environment.NewLine;
				// PCE_QUANTITY is cast whatever withAssQty says, so it is always the piece's real
				// quantity and is never replaced by 1.
				strLevel += ", CAST(PCE_QUANTITY AS DECIMAL(10, 4)) AS PCE_QUANTITY " + System.Environment.NewLine;
				strLevel += ", PCE_IMAGE_2D  " + System.Environment.NewLine;
				strLevel += ", PCE_IMAGE_3D  " + System.Environment.NewLine;
				strLevel += ", PCE_COLOR_3D  " + System.Environment.NewLine;
				strLevel += ", PCE_SYMBOL " + System.Environment.NewLine;
				strLevel += ", PCE_DIAMETER  " + System.Environment.NewLine;
				strLevel += ", PCE_HEIGHT  " + System.Environment.NewLine;
				strLevel += ", PCE_WIDTH  " + System.Environment.NewLine;
				strLevel += ", PCE_LENGTH  " + System.Environment.NewLine;
				strLevel += ", PCE_MASSE  " + System.Environment.NewLine;
				strLevel += ", PCE_FINISH  " + System.Environment.NewLine;
				strLevel += ", PCE_COLOR_DEG  " + System.Environment.NewLine;
				strLevel += ", PCE_DEBIT  " + System.Environment.NewLine;
				strLevel += ", PCE_DEBIT_WIDTH  " + System.Environment.NewLine;
				strLevel += ", PCE_DEBIT_LENGTH  " + System.Environment.NewLine;
				strLevel += ", PCE_UPDATE  " + System.Environment.NewLine;
				strLevel += ", PCE_UPDATE_BY  " + System.Environment.NewLine;
				strLevel += ", PCE_GROUPE  " + System.Environment.NewLine;
				strLevel += ", PCE_UTILITY  " + System.Environment.NewLine;
				// Follows the same withAssQty rule as ASS_QUANTITY, so both quantity columns are
				// either real values or both 1.
				strLevel += ", CAST(" + (withAssQty ? "PCE_QUANTITY_REQUIRED" : "1") + " AS DECIMAL(10, 4)) AS PCE_QUANTITY_REQUIRED " + System.Environment.NewLine;
				strLevel += ", PCE_QUOTATION  " + System.Environment.NewLine;
				strLevel += ", PCE_YEAR  " + System.Environment.NewLine;
				strLevel += ", PCE_MEMO  " + System.Environment.NewLine;
				strLevel += ", PCE_NESTING  " + System.Environment.NewLine;
				strLevel += ", PCE_MP_PURCHASE " + System.Environment.NewLine;
				strLevel += ", PCE_TRAITABLE  " + System.Environment.NewLine;
				strLevel += ", PCE_NOMENCLATURE " + System.Environment.NewLine;
				// The alias 'REV DOC' contains a space, so code that reads this column must use
				// that exact name.
				strLevel += ", REV_DOC  AS 'REV DOC'" + System.Environment.NewLine;
				strLevel += ", ASS_REVISIONING  " + System.Environment.NewLine;
				strLevel += ", PCE.PCE_ARCHIVE  " + System.Environment.NewLine;
				strLevel += ", PCE.PCE_ARCHIVE_BY  " + System.Environment.NewLine;
	   			// COUNT_ASSEMBLY is a correlated subquery. For each row it counts U_ASSEMBLY rows
	   			// that share this assembly's code and whose ASS_FROM_TYPE differs from the value
	   			// BillMaterial.TypeToValue gives for 'Base'. That value is concatenated into the
	   			// text as produced, so it must already be valid SQL.
	   			strLevel += ", (SELECT COUNT(ASS_CODE) FROM PLM.U_ASSEMBLY WHERE U_ASSEMBLY.ASS_CODE = ASS.ASS_CODE AND U_ASSEMBLY.ASS_FROM_TYPE <> " + BillMaterial.TypeToValue("Base") + ") AS 'COUNT_ASSEMBLY' " + System.Environment.NewLine;
				// This second WEIGHT column reuses a name already selected above. Readers of
				// WEIGHT depend on how the table loader resolves duplicate names.
				strLevel += ", dbo.CalcPoidsPieceHorsProj(PCE.PCE_ID, '" + strNomMEF + "') AS WEIGHT " + System.Environment.NewLine;
				strLevel += ", PCE_TYPE_CONTRACT" + System.Environment.NewLine;
				// PCE_QTY_JOURNEY sums the virtual supply quantities for the piece. SUM over no
				// matching rows yields NULL, so for a piece with no such supply the column is null
				// rather than 0.
				strLevel += ", CAST( (SELECT sum(VSU_QUANTITY) FROM PLM.U_VIRTUAL_SUPPLY WHERE (SELECT U_VIRTUAL_SUPPLY.VSU_REASON = PLM.U_MANUFACTORING_PROCESS.MEF_ID WHERE U_MANUFACTORING_PROCESS.MEF_ID = -11 AND U_MANUFACTORING_PROCESS.MEF_CATEGORY = 1 AND U_MANUFACTORING_PROCESS.MEF_STATE = 1) AND PLM.U_VIRTUAL_SUPPLY.VSU_PIECE = PCE.PCE_ID) AS DECIMAL(10, 4)) AS PCE_QTY_JOURNEY" + System.Environment.NewLine;
				// The outer FROM starts again from U_KEY_ASS and joins the assembly and piece
				// under the ASS and PCE aliases that the column list uses.
				strLevel += " FROM PLM.U_KEY_ASS" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_ASSEMBLY ASS ON KEY_ASS_ASM_ID = ASS.ASS_ID" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_PIECE PCE ON KEY_ASS_PCE_ID = PCE_ID" + System.Environment.NewLine;
				// This INNER join on Data is the only restriction on the outer rows, because the
				// outer query has no WHERE. It is the last fragment, so no newline is appended.
				strLevel += "INNER JOIN Data ON Data.KEY_ASS_ID = U_KEY_ASS.KEY_ASS_ID";

				// A caller-supplied connection takes precedence over fromArchive.
				if ( cnxObject == null )
					cnxObject = ConnexionManager.Plm( fromArchive );

				// The command is created on the chosen connection, so the query runs against the
				// archive or the main database. The adapter stored next belongs to that
				// connection.
				DbCommand com = cnxObject.GetCommand(strLevel);
				// dataAdapter is assigned before the column changes below. If one of them throws,
				// the shared field already points at this load even though the method returns
				// null.
				dataAdapter = cnxObject.GetSPTableEtDataAdapter(com, ref spTable);
				// Set after the load so null weights can be kept in the table.
				spTable.Columns["WEIGHT"].AllowDBNull = true;
				// The CAST expressions load as read-only columns. They are reopened so callers can
				// edit quantities in memory before saving.
				spTable.Columns["ASS_QUANTITY"].ReadOnly = false;
				spTable.Columns["PCE_QUANTITY"].ReadOnly = false;
				spTable.Columns["PCE_QUANTITY_REQUIRED"].ReadOnly = false;

				tblKeyAss = new KeyAss_Table(spTable);



				return tblKeyAss;
			}
			catch (Exception ex)
			{
				// Failures while building the text, running it or adjusting the columns all end
				// here, so callers must test the result for null. currentDrawingId still keeps
				// dwgId in that case.
				Log.WriteLog(ex, "KeyAss_Factory.GetByAssId : ", "", false);
				return null;
			}
			
		}

		/// <summary>
		/// A pceId other than -1 overrides the other filters: assId and dwgId are reset to -1, so
		/// the query filters by piece only. It logs and returns null on failure.
		/// </summary>
		public static KeyAss_Table GetByAssIdWithSumQty(int comId, int dwgId, int assId, int pceId, bool fromArchive = false, ConnectionFlavorBase cnxObject = null)
		{
			KeyAss_Table tblKeyAss;
			// Records the drawing id as passed in, before a pceId can clear the local copy.
			currentDrawingId = dwgId;
			SP_DataTable spTable = null;
			// strNomMEF is written as a quoted literal into ASS_FROM_TYPE and PCE_FROM_TYPE, so
			// every returned row reads 'ASS' in both columns.
			string strNomMEF = "ASS";

			// For example, pceId 7 with assId 3 and dwgId 5 becomes assId -1 and dwgId -1, so the
			// SQL takes the piece filter path. currentDrawingId still holds 5 for
			// SetPartViewCommand.
			if (pceId != -1)
			{
				assId = -1;
				dwgId = -1;
			}

			try
			{

				// Requete tjs avec ASM_CODE / ASM_DESIGNATION
				// Pour distinguer les puces nestées et fabriquées à partir découpage
				// et de section rectangulaire, si deja nestées / ou pas
				String strLevel = "";
				String sCondition = "";
				
				// For each link, the DATA CTE collects columns for the piece and its manufacturing
				// process. When assId is -1, it also collects columns for the assembly reached
				// through the bill of material. The outer SELECT DISTINCT then renames these into
				// the column names KeyAss_Table reads.
				strLevel += "WITH DATA AS " + System.Environment.NewLine;
				strLevel += "( " + System.Environment.NewLine;
				strLevel += "SELECT  " + System.Environment.NewLine;

				//Récupère les 1ers niveaux des pièces
				strLevel += "TMPNEST.Ref TMPNEST_ID ," + System.Environment.NewLine;
				// The link's assembly id and piece id are carried under TMPNEST_REF_ names.
				strLevel += "KEY_ASS_ASM_ID TMPNEST_REF_ASSBYPCE, " + System.Environment.NewLine;
				strLevel += "KEY_ASS_PCE_ID TMPNEST_REF_PCE, " + System.Environment.NewLine;

				//Debut 1er niveau des pièces
				strLevel += "PCE.PCE_CODE DETAIL_CODE, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_DESIGNATION DETAIL_DESIGNATION, " + System.Environment.NewLine; 
				strLevel += "PCE.PCE_VERSION DETAIL_VERSION, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_SYMBOL DETAIL_SYMBOL, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_LENGTH DETAIL_LENGTH, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_WIDTH DETAIL_WIDTH, " + System.Environment.NewLine;	
				// MEF comes from a LEFT join below. DETAIL_NUANCE and every DETAIL2 column read
				// from MEF are therefore null for a piece without a matching process.
				strLevel += "MEF.MEF_MATERIAL DETAIL_NUANCE, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_MATIERE_CODE DETAIL_MATIERE_CODE, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_COLOR_DEG DETAIL_TRAITEMENT, " + System.Environment.NewLine;	
				strLevel += "REV.REV_CODE DETAIL_REVISION, " + System.Environment.NewLine;	
				strLevel += "REV.REV_DOC as 'REV DOC'," + System.Environment.NewLine;	
				strLevel += "DWG.DWG_ID DETAIL_DRAWING, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_USER, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_TYPE DETAIL_TYPE, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_ID DETAIL_ID, " + System.Environment.NewLine;	
				strLevel += "PCE.PCE_STATUS DETAIL_STATUS, " + System.Environment.NewLine;	
				//Encodage - Select pour la tablette
				strLevel += "dbo.GetEncodingStatus (PCE.PCE_ID, NULL) AS DETAIL_ENCODE_STATUS, " + System.Environment.NewLine;	
				//Fin 1er niveau des pièces
				
				//Debut 2nd niveau des pièces par toupie
	  			strLevel += "MEF.MEF_ASM_CODE DETAIL2_CODE, " + System.Environment.NewLine;
	  			strLevel += "MEF.MEF_DESIGNATION DETAIL2_DESIGNATION, " + System.Environment.NewLine;
	  			strLevel += "MEF.MEF_VERSION DETAIL2_VERSION, " + System.Environment.NewLine;
	  			strLevel += "'' DETAIL2_SYMBOL, " + System.Environment.NewLine;
	  			strLevel += "MEF.MEF_LENGTH AS DETAIL2_LENGTH, " + System.Environment.NewLine;
	  			strLevel += "MEF.MEF_WIDTH AS DETAIL2_WIDTH, " + System.Environment.NewLine;
	  			strLevel += "MEF.MEF_MATERIAL DETAIL2_NUANCE, " + System.Environment.NewLine;
	  			strLevel += "'' DETAIL2_MATIERE_CODE, "+ System.Environment.NewLine;
	  			strLevel += "'' DETAIL2_TRAITEMENT, " + System.Environment.NewLine;
	  			strLevel += "REV.REV_CODE AS DETAIL2_REVISION, " + System.Environment.NewLine;
	  			strLevel += "REV.REV_DOC as 'REV DOC', "+ System.Environment.NewLine;
	  			strLevel += "DWG.DWG_ID DETAIL_DRAWING, " + System.Environment.NewLine;
	  			strLevel += "PCE.PCE_USER, " + System.Environment.NewLine;
	  			// The second-level type is the BillMaterial.BPR_BASE text, quoted as a string
	  			// literal.
	  			strLevel += "'" + BillMaterial.BPR_BASE + "' DETAIL2_TYPE, " + System.Environment.NewLine;
	  			// DETAIL2_ID is the piece id, the same value as DETAIL_ID.
	  			strLevel += "PCE.PCE_ID DETAIL2_ID, " + System.Environment.NewLine;
	  			strLevel += "PCE.PCE_STATUS DETAIL2_STATUS, " + System.Environment.NewLine;
				//Encodage - Select pour la tablette
	  			strLevel += "dbo.GetEncodingStatus (PCE.PCE_ID, NULL) AS DETAIL2_ENCODE_STATUS, " + System.Environment.NewLine;
				//Fin 2nd niveau des pièces par toupie
				
				//Debut des assemblages
	  			if (assId == -1)
	  			{
		  			// This column block and the assembly joins further down are both guarded by
		  			// assId == -1 and must stay paired. These columns use the BMX, ASS, REV, FAS
		  			// and DWG aliases that only those joins declare. When assId is given, no
		  			// assembly columns are produced at all.
		  			strLevel += "NULL TODEL_PIECE, " + System.Environment.NewLine;
		  			strLevel += "BMX.BMX_LEVEL BMX_LEVEL, " + System.Environment.NewLine;
		  			strLevel += "ASS.ASS_CODE ASM_CODE, " + System.Environment.NewLine;
		  			strLevel += "ASS.ASS_DESIGNATION ASM_DESIGNATION, " + System.Environment.NewLine;
		  			strLevel += "ASS.ASS_VERSION ASM_VERSION, " + System.Environment.NewLine;
		  			strLevel += "'' ASM_SYMBOL, " + System.Environment.NewLine;
					// For assembly rows, length and width are the text '0', not numbers.
					strLevel += "'0' ASM_LENGTH, " + System.Environment.NewLine;
					strLevel += "'0' ASM_WIDTH, " + System.Environment.NewLine;
		  			strLevel += "'' ASM_NUANCE, " + System.Environment.NewLine;
		  			strLevel += "'' ASM_MATIERE_CODE, " + System.Environment.NewLine;
		  			strLevel += "'' ASM_TRAITEMENT, " + System.Environment.NewLine;
		  			strLevel += "REV.REV_CODE AS ASM_REVISION, " + System.Environment.NewLine;
		  			strLevel += "REV.REV_DOC as 'REV DOC', " + System.Environment.NewLine;
					strLevel += "DWG.DWG_ID ASM_DRAWING, " + System.Environment.NewLine;
		  			strLevel += "ASS.ASS_UPDATE_BY ASM_USER, " + System.Environment.NewLine;
		  			// ASM_TYPE is the constant text '1', the same value passed to
		  			// GetEncodingStatus for assemblies just below.
		  			strLevel += "'1' ASM_TYPE, " + System.Environment.NewLine;
		  			strLevel += "ASS.ASS_ID ASM_ID, " + System.Environment.NewLine;
		  			strLevel += "ASS.ASS_STATUS ASM_STATUS, " + System.Environment.NewLine;
					//Encodage - Select pour la tablette
		  			strLevel += "dbo.GetEncodingStatus (ASS.ASS_ID, '1') AS ASM_ENCODE_STATUS, " + System.Environment.NewLine;
				}
				//Fin des assemblages

				strLevel += "FROM PLM.U_KEY_ASS INNER JOIN PLM.U_PIECE PCE ON KEY_ASS_PCE_ID = PCE_ID " + System.Environment.NewLine; 
				//Debut 1er niveau des pièces
				strLevel += "INNER JOIN PLM.U_BILLMATX ON (PCE_ID = BMX_PARENT_ID AND BMX_TYPE_PARENT = 22) " + System.Environment.NewLine;  
				// The INNER join just above keeps only pieces that are the parent of a bill row
				// with BMX_TYPE_PARENT 22. MEF is then reached from that row's child when
				// BMX_TYPE_CHILD is 4. Because this is a LEFT join, a piece with no such process
				// keeps its row, with null MEF columns.
				strLevel += "LEFT OUTER JOIN PLM.U_MANUFACTORING_PROCESS MEF ON (MEF.MEF_ID = BMX_PIECE_CHILD AND BMX_TYPE_CHILD = 4) " + System.Environment.NewLine;  
				//Traitement premier niveau
				strLevel += "LEFT OUTER JOIN (SELECT 'NOM1' NOM1_NAME, SUM(ISNULL(MEF_QTE_NESTING, 1)) NOM1_NOMBRE " + System.Environment.NewLine;  
				strLevel += "FROM PLM.U_BILLMATX INNER JOIN PLM.U_MANUFACTORING_PROCESS MEF ON (MEF.MEF_ID = BMX_PIECE_CHILD AND BMX_TYPE_CHILD = 4) " + System.Environment.NewLine;  
				// The first level keeps the process with the lowest MEF_NOMBRE per piece and
				// generator. The second level below keeps the highest.
				strLevel += "WHERE MEF_NOMBRE = (SELECT MIN(MEF_NOMBRE) FROM PLM.U_MANUFACTORING_PROCESS MsEF " + System.Environment.NewLine;  
				// MsEF is a correlated copy of the process table. The subquery finds the lowest
				// MEF_NOMBRE among processes that share the same piece and MEF_ID_GEN, and every
				// process tied at that minimum is summed.
				strLevel += "WHERE MsEF.MEF_PCE_ID = MEF.MEF_PCE_ID AND MsEF.MEF_ID_GEN = MEF.MEF_ID_GEN) AND MEF_PIECE IN (0, 10, 11, 13, 14, 15, 17)) Nom1_Req ON NOM1_NAME = 'NOM1' " + System.Environment.NewLine;  
				//Traitement second niveau
				strLevel += "LEFT OUTER JOIN " + System.Environment.NewLine;
				strLevel += "(SELECT 'NOM2' NOM2_NAME, SUM(ISNULL(MEF_QTE_NESTING, 1)) NOM2_NOMBRE " + System.Environment.NewLine;
				strLevel += "FROM PLM.U_BILLMATX INNER JOIN PLM.U_MANUFACTORING_PROCESS MEF ON (MEF.MEF_ID = BMX_PIECE_CHILD AND BMX_TYPE_CHILD = 4) " + System.Environment.NewLine;
				// This has the same shape as NOM1 but uses MAX. A group with a single process,
				// whose code is in the list, is therefore counted by both NOM1 and NOM2.
				strLevel += "WHERE MEF_NOMBRE = (SELECT MAX(MEF_NOMBRE) FROM PLM.U_MANUFACTORING_PROCESS MsEF " + System.Environment.NewLine;
				strLevel += "WHERE MsEF.MEF_PCE_ID = MEF.MEF_PCE_ID AND MsEF.MEF_ID_GEN = MEF.MEF_ID_GEN) AND MEF.MEF_PIECE IN (0, 10, 11, 13, 14, 15, 17)) Nom2_Req ON NOM2_NAME = 'NOM2' " + System.Environment.NewLine;
				//Traitement autres niveaux
				strLevel += "LEFT OUTER JOIN (SELECT 'NOM3' NOM3_NAME, SUM(ISNULL(MEF_QTE_NESTING, 1)) NOM3_NOMBRE " + System.Environment.NewLine;
				strLevel += "FROM PLM.U_BILLMATX INNER JOIN PLM.U_MANUFACTORING_PROCESS MEF ON (MEF.MEF_ID = BMX_PIECE_CHILD AND BMX_TYPE_CHILD = 4) " + System.Environment.NewLine;
				strLevel += "WHERE MEF_NOMBRE = (SELECT MIN(MEF_NOMBRE) FROM PLM.U_MANUFACTORING_PROCESS MsEF " + System.Environment.NewLine;
				// NOM3 uses MIN like NOM1 but excludes NOM1's codes plus 5. NOM1 and NOM3 never
				// count the same process, and code 5 is counted by none of the three.
				strLevel += "WHERE MsEF.MEF_PCE_ID = MEF.MEF_PCE_ID AND MsEF.MEF_ID_GEN = MEF.MEF_ID_GEN) AND MEF_PIECE NOT IN (0, 10, 5, 11, 13, 14, 15, 17)) Nom3_Req ON NOM3_NAME = 'NOM3' " + System.Environment.NewLine;
	  			strLevel += "LEFT OUTER JOIN ( SELECT 'TG1' TGEN1_NAME, SUM(ISNULL(MEF_QTE_NESTING, 1)) TGEN1_NOMBRE " + System.Environment.NewLine;
				strLevel += "FROM PLM.U_BILLMATX INNER JOIN PLM.U_MANUFACTORING_PROCESS MEF ON (MEF.MEF_ID = BMX_PIECE_CHILD AND BMX_TYPE_CHILD = 4) " + System.Environment.NewLine;
				// TG1 sums only the processes that meet the state, category and id conditions and
				// whose MEF_FIND is not 1. Like the others, it does not depend on the current
				// piece.
				strLevel += "WHERE MEF_STATE = 1 AND MEF_CATEGORY = 1 AND MEF_ID = -11 AND MEF.MEF_FIND <> 1) TGen1_Req ON TGEN1_NAME = 'TG1' " + System.Environment.NewLine;
				//Fin 1er niveau des pièces
				//Debut 2nd niveau des pièces par toupie
	  			strLevel += "LEFT OUTER JOIN PLM.U_DRAWING DWG ON  PLM.U_MANUFACTORING_PROCESS.MEF_DRAWING = PLM.U_DRAWING.DWG_ID " + System.Environment.NewLine;
	  			strLevel += "LEFT OUTER JOIN PLM.U_REVISION REV ON  PLM.U_MANUFACTORING_PROCESS.MEF_REVISION = PLM.U_REVISION.REV_ID " + System.Environment.NewLine;
				//Fin 2nd niveau des pièces par toupie
				
				//Debut des assemblages
	  			if (assId == -1)
	  			{
		  			// Each link is matched to bill rows whose child is the link's piece, with
		  			// BMX_TYPE_CHILD 1. The EXISTS test keeps only links whose own assembly has an
		  			// ASS_FROM_TYPE other than 2.
		  			strLevel += "INNER JOIN PLM.U_BILLMATX BMX ON " + System.Environment.NewLine;
		  			strLevel += "(BMX_PIECE_CHILD = KEY_ASS_PCE_ID AND BMX_TYPE_CHILD = 1) " + System.Environment.NewLine;
		  			strLevel += "AND EXISTS(select 1 from PLM.U_ASSEMBLY ASMDETAILFILTER where KEY_ASS_ASM_ID = ASMDETAILFILTER.ASS_ID and ASMDETAILFILTER.ASS_FROM_TYPE <> 2) " + System.Environment.NewLine;
		  			// ASS is the parent of that bill row, which is not necessarily the link's own
		  			// assembly. A piece used under several parents produces one row per parent.
		  			strLevel += "INNER JOIN PLM.U_ASSEMBLY ASS ON ASS_ID = BMX_PARENT_ID " + System.Environment.NewLine;
		  			// The INNER joins on revision, drawing association and drawing drop any parent
		  			// assembly that is missing one of them.
		  			strLevel += "INNER JOIN PLM.U_REVISION REV ON ASS.ASS_REVISIONING = REV.REV_ID " + System.Environment.NewLine;
					// comId is written into the text as a number. Only drawings linked for that
					// company are matched.
					strLevel += "INNER JOIN PLM.U_DWG_FILE_ASSOCIATE FAS ON FAS.FAS_RETURN_ASSEMBLY = ASS.ASS_ID AND FAS.FAS_RETURN_COMPANY = " + comId.ToString() + System.Environment.NewLine;
					// The text after '--' is an SQL comment that ends at the newline, so this
					// drawing join has only the id condition.
					strLevel += "INNER JOIN PLM.U_DRAWING DWG ON FAS.FAS_DRAWING = DWG.DWG_ID --AND CHARINDEX(REPLACE(DWG.DWG_CODE,'*',''), ASS.ASS_CODE + '_' + ASS.ASS_REVISIONING) = 1 " + System.Environment.NewLine;
				}
				//Fin des assemblages

	  			strLevel += "WHERE " + System.Environment.NewLine;
	  			// With no filter at all, the rows are limited to processes of comId and of the
	  			// companies listed as its intercompany children.
	  			if (assId == -1 && dwgId == -1 && pceId == -1)
	  			{
		  			// MEF_IDCOM belongs to the LEFT-joined process. A piece without a process has
		  			// NULL there, fails the IN test and is dropped. For comId 4, the set is 4, if
		  			// that company exists, plus every CHILD_COM_ID whose MASTER_COM_ID is 4.
		  			strLevel += "MEF_IDCOM IN " + System.Environment.NewLine;
					strLevel += "(select " + System.Environment.NewLine;
					strLevel += "CHILD_COM_ID from " + System.Environment.NewLine;
					strLevel += "PLM.U_COMPANY_INTERCOMPACT " + System.Environment.NewLine;
					strLevel += "where " + System.Environment.NewLine;
					strLevel += "MASTER_COM_ID = " + comId.ToString();
					strLevel += "UNION " + System.Environment.NewLine;
					strLevel += "select COM_ID from " + System.Environment.NewLine;
					strLevel += "PLM.U_COMPANY WHERE COM_ID = " + comId.ToString();
					strLevel += ") ";
	  			}
	  			else
	  			{
		  			// Filters are joined with AND in drawing, assembly, piece order. The first one
		  			// present gets no AND.
		  			if (dwgId != -1)
		  			{
		  				// The drawing filter tests MEF_DRAWING on the process, not the drawing
		  				// joined for assemblies. For example, dwgId 5 and assId 3 give
		  				// 'MEF_DRAWING = 5' followed by ' AND ASS_ID = 3'.
		  				strLevel += "MEF_DRAWING = " + dwgId.ToString() + System.Environment.NewLine;
		  			}
		  			if (assId != -1)
		  			{
		  				if (dwgId != -1)
		  					strLevel += " AND ASS_ID = " + assId.ToString();
		  				else
		  					strLevel += "ASS_ID = " + assId.ToString();
		  			}
		  			// After a pceId override, only this branch runs, so pceId 7 gives 'PCE_ID = 7'
		  			// with no AND.
		  			if (pceId != -1)
		  			{
		  				if (dwgId != -1 || assId != -1)
		  					strLevel += " AND PCE_ID = " + pceId.ToString();
		  				else
		  					strLevel += "PCE_ID = " + pceId.ToString();
		  			}
	  			}
	  			// This closes the DATA CTE. The SELECT that follows is the statement that returns
	  			// rows.
	  			strLevel += ")" + System.Environment.NewLine;      
	  			// DISTINCT collapses rows that the joins duplicate, but only when every selected
	  			// column matches.
	  			strLevel += "SELECT DISTINCT" + System.Environment.NewLine;
				//KeyAss
				strLevel += "KEY_ASS_ID KEY_ASS_ID, " + System.Environment.NewLine; 
				// This line starts with '--', so the DbField expression is still built but sits
				// inside an SQL comment. WEIGHT comes from PCE_MASSE on the next line instead.
				strLevel += "--" + NormeLin.Base.Tools.PartWeight.DbField("ASS", true) + " AS WEIGHT," + System.Environment.NewLine;
				strLevel += "PCE.PCE_MASSE AS WEIGHT," + System.Environment.NewLine; 
	  			strLevel += "TMPNEST_ID, " + System.Environment.NewLine;
	  			strLevel += "TMPNEST_REF_ASSBYPCE, " + System.Environment.NewLine;
	  			strLevel += "TMPNEST_REF_PCE, " + System.Environment.NewLine;
	  			strLevel += "KEY_ASS_PCE_ID, " + System.Environment.NewLine;
	  			strLevel += "KEY_ASS_PARENT_ID, " + System.Environment.NewLine;
	  			strLevel += "KEY_ASS_LEVEL, " + System.Environment.NewLine;
				// These '--' lines have no effect in the SQL. Each one ends with a newline so that
				// it does not comment out the column after it.
				strLevel += "--ASM_DETAIL_CODE2, " + System.Environment.NewLine;
				strLevel += "--assem_a2.ass_designation ASM_DETAIL_DESIGNATION2, " + System.Environment.NewLine;
				strLevel += "--ASM_DETAIL_ID2, " + System.Environment.NewLine;
				strLevel += "--ASM_DETAIL_CODE2, " + System.Environment.NewLine;
				strLevel += "--assem_a1.ass_designation ASM_DESIGNATION," + System.Environment.NewLine;
				strLevel += "--ASM_CODE, " + System.Environment.NewLine;
				//Debut 1er niveau des pièces
				strLevel += "DETAIL_CODE ASS_CODE, " + System.Environment.NewLine; 
	  			strLevel += "DETAIL_DESIGNATION ASS_DESIGNATION, " + System.Environment.NewLine; 
	  			strLevel += "DETAIL_VERSION ASS_VERSION, " + System.Environment.NewLine; 
	  			strLevel += "DETAIL_TYPE ASS_TYPE, " + System.Environment.NewLine; 
	  			strLevel += "DETAIL_ID ASS_ID, " + System.Environment.NewLine; 
	  			strLevel += "DETAIL_STATUS ASS_STATUS, " + System.Environment.NewLine; 
	  			strLevel += "DETAIL_ENCODE_STATUS ASS_ENCODE_STATUS, " + System.Environment.NewLine; 
				//Fin 1er niveau des pièces
				
				//AssemblyCommon
				strLevel += "'" + strNomMEF + "' ASS_FROM_TYPE, " + System.Environment.NewLine; 
	  			// The outer select returns constant defaults for most assembly and piece fields.
	  			// These rows carry identity and level data; the other fields are placeholders.
	  			strLevel += "1 ASS_QUANTITY, " + System.Environment.NewLine; 
				strLevel += "ASM_MATIERE_CODE ASS_CODE_NOMENCLATURE, " + System.Environment.NewLine;
				strLevel += "ASM_UTILITY ASS_ENTREPOT, " + System.Environment.NewLine;
				strLevel += "ASM_UTILITY ASS_EMPLACEMENT, " + System.Environment.NewLine;
				strLevel += "ASM_UTILITY ASS_YEAR, " + System.Environment.NewLine;
				strLevel += "ASM_UTILITY ASS_SORT, " + System.Environment.NewLine;
				strLevel += "ASM_UTILITY ASS_UTILITY, " + System.Environment.NewLine;
	  			strLevel += "'' ASS_IMAGE_2D, " + System.Environment.NewLine; 

				//PieceCommon
				strLevel += "DETAIL_USER ASS_UPDATE_BY, " + System.Environment.NewLine; 
				strLevel += "'' PCE_CODE, " + System.Environment.NewLine;
				strLevel += "'' PCE_NUM, " + System.Environment.NewLine;
				strLevel += "'' PCE_VERSION, " + System.Environment.NewLine;
				strLevel += "'' PCE_TYPE, " + System.Environment.NewLine;
				strLevel += "'' PCE_STATUS, " + System.Environment.NewLine;
				strLevel += "'" + strNomMEF + "' PCE_FROM_TYPE, " + System.Environment.NewLine; 
				strLevel += "'' PCE_VALUATION, " + System.Environment.NewLine;
				strLevel += "'' PCE_MATIERE_CODE, " + System.Environment.NewLine;
				strLevel += "'' PCE_UNIT, " + System.Environment.NewLine;
				strLevel += "'' PCE_DESIGNATION, " + System.Environment.NewLine;
				strLevel += "NULL PCE_DELAY_SANITATION, " + System.Environment.NewLine;
				strLevel += "'' PCE_QUANTITY, " + System.Environment.NewLine;
				strLevel += "'' PCE_IMAGE_2D, " + System.Environment.NewLine;
				strLevel += "'' PCE_IMAGE_3D, " + System.Environment.NewLine;
				strLevel += "'' PCE_COLOR_3D, " + System.Environment.NewLine;
				strLevel += "'' PCE_SYMBOL, " + System.Environment.NewLine;
				strLevel += "NULL PCE_DIAMETER, " + System.Environment.NewLine;
				strLevel += "NULL PCE_HEIGHT, " + System.Environment.NewLine;
				strLevel += "NULL PCE_WIDTH, " + System.Environment.NewLine;
				strLevel += "NULL PCE_LENGTH, " + System.Environment.NewLine;
				strLevel += "NULL PCE_MASSE, " + System.Environment.NewLine;
				strLevel += "'' PCE_FINISH, " + System.Environment.NewLine;
				strLevel += "'' PCE_COLOR_DEG, " + System.Environment.NewLine;
				strLevel += "'' PCE_DEBIT, " + System.Environment.NewLine;
				strLevel += "NULL PCE_DEBIT_WIDTH, " + System.Environment.NewLine;
				strLevel += "NULL PCE_DEBIT_LENGTH, " + System.Environment.NewLine;
				strLevel += "NULL PCE_UPDATE, " + System.Environment.NewLine;
				strLevel += "DETAIL_USER PCE_UPDATE_BY, " + System.Environment.NewLine;
				strLevel += "'' PCE_GROUPE, " + System.Environment.NewLine;
	  			strLevel += "PCE_USER, " + System.Environment.NewLine;
				// ASS_QUANTITY and PCE_QUANTITY_REQUIRED are the constant 1 in every row. This
				// matches what GetByAssId returns when withAssQty is false.
				strLevel += "1 PCE_QUANTITY_REQUIRED, " + System.Environment.NewLine;
				strLevel += "'' PCE_QUOTATION, " + System.Environment.NewLine;
				strLevel += "'' PCE_YEAR, " + System.Environment.NewLine;
				strLevel += "'' PCE_MEMO, " + System.Environment.NewLine;
				strLevel += "0 PCE_NESTING, " + System.Environment.NewLine;
				strLevel += "'' PCE_MP_PURCHASE, " + System.Environment.NewLine;
	  			strLevel += "NULL PCE_TRAITABLE, " + System.Environment.NewLine; 
	  			strLevel += "'' PCE_NOMENCLATURE, " + System.Environment.NewLine; 
	  			strLevel += "--FAB.PRO_ID, " + System.Environment.NewLine;
	  			strLevel += "--FAB_DRAWING, " + System.Environment.NewLine;
				// PRO_DRAWING and REV_CODE carry the detail's drawing and revision through from
				// the CTE.
				strLevel += "DETAIL_DRAWING PRO_DRAWING, " + System.Environment.NewLine; 
	  			strLevel += "--PIECES_FINAL.PCE_ID NID, " + System.Environment.NewLine;
	  			strLevel += "DETAIL_REVISION REV_CODE, " + System.Environment.NewLine; 
				strLevel += "'' REV_DOC, " + System.Environment.NewLine; 
	  			// Here ASS_REVISIONING holds the server time of the query, not a revision
	  			// reference.
	  			strLevel += "GETDATE() ASS_REVISIONING, " + System.Environment.NewLine; 
				strLevel += "0 PCE_ARCHIVE, " + System.Environment.NewLine; 
				// @USER_NAME is bound below from CurrentUser.Name.
				strLevel += "@USER_NAME PCE_ARCHIVE_BY, " + System.Environment.NewLine; 
				strLevel += "0 COUNT_ASSEMBLY, " + System.Environment.NewLine; 
				// These flags and the percentage are text constants, not bit or numeric values.
				strLevel += "'False' PCE_IN_PROJECT, " + System.Environment.NewLine; 
				strLevel += "'False' ASS_IN_PROJECT, " + System.Environment.NewLine; 
				strLevel += "'100' ASS_PERCENTAGE, " + System.Environment.NewLine; 
				// PCE_QTY_JOURNEY is the text '0' here, and its alias is written as a quoted
				// string.
				strLevel += "'0' 'PCE_QTY_JOURNEY' " + System.Environment.NewLine; 
				  			
				// The ASM_ columns exist in the CTE only when assId is -1, so this list is added
				// under the same condition.
				if (assId == -1)
				{
					strLevel += ",BMX_LEVEL, ASM_CODE, ASM_DESIGNATION, ASM_NUANCE, ASM_MATIERE_CODE,  " + System.Environment.NewLine; 
	  				strLevel += "ASM_TRAITEMENT, ASM_USER, ASM_VERSION," + System.Environment.NewLine; 
	  				strLevel += "ASM_TYPE,  ASM_ID, ASM_STATUS, ASM_ENCODE_STATUS,ASM_SYMBOL,ASM_LENGTH,ASM_WIDTH," + System.Environment.NewLine; 
	  				strLevel += "ASM_REVISION, ASM_DRAWING " + System.Environment.NewLine; 
				}
				
				// The LEFT join keeps CTE rows, but the INNER join on U_PIECE that follows drops
				// any row whose link has no piece.
				strLevel += "FROM Data LEFT OUTER JOIN PLM.U_KEY_ASS ON Data.KEY_ASS_ID = U_KEY_ASS.KEY_ASS_ID" + System.Environment.NewLine;
	  			strLevel += "INNER JOIN PLM.U_PIECE PCE ON KEY_ASS_PCE_ID = PCE_ID" + System.Environment.NewLine;

				if ( assId != -1)
					sCondition = " and KEY_ASS_ASM_ID = " + assId;
				if (pceId != -1)
					sCondition = " and KEY_ASS_PCE_ID = " + pceId;
				if (dwgId != -1 && assId == -1 && pceId == -1)
					sCondition = " and KEY_ASS_ASM_ID IN(SELECT DISTINCT PLM.U_BILLMATX.BMX_PARENT_ID FROM PLM.U_BILLMATX WHERE PLM.U_BILLMATX.BMX_PIECE_CHILD= U_KEY_ASS.KEY_ASS_PCE_ID AND PLM.U_BILLMATX.BMX_TYPE_CHILD = 1)";

	  			strLevel += " ORDER BY assem_a1.ASS_CODE" + System.Environment.NewLine;
	  			strLevel += " ,KEY_ASS_ASM_ID,KEY_ASS_LEVEL,ASS_CODE, ASS_NUM  " + System.Environment.NewLine;

				// munJoy is the caller's connection when one is given. Otherwise it is the main or
				// archive connection chosen by fromArchive.
				ConnectionFlavorBase munJoy;
				if(cnxObject == null)
               		munJoy = ConnexionManager.Plm( fromArchive );
				else 
					munJoy = cnxObject;

				// @USER_NAME is the only bound parameter. comId, dwgId, assId and pceId were all
				// written into the text as numbers.
				DbCommand com = munJoy.GetCommand(strLevel);
				munJoy.AddParameter(com, "USER_NAME", DbType.String, CurrentUser.Name);
				dataAdapter = munJoy.GetSPTableEtDataAdapter(com, ref spTable);
				// Same column reopening as in GetByAssId. Those three quantity columns and WEIGHT
				// must exist in this query's output.
				spTable.Columns["WEIGHT"].AllowDBNull = true;
				spTable.Columns["ASS_QUANTITY"].ReadOnly = false;
				spTable.Columns["PCE_QUANTITY"].ReadOnly = false;
				spTable.Columns["PCE_QUANTITY_REQUIRED"].ReadOnly = false;

				tblKeyAss = new KeyAss_Table(spTable);
			}
			catch (Exception ex)
			{
				// Any failure is logged with this method's name and null is returned.
				// currentDrawingId still holds the dwgId that was passed in.
				Log.WriteLog(ex, "KeyAss_Factory.GetByAssIdWithSumQty : ", "", false);
				return null;
			}

			// This line is reached only after the try block completed, so tblKeyAss is assigned.
			return tblKeyAss;
		}

		/// <summary>
		/// The first branch returns real links for the company, excluding archived rows and the
		/// listed parent ids. The UNION ALL branch adds rows from the range view with KEY_ASS_ID
		/// and KEY_ASS_ASM_ID set to -1. Both branches must keep the same column count and order.
		/// </summary>
		public static KeyAss_Table GetByComId(int comId)
		{
			DbCommand com;
			SP_DataTable spTable = null;

			string strLevel;

			strLevel = "";
			// UNION ALL matches columns by position, not by name. A column added to one SELECT
			// list must be added at the same place in the other, and in both lists of GetByComIds.
			strLevel = strLevel + "SELECT " + System.Environment.NewLine;
			strLevel = strLevel + "		KEY_ASS_ID " + System.Environment.NewLine;
			// WEIGHT is read from the view as stored. No PartWeight expression is built here.
			strLevel = strLevel + "		, WEIGHT " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_ASM_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_PCE_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_PARENT_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_LEVEL " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_NUM " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_VERSION " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_STATUS " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_DESIGNATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_FROM_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_QUANTITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_IMAGE_2D " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_CODE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_ENTREPOT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_EMPLACEMENT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_YEAR " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_SORT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_UPDATE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_UPDATE_BY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NUM " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_VERSION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_STATUS " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_FROM_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_VALUATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MATIERE_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UNIT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DESIGNATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DELAY_SANITATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUANTITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_IMAGE_2D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_IMAGE_3D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_COLOR_3D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_SYMBOL " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DIAMETER " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_HEIGHT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_WIDTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_LENGTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MASSE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_FINISH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_COLOR_DEG " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT_WIDTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT_LENGTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UPDATE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UPDATE_BY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_GROUPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UTILITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUANTITY_REQUIRED " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUOTATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_YEAR " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MEMO " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NESTING " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MP_PURCHASE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TRAITABLE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NOMENCLATURE " + System.Environment.NewLine;
			// ETAT_SIRET and ETB_SIRET are renamed to the EN_ and EB_ names that the other loaders
			// also return.
			strLevel = strLevel + "		, ETAT_SIRET EN_SIRET " + System.Environment.NewLine;
			strLevel = strLevel + "		, ETB_SIRET EB_SIRET " + System.Environment.NewLine;
			// PCE_TYPE_CONTRACT ends the list with no trailing comma, because the FROM follows.
			strLevel = strLevel + "		, PCE_TYPE_CONTRACT" + System.Environment.NewLine;
			// Rows with PCE status 0 and an assembly status set are excluded, as are the parent
			// ids -8, -9, -10, -15 and -16.
			strLevel = strLevel + "FROM PLM.VWS_KEY_ASS_PIECE_ASS " + System.Environment.NewLine;
			strLevel = strLevel + "WHERE KEY_ASS_IDCOM = @IDCOM AND NPT_ARCHIVE = 0 AND NOT(MEF_STATUS_PCE = 0 AND MEF_STATUS_ASS IS NOT NULL) AND NOT(NPT_PARENT_ID IN (-8, -9, -10, -15, -16)) " + System.Environment.NewLine;
			// UNION ALL keeps duplicates, so a row present in both views is returned twice. @IDCOM
			// appears in both branches and is bound once below.
			strLevel = strLevel + "UNION ALL" + System.Environment.NewLine;
			strLevel = strLevel + "SELECT " + System.Environment.NewLine;
			// Rows from this view carry -1 for both KEY_ASS_ID and KEY_ASS_ASM_ID, so callers can
			// tell them apart from real links.
			strLevel = strLevel + "		-1 AS KEY_ASS_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, WEIGHT " + System.Environment.NewLine;
			strLevel = strLevel + "		, -1 AS KEY_ASS_ASM_ID " + System.Environment.NewLine;
			// The piece id and NPT_PARENT_ID are mapped into the link's piece and parent columns,
			// keeping the column positions of the first branch.
			strLevel = strLevel + "		, PCE_ID AS KEY_ASS_PCE_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, NPT_PARENT_ID AS KEY_ASS_PARENT_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_LEVEL " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_NUM " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_VERSION " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_STATUS " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_DESIGNATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_FROM_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_QUANTITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_IMAGE_2D " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_CODE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_ENTREPOT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_EMPLACEMENT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_YEAR " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_SORT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_UPDATE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_UPDATE_BY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NUM " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_VERSION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_STATUS " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_FROM_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_VALUATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MATIERE_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UNIT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DESIGNATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DELAY_SANITATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUANTITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_IMAGE_2D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_IMAGE_3D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_COLOR_3D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_SYMBOL " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DIAMETER " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_HEIGHT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_WIDTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_LENGTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MASSE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_FINISH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_COLOR_DEG " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT_WIDTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT_LENGTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UPDATE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UPDATE_BY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_GROUPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UTILITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUANTITY_REQUIRED " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUOTATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_YEAR " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MEMO " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NESTING " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MP_PURCHASE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TRAITABLE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ETAT_SIRET EN_SIRET " + System.Environment.NewLine;
			strLevel = strLevel + "		, ETB_SIRET EB_SIRET " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TYPE_CONTRACT" + System.Environment.NewLine;
			strLevel = strLevel + "FROM PLM.VWS_KEY_ASS_RNG_OVER_BY_PARENT_PIECE_ASS WHERE KEY_ASS_IDCOM = @IDCOM";		  			

			// The text contains a single @IDCOM name, which is bound here to comId as Int32.
			com = ConnexionManager.PlmMain.GetCommand(strLevel);
			ConnexionManager.PlmMain.AddParameter(com, "IDCOM", DbType.Int32, comId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);

            return new KeyAss_Table(spTable);
		}

		/// <summary>
		/// Multi-company form of GetByComId. The two select lists must stay in step with that
		/// method.
		/// </summary>
		public static KeyAss_Table GetByComIds(HashSet<int> bradavanComIds)
		{
			DbCommand com;
			SP_DataTable spTable = null;

			string strLevel;

			strLevel = "";
			// Both SELECT lists are position-for-position copies of those in GetByComId. Only the
			// company filter differs.
			strLevel = strLevel + "SELECT " + System.Environment.NewLine;
			strLevel = strLevel + "		KEY_ASS_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, WEIGHT " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_ASM_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_PCE_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_PARENT_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_LEVEL " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_NUM " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_VERSION " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_STATUS " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_DESIGNATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_FROM_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_QUANTITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_IMAGE_2D " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_CODE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_ENTREPOT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_EMPLACEMENT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_YEAR " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_SORT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_UPDATE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_UPDATE_BY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NUM " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_VERSION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_STATUS " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_FROM_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_VALUATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MATIERE_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UNIT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DESIGNATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DELAY_SANITATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUANTITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_IMAGE_2D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_IMAGE_3D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_COLOR_3D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_SYMBOL " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DIAMETER " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_HEIGHT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_WIDTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_LENGTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MASSE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_FINISH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_COLOR_DEG " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT_WIDTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT_LENGTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UPDATE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UPDATE_BY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_GROUPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UTILITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUANTITY_REQUIRED " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUOTATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_YEAR " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MEMO " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NESTING " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MP_PURCHASE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TRAITABLE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ETAT_SIRET EN_SIRET " + System.Environment.NewLine;
			strLevel = strLevel + "		, ETB_SIRET EB_SIRET " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TYPE_CONTRACT" + System.Environment.NewLine;
			strLevel = strLevel + "FROM PLM.VWS_KEY_ASS_PIECE_ASS " + System.Environment.NewLine;
			// The company test is 'IN @IDCOMS' in both branches, so every id in the set is matched
			// in each view.
			strLevel = strLevel + "WHERE KEY_ASS_IDCOM IN @IDCOMS AND NPT_ARCHIVE = 0 AND NOT(MEF_STATUS_PCE = 0 AND MEF_STATUS_ASS IS NOT NULL) AND NOT(NPT_PARENT_ID IN (-8, -9, -10, -15, -16)) " + System.Environment.NewLine;
			strLevel = strLevel + "UNION ALL" + System.Environment.NewLine;
			strLevel = strLevel + "SELECT " + System.Environment.NewLine;
			strLevel = strLevel + "		-1 AS KEY_ASS_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, WEIGHT " + System.Environment.NewLine;
			strLevel = strLevel + "		, -1 AS KEY_ASS_ASM_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_ID AS KEY_ASS_PCE_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, NPT_PARENT_ID AS KEY_ASS_PARENT_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, KEY_ASS_LEVEL " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_NUM " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_VERSION " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_STATUS " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_DESIGNATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_FROM_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_QUANTITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_IMAGE_2D " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_ID " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_CODE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_ENTREPOT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_EMPLACEMENT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_YEAR " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_SORT " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_UPDATE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ASS_UPDATE_BY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NUM " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_VERSION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_STATUS " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_FROM_TYPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_VALUATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MATIERE_CODE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UNIT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DESIGNATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DELAY_SANITATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUANTITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_IMAGE_2D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_IMAGE_3D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_COLOR_3D " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_SYMBOL " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DIAMETER " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_HEIGHT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_WIDTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_LENGTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MASSE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_FINISH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_COLOR_DEG " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT_WIDTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_DEBIT_LENGTH " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UPDATE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UPDATE_BY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_GROUPE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_UTILITY " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUANTITY_REQUIRED " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_QUOTATION " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_YEAR " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MEMO " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NESTING " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_MP_PURCHASE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TRAITABLE " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel = strLevel + "		, ETAT_SIRET EN_SIRET " + System.Environment.NewLine;
			strLevel = strLevel + "		, ETB_SIRET EB_SIRET " + System.Environment.NewLine;
			strLevel = strLevel + "		, PCE_TYPE_CONTRACT" + System.Environment.NewLine;
			strLevel = strLevel + "FROM PLM.VWS_KEY_ASS_RNG_OVER_BY_PARENT_PIECE_ASS WHERE KEY_ASS_IDCOM IN @IDCOMS";		  			

			com = ConnexionManager.PlmMain.GetCommand(strLevel);
			
			// @IDCOMS is expanded by the list-parameter helper. Its handling of an empty set is
			// defined there.
			ConnexionManager.PlmMain.AddIntListParameter(com, "IDCOMS", bradavanComIds);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);

            return new KeyAss_Table(spTable);
        }

		/// <summary>
		/// Loads bar-nesting rows for one nesting. Only manufacturing entries with kwm_status 1 are
		/// included. Any failure returns null without logging.
		/// </summary>
		public static KeyAss_Table GetKeyAssBarreNesting(int nesId)
		{
			DbCommand com;
			KeyAss_Table tblKeyAss;
			try
			{
				SP_DataTable spTable = null;

				string strLevel = "";

				// ass is the link's own assembly and assEB is the beam's parent assembly, so each
				// row describes both. DISTINCT removes rows that are identical in every selected
				// column.
				strLevel += "SELECT DISTINCT ass.ass_code ASM_CODE, ass.ass_designation ASM_DESIGNATION, ass.ASS_ID ASM_ID, ass.ASS_QUANTITY ASM_QUANTITY," + System.Environment.NewLine;
				strLevel += "ass.ASS_STATUS ASM_STATUS, ass.ASS_CODE_NOMENCLATURE ASM_CODE_NOMENCLATURE, ass.ASS_ENTREPOT ASM_ENTREPOT, ass.ASS_EMPLACEMENT ASM_EMPLACEMENT," + System.Environment.NewLine;
				strLevel += "assEB.ASS_CODE ASM_CODE_DETAIL, assEB.ASS_DESIGNATION ASM_DESIGNATION_DETAIL, assEB.ASS_ID ASM_ID_DETAIL, assEB.ASS_QUANTITY ASM_QUANTITY_DETAIL," + System.Environment.NewLine;
				// The company id is written into the function call as a literal rather than bound.
				strLevel += "assEB.ASS_STATUS ASM_STATUS_DETAIL, assEB.ASS_CODE_NOMENCLATURE ASM_CODE_NOMENCLATURE_DETAIL, dbo.ET_EN_SIRET(ass.ASS_CODE, ass.ASS_ID, " + CurrentCompany.ID + ") ETAT_SIRET" + System.Environment.NewLine;
				strLevel += ",assEB.ASS_ENTREPOT ASM_ENTREPOT_DETAIL, assEB.ASS_EMPLACEMENT ASM_EMPLACEMENT_DETAIL, dbo.ET_EN_SIRET(assEB.ASS_CODE, assEB.ASS_ID," + CurrentCompany.ID + ") ETAT_SIRET_DETAIL" + System.Environment.NewLine;
				// DETAIL_QUANTITE is the beam quantity BEAM_QTE, while PIECE_QUANTITE is the
				// piece's required quantity.
				strLevel += ",beam.pce_code PIECE_CODE, beam.pce_designation PIECE_DESIGNATION, BEAM.BEAM_QTE DETAIL_QUANTITE, beam.PCE_QUANTITY_REQUIRED PIECE_QUANTITE" + System.Environment.NewLine;
				strLevel += ",BEAM.BEAM_ID DETAIL_ID, BEAM.BEAM_GENERIQUE BEAM_GENERIQUE, BEAM.BEAM_TYPE BEAM_TYPE,beam.PCE_MEMO INFO_LIBRE" + System.Environment.NewLine;
				// PF_ID, PF_BAR_ID and PF_PLNUMBER are the constant -1 in every row.
				strLevel += ",-1 PF_ID, -1 PF_BAR_ID, -1 PF_PLNUMBER" + System.Environment.NewLine;
				strLevel += ",assEB.ASS_UPDATE MODIFY_DATE_DETAIL" + System.Environment.NewLine;
				strLevel += ",beam.PCE_MASSE" + System.Environment.NewLine;
				// These constant text columns give the rows the same shape as those of
				// GetKeyAssBarreFabjob, which selects the same list.
				strLevel += ",'OUI' ASSUNIQUE_PRO_TREATED, '' PRO_DRAWING_DETAIL" + System.Environment.NewLine;
				strLevel += ",'' as REV_DOC" + System.Environment.NewLine;
				// All four joins are INNER. A manufacturing entry contributes only when its beam,
				// a link for the beam's piece, the link's assembly and the beam's parent assembly
				// all exist. A beam piece linked to several assemblies yields one row per link.
				strLevel += "FROM plm.u_kw_manufacturing nes" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_KW_PIECE beam ON (beam.beam_id = nes.kwm_piece_Id)" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_KEY_ASS ON u_key_ass.key_ass_pce_id = beam.pce_id" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_ASSEMBLY ass ON (u_key_ass.key_ass_asm_id = ass.ass_id)" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_ASSEMBLY assEB ON (assEB.ass_id = beam.beam_parent)" + System.Environment.NewLine;
				strLevel += "WHERE " + System.Environment.NewLine;
				// nesId is written into the text as a number. For example, nesId 42 gives
				// 'nes.kwm_nst_id = 42 and nes.kwm_status = 1'.
				strLevel += "nes.kwm_nst_id = " + nesId + " and nes.kwm_status = 1" + System.Environment.NewLine;
				// Rows are ordered by the code of the link's assembly.
				strLevel += "order by ass.ASS_CODE" + System.Environment.NewLine;

				com = ConnexionManager.PlmMain.GetCommand(strLevel);
				// This parameter is added but does not appear in the query text.
				ConnexionManager.PlmMain.AddParameter(com, "IDCOM", DbType.Int32, CurrentCompany.ID);


				// The adapter is stored before the primary key is set. The shared field therefore
				// points at this load even when that step fails and null is returned.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);
				// The primary key lets the table locate and merge rows by KEY_ASS_ID.
				spTable.PrimaryKey = new[] { spTable.Columns["KEY_ASS_ID"] };

				tblKeyAss = new KeyAss_Table(spTable);
			}
			catch
			{
				// A null result means the load or the key setup failed. An empty nesting still
				// returns a table.
				tblKeyAss = null;
			}

			return tblKeyAss;
        }

		/// <summary>
		/// Fab-job form of the nesting loader. UNION ALL joins the process-based rows with the rows
		/// reached directly through machtop, so a row matching both parts appears twice. Any
		/// failure returns null.
		/// </summary>
		public static KeyAss_Table GetKeyAssBarreFabjob(int mefId)
		{
			DbCommand com;
			KeyAss_Table tblKeyAss;
			try
			{
				SP_DataTable spTable = null;

				string strLevel = "";

				// The column list is the same as in GetKeyAssBarreNesting, with ass2 as the beam's
				// parent assembly.
				strLevel += "SELECT DISTINCT ass.ass_code ASM_CODE, ass.ass_designation ASM_DESIGNATION, ass.ASS_ID ASM_ID, ass.ASS_QUANTITY ASM_QUANTITY," + System.Environment.NewLine;
				strLevel += "ass.ASS_STATUS ASM_STATUS, ass.ASS_CODE_NOMENCLATURE ASM_CODE_NOMENCLATURE, ass.ASS_ENTREPOT ASM_ENTREPOT, ass.ASS_EMPLACEMENT ASM_EMPLACEMENT," + System.Environment.NewLine;
				strLevel += "ass2.ASS_CODE ASM_CODE_DETAIL, ass2.ASS_DESIGNATION ASM_DESIGNATION_DETAIL, ass2.ASS_ID ASM_ID_DETAIL, ass2.ASS_QUANTITY ASM_QUANTITY_DETAIL," + System.Environment.NewLine;
				strLevel += "ass2.ASS_STATUS ASM_STATUS_DETAIL, ass2.ASS_CODE_NOMENCLATURE ASM_CODE_NOMENCLATURE_DETAIL, dbo.ET_EN_SIRET(ass.ASS_CODE, ass.ASS_ID, " + CurrentCompany.ID + ") ETAT_SIRET" + System.Environment.NewLine;
				strLevel += ",ass2.ASS_ENTREPOT ASM_ENTREPOT_DETAIL, ass2.ASS_EMPLACEMENT ASM_EMPLACEMENT_DETAIL, dbo.ET_EN_SIRET(ass2.ASS_CODE, ass2.ASS_ID," + CurrentCompany.ID + ") ETAT_SIRET_DETAIL" + System.Environment.NewLine;
				strLevel += ",beam.pce_code PIECE_CODE, beam.pce_designation PIECE_DESIGNATION, BEAM.BEAM_QTE DETAIL_QUANTITE, beam.PCE_QUANTITY_REQUIRED PIECE_QUANTITE" + System.Environment.NewLine;
				strLevel += ",BEAM.BEAM_ID DETAIL_ID, BEAM.BEAM_GENERIQUE BEAM_GENERIQUE, BEAM.BEAM_TYPE BEAM_TYPE,beam.PCE_MEMO INFO_LIBRE" + System.Environment.NewLine;
				strLevel += ",-1 PF_ID, -1 PF_BAR_ID, -1 PF_PLNUMBER" + System.Environment.NewLine;
				strLevel += ",ass2.ASS_UPDATE MODIFY_DATE_DETAIL" + System.Environment.NewLine;
				strLevel += ",beam.PCE_MASSE" + System.Environment.NewLine;
				strLevel += ",'OUI' ASSUNIQUE_PRO_TREATED, '' PRO_DRAWING_DETAIL" + System.Environment.NewLine;
				strLevel += ",'' as REV_DOC" + System.Environment.NewLine;
				strLevel += "FROM " + System.Environment.NewLine;
				// The first branch starts from the process table and reaches the beams through the
				// machtop rows for that process.
				strLevel += "PLM.U_MANUFACTORING_PROCESS mef" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_KW_MACHTOP machtop ON (mef.mef_id = machtop.ktp_mef_id)" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_KW_PIECE beam ON (beam.beam_id = machtop.ktp_piece)" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_KEY_ASS ON u_key_ass.key_ass_pce_id = beam.pce_id" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_ASSEMBLY ass ON (u_key_ass.key_ass_asm_id = ass.ass_id)" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_ASSEMBLY ass2 ON (ass2.ass_id = beam.beam_parent)" + System.Environment.NewLine;
				strLevel += "WHERE " + System.Environment.NewLine;
				strLevel += "machtop.ktp_mef_id = " + mefId + System.Environment.NewLine;
				// Both branches filter on machtop.ktp_mef_id = mefId, and the first also needs the
				// U_MANUFACTORING_PROCESS row to exist. When that row exists, every result of the
				// first branch is also produced by the second, so it appears twice. When it does
				// not exist, only the second branch returns rows.
				strLevel += "UNION ALL" + System.Environment.NewLine;
				strLevel += "SELECT DISTINCT ass.ass_code ASM_CODE, ass.ass_designation ASM_DESIGNATION, ass.ASS_ID ASM_ID, ass.ASS_QUANTITY ASM_QUANTITY," + System.Environment.NewLine; 
				strLevel += "ass.ASS_STATUS ASM_STATUS, ass.ASS_CODE_NOMENCLATURE ASM_CODE_NOMENCLATURE, ass.ASS_ENTREPOT ASM_ENTREPOT, ass.ASS_EMPLACEMENT ASM_EMPLACEMENT," + System.Environment.NewLine; 
				strLevel += "ass2.ASS_CODE ASM_CODE_DETAIL, ass2.ASS_DESIGNATION ASM_DESIGNATION_DETAIL, ass2.ASS_ID ASM_ID_DETAIL, ass2.ASS_QUANTITY ASM_QUANTITY_DETAIL," + System.Environment.NewLine; 
				strLevel += "ass2.ASS_STATUS ASM_STATUS_DETAIL, ass2.ASS_CODE_NOMENCLATURE ASM_CODE_NOMENCLATURE_DETAIL, dbo.ET_EN_SIRET(ass.ASS_CODE, ass.ASS_ID, " + CurrentCompany.ID + ") ETAT_SIRET" + System.Environment.NewLine; 
				strLevel += ",ass2.ASS_ENTREPOT ASM_ENTREPOT_DETAIL, ass2.ASS_EMPLACEMENT ASM_EMPLACEMENT_DETAIL, dbo.ET_EN_SIRET(ass2.ASS_CODE, ass2.ASS_ID," + CurrentCompany.ID + ") ETAT_SIRET_DETAIL" + System.Environment.NewLine; 
				strLevel += ",beam.pce_code PIECE_CODE, beam.pce_designation PIECE_DESIGNATION, BEAM.BEAM_QTE DETAIL_QUANTITE, beam.PCE_QUANTITY_REQUIRED PIECE_QUANTITE" + System.Environment.NewLine;			 
				strLevel += ",BEAM.BEAM_ID DETAIL_ID, BEAM.BEAM_GENERIQUE BEAM_GENERIQUE, BEAM.BEAM_TYPE BEAM_TYPE,beam.PCE_MEMO INFO_LIBRE" + System.Environment.NewLine;
				strLevel += ",-1 PF_ID, -1 PF_BAR_ID, -1 PF_PLNUMBER" + System.Environment.NewLine;
				strLevel += ",ass2.ASS_UPDATE MODIFY_DATE_DETAIL" + System.Environment.NewLine;
				strLevel += ",beam.PCE_MASSE" + System.Environment.NewLine;
				// This list splits ASSUNIQUE_PRO_TREATED and PRO_DRAWING_DETAIL over two appends
				// but keeps the first branch's column order, which UNION ALL requires.
				strLevel += ",'OUI' ASSUNIQUE_PRO_TREATED" + System.Environment.NewLine;
				strLevel += ",'' PRO_DRAWING_DETAIL" + System.Environment.NewLine;
				strLevel += ",'' as REV_DOC" + System.Environment.NewLine;
				// The second branch uses the same joins but starts from machtop directly, without
				// the process table.
				strLevel += "FROM PLM.U_KW_MACHTOP machtop" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_KW_PIECE beam ON (beam.beam_id = machtop.ktp_piece)" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_KEY_ASS ON u_key_ass.key_ass_pce_id = beam.pce_id" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_ASSEMBLY ass ON (u_key_ass.key_ass_asm_id = ass.ass_id)" + System.Environment.NewLine;
				strLevel += "INNER JOIN PLM.U_ASSEMBLY ass2 ON (ass2.ass_id = beam.beam_parent)" + System.Environment.NewLine;
				strLevel += "WHERE machtop.ktp_mef_id = " + mefId + System.Environment.NewLine;
				strLevel += "order by ASS_CODE" + System.Environment.NewLine;

				com = ConnexionManager.PlmMain.GetCommand(strLevel);
				// @IDCOM is bound here, while the company id in the function calls is written into
				// the text as a number.
				ConnexionManager.PlmMain.AddParameter(com, "IDCOM", DbType.Int32, CurrentCompany.ID);
				

				// As in GetKeyAssBarreNesting, the shared adapter is replaced before the primary
				// key is set.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);
				spTable.PrimaryKey = new[] { spTable.Columns["KEY_ASS_ID"] };

				tblKeyAss = new KeyAss_Table(spTable);
			}
			catch
			{
				tblKeyAss = null;
			}

			return tblKeyAss;
		}
		
		// Pour la récupération des informations des pièces non nestés comme les UNI73
		public static KeyAss_Table GetByAssIdPceIds(int assId, HashSet<int> pceIds)
		{
			// Reads bradavan_key_ass_children for one assembly and a set of piece ids. WEIGHT and
			// ASS_ID are the constant -1. The two quantity columns come from the link's
			// KEY_ASS_QUANTITY and KEY_ASS_QUANTITY_REQUIRED, not from the assembly and the piece.
			DbCommand com;
            SP_DataTable spTable = null;

            string strLevel = "";

            strLevel += "SELECT KEY_ASS_ID " + System.Environment.NewLine;
            strLevel += ",-1 WEIGHT" + System.Environment.NewLine;
            strLevel += ",KEY_ASS_ASM_ID" + System.Environment.NewLine;
            strLevel += ",KEY_ASS_PCE_ID " + System.Environment.NewLine;
            strLevel += ",KEY_ASS_PARENT_ID " + System.Environment.NewLine;
            strLevel += ",KEY_ASS_LEVEL " + System.Environment.NewLine;
            strLevel += ",ASS_CODE " + System.Environment.NewLine;
            strLevel += ",ASS_NUM " + System.Environment.NewLine;
            strLevel += ",ASS_VERSION " + System.Environment.NewLine;
            strLevel += ",ASS_TYPE " + System.Environment.NewLine;
            strLevel += ",ASS_STATUS " + System.Environment.NewLine;
            strLevel += ",ASS_DESIGNATION " + System.Environment.NewLine;
            strLevel += ",ASS_FROM_TYPE " + System.Environment.NewLine;
            // ASS_QUANTITY is read from the link row, not from the assembly.
            strLevel += ",KEY_ASS_QUANTITY ASS_QUANTITY " + System.Environment.NewLine;
            strLevel += ",ASS_IMAGE_2D " + System.Environment.NewLine;
            strLevel += ",-1 ASS_ID " + System.Environment.NewLine;
            strLevel += ",ASS_CODE_NOMENCLATURE " + System.Environment.NewLine;
            strLevel += ",ASS_ENTREPOT " + System.Environment.NewLine;
            strLevel += ",ASS_EMPLACEMENT " + System.Environment.NewLine;
            strLevel += ",ASS_YEAR " + System.Environment.NewLine;
            strLevel += ",ASS_SORT " + System.Environment.NewLine;
            strLevel += ",ASS_UPDATE " + System.Environment.NewLine;
            strLevel += ",ASS_UPDATE_BY " + System.Environment.NewLine;
            strLevel += ",PCE_CODE " + System.Environment.NewLine;
            strLevel += ",PCE_NUM " + System.Environment.NewLine;
            strLevel += ",PCE_VERSION " + System.Environment.NewLine;
            strLevel += ",PCE_TYPE " + System.Environment.NewLine;
            strLevel += ",PCE_STATUS " + System.Environment.NewLine;
            strLevel += ",PCE_FROM_TYPE " + System.Environment.NewLine;
            strLevel += ",PCE_VALUATION " + System.Environment.NewLine;
            strLevel += ",PCE_MATIERE_CODE " + System.Environment.NewLine;
            strLevel += ",PCE_UNIT " + System.Environment.NewLine;
            strLevel += ",PCE_DESIGNATION " + System.Environment.NewLine;
            strLevel += ",PCE_DELAY_SANITATION " + System.Environment.NewLine;
            strLevel += ",PCE_QUANTITY " + System.Environment.NewLine;
            strLevel += ",PCE_IMAGE_2D " + System.Environment.NewLine;
            strLevel += ",PCE_IMAGE_3D " + System.Environment.NewLine;
            strLevel += ",PCE_COLOR_3D " + System.Environment.NewLine;
            strLevel += ",PCE_SYMBOL " + System.Environment.NewLine;
            strLevel += ",PCE_DIAMETER " + System.Environment.NewLine;
            strLevel += ",PCE_HEIGHT " + System.Environment.NewLine;
            strLevel += ",PCE_WIDTH " + System.Environment.NewLine;
            strLevel += ",PCE_LENGTH " + System.Environment.NewLine;
            strLevel += ",PCE_MASSE " + System.Environment.NewLine;
            strLevel += ",PCE_FINISH " + System.Environment.NewLine;
            strLevel += ",PCE_COLOR_DEG " + System.Environment.NewLine;
            strLevel += ",PCE_DEBIT " + System.Environment.NewLine;
            strLevel += ",PCE_DEBIT_WIDTH " + System.Environment.NewLine;
            strLevel += ",PCE_DEBIT_LENGTH " + System.Environment.NewLine;
            strLevel += ",PCE_UPDATE " + System.Environment.NewLine;
            strLevel += ",PCE_UPDATE_BY " + System.Environment.NewLine;
            strLevel += ",PCE_GROUPE " + System.Environment.NewLine;
            strLevel += ",PCE_UTILITY " + System.Environment.NewLine;
            // PCE_QUANTITY_REQUIRED likewise comes from the link's KEY_ASS_QUANTITY_REQUIRED.
            strLevel += ",KEY_ASS_QUANTITY_REQUIRED PCE_QUANTITY_REQUIRED " + System.Environment.NewLine;
            strLevel += ",PCE_QUOTATION " + System.Environment.NewLine;
            strLevel += ",PCE_YEAR " + System.Environment.NewLine;
            strLevel += ",PCE_MEMO " + System.Environment.NewLine;
            strLevel += ",PCE_NESTING " + System.Environment.NewLine;
            strLevel += ",PCE_MP_PURCHASE " + System.Environment.NewLine;
            strLevel += ",PCE_TRAITABLE " + System.Environment.NewLine;
            strLevel += ",PCE_NOMENCLATURE " + System.Environment.NewLine;
            strLevel += ",ETAT_SIRET EN_SIRET " + System.Environment.NewLine;
            // EB_SIRET is computed for each row by dbo.ET_EB_SIRET from the piece code and id,
            // while EN_SIRET is read from a column of the source.
            strLevel += ",dbo.ET_EB_SIRET(PCE_CODE, PCE_ID) EB_SIRET " + System.Environment.NewLine;
			strLevel += ",PCE_TYPE_CONTRACT" + System.Environment.NewLine;
			strLevel += "FROM bradavan_key_ass_children" + System.Environment.NewLine;
            // assId is written as a literal. The piece ids go through a list parameter.
            strLevel += "WHERE KEY_ASS_ASM_ID = " + assId + System.Environment.NewLine;
            strLevel += "AND KEY_ASS_PCE_ID IN @IDPCES" + System.Environment.NewLine;    

			com = ConnexionManager.PlmMain.GetCommand(strLevel);
            // The piece ids go through AddIntListParameter, the same helper GetByComIds uses.
            ConnexionManager.PlmMain.AddIntListParameter(com, "IDPCES", pceIds);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);

            return new KeyAss_Table(spTable);
        }
		
		// Pour la récupération des informations des pièces et assemblages non nestés comme les UNI73 et EB
		public static KeyAss_Table GetByAssIds(HashSet<int> assIds)
		{
			// This uses the same source and column list as GetByAssIdPceIds but filters only by a
			// set of assembly ids, so every linked piece of each assembly is returned.
			DbCommand com;
			SP_DataTable spTable = null;

			string strLevel = "";
			
			strLevel += "SELECT KEY_ASS_ID " + System.Environment.NewLine;
			strLevel += ",-1 WEIGHT" + System.Environment.NewLine;
			strLevel += ",KEY_ASS_ASM_ID" + System.Environment.NewLine;
			strLevel += ",KEY_ASS_PCE_ID " + System.Environment.NewLine;
			strLevel += ",KEY_ASS_PARENT_ID " + System.Environment.NewLine;
			strLevel += ",KEY_ASS_LEVEL " + System.Environment.NewLine;
			strLevel += ",ASS_CODE " + System.Environment.NewLine;
			strLevel += ",ASS_NUM " + System.Environment.NewLine;
			strLevel += ",ASS_VERSION " + System.Environment.NewLine;
			strLevel += ",ASS_TYPE " + System.Environment.NewLine;
			strLevel += ",ASS_STATUS " + System.Environment.NewLine;
			strLevel += ",ASS_DESIGNATION " + System.Environment.NewLine;
			strLevel += ",ASS_FROM_TYPE " + System.Environment.NewLine;
			strLevel += ",KEY_ASS_QUANTITY ASS_QUANTITY " + System.Environment.NewLine;
			strLevel += ",ASS_IMAGE_2D " + System.Environment.NewLine;
			strLevel += ",-1 ASS_ID " + System.Environment.NewLine;
			strLevel += ",ASS_CODE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel += ",ASS_ENTREPOT " + System.Environment.NewLine;
			strLevel += ",ASS_EMPLACEMENT " + System.Environment.NewLine;
			strLevel += ",ASS_YEAR " + System.Environment.NewLine;
			strLevel += ",ASS_SORT " + System.Environment.NewLine;
			strLevel += ",ASS_UPDATE " + System.Environment.NewLine;
			strLevel += ",ASS_UPDATE_BY " + System.Environment.NewLine;
			strLevel += ",PCE_CODE " + System.Environment.NewLine;
			strLevel += ",PCE_NUM " + System.Environment.NewLine;
			strLevel += ",PCE_VERSION " + System.Environment.NewLine;
			strLevel += ",PCE_TYPE " + System.Environment.NewLine;
			strLevel += ",PCE_STATUS " + System.Environment.NewLine;
			strLevel += ",PCE_FROM_TYPE " + System.Environment.NewLine;
			strLevel += ",PCE_VALUATION " + System.Environment.NewLine;
			strLevel += ",PCE_MATIERE_CODE " + System.Environment.NewLine;
			strLevel += ",PCE_UNIT " + System.Environment.NewLine;
			strLevel += ",PCE_DESIGNATION " + System.Environment.NewLine;
			strLevel += ",PCE_DELAY_SANITATION " + System.Environment.NewLine;
			strLevel += ",PCE_QUANTITY " + System.Environment.NewLine;
			strLevel += ",PCE_IMAGE_2D " + System.Environment.NewLine;
			strLevel += ",PCE_IMAGE_3D " + System.Environment.NewLine;
			strLevel += ",PCE_COLOR_3D " + System.Environment.NewLine;
			strLevel += ",PCE_SYMBOL " + System.Environment.NewLine;
			strLevel += ",PCE_DIAMETER " + System.Environment.NewLine;
			strLevel += ",PCE_HEIGHT " + System.Environment.NewLine;
			strLevel += ",PCE_WIDTH " + System.Environment.NewLine;
			strLevel += ",PCE_LENGTH " + System.Environment.NewLine;
			strLevel += ",PCE_MASSE " + System.Environment.NewLine;
			strLevel += ",PCE_FINISH " + System.Environment.NewLine;
			strLevel += ",PCE_COLOR_DEG " + System.Environment.NewLine;
			strLevel += ",PCE_DEBIT " + System.Environment.NewLine;
			strLevel += ",PCE_DEBIT_WIDTH " + System.Environment.NewLine;
			strLevel += ",PCE_DEBIT_LENGTH " + System.Environment.NewLine;
			strLevel += ",PCE_UPDATE " + System.Environment.NewLine;
			strLevel += ",PCE_UPDATE_BY " + System.Environment.NewLine;
			strLevel += ",PCE_GROUPE " + System.Environment.NewLine;
			strLevel += ",PCE_UTILITY " + System.Environment.NewLine;
			strLevel += ",KEY_ASS_QUANTITY_REQUIRED PCE_QUANTITY_REQUIRED " + System.Environment.NewLine;
			strLevel += ",PCE_QUOTATION " + System.Environment.NewLine;
			strLevel += ",PCE_YEAR " + System.Environment.NewLine;
			strLevel += ",PCE_MEMO " + System.Environment.NewLine;
			strLevel += ",PCE_NESTING " + System.Environment.NewLine;
			strLevel += ",PCE_MP_PURCHASE " + System.Environment.NewLine;
			strLevel += ",PCE_TRAITABLE " + System.Environment.NewLine;
			strLevel += ",PCE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel += ",ETAT_SIRET EN_SIRET " + System.Environment.NewLine;
			strLevel += ",dbo.ET_EB_SIRET(PCE_CODE, PCE_ID) EB_SIRET " + System.Environment.NewLine;
			strLevel += ",PCE_TYPE_CONTRACT" + System.Environment.NewLine;
			strLevel += "FROM bradavan_key_ass_children" + System.Environment.NewLine;
			// This is the last fragment, so it ends with a space and no newline.
			strLevel += "WHERE KEY_ASS_ASM_ID IN @IDASMS ";

			com = ConnexionManager.PlmMain.GetCommand(strLevel);
            // Note the argument order: the list comes before the name here, unlike
            // AddIntListParameter.
            ConnexionManager.PlmMain.AddIdListParameter(com, assIds, "IDASMS");

			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);

            return new KeyAss_Table(spTable);
        }
		
		// Pour la récupération des informations des pièces non nestés comme les UNI73
		public static KeyAss_Table GetByPceIds(HashSet<int> pceIds)
		{
			// This uses the same source and columns as GetByAssIds but filters only by piece ids,
			// so each piece's links in every assembly are returned.
			DbCommand com;
			SP_DataTable spTable = null;

			string strLevel = "";

			strLevel += "SELECT KEY_ASS_ID " + System.Environment.NewLine;
			strLevel += ",-1 WEIGHT" + System.Environment.NewLine;
			strLevel += ",KEY_ASS_ASM_ID" + System.Environment.NewLine;
			strLevel += ",KEY_ASS_PCE_ID " + System.Environment.NewLine;
			strLevel += ",KEY_ASS_PARENT_ID " + System.Environment.NewLine;
			strLevel += ",KEY_ASS_LEVEL " + System.Environment.NewLine;
			strLevel += ",ASS_CODE " + System.Environment.NewLine;
			strLevel += ",ASS_NUM " + System.Environment.NewLine;
			strLevel += ",ASS_VERSION " + System.Environment.NewLine;
			strLevel += ",ASS_TYPE " + System.Environment.NewLine;
			strLevel += ",ASS_STATUS " + System.Environment.NewLine;
			strLevel += ",ASS_DESIGNATION " + System.Environment.NewLine;
			strLevel += ",ASS_FROM_TYPE " + System.Environment.NewLine;
			strLevel += ",KEY_ASS_QUANTITY ASS_QUANTITY " + System.Environment.NewLine;
			strLevel += ",ASS_IMAGE_2D " + System.Environment.NewLine;
			strLevel += ",-1 ASS_ID " + System.Environment.NewLine;
			strLevel += ",ASS_CODE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel += ",ASS_ENTREPOT " + System.Environment.NewLine;
			strLevel += ",ASS_EMPLACEMENT " + System.Environment.NewLine;
			strLevel += ",ASS_YEAR " + System.Environment.NewLine;
			strLevel += ",ASS_SORT " + System.Environment.NewLine;
			strLevel += ",ASS_UPDATE " + System.Environment.NewLine;
			strLevel += ",ASS_UPDATE_BY " + System.Environment.NewLine;
			strLevel += ",PCE_CODE " + System.Environment.NewLine;
			strLevel += ",PCE_NUM " + System.Environment.NewLine;
			strLevel += ",PCE_VERSION " + System.Environment.NewLine;
			strLevel += ",PCE_TYPE " + System.Environment.NewLine;
			strLevel += ",PCE_STATUS " + System.Environment.NewLine;
			strLevel += ",PCE_FROM_TYPE " + System.Environment.NewLine;
			strLevel += ",PCE_VALUATION " + System.Environment.NewLine;
			strLevel += ",PCE_MATIERE_CODE " + System.Environment.NewLine;
			strLevel += ",PCE_UNIT " + System.Environment.NewLine;
			strLevel += ",PCE_DESIGNATION " + System.Environment.NewLine;
			strLevel += ",PCE_DELAY_SANITATION " + System.Environment.NewLine;
			strLevel += ",PCE_QUANTITY " + System.Environment.NewLine;
			strLevel += ",PCE_IMAGE_2D " + System.Environment.NewLine;
			strLevel += ",PCE_IMAGE_3D " + System.Environment.NewLine;
			strLevel += ",PCE_COLOR_3D " + System.Environment.NewLine;
			strLevel += ",PCE_SYMBOL " + System.Environment.NewLine;
			strLevel += ",PCE_DIAMETER " + System.Environment.NewLine;
			strLevel += ",PCE_HEIGHT " + System.Environment.NewLine;
			strLevel += ",PCE_WIDTH " + System.Environment.NewLine;
			strLevel += ",PCE_LENGTH " + System.Environment.NewLine;
			strLevel += ",PCE_MASSE " + System.Environment.NewLine;
			strLevel += ",PCE_FINISH " + System.Environment.NewLine;
			strLevel += ",PCE_COLOR_DEG " + System.Environment.NewLine;
			strLevel += ",PCE_DEBIT " + System.Environment.NewLine;
			strLevel += ",PCE_DEBIT_WIDTH " + System.Environment.NewLine;
			strLevel += ",PCE_DEBIT_LENGTH " + System.Environment.NewLine;
			strLevel += ",PCE_UPDATE " + System.Environment.NewLine;
			strLevel += ",PCE_UPDATE_BY " + System.Environment.NewLine;
			strLevel += ",PCE_GROUPE " + System.Environment.NewLine;
			strLevel += ",PCE_UTILITY " + System.Environment.NewLine;
			strLevel += ",KEY_ASS_QUANTITY_REQUIRED PCE_QUANTITY_REQUIRED " + System.Environment.NewLine;
			strLevel += ",PCE_QUOTATION " + System.Environment.NewLine;
			strLevel += ",PCE_YEAR " + System.Environment.NewLine;
			strLevel += ",PCE_MEMO " + System.Environment.NewLine;
			strLevel += ",PCE_NESTING " + System.Environment.NewLine;
			strLevel += ",PCE_MP_PURCHASE " + System.Environment.NewLine;
			strLevel += ",PCE_TRAITABLE " + System.Environment.NewLine;
			strLevel += ",PCE_NOMENCLATURE " + System.Environment.NewLine;
			strLevel += ",ETAT_SIRET EN_SIRET " + System.Environment.NewLine;
			strLevel += ",dbo.ET_EB_SIRET(PCE_CODE, PCE_ID) EB_SIRET " + System.Environment.NewLine;
			strLevel += ",PCE_TYPE_CONTRACT" + System.Environment.NewLine;
			strLevel += "FROM bradavan_key_ass_children" + System.Environment.NewLine;
			strLevel += "WHERE KEY_ASS_PCE_ID IN @IDPCES" + System.Environment.NewLine;


			com = ConnexionManager.PlmMain.GetCommand(strLevel);
			// This uses AddIdListParameter, with the list before the name, as GetByAssIds does.
			ConnexionManager.PlmMain.AddIdListParameter(com, pceIds, "IDPCES");

			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);

			return new KeyAss_Table(spTable);
		}

		/// <summary>
		/// Returns a plain DataTable for spreadsheet calculation. Only pieces whose PCE_IDTOOL
		/// equals their own id are kept. ASSUNIQUE is the requested assembly repeated on every row.
		/// </summary>
		public static DataTable GetByAssIdForXlsCalc(int ASS_ID)
		{
			DbCommand com;
            SP_DataTable spTable = null;

            string strLevel = "";

            // assy1 is the link's assembly, and ASSUNIQUE is joined on ASS_ID directly. The WHERE
            // also fixes KEY_ASS_ASM_ID to ASS_ID, so both aliases name the same assembly, and the
            // ASM_ and _DETAIL columns repeat the same values.
            strLevel += "SELECT assy1.ASS_CODE ASM_CODE, assy1.ASS_DESIGNATION ASM_DESIGNATION, assy1.ASS_ID ASM_ID, assy1.ASS_QUANTITY ASM_QUANTITY," + System.Environment.NewLine;
   			strLevel += "assy1.ASS_STATUS ASM_STATUS, assy1.ASS_CODE_NOMENCLATURE ASM_CODE_NOMENCLATURE, assy1.ASS_ENTREPOT ASM_ENTREPOT, assy1.ASS_EMPLACEMENT ASM_EMPLACEMENT" + System.Environment.NewLine;
			strLevel += ",ASSUNIQUE.ASS_CODE ASM_CODE_DETAIL, ASSUNIQUE.ASS_DESIGNATION ASM_DESIGNATION_DETAIL, ASSUNIQUE.ASS_ID ASM_ID_DETAIL, ASSUNIQUE.ASS_QUANTITY ASM_QUANTITY_DETAIL" + System.Environment.NewLine;  
   			// The ET_EN_SIRET call is split across appends between its arguments. The newline
   			// falls between them, so the SQL still reads as one call.
   			strLevel += ",ASSUNIQUE.ASS_STATUS ASM_STATUS_DETAIL, ASSUNIQUE.ASS_CODE_NOMENCLATURE ASM_CODE_NOMENCLATURE_DETAIL, dbo.ET_EN_SIRET(assy1.ASS_CODE, assy1.ASS_ID" + System.Environment.NewLine;
			strLevel += "," + CurrentCompany.ID + ") ETAT_SIRET, ASSUNIQUE.ASS_ENTREPOT ASM_ENTREPOT_DETAIL, ASSUNIQUE.ASS_EMPLACEMENT ASM_EMPLACEMENT_DETAIL, dbo.ET_EN_SIRET(ASSUNIQUE.ASS_CODE, ASSUNIQUE.ASS_ID," + CurrentCompany.ID + System.Environment.NewLine;
			// DETAIL_QUANTITE is the text '1' in every row.
			strLevel += ") ETAT_SIRET_DETAIL, PCE_CODE PIECE_CODE, PCE_DESIGNATION PIECE_DESIGNATION, '1' DETAIL_QUANTITE, PCE.PCE_QUANTITY_REQUIRED PIECE_QUANTITE" + System.Environment.NewLine;
			// BEAM_GENERIQUE and the KAS_ columns are empty text, and BEAM_TYPE is the assembly's
			// ASS_FROM_TYPE. The rows therefore have named columns with no source data behind
			// them.
			strLevel += ", PCE_ID DETAIL_ID,'' BEAM_GENERIQUE, ASSUNIQUE.ASS_FROM_TYPE BEAM_TYPE  , PCE_MEMO INFO_LIBRE, '' KAS_EQTYPE, '' KAS_VARIANT, '' KAS_WEIGHT , '' KAS_CHARGE , ''" + System.Environment.NewLine;
  			// WEIGHT here is the piece's stored PCE_MASSE.
  			strLevel += "KAS_TIGHTNESS,'' KAS_HSET,'' KAS_REINT, '' KAS_TCNT1, '' KAS_TCNT2, '' KAS_REINF1, '' KAS_REINF2, '' KAS_TOLERENCE, KEY_ASS_LEVEL, PCE_MASSE AS WEIGHT" + System.Environment.NewLine;
			// CURRENT_DATE is the client clock at build time, formatted by the current culture and
			// embedded as text.
			strLevel += ",@USER_NAME USER_NAME, '" + DateTime.Now + "' CURRENT_DATE" + System.Environment.NewLine;
   			// ASS_ID is written into the text twice as a number, once in the ASSUNIQUE join and
   			// once in the WHERE.
   			strLevel += "FROM PLM.U_KEY_ASS  " + System.Environment.NewLine;
   			strLevel += "INNER JOIN PLM.U_ASSEMBLY assy1 ON KEY_ASS_ASM_ID = assy1.ASS_ID" + System.Environment.NewLine;
   			strLevel += "INNER JOIN PLM.U_PIECE PCE ON (KEY_ASS_PCE_ID = PCE_ID) AND (PCE_IDTOOL = PCE_ID)" + System.Environment.NewLine;
   			// This join has no condition tying it to the other tables, so it attaches the one
   			// assembly to every row. If ASS_ID names no assembly, the INNER join removes all rows.
   			strLevel += "INNER JOIN PLM.U_ASSEMBLY ASSUNIQUE ON ASSUNIQUE.ASS_ID = " + ASS_ID + System.Environment.NewLine;
  			strLevel += "WHERE KEY_ASS_ASM_ID = " + ASS_ID;

			com = ConnexionManager.PlmMain.GetCommand(strLevel);
			// @USER_NAME is the only bound parameter, and it fills the USER_NAME column with
			// CurrentUser.Name.
			ConnexionManager.PlmMain.AddParameter(com, "USER_NAME", DbType.String, CurrentUser.Name);
			// The adapter is stored in the shared field even though a plain DataTable is returned,
			// so a later Save still uses this adapter.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);

            // The SP_DataTable is returned without the KeyAss_Table wrapper.
            return spTable;
        }

		/// <summary>
		/// Returns null unless exactly one link exists. Both zero and duplicate links give null.
		/// </summary>
		public static DataRow GetDataRowByPceIdAndAssId(int iIdPCE, int iIdASS)
		{
			DbCommand com;
            SP_DataTable spTable = null;

			// Only KEY_ASS_QUANTITY is selected, so the returned row holds that single column.
			com = ConnexionManager.PlmMain.GetCommand("SELECT KEY_ASS_QUANTITY FROM PLM.U_KEY_ASS WHERE KEY_ASS_PCE_ID = @KEY_ASS_PCE_ID AND KEY_ASS_ASM_ID = @KEY_ASS_ASM_ID");
			ConnexionManager.PlmMain.AddParameter(com, "KEY_ASS_ASM_ID", DbType.Int32, iIdASS);
			ConnexionManager.PlmMain.AddParameter(com, "KEY_ASS_PCE_ID", DbType.Int32, iIdPCE);

			// The shared adapter is replaced by the adapter of this one-column query.
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref spTable);

			if (spTable.Rows.Count == 1)
				return spTable.Rows[0];

			return null;
		}

		/// <summary>
		/// Builds an insert of one manufacturing process per assembly row. ASM_ID, ASM_PCE_ID and
		/// ASM_UPDATE are read from the row's current values when the command runs. The batch ends
		/// with SCOPE_IDENTITY so the new MEF_ID comes back in the same call.
		/// </summary>
		public static DbRowCommand PartCopyCommandRow(Assembly.Assembly_Row assemblyRow, string partName, int partQuantity, bool masterPart)
		{
			// dbComm is created below from the finished text. The null start value is overwritten
			// before use.
			DbCommand dbComm = null;

			// masterPart is stored as MEF_MAIN 1, otherwise 0.
			int iMaster = 0;
			// For example, masterPart true binds @MEF_MAIN to 1 and false binds it to 0.
			if(masterPart)
				iMaster = 1;

			// Insertion dans Manufacturing process
			string strLevel = "";

			// The INSERT column list and the SELECT list below are matched by position. A new
			// column must be added at the same place in both.
			strLevel = strLevel + "INSERT INTO PLM.U_MANUFACTORING_PROCESS" + System.Environment.NewLine;
			strLevel = strLevel + "(MEF_PIECE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_TYPE_MACH" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_REFERENCE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_SEQUENCE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_DESIGN" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_USER" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_MEMO" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_STATE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_QUANTITY" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_MAIN" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_ASM_CODE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_DESIGNATION" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_LENGTH" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_WIDTH" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_COVER" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_SECTION" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_MATERIAL" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_MATIERE_CODE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_TRAITEMENT" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_REVISION" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_DRAWING" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_MASSE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_USE_MACHINE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_RATIO" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_PCE_ID" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_EXIST" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_INDEX_PCE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CREATE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_IDCOM" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CGF_UP" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CATEGORY" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_FROM_REFERENCE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_RESSOURCE_CENTER" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_COLOR_DEG" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_FINISH" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_NOMBRE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CONTRACT" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_FIND" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_UCE_PERCAGE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_QUANTITY_FINISH_BRUT" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_MODEL_GAMME" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_LEFT_RIGHT" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_STATUS" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_COLOR_3D" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_NBR_NST_MACHINE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_UPPER_LOWER" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_QTE_NESTING" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_PIECE_CAR_SPECIF" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_GENERIQUE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_EQUIPEMENT" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CALC_WEIGHT" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_REF_CYCLE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_PRIORITY" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_DISPLAY" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_PASSE" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CUSTOMER_ID" + System.Environment.NewLine;
			strLevel = strLevel + ",RNG_ID" + System.Environment.NewLine;
			strLevel = strLevel + ",mef_assid_processed" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_INDEX_GENERIQUE " + System.Environment.NewLine;
			strLevel = strLevel + ",mef_qty_in_bt" + System.Environment.NewLine;
			strLevel = strLevel + ",mef_isvirtual" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_ID_TOP" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CAMPAGNE_OF" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CAMPAGNE_OF_NBR" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CAMPAGNE_OF_RNG" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_CAMPAGNE_OF_RNG_NBR" + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_NSTGROUP_ID " + System.Environment.NewLine;
			strLevel = strLevel + ",MEF_MULT_NST_MACHINE " + System.Environment.NewLine;
			strLevel = strLevel + ")" + System.Environment.NewLine;
			// INSERT ... SELECT inserts one row for each row the SELECT produces. That is one per
			// U_ASSEMBLY row with ASS_ID = @ASM_ID, repeated for each link row the LEFT join
			// matches. If no assembly matches, nothing is inserted and SCOPE_IDENTITY returns
			// NULL.
			strLevel = strLevel + "SELECT" + System.Environment.NewLine;
			// Most values are constants. Only the @ names and the joined link quantity vary from
			// call to call.
			strLevel = strLevel + "3 AS MEF_PIECE" + System.Environment.NewLine;
			strLevel = strLevel + ",'' AS MEF_TYPE_MACH" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_REFERENCE" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_SEQUENCE" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_DESIGN" + System.Environment.NewLine;
			// @CUR_USER is bound to CurrentUser.ID as an Int32.
			strLevel = strLevel + ",@CUR_USER AS MEF_USER" + System.Environment.NewLine;
			strLevel = strLevel + ",'' AS MEF_MEMO" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_STATE" + System.Environment.NewLine;
			// With no link row found, the quantity defaults to 1.
			strLevel = strLevel + ",ISNULL( kLen_ass.KEY_ASS_QUANTITY , 1) AS MEF_QUANTITY" + System.Environment.NewLine;
			strLevel = strLevel + ",@MEF_MAIN AS MEF_MAIN" + System.Environment.NewLine;
			// partName is stored as MEF_ASM_CODE through @ASM_CODE.
			strLevel = strLevel + ",@ASM_CODE AS MEF_ASM_CODE" + System.Environment.NewLine;
			strLevel = strLevel + ",@ASM_DESIGNATION AS MEF_DESIGNATION" + System.Environment.NewLine;
			strLevel = strLevel + ",@ASM_LENGTH AS MEF_LENGTH" + System.Environment.NewLine;
			strLevel = strLevel + ",@ASM_WIDTH AS MEF_WIDTH" + System.Environment.NewLine;
			strLevel = strLevel + ",'' AS MEF_COVER" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_SECTION" + System.Environment.NewLine;
			strLevel = strLevel + ",@ASM_NUANCE AS MEF_MATERIAL" + System.Environment.NewLine;
			strLevel = strLevel + ",@ASM_MATIERE_CODE AS MEF_MATIERE_CODE" + System.Environment.NewLine;
			strLevel = strLevel + ",@ASM_TRAITEMENT AS MEF_TRAITEMENT" + System.Environment.NewLine;
			strLevel = strLevel + ",@ASM_REVISION AS MEF_REVISION" + System.Environment.NewLine;
			strLevel = strLevel + ",@ASM_DRAWING AS MEF_DRAWING" + System.Environment.NewLine;
			// The mass is computed on the server by dbo.CalcPoidsPieceHorsProj with the assembly
			// id and 'ASS'. GetByAssId calls the same function per piece for its second WEIGHT.
			strLevel = strLevel + ",dbo.CalcPoidsPieceHorsProj(@ASM_ID,'ASS') AS MEF_MASSE" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_USE_MACHINE" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_RATIO" + System.Environment.NewLine;
			// MEF_PCE_ID stores the assembly id read from the row's ASS_ID column.
			strLevel = strLevel + ",@ASM_ID AS MEF_PCE_ID" + System.Environment.NewLine;
			strLevel = strLevel + ",-1 AS MEF_EXIST" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_INDEX_PCE" + System.Environment.NewLine;
			// MEF_CREATE uses the server clock at insert time.
			strLevel = strLevel + ",GETDATE() AS MEF_CREATE" + System.Environment.NewLine;
			strLevel = strLevel + ",@IDCOM AS MEF_IDCOM" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_CGF_UP" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_CATEGORY" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_FROM_REFERENCE" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_RESSOURCE_CENTER" + System.Environment.NewLine;
			// @ASM_TRAITEMENT feeds both MEF_TRAITEMENT and MEF_COLOR_DEG.
			strLevel = strLevel + ",@ASM_TRAITEMENT AS MEF_COLOR_DEG" + System.Environment.NewLine;
			strLevel = strLevel + ",'' AS MEF_FINISH" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_NOMBRE" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_CONTRACT" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_FIND" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_UCE_PERCAGE" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_QUANTITY_FINISH_BRUT" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_MODEL_GAMME" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_LEFT_RIGHT" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_STATUS" + System.Environment.NewLine;
			strLevel = strLevel + ",'' AS MEF_COLOR_3D" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_NBR_NST_MACHINE" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_UPPER_LOWER" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_QTE_NESTING" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_PIECE_CAR_SPECIF" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_GENERIQUE" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_EQUIPEMENT" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_CALC_WEIGHT" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_REF_CYCLE" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_PRIORITY" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS MEF_DISPLAY" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_PASSE" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_CUSTOMER_ID" + System.Environment.NewLine;
			strLevel = strLevel + ",-1 AS RNG_ID" + System.Environment.NewLine;
			strLevel = strLevel + ",-1 AS mef_assid_processed" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_INDEX_GENERIQUE" + System.Environment.NewLine;
			strLevel = strLevel + ",1 AS mef_qty_in_bt" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS mef_isvirtual" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_ID_TOP" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_CAMPAGNE_OF" + System.Environment.NewLine;
			strLevel = strLevel + ",0 AS MEF_CAMPAGNE_OF_NBR" + System.Environment.NewLine;
			strLevel = strLevel + ",NULL AS MEF_CAMPAGNE_OF_RNG" + System.Environment.NewLine;
			strLevel = strLevel + ",NULL AS MEF_CAMPAGNE_OF_RNG_NBR" + System.Environment.NewLine;
			strLevel = strLevel + ",NULL AS MEF_NSTGROUP_ID " + System.Environment.NewLine;
			strLevel = strLevel + ", 1 AS MEF_MULT_NST_MACHINE " + System.Environment.NewLine;
			strLevel = strLevel + "" + System.Environment.NewLine;
			// FROM U_ASSEMBLY only supplies the rows to insert. None of its columns are selected.
			strLevel = strLevel + "FROM PLM.U_ASSEMBLY" + System.Environment.NewLine;
			// The link looked up is the one whose piece is the row's KEY_ASS_PCE_ID within
			// assembly @val_assy_big. When no link matches, the row is still inserted with the
			// default quantity.
			strLevel = strLevel + "LEFT OUTER JOIN plm.U_KEY_ASS kLen_ass ON (kLen_ass.KEY_ASS_PCE_ID = @ASM_PCE_ID) AND (kLen_ass.KEY_ASS_ASM_ID = @val_assy_big)" + System.Environment.NewLine;
			// The semicolon ends the INSERT, so the next SELECT runs as a second statement in the
			// same batch and scope.
			strLevel = strLevel + " WHERE ASS_ID = @ASM_ID;" + System.Environment.NewLine;

			strLevel = strLevel + "SELECT SCOPE_IDENTITY() AS MEF_ID";

			dbComm = ConnexionManager.PlmMain.GetCommand(strLevel);
			// This AddParameter overload takes a source column name and DataRowVersion.Current in
			// place of a value.
			ConnexionManager.PlmMain.AddParameter(dbComm, "ASM_ID", DbType.Int32, "ASS_ID", DataRowVersion.Current);
			// ASM_PCE_ID reads KEY_ASS_PCE_ID from the row, so assemblyRow's table must contain
			// that column.
			ConnexionManager.PlmMain.AddParameter(dbComm, "ASM_PCE_ID", DbType.Int32, "KEY_ASS_PCE_ID", DataRowVersion.Current);
			ConnexionManager.PlmMain.AddParameter(dbComm, "ASM_CODE", DbType.String, partName);
			// partQuantity is stored in MEF_LENGTH through the ASM_LENGTH parameter.
			ConnexionManager.PlmMain.AddParameter(dbComm, "ASM_LENGTH", DbType.Int32, partQuantity);
			ConnexionManager.PlmMain.AddParameter(dbComm, "CUR_USER", DbType.Int32, CurrentUser.ID);
			ConnexionManager.PlmMain.AddParameter(dbComm, "ASM_UPDATE", DbType.DateTime, "ASS_UPDATE", DataRowVersion.Current);
			ConnexionManager.PlmMain.AddParameter(dbComm, "MEF_MAIN", DbType.Int32, iMaster);
			// DbRowCommand pairs the command with assemblyRow, whose columns supply the row-bound
			// parameters.
			return new DbRowCommand(dbComm, assemblyRow);
		}

		/// <summary>
		/// Installs the stored-procedure delete command on the shared adapter. It must be called
		/// after a load so dataAdapter is not null, and its drawing id is the one from the last
		/// GetByAssId-style call.
		/// </summary>
		public static void SetPartViewCommand(bool deleteUnused = false)
		{
			
			// currentDrawingId is copied into the @DWG_ID parameter when this method runs. A later
			// load that changes it does not alter a command that is already installed.
			DbCommand dbComm = ConnexionManager.PlmMain.GetCommand("PLM.U_KEY_ASS_AMOUNT_AU");

			// Parametre de type de commande
			dbComm.CommandType = CommandType.StoredProcedure;

			//	Parametre de la clé primaire dans la requête
			ConnexionManager.PlmMain.AddParameter(dbComm, "@KEY_ASS_ID", DbType.Int32, "KEY_ASS_ID", DataRowVersion.Original);

			// DataRowVersion.Original is used because deleted rows expose only their original
			// values.
			ConnexionManager.PlmMain.AddParameter(dbComm, "KEY_ASS_EXP_APLATI", DbType.Int32, "KEY_ASS_EXP_APLATI", DataRowVersion.Original);

			// Parametre du DrawingID de la pièces de l'assemblage
			ConnexionManager.PlmMain.AddParameter(dbComm, "@DWG_ID", DbType.Int32, KeyAss_Factory.currentDrawingId);
						
			// Parametre de deleteUnused
			ConnexionManager.PlmMain.AddBooleanParameter(dbComm, "@DELETE_UNUSED", deleteUnused);

			// Parametre de gestion des révisions
			ConnexionManager.PlmMain.AddBooleanParameter(dbComm, "@pd_in_project", Param.GestionRevision);
			
			// Parametre de ID
			ConnexionManager.PlmMain.AddParameter(dbComm, "@ID", DbType.Int32, CurrentUser.ID);

			// Parametre de temps pour Timeout
			dbComm.CommandTimeout = 60;

			// Only DeleteCommand is replaced, and the adapter's other commands stay as the loader
			// set them. With no earlier load, dataAdapter is null and this assignment throws. The
			// timeout of 60 set above is in seconds.
			dataAdapter.DeleteCommand = dbComm;
		}

		/// <summary>
		/// Counts links of a piece, optionally narrowed by drawing and/or assembly, with -1 meaning
		/// "any". A PCE_ID of -1, or any query failure, returns 0.
		/// </summary>
		public static int NbPartInProject(int DWG_ID, int ASS_ID, int PCE_ID)
		{
			// The four branches below cover every combination of DWG_ID and ASS_ID being -1 or
			// not. Each one counts links of PCE_ID.
			if (PCE_ID != -1)
			{
				DbCommand SQLCMD = null;

				if (DWG_ID == -1 && ASS_ID == -1)
				{
					// With no drawing or assembly given, every link of the piece counts. A piece
					// used in three assemblies gives 3.
					SQLCMD = ConnexionManager.PlmMain.GetCommand("SELECT COUNT(KEY_ASS_ID) FROM PLM.U_KEY_ASS WHERE KEY_ASS_PCE_ID = @PCE_ID");
					ConnexionManager.PlmMain.AddParameter(SQLCMD, "@PCE_ID", DbType.Int32, PCE_ID);
				}
				else if (DWG_ID != -1 && ASS_ID == -1)
				{
					// The drawing filter goes through the nesting-plate view, which maps
					// assemblies to drawings.
					SQLCMD = ConnexionManager.PlmMain.GetCommand("SELECT COUNT(KEY_ASS_ID) FROM PLM.U_KEY_ASS INNER JOIN PLM.AAV_Nesting_Plate ON KEY_ASS_ASM_ID = DWG_ASS_ID WHERE DWG_ID = @DWG_ID AND KEY_ASS_PCE_ID = @PCE_ID");
					// A link counts when its assembly appears in AAV_Nesting_Plate under the given
					// drawing. An assembly listed there more than once counts the link once per
					// listing.
					ConnexionManager.PlmMain.AddParameter(SQLCMD, "@PCE_ID", DbType.Int32, PCE_ID);
					ConnexionManager.PlmMain.AddParameter(SQLCMD, "@DWG_ID", DbType.Int32, DWG_ID);
				}
				else if (DWG_ID != -1 && ASS_ID != -1)
				{
					SQLCMD = ConnexionManager.PlmMain.GetCommand("SELECT COUNT(KEY_ASS_ID) FROM PLM.U_KEY_ASS WHERE KEY_ASS_ASM_ID = @ASS_ID AND KEY_ASS_PCE_ID = @PCE_ID");
					ConnexionManager.PlmMain.AddParameter(SQLCMD, "@PCE_ID", DbType.Int32, PCE_ID);
					ConnexionManager.PlmMain.AddParameter(SQLCMD, "@ASS_ID", DbType.Int32, ASS_ID);
					ConnexionManager.PlmMain.AddParameter(SQLCMD, "@DWG_ID", DbType.Int32, DWG_ID);
				}
				else if (DWG_ID == -1 && ASS_ID != -1)
				{
					SQLCMD = ConnexionManager.PlmMain.GetCommand("SELECT COUNT(KEY_ASS_ID) FROM PLM.U_KEY_ASS WHERE KEY_ASS_ASM_ID = @ASS_ID AND KEY_ASS_PCE_ID = @PCE_ID");
					ConnexionManager.PlmMain.AddParameter(SQLCMD, "@PCE_ID", DbType.Int32, PCE_ID);
					ConnexionManager.PlmMain.AddParameter(SQLCMD, "@ASS_ID", DbType.Int32, ASS_ID);
				}
				else
					return 0;

			
				// SQLCMD is never null here, because every path that reaches this point assigned
				// it.
				try
				{
					// ExecuteScalar runs on the command as built by GetCommand. A null result
					// fails in the conversion and is reported as 0.
					return int.Parse(SQLCMD.ExecuteScalar().ToString());
				}
				catch
				{
					// Any exception, including a connection failure, becomes 0, so a result of 0
					// does not prove the piece is unused.
					return 0;
				}
			}
			else
				return 0;

			
		}

		/// <summary>
		/// Writes the table through the adapter of the last load. The table passed in must come
		/// from that same load.
		/// </summary>
		public static void Save(KeyAss_Table tblKeyAss)
		{
			// The table is written with the commands of whichever adapter the last load stored. If
			// nothing has been loaded yet, SaveTable receives a null adapter.
			ConnexionManager.PlmMain.SaveTable( dataAdapter, tblKeyAss);
		}
	}
}
