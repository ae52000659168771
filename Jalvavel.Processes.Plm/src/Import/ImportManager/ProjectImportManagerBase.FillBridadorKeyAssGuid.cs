/*
 * Builds the staging rows of an import run that link each imported assembly/part GUID entry to an
 * existing key pair, and decides for each row whether it is new, unchanged or changed. For every
 * entry of every imported project, the method resolves drawing, assembly and part IDs. It then
 * tries to match an existing KeyAss_Guid row, first by the part's external GUID and otherwise by
 * assembly, part and placement matrix. A dictionary shared across all entries records which
 * KEYDI_ID/KEYRI_ID pairs are already claimed, so two entries never bind to the same pair. Rows
 * collect in bridadorKeyAssGuidTable and are bulk-saved at the end;
 * IgnoreData_Import_ValidRowEvent fires per row and Import_FillingEvent fires once after saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Import.Bridador_KeyAss_Guid;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
	public partial class ProjectImportManagerBase
	{
		#region METHODS

		private void FillBridadorKeyAssGuid(KeyDwg_Item_Table KeyDwg_Item, KeyAss_Item_Table KeyAss_Item, KeyAss_Guid_Table KeyAss_Guid)
		{
			Log.WriteLog(LogEventType.Trace, "ProjectImportManagerBase.FillBridadorKeyAssGuid", "", "");
			int nCOM_ID;
			bool bTreat = false;
			int nDWG_ID = 0;
			int nASS_ID = 0;
			int nPCE_ID = 0;
			int nKEYDI_ID = 0;
			int nKEYRI_ID = 0;
			string sMAT = string.Empty;
			Bridador_KeyAss_Guid_Row spKeyAssGuidRootImport;
			DataTable dtKeyAssGuid = KeyAss_Guid.GetTable();
			// The extra status column lets a matched existing row be marked "LOAD" further down.
			dtKeyAssGuid.Columns.Add(new DataColumn(StatusColumn, typeof(string)));
			KeyAss_Guid_Row keyAssGuidRow = null;
			bridadorKeyAssGuidTable = Bridador_KeyAss_Guid_Factory.GetTblEmpty();
			BeginStep("");
			// Maps each KEYDI_ID to the KEYRI_IDs already assigned during this run. It is never
			// cleared, so a pair claimed by an earlier entry of any project is skipped by later
			// ones.
			Dictionary<int, List<int>> dicKeyRootImport = new Dictionary<int, List<int>>(); 

			foreach (var item in importFillingManager.BradavanProject)
			{
				// Items with BOO_ADD 1 skip all matching, so keyAssGuidRow stays null and every
				// one of their entries is staged with BOO_ADD 1.
				bTreat = item.BOO_ADD != 1;
				nCOM_ID = item.COM_ID;
				foreach (var itemKeyAssGuid in item.BradavanKeyAssGuid)
				{
					// All IDs are reset per entry because they are copied into the staging row,
					// and stale values from the previous entry would otherwise leak into it.
					keyAssGuidRow = null;
					nDWG_ID = 0;
					nASS_ID = 0;
					nPCE_ID = 0;
					nKEYDI_ID = 0;
					nKEYRI_ID = 0;
					if (nCOM_ID > 0)
					{
						nDWG_ID = RecupDWGId(nCOM_ID, itemKeyAssGuid.DWG_NAM);
						nASS_ID = RecupAssemblyId(nCOM_ID, itemKeyAssGuid.ASS_NAM);
						nPCE_ID = (int)RecupPartId(nCOM_ID, itemKeyAssGuid.PCE_NAM);
					}
					if(itemKeyAssGuid.MAT != null)
						sMAT = Matrix.Serialize(itemKeyAssGuid.MAT);
					else
						sMAT = null;
					if (bTreat && nCOM_ID > 0 && nDWG_ID > 0 && nASS_ID > 0 && nPCE_ID > 0)
					{
						List<int> bradavanKeyDwgId;
						DataRow drExtGuidComp = null;
						// Candidate KEYDI_IDs: if exactly one row also matches the assembly's
						// external GUID, only that ID is used. With zero or several matches, every
						// row for the same two IDs becomes a candidate, ignoring the GUID.
						DataRow[] arrRows = KeyDwg_Item.SelectDataRows(string.Format("KEYDI_ID={0} and DWG_ID = {1} and KEYDI_GUID_EXT = '{2}'", nDWG_ID, nASS_ID, itemKeyAssGuid.ASS_GUID_EXT)); ;
						if (arrRows.Length == 1)
						{
							bradavanKeyDwgId = new List<int> { arrRows[0][KeyDwg_Item_Table.Description.Fields.KEYDI_ID].ToInt32(0) };
						}
						else
						{
							DataRow[] arrRows2 = KeyDwg_Item.SelectDataRows(string.Format("KEYDI_ID={0} and DWG_ID = {1}", nDWG_ID, nASS_ID));
							bradavanKeyDwgId = new List<int>();
							for (int i = 0; i < arrRows2.Length; i++)
							{
								bradavanKeyDwgId.Add(arrRows2[i][KeyDwg_Item_Table.Description.Fields.KEYDI_ID].ToInt32(0));
							}
						}
						if (!itemKeyAssGuid.PCE_GUID_EXT.IsNullOrDbNull())
						{
							// The first match path takes the first existing KeyAss_Guid row with
							// the same part GUID whose KEYRI_ID also has a KeyAss_Item row for
							// this assembly and part.
							DataRow[] arrPceCtxGuid = dtKeyAssGuid.Select(string.Format("KEYRG_GUID_EXT = '{0}'", itemKeyAssGuid.PCE_GUID_EXT));
							if (arrPceCtxGuid != null)
							{
								for (int iR = 0; iR < arrPceCtxGuid.Length; iR++)
								{
									DataRow drKeyAssGuidTemp = arrPceCtxGuid[iR];
									DataRow[] arrPceGuidCtxExist = KeyAss_Item.SelectDataRows(string.Format("KEYRI_ID = {0} and KEYDI_ID = {1} and KEYRG_ID = {2}", drKeyAssGuidTemp["KEYRI_ID"], nASS_ID, nPCE_ID));
									if (arrPceGuidCtxExist.Length != 0)
									{
										drExtGuidComp = drKeyAssGuidTemp;
										break;
									}
								}
							}
						}
						if(drExtGuidComp == null)
						{
							// The fallback path picks the first item row for this assembly and
							// part whose matrix agrees: both null, or equal after deserializing.
							DataRow[] arrPceGuid = KeyAss_Item.SelectDataRows(string.Format("KEYDI_ID = {0} and KEYRG_ID = {1}", nASS_ID, nPCE_ID));
							if(arrPceGuid.Length > 0)
							{
								for (int ipceguid = 0; ipceguid < arrPceGuid.Length; ipceguid++)
								{
									if (itemKeyAssGuid.MAT.IsNullOrDbNull() && arrPceGuid[ipceguid]["KEYRI_MAT"].IsNullOrDbNull())
									{
										nKEYRI_ID = arrPceGuid[ipceguid][KeyAss_Item_Table.Description.Fields.KEYRI_ID].ToInt32(0);
										foreach (var KeyDwgId in bradavanKeyDwgId)
										{
											// Takes the first candidate not yet paired with this
											// KEYRI_ID. For example, candidates [10, 11] with
											// dictionary {10: [5]} and KEYRI_ID 5 picks 11.
											if (dicKeyRootImport.ContainsKey(KeyDwgId) == false || dicKeyRootImport[KeyDwgId].Contains(nKEYRI_ID) == false)
											{
												nKEYDI_ID = KeyDwgId;
												break;
											}
										}
										// When no candidate is free, or the row's KEYRI_ID is not
										// positive, this item row is dropped and the next one is
										// tried.
										if (nKEYDI_ID <= 0 || nKEYRI_ID <= 0)
										{
											nKEYRI_ID = 0;
											continue;
										}
										break; 
									}
									if (!arrPceGuid[ipceguid]["KEYRI_MAT"].IsNullOrDbNull())
									{
										// Stored matrices are zipped bytes of the serialized
										// string, the reverse of how KEYRI_MAT is written below.
										string sKEYRI_MAT = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])arrPceGuid[ipceguid]["KEYRI_MAT"]));
										// A row with a matrix never matches an entry without one,
										// because sMAT is null then.
										if (sKEYRI_MAT != null && sMAT != null)
										{
											if (Matrix.Deserialize(sKEYRI_MAT) == Matrix.Deserialize(sMAT))
											{
												nKEYRI_ID = arrPceGuid[ipceguid][KeyAss_Item_Table.Description.Fields.KEYRI_ID].ToInt32(0);
												foreach (var KeyDwgId in bradavanKeyDwgId)
												{
													if (dicKeyRootImport.ContainsKey(KeyDwgId) == false || dicKeyRootImport[KeyDwgId].Contains(nKEYRI_ID) == false)
													{
														nKEYDI_ID = KeyDwgId;
														break;
													}
												}
												if (nKEYDI_ID <= 0 || nKEYRI_ID <= 0)
												{
													nKEYRI_ID = 0;
													continue;
												}
												break;
											}
										}
									}
								}
							}
							if(nKEYDI_ID > 0 && nKEYRI_ID > 0)
							{
								// The in-memory row is preferred so it gets the LOAD status; when
								// found, it replaces the FindPrimaryKey result further down.
								DataRow[] arrKeyAssGuid = dtKeyAssGuid.Select(string.Format("KEYDI_ID = {0} and KEYRI_ID = {1} ", nKEYDI_ID, nKEYRI_ID));
								if (arrKeyAssGuid.Length > 0)
									drExtGuidComp = arrKeyAssGuid[0];
								keyAssGuidRow = KeyAss_Guid.FindPrimaryKey(nKEYDI_ID, nKEYRI_ID);
								// Claiming the pair here keeps later entries from picking the same
								// KEYDI_ID for this KEYRI_ID.
								if (dicKeyRootImport.ContainsKey(nKEYDI_ID))
									dicKeyRootImport[nKEYDI_ID].Add(nKEYRI_ID);
								else
								{
									List<int> bradavan = new List<int>();
									bradavan.Add(nKEYRI_ID);
									dicKeyRootImport.Add(nKEYDI_ID, bradavan);
								}
							}
						}
						if (drExtGuidComp != null)
						{
							drExtGuidComp[StatusColumn] = "LOAD";
							keyAssGuidRow = (KeyAss_Guid_Row)drExtGuidComp.ToSpRow();
						}
					}

					spKeyAssGuidRootImport = new Bridador_KeyAss_Guid_Row(bridadorKeyAssGuidTable.GetTable());
					spKeyAssGuidRootImport.BRIDADOR_ID = noImport;
					spKeyAssGuidRootImport.COM_NAM = itemKeyAssGuid.COM_NAM;
					// IDs are only set when resolved, so unresolved ones keep the row's default
					// value.
					if (nDWG_ID > 0) spKeyAssGuidRootImport.DWG_ID = nDWG_ID;
					spKeyAssGuidRootImport.DWG_NAM = itemKeyAssGuid.DWG_NAM;
					if (nASS_ID > 0) spKeyAssGuidRootImport.ASS_ID = nASS_ID;
					spKeyAssGuidRootImport.ASS_NAM = itemKeyAssGuid.ASS_NAM;
					if (nPCE_ID > 0) spKeyAssGuidRootImport.PCE_ID = nPCE_ID;
					spKeyAssGuidRootImport.PCE_NAM = itemKeyAssGuid.PCE_NAM;
					if (nKEYDI_ID > 0) spKeyAssGuidRootImport.KEYDI_ID = nKEYDI_ID;
					if (nKEYRI_ID > 0) spKeyAssGuidRootImport.KEYRI_ID = nKEYRI_ID;
					if (!string.IsNullOrWhiteSpace(sMAT))
						spKeyAssGuidRootImport.KEYRI_MAT = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(sMAT));
					spKeyAssGuidRootImport.KEYDI_GUID_EXT = itemKeyAssGuid.ASS_GUID_EXT;
					spKeyAssGuidRootImport.KEYRG_GUID_EXT = itemKeyAssGuid.PCE_GUID_EXT;
					// BOO_ADD codes: 1 when no existing row matched, 0 when matched and unchanged,
					// 2 when matched but changed.
					if (keyAssGuidRow == null)
					{
						spKeyAssGuidRootImport.BOO_ADD = 1;
						counter1++;
					}
					else
					{
						// The incoming part GUID is written first so that HasChanged compares the
						// row including it.
						keyAssGuidRow.KEYRG_GUID_EXT = itemKeyAssGuid.PCE_GUID_EXT;
						if (!HasChanged(keyAssGuidRow))
						{
							spKeyAssGuidRootImport.BOO_ADD = 0;
							counter2++;
						}
						else
							spKeyAssGuidRootImport.BOO_ADD = 2;
					}
					bridadorKeyAssGuidTable.NewRow(spKeyAssGuidRootImport);
					IgnoreData_Import_ValidRowEvent("");
				}
			}

			// The bulk save is skipped when no entries were staged.
			if (bridadorKeyAssGuidTable?.Count > 0)
				ConnexionManager.PlmMain.SaveBulk(bridadorKeyAssGuidTable, ".#", false);
			Import_FillingEvent();

			Log.WriteLog(LogEventType.Trace, "ProductionTreeImportManager.FillBridadorKeyAssGuid", "", "");
		}
		#endregion METHODS
	}
}
