/*
 * Loads, counts, deletes and saves EXECUTION_CLASS rows through ConnexionManager.PlmMain, and
 * looks up the execution class id of a drawing, an assembly or a part. The list loaders wrap their
 * results in ExecutionClass_Table and share one static adapter, adp, with the connection: GetAll,
 * GetById, GetByCpyId and SetAll pass it by ref, and GetByNamAndCpyId reassigns it outright. Save
 * writes a table back through whatever adapter adp holds at that moment, so a save should follow
 * the load that produced the table. The three id lookups run hand-built parameterized SQL through
 * ExecuteScalar and return Param.DefaultExecutionClassId on any exception, while GetByNamAndCpyId
 * returns null on failure.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Base.ExecutionClass
{
	/// <summary>
	/// Description résumée de ExecutionClass_Factory.
	/// </summary>
	public static class ExecutionClass_Factory
	{

		//Adaptateurs
		static DbDataAdapter adp = null;
	
		/// <summary>
		/// Table avec tout les items de la base
		/// </summary>
		/// <returns></returns>
		public static ExecutionClass_Table GetAll()
		{

			// Passing adp by ref lets the connection replace the shared adapter, so a later Save
			// goes through the adapter of this load.
			return new ExecutionClass_Table(ConnexionManager.PlmMain.GetSPAll("ExecutionClass_GetAll", ref adp));
		}

		/// <summary>
		/// Table avec les items filtrés selon l'ID
		/// </summary>
		/// <param name="iId">ID</param>
		/// <returns></returns>
		public static ExecutionClass_Table GetById(int iId)
		{
			String formatId = "";
			// Filters the stored procedure on column EXC_CLS_ID with the given id, and like GetAll
			// it hands the shared adapter over by ref.
			return new ExecutionClass_Table(
				ConnexionManager.PlmMain.GetSPById("ExecutionClass_GetById", "EXC_CLS_ID", iId,ref adp, formatId));
		}


		/// <summary>
		/// Table avec les items filtrés selon le cpyID 
		/// </summary>
		
		/// <returns></returns>
		public static ExecutionClass_Table GetByCpyId(int cpyId)
		{

			// Loads the rows of one company through a stored procedure keyed on CPY_ID.
			ExecutionClass_Table tbl = new ExecutionClass_Table(ConnexionManager.PlmMain.GetSPById("ExecutionClass_GetByCpyId", "CPY_ID", cpyId, ref adp, ""));
			// The sort key is found by name among the properties of ExecutionClass_Row, so
			// renaming EXC_CLS_ORD there changes what this lookup finds.
			PropertyDescriptor pd = TypeDescriptor.GetProperties(typeof(ExecutionClass_Row))["EXC_CLS_ORD"];
			// The rows are sorted in memory after loading, ascending by EXC_CLS_ORD: for example,
			// orders 3, 1, 2 come back as 1, 2, 3.
			tbl.Sort(pd, ListSortDirection.Ascending);
			return tbl;			
		}



		/// <summary>
		/// Permet de récupérer une table contenant l'execution classe par nom
		/// </summary>
		/// <param name="EXC_CLS_NAM">Nom recherché</param>
		/// <param name="cpyId">Compagnie recherché</param>
		/// <returns>Table filtrée ou table null s'il y a une erreur</returns>
		public static ExecutionClass_Table GetByNamAndCpyId( string EXC_CLS_NAM, int cpyId)
		{		
			// Any failure (connection, command error) is swallowed, and the caller gets null
			// instead of an exception.
			try
			{
				DbCommand cmd=null;
		
				ExecutionClass_Table tbl=null;

				SP_DataTable sptbl=null;

		
				// The name is compared by equality, so it is matched as plain text. The results
				// come sorted by the order column within the company.
				string sRequete=@"SELECT *
							FROM plm.EXECUTION_CLASS 
							WHERE CPY_ID = @CPY_ID 
							AND (EXC_CLS_NAM = @EXC_CLS_NAM) 
							ORDER BY CPY_ID, EXC_CLS_ORD;" + System.Environment.NewLine;

		
				// The values are bound as parameters below rather than spliced into the SQL text.
				cmd = ConnexionManager.PlmMain.GetCommand(sRequete);

		
				ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
				// The name is bound as a string and compared by equality, so quotes or wildcard
				// characters in it are matched literally.
				ConnexionManager.PlmMain.AddParameter(cmd, "@EXC_CLS_NAM", DbType.String, EXC_CLS_NAM);


				// GetSPTableEtDataAdapter fills sptbl through the ref argument and returns an
				// adapter that is stored in the shared adp field, replacing the one left by
				// earlier loads, so a later Save writes through this one.
				adp = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sptbl);

		
				// A table object is always built here, so a query that matches nothing still
				// returns a table, and null comes only from the catch block.
				tbl = new ExecutionClass_Table(sptbl);		
		

				return tbl;
			}
			catch
			{
				return null;
			}
		
		}



		/// <summary>
		/// Permet de mettre à jour la table des ExecutionClass
		/// </summary>
		/// <param name="tbl">table a mettre a jour</param>
		public static void SetAll(SOLVEVAN_Table tbl)
		{	
		
			// Refills the caller's table with every row from the same stored procedure as GetAll,
			// passing the shared adapter by ref just as GetAll does.
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("ExecutionClass_GetAll", ref adp));
		
		}



		/// <summary>
		/// Permet de récupérer l'ExecutionClass d'un dossier
		/// </summary>
		/// <param name="dwgId">Id du dossier</param>
		/// <returns>Un entier correspondant à l'EXC_CLS_ID</returns>
		public static int GetDrawingExecutionClassId(int dwgId)
		{
			try
			{
				DbCommand cmd=null;
		
				int ExecutionClassId = 0; 
		
				String sRequete="";

				sRequete = sRequete + @"SELECT DRW_BRADAVAN.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.DRAWING_LIST DRW_BRADAVAN" + System.Environment.NewLine;
				// The drawing is looked up by DWG_BRADAVAN_ID in DRAWING_LIST, and LIMIT 1 keeps
				// at most one row, so the scalar is that row's EXC_CLS_ID.
				sRequete = sRequete + @"WHERE DRW_BRADAVAN.DWG_BRADAVAN_ID = @DWG_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"LIMIT 1;" + System.Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand(sRequete);
				
				ConnexionManager.PlmMain.AddParameter(cmd, "@DWG_ID", DbType.Int32, dwgId);
				// ExecuteScalar returns the first column of the first row, or null when no drawing
				// matches, and that value goes to ToInt32 with the default class id as its
				// fallback argument.
				ExecutionClassId = cmd.ExecuteScalar().ToInt32(ValvoNia.Base.Param.DefaultExecutionClassId);

				return ExecutionClassId;

			}
			catch 
			{
				// The same default is returned on any exception, so a caller cannot tell a failed
				// query from a drawing whose class equals the default.
				return ValvoNia.Base.Param.DefaultExecutionClassId;
			}
		}




		/// <summary>
		/// Permet de récupérer l'ExecutionClass d'un assemblage
		/// </summary>
		/// <param name="assId">Id de l'assemblage</param>
		/// <returns>Un entier correspondant à l'EXC_CLS_ID</returns>
		public static int GetAssemblyExecutionClassId(int assId)
		{
			try
			{
				DbCommand cmd=null;
		
				int ExecutionClassId = 0; 
		
				String sRequete="";

				// The query is a UNION of eight SELECTs that each read ITM.EXC_CLS_ID for the item
				// with ITM_ID = @ASS_ID. Each later branch adds inner joins that walk from the
				// item's referenced drawing through ASSEMBLY_LIST, BRIDGE, BILL_OF_MATERIAL,
				// ASSEMBLY and PART, and a branch yields a row only when its whole chain of links
				// exists.
				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST 
											USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID" + System.Environment.NewLine;

				// UNION drops duplicate values, and because every branch reads the same item's
				// column, the branches together can only return that item's own EXC_CLS_ID values.
				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASS_BRADAVAN
												ON ITM.REF_DWG_ID = ASS_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID" + System.Environment.NewLine;

				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASS_BRADAVAN ON ITM.REF_DWG_ID = ASS_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				// BRIDGE is entered by its CLD_ID and left by PRT_ID, going from the assembly
				// record to a bill of material.
				sRequete = sRequete + @"JOIN plm.BRIDGE ASS_BRD ON ASS_BRADAVAN.DWG_BRADAVAN_ID = ASS_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BILL_OF_MATERIAL BOM ON ASS_BRD.PRT_ID = BOM.BOM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID" + System.Environment.NewLine;

				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASS_BRADAVAN ON ITM.REF_DWG_ID = ASS_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE ASS_BRD ON ASS_BRADAVAN.DWG_BRADAVAN_ID = ASS_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BILL_OF_MATERIAL BOM ON ASS_BRD.PRT_ID = BOM.BOM_ID" + System.Environment.NewLine;
				// A second BRIDGE alias links the bill's ASS_ID through CLD_ID to an ASSEMBLY row.
				sRequete = sRequete + @"JOIN plm.BRIDGE PRT_BRD ON BOM.ASS_ID = PRT_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY ASM ON PRT_BRD.PRT_ID = ASM.ASM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID" + System.Environment.NewLine;

				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASS_BRADAVAN ON ITM.REF_DWG_ID = ASS_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE ASS_BRD ON ASS_BRADAVAN.DWG_BRADAVAN_ID = ASS_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BILL_OF_MATERIAL BOM ON ASS_BRD.PRT_ID = BOM.BOM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE PRT_BRD ON BOM.ASS_ID = PRT_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY ASM ON PRT_BRD.PRT_ID = ASM.ASM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY ASM2 on PRT_BRD.CLD_ID = ASM2.ASM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID" + System.Environment.NewLine;

				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASS_BRADAVAN ON ITM.REF_DWG_ID = ASS_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE ASS_BRD ON ASS_BRADAVAN.DWG_BRADAVAN_ID = ASS_BRD.CLD_ID" + System.Environment.NewLine;
				// From this branch on, ASS_BRD.PRT_ID is matched to ASSEMBLY first and the bill of
				// material is reached through ASM.ASM_ID, the reverse of the order used in the
				// branches above.
				sRequete = sRequete + @"JOIN plm.ASSEMBLY ASM ON ASS_BRD.PRT_ID = ASM.ASM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BILL_OF_MATERIAL BOM on ASM.ASM_ID = BOM.BOM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE PRT_BRD ON BOM.ASS_ID = PRT_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY ASM2 on PRT_BRD.CLD_ID = ASM2.ASM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID" + System.Environment.NewLine;

				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASS_BRADAVAN ON ITM.REF_DWG_ID = ASS_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE ASS_BRD ON ASS_BRADAVAN.DWG_BRADAVAN_ID = ASS_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY ASM ON ASS_BRD.PRT_ID = ASM.ASM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BILL_OF_MATERIAL BOM on ASM.ASM_ID = BOM.BOM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE PRT_BRD ON BOM.ASS_ID = PRT_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASM_BRADAVAN ON ASM.ASM_ID = ASM_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.PART P ON PRT_BRD.CLD_ID = P.PRT_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID" + System.Environment.NewLine;

				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASS_BRADAVAN ON ITM.REF_DWG_ID = ASS_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE ASS_BRD ON ASS_BRADAVAN.DWG_BRADAVAN_ID = ASS_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY ASM ON ASS_BRD.PRT_ID = ASM.ASM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BILL_OF_MATERIAL BOM on ASM.ASM_ID = BOM.BOM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE PRT_BRD ON BOM.ASS_ID = PRT_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASM_BRADAVAN ON ASM.ASM_ID = ASM_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.PART P ON PRT_BRD.CLD_ID = P.PRT_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID" + System.Environment.NewLine;

				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASS_BRADAVAN" + System.Environment.NewLine;
				sRequete = sRequete + @"ON ITM.REF_DWG_ID = ASS_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE ASS_BRD ON ASS_BRADAVAN.DWG_BRADAVAN_ID = ASS_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY ASM ON ASS_BRD.PRT_ID = ASM.ASM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BILL_OF_MATERIAL BOM on ASM.ASM_ID = BOM.BOM_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.BRIDGE PRT_BRD ON BOM.ASS_ID = PRT_BRD.CLD_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.ASSEMBLY_LIST ASM_BRADAVAN ON ASM.ASM_ID = ASM_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.PART P ON PRT_BRD.CLD_ID = P.PRT_ID" + System.Environment.NewLine;
				// The last branch also requires the part found through PRT_BRD to appear in
				// DRAWING_LIST.
				sRequete = sRequete + @"JOIN plm.DRAWING_LIST DRW_BRADAVAN ON P.PRT_ID = DRW_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;

				// Only the last branch ends with the statement's semicolon, so adding a branch
				// after it means moving that semicolon.
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @ASS_ID;" + System.Environment.NewLine;


				cmd = ConnexionManager.PlmMain.GetCommand(sRequete);
				
				ConnexionManager.PlmMain.AddParameter(cmd, "@ASS_ID", DbType.Int32, assId);
				// The SQL has no ORDER BY, so if the branches return more than one distinct value,
				// the database decides which one ExecuteScalar takes.
				ExecutionClassId = cmd.ExecuteScalar().ToInt32(ValvoNia.Base.Param.DefaultExecutionClassId);

				return ExecutionClassId;
			}
			catch
			{
				// Any exception falls back to the default class id, the same value passed as the
				// conversion fallback above.
				return ValvoNia.Base.Param.DefaultExecutionClassId;
			}
		}



		/// <summary>
		/// Permet de récupérer l'ExecutionClass d'une pièce
		/// </summary>
		/// <param name="pceId">Id de la pièce</param>
		/// <returns>Un entier correspondant à l'EXC_CLS_ID</returns>
		public static int GetPartExecutionClassId(int pceId)
		{
			try
			{
				DbCommand cmd=null;
		
				int ExecutionClassId = 0; 
		
				String sRequete="";

				// The query has two branches. The first reaches the item through DEFINITION_LIST,
				// and the second reaches the same item only when its REF_DWG_ID matches a
				// DRAWING_LIST row. Both read the item's own EXC_CLS_ID, and UNION removes
				// duplicates.
				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @PCE_ID" + System.Environment.NewLine;

				sRequete = sRequete + @"UNION" + System.Environment.NewLine;

				sRequete = sRequete + @"SELECT ITM.EXC_CLS_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"FROM plm.ITEM ITM" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DEFINITION_LIST DEFLST USING ( DEF_ID )" + System.Environment.NewLine;
				sRequete = sRequete + @"JOIN plm.DRAWING_LIST DRW_BRADAVAN ON ITM.REF_DWG_ID = DRW_BRADAVAN.DWG_BRADAVAN_ID" + System.Environment.NewLine;
				sRequete = sRequete + @"WHERE ITM.ITM_ID = @PCE_ID;" + System.Environment.NewLine;

				cmd = ConnexionManager.PlmMain.GetCommand(sRequete);
				
				ConnexionManager.PlmMain.AddParameter(cmd, "@PCE_ID", DbType.Int32, pceId);
				// The first column of the first row, or null when no item matches, is converted
				// with the default class id as its fallback.
				ExecutionClassId = cmd.ExecuteScalar().ToInt32(ValvoNia.Base.Param.DefaultExecutionClassId);

				return ExecutionClassId;
			}
			catch
			{
				// Failures return the default class id, as in the drawing and assembly lookups.
				return ValvoNia.Base.Param.DefaultExecutionClassId;;
			}	
		}




		/// <summary>
		/// Permet de recevoir la requête SQL correspondant au tableau des Execution classe d'une compagnie
		/// </summary>
		/// <param name="cpyId">Id de la compagnie</param>
		/// <returns></returns>
		public static String sRequeteExecutionClassesForCompany(Int32 cpyId)
		{
			String sRequete = "";
	
			sRequete = sRequete + @"SELECT *" + System.Environment.NewLine;
			sRequete = sRequete + @"FROM plm.EXECUTION_CLASS" + System.Environment.NewLine;
			// The company id is written into the text with ToString rather than bound as a
			// parameter. The method only returns the SQL and does not run it, and the text has no
			// ORDER BY.
			sRequete = sRequete + @"WHERE CPY_ID = " + cpyId.ToString() + System.Environment.NewLine;

			return sRequete;
		}

		/// <summary>
		/// Supprime tous les items de la table
		/// </summary>
        public static void DeleteAll()
		{			
		
			// Delegates to the connection with the stored procedure name and leaves the shared
			// adapter unchanged.
			ConnexionManager.PlmMain.DeleteAll("ExecutionClass_DeleteAll");
		
		}

		/// <summary>
		/// Nombre d'enregistrement de la table
		/// </summary>
		/// <returns></returns>
		public static int NbEnregistrement()
		{

			// The count comes from a stored procedure on the server, not from any table loaded in
			// memory.
			return ConnexionManager.PlmMain.GetRowCount("ExecutionClass_Count");
		
		}	
	
		/// <summary>
		/// Writes the table's changes back through the shared adapter, so it uses whichever adapter
		/// the most recent GetAll, GetById, GetByCpyId, GetByNamAndCpyId or SetAll left in adp. The
		/// table is cast to SOLVEVAN_Table for SaveTable.
		/// </summary>
		public static void Save(ExecutionClass_Table tbl)
		{
		
			ConnexionManager.PlmMain.SaveTable(adp, (SOLVEVAN_Table) tbl);
		}	


	}
}
