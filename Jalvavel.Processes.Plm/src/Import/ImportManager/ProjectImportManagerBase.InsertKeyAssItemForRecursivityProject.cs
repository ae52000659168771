/*
 * Builds staging rows for key-assembly links, meaning assembly and piece pairs, and their items
 * from every imported project, then bulk-saves both staging tables and returns the existing item
 * table it compared against. For each link it resolves the assembly and piece IDs and looks for an
 * existing link, but only when the project is an update. A link with no existing match is staged
 * as added with all its items. A matched link is updated in place, and its items are paired with
 * existing items by GUID, by matrix or by a fallback row, and flagged added, changed, unchanged or
 * leftover. When comparison is enabled, comparison nodes are attached along the way, and with the
 * shipping module, quantity changes and added links are queued on the ship interaction manager.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Plm;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Extensions;
using NormeLin.Plm.Import;
using NormeLin.Plm.Import.Bridador_KeyAss;
using NormeLin.Plm.Import.Bridador_KeyAss_Item;
using NormeLin.Plm.Import.Bridador_Part;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ship.Interaction;
using Jalvavel.Graphics;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
		private KeyAss_Item_Table InsertKeyAssItemForRecursivityProject(KeyAss_Guid_Table KeyAssGuidTable)
		{
			// Existing links, keyed by two columns that are filled in order as assembly ID, then
			// piece ID, through the reused values buffer.
			KeyAss_Table KeyAssTableFind = KeyAss_Factory.GetForImport(noImport);
			KeyAssTableFind.SetPrimaryKey(new string[]
			{
								global::abc.lch(173334),
								global::abc.lch(173357)
			});
			// Existing items, keyed by the same item-ID column later read from GUID rows and
			// leftover rows; this table is also the return value.
			KeyAss_Item_Table KeyAssItemTable = KeyAss_Item_Factory.GetForImport(noImport);
			KeyAssItemTable.SetPrimaryKey(new string[]
			{
								global::abc.lch(173438)
			});
			// The per-link state below is reset at the top of each link; BOO_PRJ_MAJ is reset per
			// project.
			bool BOO_PRJ_MAJ = false;
			bool BOO_MAJ =false;
			int ASS_ID = 0;
			int PCE_ID = 0;
			// Reused key buffer for the link lookup, holding the assembly ID and then the piece
			// ID.
			object[] values = new object[2];
			UnitConverter mUC = new UnitConverter(2, default(DecimalSeparator), default(Unite), default(MeasurementType));
			Log.WriteLog(LogEventType.Info, global::abc.lch(173422), global::abc.lch(175453), global::abc.lch(175468));
			// Both staging tables are replaced on each call, so they hold only rows produced by
			// this pass before being bulk-saved at the end.
			this.bridadorKeyAssItemTable = Bridador_KeyAss_Item_Factory.GetTblEmpty();
			this.bridadorKeyAssTable = Bridador_KeyAss_Factory.GetTblEmpty();
			this.bridadorKeyAssTable.SetPrimaryKey(new string[]
			{
								global::abc.lch(173431),
								global::abc.lch(173327),
								global::abc.lch(173319)
			});
			// Key buffer for the staging part table: slot 0 takes the project name for each
			// project and slot 1 the piece name for each link, so slot 1 stays empty until the
			// first lookup.
			object[] values2 = new object[2];
			values2[1] = string.Empty;
			Bridador_Part_Row PartRowFind = null;
			BeginStep(global::abc.lch(173343));
			foreach (Project_Import PRJ_IMP in this.importFillingManager.BradavanProject)
			{
				// A project flagged BOO_ADD 1 is new, so its links skip the existing-link lookup
				// and are all staged as added.
				BOO_PRJ_MAJ = (PRJ_IMP.BOO_ADD != 1);
				values2[0] = PRJ_IMP.COM_NAM;
				foreach (KeyAss_Import KAS_IMP in PRJ_IMP.BradavanKeyAss)
				{
					// Links whose piece name starts with this prefix are skipped entirely,
					// including the valid-row event.
					if (!KAS_IMP.PCE_NAM.StartsWith(global::abc.lch(173348)))
					{
						BOO_MAJ = false;
						ASS_ID = 0;
						PCE_ID = 0;
						// A project without a positive ID leaves both IDs at 0, which forces the
						// added path below.
						int COM_ID = PRJ_IMP.COM_ID;
						if (COM_ID > 0)
						{
							if (KAS_IMP.BOO_BOLT == 0)
							{
								ASS_ID = RecupAssemblyId(COM_ID, KAS_IMP.ASS_NAM);
							}
							else
							{
								// Bolt assemblies are resolved from the prepared name map; on a
								// miss TryGetValue leaves ASS_ID at 0.
								this.boltDrawingAssemblyIds.TryGetValue(KAS_IMP.ASS_NAM, out ASS_ID);
							}
							PCE_ID = (int)RecupPartId(COM_ID, KAS_IMP.PCE_NAM);
						}
						KeyAss_Row KeyAssRowFind;
						// The lookup runs only when all three IDs are positive and the project is
						// an update; for example, a resolved piece with an unresolved assembly
						// (ASS_ID 0) is treated as a new link.
						if (BOO_PRJ_MAJ && COM_ID > 0 && ASS_ID > 0 && PCE_ID > 0)
						{
							values[0] = ASS_ID;
							values[1] = PCE_ID;
							KeyAssRowFind = KeyAssTableFind.FindPrimaryKey(values);
						}
						else
						{
							KeyAssRowFind = null;
						}
						if (KeyAssRowFind == null)
						{
							// Added path: the link is staged with BOO_ADD 1 and counted in
							// counter1, and each of its items is also staged as added.
							Bridador_KeyAss_Row Bridador_KeyAss_Row = new Bridador_KeyAss_Row(this.bridadorKeyAssTable.GetTable());
							Fill(KAS_IMP, this.bridadorKeyAssTable, Bridador_KeyAss_Row);
							ApplyKeyAssValues(KAS_IMP, Bridador_KeyAss_Row, ASS_ID, PCE_ID);
							Bridador_KeyAss_Row.BOO_ADD = 1;
							this.counter1++;
							if (this.CompareEnable)
							{
								values2[1] = KAS_IMP.PCE_NAM;
								// The staging part for this project and piece supplies the unit,
								// graphics, add flag and product ID used by the comparison node.
								PartRowFind = this.bridadorPartTable.FindPrimaryKey(values2);
								Part_Import PartRowImp = new Part_Import(PRJ_IMP.COM_NAM, KAS_IMP.PCE_NAM);
								int find = PRJ_IMP.BradavanPart.IndexOf(PartRowImp);
								if (find >= 0)
								{
									PartRowImp = PRJ_IMP.BradavanPart[find];
								}
								// PartRowFind comes from the staging part table keyed by project
								// and piece name; a piece with no staged part gets no comparison node.
								if (PartRowFind != null)
								{
									mUC.SP_Unite = (Unite)Convert.ToInt32(((Part_Base_Row)PartRowFind).PCE_UNI);
								}
								// Part-level reference nodes for the assembly; an empty assembly
								// name sets the last flag.
								List<ICompareNode> bradavanPartNode = GetCompareNodePLMList(PRJ_IMP.COM_NAM, string.Empty, KAS_IMP.ASS_NAM, string.Empty, Level.Part, false, KAS_IMP.ASS_NAM == string.Empty);
								using (List<ICompareNode>.Enumerator enumerator3 = bradavanPartNode.GetEnumerator())
								{
									while (enumerator3.MoveNext())
									{
										ICompareNode refnode = enumerator3.Current;
										// A new node is attached only under reference nodes whose
										// parent has an attached element, and only when a staged
										// part was found.
										if (refnode.ParentElement.ElementAttached != null && PartRowFind != null)
										{
											ICompareNode newNode = GetNewCompareNode(KAS_IMP.PCE_NAM, PCE_ID, Level.KeyAss, false);
											newNode.Graphics = (GraphicsObject)((Part_Base_Row)PartRowFind).Graphics;
											newNode.CreateStringCell(global::abc.lch(173370), KAS_IMP.PCE_QTY.ToString(), null);
											newNode.StateNode = StateNode.Add;
											// Maps the part's add flag onto the node tag: 0 gives
											// NewQtyUpdateData, 1 gives NewDataQty and 2 gives
											// NewQty; any other value leaves the tag as
											// GetNewCompareNode set it.
											switch (Convert.ToInt32(PartRowFind.BOO_ADD))
											{
											case 0:
												newNode.Tag = StateTagNode.NewQtyUpdateData;
												break;
											case 1:
												newNode.Tag = StateTagNode.NewDataQty;
												break;
											case 2:
												newNode.Tag = StateTagNode.NewQty;
												break;
											}
											// A positive product ID marks the node as a product; a
											// missing product ID reads as 0.
											if (((Part_Base_Row)PartRowFind).PRD_ID.ToInt32(0) > 0)
											{
												newNode.SetIsProduct();
											}
											AddCompareNodeToNode(refnode, Level.KeyAss, newNode);
										}
									}
								}
							}
							// Each item of an added link becomes an added staging row, with IDs
							// copied only when resolved and the matrix stored serialized and
							// zipped when present.
							foreach (KeyAss_Item_Import KEYRI_IMP in PRJ_IMP.GetKeyAssItemImport(KAS_IMP))
							{
								Bridador_KeyAss_Item_Row Bridador_KeyAss_Item_Row = new Bridador_KeyAss_Item_Row(this.bridadorKeyAssItemTable.GetTable());
								Bridador_KeyAss_Item_Row.BRIDADOR_ID = this.noImport;
								Bridador_KeyAss_Item_Row.COM_NAM = KEYRI_IMP.COM_NAM;
								Bridador_KeyAss_Item_Row.ASS_NAM = KEYRI_IMP.ASS_NAM;
								Bridador_KeyAss_Item_Row.PCE_NAM = KEYRI_IMP.PCE_NAM;
								if (ASS_ID > 0)
								{
									((KeyAss_Item_Base_Row)Bridador_KeyAss_Item_Row).ASS_ID = ASS_ID;
								}
								if (PCE_ID > 0)
								{
									((KeyAss_Item_Base_Row)Bridador_KeyAss_Item_Row).PCE_ID = PCE_ID;
								}
								if (KEYRI_IMP.MAT != null)
								{
									((KeyAss_Item_Base_Row)Bridador_KeyAss_Item_Row).KEYRI_MAT = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(Matrix.Serialize(KEYRI_IMP.MAT)));
								}
								Bridador_KeyAss_Item_Row.BOO_ADD = 1;
								this.counter1++;
								this.bridadorKeyAssItemTable.NewRow(Bridador_KeyAss_Item_Row);
								IgnoreData_Import_ValidRowEvent(global::abc.lch(173363));
							}
						}
						else
						{
							// Existing path: the import values are written into the found row
							// itself; the shipping pass later checks rows of KeyAssTableFind for
							// the Modified state.
							KAS_IMP.SetInRow(KeyAssRowFind);
							ApplyKeyAssValues(KAS_IMP, KeyAssRowFind, ASS_ID, PCE_ID);
							// A changed link gets a staging row built; Fill adds it to the staging
							// table.
							if (HasChanged(KeyAssRowFind))
							{
								Bridador_KeyAss_Row Bridador_KeyAss_Row = new Bridador_KeyAss_Row(this.bridadorKeyAssTable.GetTable());
								Fill(KAS_IMP, this.bridadorKeyAssTable, Bridador_KeyAss_Row);
								ApplyKeyAssValues(KAS_IMP, Bridador_KeyAss_Row, ASS_ID, PCE_ID);
								((KeyAss_Row)Bridador_KeyAss_Row).KEYR_REV = KeyAssRowFind.KEYR_REV;
								Bridador_KeyAss_Row.BOO_ADD = 0;
								BOO_MAJ = true;
							}
							// Comparison for an existing link: reference nodes are looked up at
							// link level for this piece.
							if (CompareEnable)
							{
								values2[1] = KAS_IMP.PCE_NAM;
								Bridador_Part_Row PartRowFindMaj = this.bridadorPartTable.FindPrimaryKey(values2);
								if (PartRowFindMaj != null)
								{
									mUC.SP_Unite = (Unite)Convert.ToInt32(((Part_Base_Row)PartRowFindMaj).PCE_UNI);
								}
								Part_Import PartRowImp2 = new Part_Import(PRJ_IMP.COM_NAM, KAS_IMP.PCE_NAM);
								int find = PRJ_IMP.BradavanPart.IndexOf(PartRowImp2);
								if (find >= 0)
								{
									PartRowImp2 = PRJ_IMP.BradavanPart[find];
								}
								List<ICompareNode> bradavanPartNode = GetCompareNodePLMList(PRJ_IMP.COM_NAM, string.Empty, KAS_IMP.ASS_NAM, KAS_IMP.PCE_NAM, Level.KeyAss, false, KAS_IMP.ASS_NAM == string.Empty);
								if (bradavanPartNode != null)
								{
									using (List<ICompareNode>.Enumerator enumerator3 = bradavanPartNode.GetEnumerator())
									{
										while (enumerator3.MoveNext())
										{
											ICompareNode refnode2 = enumerator3.Current;
											// When the reference node's parent has an attached
											// element, the new node is attached to the reference
											// node as its element; a changed link marks both nodes
											// Update and logs the match.
											if (refnode2.ParentElement.ElementAttached != null)
											{
												ICompareNode newNode2 = GetNewCompareNode(KAS_IMP.PCE_NAM, PCE_ID, Level.KeyAss, false);
												newNode2.Graphics = (PartRowFindMaj != null) ? (GraphicsObject)((Part_Base_Row)PartRowFindMaj).Graphics : null;
												newNode2.CreateStringCell(global::abc.lch(173370), KAS_IMP.PCE_QTY.ToString(), null);
												if (BOO_MAJ)
												{
													newNode2.StateNode = StateNode.Update;
													newNode2.Tag=StateTagNode.UpdateQty;
												}
												if (newNode2.StateNode == StateNode.Update)
												{
													refnode2.StateNode = StateNode.Update;
													LogMatchingResultEvent(refnode2, newNode2, global::abc.lch(173370));
												}
												refnode2.ElementAttached = newNode2;
											}
											else
											{
												// Otherwise a neutral StateNothing node is added
												// under each part-level node of the assembly.
												using (List<ICompareNode>.Enumerator enumerator5 = GetCompareNodePLMList(PRJ_IMP.COM_NAM, string.Empty, KAS_IMP.ASS_NAM, string.Empty, Level.Part, false, KAS_IMP.ASS_NAM == string.Empty).GetEnumerator())
												{
													while (enumerator5.MoveNext())
													{
														ICompareNode pnode = enumerator5.Current;
														ICompareNode newNode3 = GetNewCompareNode(KAS_IMP.PCE_NAM, PCE_ID, Level.KeyAss, false);
														newNode3.Graphics = (PartRowFindMaj != null) ? (GraphicsObject)((Part_Base_Row)PartRowFindMaj).Graphics : null;
														newNode3.CreateStringCell(global::abc.lch(173370), KAS_IMP.PCE_QTY.ToString(), null);
														newNode3.StateNode = StateNode.StateNothing;
														AddCompareNodeToNode(pnode, Level.KeyAss, newNode3);
													}
												}
											}
										}
									}
								}
							}
							// Item merge: the link's imported GUIDs and items are matched against
							// the existing items and GUID rows filtered by the same assembly and
							// piece IDs.
							List<KeyAss_Guid_Import> KeyAssGuidImportBradavan = PRJ_IMP.GetKeyAssGuidImport(KAS_IMP);
							List<KeyAss_Item_Import> lstkeyassitem = PRJ_IMP.GetKeyAssItemImport(KAS_IMP);
							DataTable dtITM = __getKeyAss_Item(KeyAssItemTable, ASS_ID, PCE_ID);
							DataTable dtGuid = __getKeyAss_GUID(KeyAssGuidTable, ASS_ID, PCE_ID);
							foreach (KeyAss_Item_Import KEYRI_IMP2 in lstkeyassitem)
							{
								// The matrix is serialized and zipped once per item and reused
								// both for the staging row and for the change check on a matched
								// existing row.
								string strMat = string.Empty;
								byte[] barrMat = null;
								if (KEYRI_IMP2.MAT != null)
								{
									strMat = Matrix.Serialize(KEYRI_IMP2.MAT);
									barrMat = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(strMat));
								}

								DataRow dtRowItmMerge = null;
								if (dtRowItmMerge == null)
								{
									if (KEYRI_IMP2.MAT != null)
									{
										// First matching attempt: collect the external GUIDs of
										// imported GUID entries whose matrix equals this item's,
										// then find existing GUID rows by a filter built from
										// them.
										List<string> bradavanString = new List<string>();
										foreach (KeyAss_Guid_Import KeyAss_Guid_Import in KeyAssGuidImportBradavan)
										{
											if (KeyAss_Guid_Import.MAT == KEYRI_IMP2.MAT)
											{
												bradavanString.Add(KeyAss_Guid_Import.ASS_GUID_EXT);
											}
										}
										if (bradavanString.Count > 0)
										{
											string Sql = global::abc.lch(173254) + string.Join(global::abc.lch(173307), bradavanString) + global::abc.lch(179038);
											Log.WriteLog(LogEventType.Info, global::abc.lch(173422) + Sql, global::abc.lch(175453), global::abc.lch(175468));
											DataRow[] dtRowGuidArr = dtGuid.Select(Sql);
											if (dtRowGuidArr != null && dtRowGuidArr.Length != 0)
											{
												DataRow[] array = dtRowGuidArr;
												// Each matching GUID row's item ID is looked up
												// among the existing items; the first hit becomes
												// the merge target.
												for (int i = 0; i < array.Length; i++)
												{
													DataRow dataRow = array[i];
													DataRow[] dtItmRowItmFind = dtITM.Select(string.Format(global::abc.lch(179025), dataRow[global::abc.lch(173438)]));
													if (dtItmRowItmFind != null && dtItmRowItmFind.Length != 0)
													{
														dtRowItmMerge = dtItmRowItmFind[0];
														break;
													}
												}
											}
										}
										// Second attempt: compare the stored matrix text of the
										// selected existing items with this item's serialized
										// matrix; the first equal one wins.
										if (dtRowItmMerge == null)
										{
											DataRow[] array = dtITM.Select(global::abc.lch(179069));
											for (int i = 0; i < array.Length; i++)
											{
												DataRow dataRow2 = array[i];
												if (dataRow2[global::abc.lch(178960)].ToString() == strMat)
												{
													dtRowItmMerge = dataRow2;
													break;
												}
											}
										}
									}
								}
								// Last resort for items without a match, including every item
								// without a matrix: take the first existing row selected by this
								// filter, if there is one.
								if (dtRowItmMerge == null)
								{
									DataRow[] array = dtITM.Select(global::abc.lch(178987));
									if (array.Length != 0)
									{
										dtRowItmMerge = array[0];
									}
								}
								// One staging row is built for every imported item, whether it was
								// matched or not.
								Bridador_KeyAss_Item_Row Bridador_KeyAss_Item_Row2 = new Bridador_KeyAss_Item_Row(this.bridadorKeyAssItemTable.GetTable());
								Bridador_KeyAss_Item_Row2.BRIDADOR_ID = this.noImport;
								Bridador_KeyAss_Item_Row2.COM_NAM = KEYRI_IMP2.COM_NAM;
								Bridador_KeyAss_Item_Row2.ASS_NAM = KEYRI_IMP2.ASS_NAM;
								Bridador_KeyAss_Item_Row2.PCE_NAM = KEYRI_IMP2.PCE_NAM;
								if (ASS_ID > 0)
								{
									((KeyAss_Item_Base_Row)Bridador_KeyAss_Item_Row2).ASS_ID = ASS_ID;
								}
								if (PCE_ID > 0)
								{
									((KeyAss_Item_Base_Row)Bridador_KeyAss_Item_Row2).PCE_ID = PCE_ID;
								}
								if (KEYRI_IMP2.MAT != null)
								{
									((KeyAss_Item_Base_Row)Bridador_KeyAss_Item_Row2).KEYRI_MAT = barrMat;
								}
								// An unmatched item is staged as added (BOO_ADD 1) and counted in
								// counter1.
								if (dtRowItmMerge == null)
								{
									Bridador_KeyAss_Item_Row2.BOO_ADD = 1;
									this.counter1++;
								}
								else
								{
									// A matched item gets the new matrix bytes, which are null
									// when the item has none, and is then checked with HasChanged:
									// a change copies its KEYRI_ID, sets BOO_ADD 0 and counts in
									// counter2; otherwise BOO_ADD is 2.
									KeyAss_Item_Row KeyAssItemRowFind = dtRowItmMerge.ToSpRow<KeyAss_Item_Row>();
									((KeyAss_Item_Base_Row)KeyAssItemRowFind).KEYRI_MAT = barrMat;
									if (HasChanged(KeyAssItemRowFind))
									{
										((KeyAss_Item_Base_Row)Bridador_KeyAss_Item_Row2).KEYRI_ID = ((KeyAss_Item_Base_Row)KeyAssItemRowFind).KEYRI_ID;
										Bridador_KeyAss_Item_Row2.BOO_ADD = 0;
										this.counter2++;
									}
									else
									{
										Bridador_KeyAss_Item_Row2.BOO_ADD = 2;
									}
									// The matched existing row is marked in one of its columns
									// before the next item is processed.
									dtRowItmMerge[global::abc.lch(178980)] = global::abc.lch(179001);
								}
								this.bridadorKeyAssItemTable.NewRow(Bridador_KeyAss_Item_Row2);
								IgnoreData_Import_ValidRowEvent(global::abc.lch(173363));
							}
							// Existing rows selected by the same filter as the fallback lookup are
							// staged with BOO_ADD 3, carrying their own item ID and the link's
							// names rather than an imported item's.
							DataRow[] array2 = dtITM.Select(global::abc.lch(178987));
							for (int i = 0; i < array2.Length; i++)
							{
								DataRow bridador_Row = array2[i];
								Bridador_KeyAss_Item_Row bridador_KeyAss_Item_Row3 = new Bridador_KeyAss_Item_Row(this.bridadorKeyAssItemTable.GetTable());
								bridador_KeyAss_Item_Row3.BRIDADOR_ID = this.noImport;
								bridador_KeyAss_Item_Row3.COM_NAM = KAS_IMP.COM_NAM;
								bridador_KeyAss_Item_Row3.ASS_NAM = KAS_IMP.ASS_NAM;
								bridador_KeyAss_Item_Row3.PCE_NAM = KAS_IMP.PCE_NAM;
								((KeyAss_Item_Base_Row)bridador_KeyAss_Item_Row3).KEYRI_ID = bridador_Row[global::abc.lch(173438)];
								if (ASS_ID > 0)
								{
									((KeyAss_Item_Base_Row)bridador_KeyAss_Item_Row3).ASS_ID = ASS_ID;
								}
								if (PCE_ID > 0)
								{
									((KeyAss_Item_Base_Row)bridador_KeyAss_Item_Row3).PCE_ID = PCE_ID;
								}
								// The stored matrix is kept as text; non-empty text is converted
								// to bytes and zipped like the imported matrices.
								if (bridador_Row[global::abc.lch(178960)].ToString() != string.Empty)
								{
									((KeyAss_Item_Base_Row)bridador_KeyAss_Item_Row3).KEYRI_MAT = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(bridador_Row[global::abc.lch(178960)].ToString()));
								}
								bridador_KeyAss_Item_Row3.BOO_ADD = 3;
								this.bridadorKeyAssItemTable.NewRow(bridador_KeyAss_Item_Row3);
							}
						}
						// Raised once for each link that was not skipped, after its items.
						IgnoreData_Import_ValidRowEvent(global::abc.lch(178994));
					}
				}
			}
			// Shipping pass over the link table: queues quantity updates for modified rows and
			// additions for added rows.
			if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
			{
				for (int i = 0; i < KeyAssTableFind.Count; i++)
				{
					// Only modified rows where this field changed are queued; IDParent comes from
					// the table's first key column.
					if (KeyAssTableFind[i].State == DataRowState.Modified && KeyAssTableFind.IsFieldUpdate(KeyAssTableFind[i].DataRow, global::abc.lch(178895)))
					{
						UpdateData dataupdateqty = new UpdateData();
						dataupdateqty.Level = Level.Part;
						dataupdateqty.IDParent = KeyAssTableFind[i][global::abc.lch(173334)].ToInt32(0);
						// Only when KEYR_QTY is below the field's original value does the entry
						// get the new quantity property and the ID from the second key column;
						// otherwise it carries only Level and IDParent.
						if (((KeyAss_Base_Row)KeyAssTableFind[i]).KEYR_QTY.ToInt32(0) < KeyAssTableFind[i].DataRow[global::abc.lch(178895), DataRowVersion.Original].ToInt32(0))
						{
							dataupdateqty.BradavanProperty = new List<PropertyData>();
							dataupdateqty.BradavanProperty.Add(new PropertyData(global::abc.lch(178895), ((KeyAss_Base_Row)KeyAssTableFind[i]).KEYR_QTY.ToInt32(0)));
							dataupdateqty.ID = KeyAssTableFind[i][global::abc.lch(173357)].ToInt32(0);
						}
						// The ship interaction manager is created on first use and then shared by
						// both loops.
						if (this.shipInteractionManager1 == null)
						{
							this.shipInteractionManager1 = new ShipInteractionManager(Level.Part);
						}
						this.shipInteractionManager1.UpdatedQtyData.Add(dataupdateqty);
					}
				}
				// Each link row in the Added state is queued by its first key column value.
				foreach (DataRow keyRow in KeyAssTableFind.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added))
				{
					if (this.shipInteractionManager1 == null)
					{
						this.shipInteractionManager1 = new ShipInteractionManager(Level.Part);
					}
					this.shipInteractionManager1.AddedData.Add(new UpdateData
					{
						Level = Level.Part,
						ID = keyRow[global::abc.lch(173334)].ToInt32(0)
					});
				}
			}
			// The link staging table is saved before the item staging table.
			ConnexionManager.PlmMain.SaveBulk(this.bridadorKeyAssTable, global::abc.lch(178791), false);
			ConnexionManager.PlmMain.SaveBulk(this.bridadorKeyAssItemTable, global::abc.lch(178802), false);
			this.Import_FillingEvent();
			Log.WriteLog(LogEventType.Info, global::abc.lch(178690), global::abc.lch(175453), global::abc.lch(175468));
			// Returns the existing item table that was read for matching; its merge target rows
			// may carry the marks set during the pass.
			return KeyAssItemTable;
		}
    }
}
