/*
 * Loads sets of KeyDwg_Item rows, through stored procedures or SQL text, and wraps each result in
 * a KeyDwg_Item_Table; FillKeyDwgItem edits such a table in memory and Save writes it back. Most
 * queries use the main PLM connection, GetForAssemblyView uses the connection picked by
 * fromArchive, and GetBarcodeInfoKeyItems uses a caller-supplied or default one. Each query method
 * that runs a command replaces the one static dataAdapter with the adapter of its own query, and
 * Save passes that adapter to SaveTable on the main connection. So Save must come after the load
 * of the table it writes, with no other query call in between.
 */
#region USING_DIRECTIVES

using System;
using System.Data;
using System.Collections;

using System.Collections.Generic;           
using System.Data.Common;
using System.Linq;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm;
using NormeLin;
using ZalneBex.Enums;
using ValvoNia.Base;
using ValvoNia.Cad;

using NormeLin.Plm.Production;
#endregion

namespace NormeLin.Plm.KeyDwg_Item
{
	/// <summary>
	/// Static class with Factory Method for Creation of KeyDwg_Item objects.
	/// </summary>
	public static class KeyDwg_Item_Factory
	{
         
        /// <summary>
        /// Adapter of the latest query run by this class. Being static, one value is shared by
        /// every caller, and only Save reads it.
        /// </summary>
        private static DbDataAdapter dataAdapter;



        public static KeyDwg_Item_Table GetByAssId(int iIdASS)
        {
            // The adapter produced by this query is kept in dataAdapter so that Save can write the
            // returned table back.
            return new KeyDwg_Item_Table(ConnexionManager.PlmMain.GetSPById("[sp_GetKeyDwgItem_ListActAssID]", "idAss", iIdASS, ref dataAdapter));
        }




        public static KeyDwg_Item_Table GetByDwgId(int iIdDWG)
        {
            // Same pattern as GetByAssId, keyed by drawing id and running a different stored
            // procedure.
            return new KeyDwg_Item_Table(ConnexionManager.PlmMain.GetSPById("[sp_GetByDwgId_ListItems]", "idDwg", iIdDWG, ref dataAdapter));
            
        }




        public static KeyDwg_Item_Table GetForProjectComposer(int comId)
        {
			string sCommand = default;
            
			DbCommand cmd = default;
			SP_DataTable spTable = null;

            {
				// Command Variable Declaration

				sCommand = "";

				// Command Variable Filling
            {
						// The command text is only the procedure name; comId is attached below as
						// the @idCom parameter instead of being written into the text.
						sCommand += "[sp_GetKeyDwgItem_ListStat] " + Environment.NewLine; 
			}
			#region MyRegion
			// Command Creation

			{

				cmd = ConnexionManager.PlmMain.GetCommand(sCommand);
			}
			#endregion

			// Adding Parameters
            {
						ConnexionManager.PlmMain.AddIntParameter(cmd, "@idCom", comId);
			}

            // The loaded table comes back through the ref argument, while the returned adapter is
            // the one kept for Save.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spTable);
			}
            return new KeyDwg_Item_Table(spTable);
        }




        public static KeyDwg_Item_Table GetByDwgIdAndAssId(int iIdDWG, int iIdASS)
        {
            
            DbCommand cmd = default;
			SP_DataTable spTable = null;

			#region MyRegion
			// Command Creation

			{

				cmd = ConnexionManager.PlmMain.GetCommand("[sp_GetKeyDwgItem_ListActAssID_DWG]");
			}
			#endregion

			// Adding Parameters
			{
				ConnexionManager.PlmMain.AddParameter(cmd, "@IdAss", DbType.Int32, iIdASS);

				ConnexionManager.PlmMain.AddParameter(cmd, "@IdDWG", DbType.Int32, iIdDWG);
			}

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spTable);
			
            return new KeyDwg_Item_Table(spTable);
        }

        public static KeyDwg_Item_Table GetByAssIds(HashSet<int> assIds)
        {
            DbCommand cmd = default;
            SP_DataTable spTable = null;
            // The whole id set goes as the single @assIds parameter and is turned into rows of Id
            // by ConvertIDlistToTable in SQL, so one round trip covers any number of assemblies.
            cmd = ConnexionManager.PlmMain.GetCommand("SELECT * FROM KeyDwg_Item_Cte WHERE ASS_ID IN (SELECT Id FROM ConvertIDlistToTable(@assIds))");

            ConnexionManager.PlmMain.AddIdListParameter(cmd, assIds, "@assIds");
            
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spTable);
            return new KeyDwg_Item_Table(spTable);
        }

        public static KeyDwg_Item_Table GetAll()
        {
            
            // Runs sp_GetAll_KeyDwgItem with no filter.
            return new KeyDwg_Item_Table(ConnexionManager.PlmMain.GetSPAll("[sp_GetAll_KeyDwgItem]", ref dataAdapter));
        }





        public static KeyDwg_Item_Table GetForImport(int iNoImport)
        {			
			string sCommand;
			DbCommand cmd;
			KeyDwg_Item_Table objStructure;
			SP_DataTable spTable = null;
			
			
			// The catch only rethrows, so a failure in building the command or running the query
			// reaches the caller unchanged.
			try
			{
			
			sCommand = "";

				// Command Variable Filling
				{
				// Selects items of the current company whose QTE equals the import number, whose
				// ASS_MARQUE occurs among that company's positions, and which have no drawing yet.
				sCommand += "SELECT * " + Environment.NewLine;
				sCommand += "FROM KeyDwg_Item_Cte " + Environment.NewLine;
				sCommand += "WHERE COM_ID = @idCom " + Environment.NewLine;
				sCommand += "AND QTE = @noImport" + Environment.NewLine;
				sCommand += "AND ASS_MARQUE IN (SELECT MARQUE FROM KeyPos_Pos_cte WHERE COM_ID = @idCom)" + Environment.NewLine;
				sCommand += "AND DWG_ID IS NULL" + Environment.NewLine;
				}

				// Command Creation
				
				cmd = ConnexionManager.PlmMain.GetCommand(sCommand);

			// Adding Parameters
						ConnexionManager.PlmMain.AddParameter(cmd, "@idCom", DbType.Int32, CurrentCompany.ID);
						// @idCom is used twice in the text but added once, taking
						// CurrentCompany.ID rather than a method argument.
						ConnexionManager.PlmMain.AddParameter(cmd, "@noImport", DbType.Int32, iNoImport);

				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spTable, false, false);
				// QTE is made writable so callers can change quantities in memory before Save; a
				// read-only DataColumn throws when a value is assigned to it.
				spTable.Columns["QTE"].ReadOnly = false;

				objStructure = new KeyDwg_Item_Table(spTable);

			}
			catch
			{
				throw;
			}


			return objStructure;
        }

        /// <summary>
        /// Despite the single assId argument, this returns all KeyPos_Pos_Cte columns plus PRJ_ID,
        /// GCO_REF as COMPOSITE and INSTANCE_NUMBER. Each position is joined through CrossPosItem
        /// to the assembly's items, their ProjInstance and its GenNomenclature, so one row comes
        /// back per matching position and instance pair.
        /// </summary>
        public static KeyDwg_Item_Table GetByAssIdAndInstanceNumber(int assId)
        {
            string sCommand = default;
            DbCommand cmd = default;
            SP_DataTable spTable = null;

            {
                // Command Variable Declaration
                sCommand = "";

                // Command Variable Filling
                {
                    sCommand += "SELECT KeyPos_Pos_Cte.* " + Environment.NewLine;
                    sCommand += ",PRJ_ID " + Environment.NewLine;
                    sCommand += ",GCO_REF COMPOSITE " + Environment.NewLine;
                    sCommand += ",INSTANCE_NUMBER " + Environment.NewLine;
                    sCommand += "FROM KeyPos_Pos_Cte " + Environment.NewLine;
                    sCommand += "INNER JOIN CrossPosItem ON CrossPosItem.PosId = KeyPos_Pos_Cte.Id " + Environment.NewLine;
                    sCommand += "INNER JOIN KeyDwg_Item_Cte ON KeyDwg_Item_Cte.ASS_ID = CrossPosItem.AssId " + Environment.NewLine;
                    sCommand += "INNER JOIN ProjInstance ON ProjInstance.KeyDwg_Item_Cte_ID = KeyDwg_Item_Cte.Id " + Environment.NewLine;
                    sCommand += "INNER JOIN GenNomenclature ON GenNomenclature.Id = ProjInstance.GEN_NOMENCLATURE_ID " + Environment.NewLine;
                    sCommand += "WHERE ASS_ID = @assId " + Environment.NewLine;
                }

                // Command Creation
                {
                    cmd = ConnexionManager.PlmMain.GetCommand(sCommand);
                }

                // Adding Parameters
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@assId", DbType.Int32, assId);
                }

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spTable);

                return new KeyDwg_Item_Table(spTable);
            }
        }

        public static KeyDwg_Item_Table GetForAssemblyView(int comId, int dwgId, int assId, bool fromArchive = false)
        {
			SP_DataTable spTable = default;
            string sCommand = default;
            DbCommand cmd = default;
		
			// If no id is positive, no command runs, spTable stays null and dataAdapter keeps the
			// previous query's adapter; the returned table then wraps that null.
			if(comId > 0 || dwgId > 0 || assId > 0)
			{
				// Command Variable Declaration
				sCommand = "CreateGenCrossMark ";

				// Command Variable Filling
				{
					// The first positive id wins in the order comId, dwgId, assId, and each branch
					// writes seven comma-separated values. Example: comId 12 with bQuantitePlan
					// false gives "CreateGenCrossMark 12,0,0,0,0,1,1", while dwgId 5 gives
					// "CreateGenCrossMark 5,0,0,0,0,0,0".
					if(comId > 0)
					{
						sCommand += comId.ToString()+",0,";

						sCommand += "0,0,";

						sCommand += "0,1,";
						// The seventh value is 1 when Param.bQuantitePlan is false and 0 when it
						// is true.
						if(!Param.bQuantitePlan)
						{
							sCommand += "1";
						}
						else
						{
							sCommand += "0";
						}

						sCommand += Environment.NewLine;
					}
					else if(dwgId > 0)
					{
						
						sCommand += dwgId.ToString()+",";

						sCommand += "0,0,";

						sCommand += "0,0,";
						sCommand += "0,0,";
						sCommand += "0" + Environment.NewLine;
					}
					else if(assId > 0)
					{
						sCommand += assId.ToString()+",";

						sCommand += "0,0,";

						sCommand += "0,0,";
						sCommand += "0,0,";
						sCommand += "0" + Environment.NewLine;
						
					}	
				}
				// Command Creation
				cmd = ConnexionManager.Plm(fromArchive).GetCommand(sCommand);

				// Both the command and the query use the connection chosen by fromArchive, while
				// Save always writes through PlmMain.
				dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref spTable);
			}
			
			return new KeyDwg_Item_Table(spTable);
        }

        /// <summary>
        /// KeyPos, DwgCoupe, Dwg Fonction
        /// les items a ecrire sur l'etiquette
        /// </summary>
        /// <param name="idFieldNameWithIdsDict">"DWG_CUTTING_CFG_ID", new HashSet<int>(idDwgCoupeCfgList) </param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static IEnumerable<DataRow> GetBarcodeInfoKeyItems(Dictionary<string, HashSet<int>> idFieldNameWithIdsDict, ConnectionFlavorBase connection = null)
        {
			SP_DataTable spTable = default;
            List<DataRow> rowsList = new List<DataRow>();

            // With no connection given, ConnexionManager.Default is used for both the command and
            // the query.
            if (connection == null) connection = ConnexionManager.Default;

            string sCommand = "";
			DbCommand cmd = default;
            // Each dictionary entry appends one SELECT for its key, so several entries are sent
            // together as one command text; keys matching none of the four cases below add
            // nothing.
            foreach (var item in idFieldNameWithIdsDict)
            {
                string sFieldName = item.Key;
                // The ids are joined into the IN list text, for example the set {4, 9} becomes
                // "4,9".
                string asIdsSql = string.Join(",", item.Value);
                if (sFieldName == "ASS_ID")
                {
                    sCommand += "SELECT * FROM KeyPos_Pos_Cte " + Environment.NewLine;
                    sCommand += "INNER JOIN CrossPosItem ON CrossPosItem.PosId = KeyPos_Pos_Cte.Id " + Environment.NewLine;
                    sCommand += "WHERE CrossPosItem.AssId IN (" + asIdsSql + ")" + Environment.NewLine;
                }
                else if (sFieldName == "DWG_KEY_ID")
                {
                    sCommand += "SELECT * FROM KeyPos_Pos_Cte " + Environment.NewLine;
                    sCommand += "WHERE DWG_KEY_ID IN (" + asIdsSql + ") " + Environment.NewLine;
                }
                else if (sFieldName == "DWG_CUTTING_CFG_ID")
                {
                    sCommand += "SELECT * FROM KeyPos_Pos_Cte " + Environment.NewLine;
                    sCommand += "WHERE DWG_CUTTING_CFG_ID IN (" + asIdsSql + ") " + Environment.NewLine;
                }
                else if(sFieldName.Contains("PROJINSTANCE_FIELD{"))
                {
                    sCommand += "SELECT KeyPos_Pos_Cte.* FROM KeyPos_Pos_Cte " + Environment.NewLine;
                    sCommand += "INNER JOIN CrossPosItem ON CrossPosItem.PosId = KeyPos_Pos_Cte.Id " + Environment.NewLine;
                    sCommand += "INNER JOIN KeyDwg_Item_Cte ON KeyDwg_Item_Cte.ASS_ID = CrossPosItem.AssId " + Environment.NewLine;
                    sCommand += "INNER JOIN ProjInstance ON ProjInstance.KeyDwg_Item_Cte_ID = KeyDwg_Item_Cte.Id " + Environment.NewLine;
                    sCommand += "INNER JOIN GenNomenclature ON GenNomenclature.Id = ProjInstance.GEN_NOMENCLATURE_ID " + Environment.NewLine;
                    sCommand += "WHERE KeyDwg_Item_Cte.Id IN (" + asIdsSql + ") " + Environment.NewLine;
                }
            }
            cmd = connection.GetCommand(sCommand);
            // This call also replaces the adapter used by Save, even though the rows go back as a
            // plain sequence rather than a KeyDwg_Item_Table.
            dataAdapter = connection.GetSPTableEtDataAdapter(cmd, ref spTable, false, false);

            foreach (DataRow row in spTable.Rows)
            {
                rowsList.Add(row);
            }

            // The query expression only exposes the copied list as IEnumerable<DataRow>.
            return (from x in rowsList select x).AsEnumerable();
        }


        public static void Save(KeyDwg_Item_Table tblKeyDwgItem)
        {
            // With no earlier query in this class, dataAdapter is still null when it reaches
            // SaveTable.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblKeyDwgItem);
        }

        /// <summary>
        /// utile pour project 3D
        /// </summary>
        /// <param name="keyDwgItemTable"></param>
        /// <param name="dwgId"></param>
        /// <param name="assId"></param>
        /// <param name="qty"></param>
        public static void FillKeyDwgItem(KeyDwg_Item_Table keyDwgItemTable, int dwgId, int assId, int qty) 
        {
			// qty is a signed change. A positive value adds that many rows with the given DWG_ID
			// and ASS_ID, a negative value removes up to -qty existing matching rows, and zero or
			// a null table does nothing. Example: qty 2 adds two rows, and qty -3 with two matches
			// removes both.
			if(keyDwgItemTable != null)
			{
				if(qty > 0)
				{
					for(int i = 0; i < qty; i++)
					{
						KeyDwg_Item_Row kDwgItemRow;

						// The row is built against the underlying table but joins it only through
						// NewRow.
						kDwgItemRow = new KeyDwg_Item_Row(keyDwgItemTable.GetTable());
						kDwgItemRow.DWG_ID = dwgId;
						kDwgItemRow.ASS_ID = assId;

						keyDwgItemTable.NewRow(kDwgItemRow);

					}
				}
				if(qty < 0)
				{
					DataRow[] rowsToDelete;
					// The filter is built from the two numbers, for example assId 7 and dwgId 3
					// give "ASS_ID = 7 AND DWG_ID = 3".
					rowsToDelete = keyDwgItemTable.SelectDataRows("ASS_ID = " + assId + " AND DWG_ID = " + dwgId + "");
					if(rowsToDelete != null)
					{
						if(rowsToDelete.Length > 0)
						{
							// The loop stops at the smaller of -qty and the match count, so it
							// never indexes past the array.
							for(int i = 0; i < (qty*-1) && i < rowsToDelete.Length; i++)
							{
								keyDwgItemTable.Remove(rowsToDelete[i].ToSpRow<KeyDwg_Item_Row>());
							}
						}
					}
				}
			}
			

        }

        #region Archive Methods


        #endregion



	}
}
