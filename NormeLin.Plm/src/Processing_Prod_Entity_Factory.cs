/*
 * Builds SQL text over T_PROCESSING_PROD_ENTITY and runs it through ConnexionManager to get an
 * SP_DataTable with its data adapter, then wraps the result in a Processing_Prod_Entity_Table.
 * Each loader stores its adapter in one shared static field, and Save writes back through
 * whichever adapter was stored last, so a table should be saved before another loader runs.
 * GetDeleteCommand only builds a delete command for a set of processing ids and leaves running it
 * to the caller. Three of the four loaders clear ReadOnly on PRG_OPR so that column can be edited
 * in the returned table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm
{
	namespace Production
	{		
		//Classe permettant de crÃ©er une table.
		//------------------------------------------------
        //Module> NormeLin.Plm.Production
        //------------------------------------------------
		public static class Processing_Prod_Entity_Factory 
		{
			/// <summary>
			/// Shared by every loader. Each load overwrites it and Save uses it, so it always
			/// belongs to the most recently loaded table, whatever table is passed to Save.
			/// </summary>
			private static DbDataAdapter daProdComponent;
			
			/// <summary>
			/// The query takes one of two shapes. With a positive mefId it selects rows by MEF.
			/// Otherwise it is built from the scheduling feature, the current company and
			/// processingIds.
			/// </summary>
			public static Processing_Prod_Entity_Table GetByMefId(int mefId, HashSet<Tuple<int, int>> processingIds = null)
			{
				// A mefId of zero or less picks the second branch. For example, mefId = 0 leaves
				// hasMefId false.
				var hasMefId = (mefId > 0);
				SP_DataTable dt = null;

				var query = @"";
	
				if(hasMefId)
				{
					// In this branch @cncModeProd is fixed to 0, and the MEF id is bound through
					// the single ? placeholder.
					query = @"DECLARE @cncModeProd BIT = 0" + Environment.NewLine;
					query += @"DECLARE @MEF_ID INT" + Environment.NewLine + @"SELECT @MEF_ID = ?" + Environment.NewLine;
					// The subquery collects the PCS_ID values that have a row for this MEF. The
					// outer query then returns all rows of those processings, so rows under the
					// same PCS_ID that have other MEF_ID values are included too.
					query += @"SELECT *  
						FROM T_PROCESSING_PROD_ENTITY	
						WHERE PCS_ID IN ( SELECT PCS_ID 
								FROM T_PROCESSING_PROD_ENTITY 
								WHERE T_PROCESSING_PROD_ENTITY.MEF_ID = @MEF_ID )";
				}
				else
				{
					query = @"DECLARE @cncModeProd BIT = ?" + Environment.NewLine;
					query += @"DECLARE @PDT_ID INT = ?" + Environment.NewLine;
					// A non-empty processingIds adds a list variable. When it is null or empty,
					// @SOLID_MODE is set instead from the local CNC-mode setting, written into the
					// text as a literal 1 or 0 rather than bound as a parameter.
					if(processingIds != null && processingIds.Count>0)
						query += @"DECLARE @PROCESSING_LIST VARCHAR(MAX) = ?" + Environment.NewLine;
					else
						query += $@"DECLARE @SOLID_MODE BIT = {(Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0)}" + Environment.NewLine;
				}
				// The ? placeholders are filled by the parameters added below, in the same order.
				var cmd = ConnexionManager.Default.GetCommand(query);
				
				if(hasMefId)
					ConnexionManager.PlmMain.AddParameter(cmd, @"DECLARE @MEF_ID INT" + Environment.NewLine + @"SELECT @MEF_ID = ?", DbType.Int32, mefId);
				else
				{
					// The boolean is true when the production-scheduling module is present, and
					// the int bound next is the current company id.
					ConnexionManager.PlmMain.AddBooleanParameter(cmd, @"DncMode", ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling));
					ConnexionManager.PlmMain.AddParameter(cmd, "DECLARE @PLM_CMP_ID INT = ?", DbType.Int32, CurrentCompany.ID);
					if(processingIds != null && processingIds.Count>0)
						ConnexionManager.PlmMain.AddIntIntListParameter(cmd, @"T_PROCESSING_ENTITY TE 
                                        INNER JOIN T_PROCESSING_PROD_ENTITY TEP ON TE.PCS_ID = TEP.PCS_ID AND TE.PDT_ID = @PDT_ID

                                    WHERE TE.PCS_ID IN (SELECT ID FROM #ID1)
                                        AND TE.PRD_ID IN (SELECT ID FROM #ID2)

                                        AND TE.CMP_ID = @CMP_ID
                                        AND TE.PDT_ID = @PDT_ID
                                        AND TEP.MEF_ID = @MEF_ID
                                        --AND TEP.WS_ID = @WS_ID                                                            TE.PRG_OPR=1
                                        ", processingIds);
				}
			
				// Fills dt by reference and replaces the shared adapter with the one for this
				// query, so a later Save targets this result.
				daProdComponent = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
				
				// Clearing ReadOnly lets callers edit PRG_OPR in the returned rows.
				dt.Columns[@"PRG_OPR"].ReadOnly = false;
				
				return new Processing_Prod_Entity_Table(dt);
			}
			
			
			
			/// <summary>
			/// Loads the rows whose processing id is in objIds, limited to processing type objTyp
			/// and the current company through a join with T_PROCESSING_ENTITY.
			/// </summary>
			public static Processing_Prod_Entity_Table GetByObjIds(int[] objIds, int objTyp)
			{
				string query;
				DbCommand dbCommand;
				SP_DataTable dataTable = null;
				
				query = @"DECLARE @PDT_ID INT = ?" + Environment.NewLine;
				query += @"DECLARE @PCS_ID_LIST VARCHAR(MAX) = ?" + Environment.NewLine;
				// Here @SOLID_MODE is always 1.
				query += @"DECLARE @SOLID_MODE BIT = 1" + Environment.NewLine;
				query += @"DECLARE @CMP_ID INT = ?" + Environment.NewLine;
				
				// Only TEP columns are returned, so the join and the temporary tables #ID1 and
				// #ID2 act purely as filters.
				query += @"SELECT TEP.* --(*)
				FROM T_PROCESSING_PROD_ENTITY	TEP

				INNER JOIN T_PROCESSING_ENTITY TE ON TE.PCS_ID = TEP.PCS_ID AND TE.PDT_ID = @PDT_ID

				WHERE TE.PCS_ID IN (SELECT ID FROM #ID1)
					AND TE.PRD_ID IN (SELECT ID FROM #ID2)

					AND TE.CMP_ID = @CMP_ID
					AND TE.PDT_ID = @PDT_ID" + Environment.NewLine;
					
				
				dbCommand = ConnexionManager.Default.GetCommand(query);
				
				
				ConnexionManager.PlmMain.AddIntListParameter(dbCommand, @"PCS_ID_LIST", objIds);
						
				ConnexionManager.PlmMain.AddIntParameter(dbCommand, @"PDT_ID", objTyp);
				ConnexionManager.PlmMain.AddIntParameter(dbCommand, @"CMP_ID", CurrentCompany.ID);
				
				// Like every loader, this replaces the shared adapter that Save will use.
				daProdComponent = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
	
				dataTable.Columns["PRG_OPR"].ReadOnly = false;	

				return new Processing_Prod_Entity_Table(dataTable);	
				
			}


            /// <summary>
            /// Reaches processing prod entity rows from a bundle id through a chain of joins,
            /// keeping only product lines with PDT_ID 3. Unlike the other loaders it goes through
            /// PlmMain and leaves PRG_OPR's ReadOnly flag unchanged.
            /// </summary>
            public static Processing_Prod_Entity_Table GetProcessingProdEntityBdlId(int bdlId)
            {
                string query;
                DbCommand dbCommand;
                SP_DataTable dataTable = null;

                query = @"DECLARE @cncModeProd BIT = 0" + Environment.NewLine;
                query += @"DECLARE @BDL_ID INT = ?" + Environment.NewLine;

                // The joins can yield the same TEP row several times, and the GROUP BY over all
                // six listed columns collapses each duplicate into one row.
                query += @"SELECT TEP.* --(*)
                FROM T_PROCESSING_PROD_ENTITY	TEP

                INNER JOIN T_PROCESSING_ENTITY TE ON TE.PCS_ID = TEP.PCS_ID
				INNER JOIN T_PRODUCT_LINE TPDL ON TPDL.PDL_ID = TE.PDL_ID
                INNER JOIN V_PROCESSING_PRODUCT_COMPONENT TPDC ON TPDC.PCS_ID = TE.PCS_ID AND TPDC.PRD_ID = TE.PRD_ID
                INNER JOIN T_DOC_BDL_ENTITY TBE ON TBE.DRC_ID = TPDC.DRC_ID
                INNER JOIN T_PROCESSING_ENTITY TPES ON TPES.PCS_ID = TBE.PCS_ID

                WHERE TBE.BDL_ID = @BDL_ID AND TPDL.PDT_ID = 3

                GROUP BY TEP.PCS_ID, TEP.PDE_ID, TEP.PPE_QTY, TEP.MEF_ID, TEP.WS_ID, TEP.PRG_OPR
                ";
                dbCommand = ConnexionManager.PlmMain.GetCommand(query);

                ConnexionManager.PlmMain.AddIntParameter(dbCommand, @"BDL_ID", bdlId);

                daProdComponent = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);

                return new Processing_Prod_Entity_Table(dataTable);
            }

			/// <summary>
			/// WHERE 1 = 0 returns no rows but still gives the table's columns, producing an empty
			/// table with the right schema. The adapter stored here lets new rows be added and
			/// saved.
			/// </summary>
			public static Processing_Prod_Entity_Table GetEmpty()
			{
				string query;
				DbCommand dbCommand;
				SP_DataTable dataTable = null;
				
				query = @"DECLARE @cncModeProd BIT = 0" + Environment.NewLine;
				query += @"DECLARE @PDT_ID INT = 0" + Environment.NewLine;
				query += $@"DECLARE @SOLID_MODE BIT = 0" + Environment.NewLine;
				
				query += @"SELECT TEP.* --(*)
				FROM T_PROCESSING_PROD_ENTITY	TEP
				WHERE 1 = 0";
				
				dbCommand = ConnexionManager.Default.GetCommand(query);
					
				daProdComponent = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
	
				dataTable.Columns["PRG_OPR"].ReadOnly = false;	

				return new Processing_Prod_Entity_Table(dataTable);	
				
			}
			
            /// <summary>
            /// Builds, but does not run, a command deleting every row whose PCS_ID is in pcsIds. It
            /// leaves the shared adapter untouched.
            /// </summary>
            public static DbCommand GetDeleteCommand(HashSet<int> pcsIds)
            {
                DbCommand cmd;
                string strQuery = @"DECLARE @PCS_ID_LIST VARCHAR(MAX) = ?
									DELETE TE
									FROM T_PROCESSING_PROD_ENTITY	TE
									WHERE TE.PCS_ID IN (SELECT ID FROM #ID1)";

                cmd = ConnexionManager.PlmMain.GetCommand(strQuery);
                ConnexionManager.PlmMain.AddIdListParameter(cmd, pcsIds, "PCS_ID_LIST");

                return cmd;
            }
			
			/// <summary>
			/// Relies on a loader having run first, since the adapter is only ever set there, and
			/// it uses the last one set.
			/// </summary>
			public static void Save(Processing_Prod_Entity_Table tblProcessingProdEntity)
			{
				ConnexionManager.PlmMain.SaveTable(daProdComponent, tblProcessingProdEntity);
			}
		}
	}
}
