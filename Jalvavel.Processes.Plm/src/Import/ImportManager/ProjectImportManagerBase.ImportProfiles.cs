/*
 * Imports profile rows into the project's profile table, matching each imported profile to an
 * existing row and queuing new rows or dimension updates where needed. Each item is looked up by
 * name, then by identical dimensions, then among rows that share its name prefix, and only then is
 * a new row built. Matches are recorded in profileKeys, with ID 0 when the target row is not yet
 * saved. After the loop, strict-mode handling, deferred inserts, dimension comparisons and renames
 * to auto profiles are applied. The table is then saved, the zero IDs are resolved by name, and
 * any imported metadata is written against the final row IDs.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Profile;
using NormeLin.Plm.MetaData;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
	public partial class ProjectImportManagerBase
	{
		private bool ImportProfiles()
		{
			// Keyed by imported profile name, so a later comparison for the same name replaces an
			// earlier one.
			Dictionary<string, ProfileComparison> dicProfileToUpd;
			// Set when at least one item reaches prefix matching, which can produce keys with ID
			// 0; only then is the post-save ID pass run.
			bool needComputeId = false;
			bool existProfileParent;
			// Pairs of imported name and matched row name, used after saving to resolve keys whose
			// matched row had not been saved yet.
			List<Profile_Identique> bradavanProfileImpIdentique;
			// New rows held back in strict mode so they are inserted only after SetProfileStrict
			// has run.
			List<Profile_Row> bradavanAddNewProfile;
			SortableBindingList<Profile_Strict> bradavanProfileStrict;
			UnitConverter unitConverter;

			Log.WriteLog(LogEventType.Start, global::abc.lch(183702), "", "");
			dicProfileToUpd = new Dictionary<string, ProfileComparison>();
			recategorizedProfileIds = new List<int>();
			bradavanProfileImpIdentique = new List<Profile_Identique>();
			bradavanAddNewProfile = new List<Profile_Row>();
			bradavanProfileStrict = new SortableBindingList<Profile_Strict>();
			BeginStep(global::abc.lch(183731));
			// With nothing to import, the method returns success before any lookup, save or
			// metadata work.
			if (importFillingManager.BradavanProfile.Count <= 0)
			{
				Log.WriteLog(LogEventType.Start, global::abc.lch(183509), "", "");
				return true;
			}
			// One converter is reused for every item; its unit is reset before each value it
			// parses.
			unitConverter = new UnitConverter();

			foreach (Profile_Import item in importFillingManager.BradavanProfile)
			{
				existProfileParent = false;
				Profile_Row prfRow = profileTable.FindPrimaryKey(new object[] { item.PRF_NAM });
				if (prfRow == null)
				{
					int existProfileParentId = -1;
					// Compound and thin-walled categories skip the dimension scan and are matched
					// only by prefix below.
					if (item.PRF_CAT != Profile_Category.CompoundAngle && item.PRF_CAT != Profile_Category.CompoundChannel && item.PRF_CAT != Profile_Category.CompoundPlate && item.PRF_CAT != Profile_Category.TWSaddle && item.PRF_CAT != Profile_Category.TWOpenSection && item.PRF_CAT != Profile_Category.TWSleeve && item.PRF_CAT != Profile_Category.TWWebStiffenedTSections)
					{
						bool existProfileThickness = false;
						// Stops at the first row with the same dimensions and the same name; until
						// then the first row with the same dimensions is remembered. For example,
						// if rows 3 and 7 both match by dimensions and neither has the name, the
						// ID of row 3 is kept.
						for (int i = 0; !existProfileThickness && i < profileTable.Count; i++)
						{
							Profile_Row row = profileTable[i];
							existProfileThickness = item.HaveSameDim(row, true);
							if (existProfileThickness)
							{
								if (item.PRF_NAM != row.PRF_NAM.ToString())
								{
									existProfileThickness = false;
								}
								if (existProfileParentId == -1 || existProfileThickness)
								{
									existProfileParentId = (int)row.PRF_ID;
								}
							}
						}
					}

					// No row with identical dimensions was found, so the item is matched by its
					// name prefix or gets a new row.
					if (existProfileParentId == -1)
					{
						string startPr = null;
						string endOfPrf = null;
						int profileThicknessId = -1;
						Profile_Factory.GetPrefixe(item.PRF_NAM, out startPr, out endOfPrf);
						if (startPr != null)
						{
							// A parent row exists when the prefix plus a fixed suffix is itself a
							// row name; this decides between strict handling and normal handling.
							existProfileParent = profileTable.FindPrimaryKey(new object[] { startPr + global::abc.lch(183627) }) != null;
						}
						if (item.PRF_CAT == Profile_Category.SquaredTube)
						{
							// A tube with equal height and width uses the square-tube default; any
							// other squared tube, including a square one when that default is 0,
							// falls back to the rectangular default.
							if (Param.DefaultPrfAutoSquarTubeId > 0 && item.PRF_H == item.PRF_B)
							{
								profileThicknessId = Param.DefaultPrfAutoSquarTubeId;
								profileImportNames[item.PRF_NAM] = item.PRF_NAM.ToString();
								existProfileParent = true;
							}
							else if (Param.DefaultPrfAutoRectTubeId > 0)
							{
								profileThicknessId = Param.DefaultPrfAutoRectTubeId;
								profileImportNames[item.PRF_NAM] = item.PRF_NAM.ToString();
								existProfileParent = true;
							}
						}
						else if (item.PRF_CAT == Profile_Category.RoundTube && Param.DefaultPrfAutoRoundTubeId > 0)
						{
							profileThicknessId = Param.DefaultPrfAutoRoundTubeId;
							profileImportNames[item.PRF_NAM] = item.PRF_NAM.ToString();
							existProfileParent = true;
						}
						needComputeId = true;

						// In strict mode a profile without a parent is not added here;
						// SetProfileStrict decides its fate after the loop.
						if (Param.ProfileStrict && !existProfileParent)
						{
							bradavanProfileStrict.Add(new Profile_Strict((char)item.PRF_CAT, item.PRF_NAM, item));
						}
						else
						{
							if (importFillingManager.BradavanProfileSansShape.IndexOf(item.PRF_NAM) > -1)
							{
								OnLogMessageAdded(Traduction.TradWord(global::abc.lch(183629)) + global::abc.lch(183661) + item.PRF_NAM + Environment.NewLine);
							}
							Profile_Row[] source;
							// With a default tube ID, the prefix becomes that row's name with the
							// suffix removed; otherwise the prefix is escaped for use in a LIKE
							// row filter.
							if (profileThicknessId > 0)
							{
								source = profileTable.Select(string.Format(global::abc.lch(183663), profileThicknessId));
								startPr = source[0].PRF_NAM.ToString().Trim().Replace(global::abc.lch(183627), "");
							}
							else
							{
								startPr = StringFunctions.StringToRowFilterLike(startPr);
							}
							// Candidates share the prefix and the item's unit; both loops below
							// search only this set.
							source = profileTable.Select(string.Format(global::abc.lch(183676), startPr, (int)item.PRF_UNI));

							// The first candidate with the same dimensions becomes the match. If
							// that row is newly added and has no saved ID, the key gets ID 0 and
							// the pair is recorded so the ID can be looked up after saving.
							foreach (Profile_Row row in source)
							{
								if (item.HaveSameDim(row, true))
								{
									prfRow = row;
									existProfileParentId = System.Math.Abs((int)prfRow.PRF_ID);
									if (prfRow.State != DataRowState.Added)
									{
										profileKeys.Add(new Base_Key(item.PRF_NAM, (int)prfRow.PRF_ID, prfRow.PRF_NAM.ToString(), item.Metadata));
									}
									else
									{
										profileKeys.Add(new Base_Key(item.PRF_NAM, 0, prfRow.PRF_NAM.ToString(), item.Metadata));
										bradavanProfileImpIdentique.Add(new Profile_Identique(item.PRF_NAM, prfRow.PRF_NAM.ToString()));
									}
									break;
								}
							}

							// A candidate with the exact same name overrides the dimension match.
							// If its dimensions differ, the row is queued for comparison.
							foreach (Profile_Row row in source)
							{
								if (row.PRF_NAM.ToString() == item.PRF_NAM)
								{
									prfRow = row;
									existProfileParentId = System.Math.Abs((int)prfRow.PRF_ID);
									if (!prfRow.HaveSameDim(item, true))
									{
										dicProfileToUpd[item.PRF_NAM] = new ProfileComparison(prfRow, item);
									}
									break;
								}
							}

							// Neither loop matched, so a new row is built from the item.
							if (existProfileParentId == -1)
							{
								prfRow = new Profile_Row(profileTable.GetTable());
								item.SetInRow(prfRow);
								prfRow.ComputeWeight();
								if (existProfileParent)
								{
									// Rows created under a parent are hidden and take the parent's
									// unit.
									prfRow.PRF_VIS = 0;
									Profile_Row parentRow = profileTable.FindPrimaryKey(new object[] { startPr + global::abc.lch(183627) });
									prfRow.PRF_UNI = parentRow.PRF_UNI;
									if (parentRow.GetCategory() != prfRow.GetCategory())
									{
										// For compound parents, the auto name is cut at the first
										// separator, and the thickness is parsed from the
										// characters that follow the prefix. For example, with the
										// separator at index 6 and a 3-character prefix,
										// characters 3 to 5 are parsed.
										if (parentRow.GetCategory() == Profile_Category.CompoundAngle || parentRow.GetCategory() == Profile_Category.CompoundChannel || parentRow.GetCategory() == Profile_Category.CompoundPlate || parentRow.GetCategory() == Profile_Category.TWSaddle)
										{
											int separatorIndex = item.PRF_NAM.ToUpper().IndexOfAny(Profile_Factory.GetProfileAutoSeparator());
											unitConverter.SP_Unite = (Unite)prfRow.PRF_UNI.ToInt32(0);
											if (separatorIndex >= 0 && (parentRow.GetCategory() == Profile_Category.CompoundAngle || parentRow.GetCategory() == Profile_Category.CompoundChannel || parentRow.GetCategory() == Profile_Category.CompoundPlate))
											{
												item.ProfileAutoName = item.PRF_NAM.Substring(0, separatorIndex);
												item.ProfileAutoThickness = unitConverter.GetVal(item.ProfileAutoName.Remove(0, startPr.Length));
											}
											else
											{
												item.ProfileAutoName = item.PRF_NAM;
												if (separatorIndex >= 0 && parentRow.GetCategory() == Profile_Category.TWSaddle)
												{
													// For a saddle, the thickness comes from the text
													// between the prefix and the separator, and the Y
													// value from the text after the separator.
													item.ProfileAutoThickness = unitConverter.GetVal(item.ProfileAutoName.Remove(separatorIndex, item.ProfileAutoName.Length - separatorIndex).Remove(0, startPr.Length));
													item.ProfileAutoValueForY = unitConverter.GetVal(item.ProfileAutoName.Remove(0, separatorIndex + 1));
												}
											}
										}
										// The auto row is created later only if no row carries the
										// auto name yet.
										if (profileTable.FindPrimaryKey(new object[] { item.ProfileAutoName }) == null)
										{
											item.NeedCreateProfileAuto = true;
										}
										prfRow.PRF_CAT = parentRow.PRF_CAT;
										dicProfileToUpd[item.PRF_NAM] = new ProfileComparison(prfRow, item);
									}
								}
								if (!Param.ProfileStrict)
								{
									profileTable.NewRow(prfRow);
								}
								else
								{
									bradavanAddNewProfile.Add(prfRow);
								}
								// The key gets ID 0 because the row has no saved ID until the
								// table is saved.
								profileKeys.Add(new Base_Key(item.PRF_NAM, 0, item.Metadata));
								counter1++;
							}
						}
					}
					else
					{
						// The dimension scan found a row, so the item is mapped to it without
						// adding anything.
						Profile_Row sameRow = profileTable.FindById(existProfileParentId);
						if (sameRow.State != DataRowState.Added)
						{
							profileKeys.Add(new Base_Key(item.PRF_NAM, (int)sameRow.PRF_ID, sameRow.PRF_NAM.ToString(), item.Metadata));
						}
						else
						{
							profileKeys.Add(new Base_Key(item.PRF_NAM, 0, sameRow.PRF_NAM.ToString(), item.Metadata));
							bradavanProfileImpIdentique.Add(new Profile_Identique(item.PRF_NAM, sameRow.PRF_NAM.ToString()));
						}
					}
				}
				else
				{
					string prefix = null;
					string suffixe = null;
					Profile_Factory.GetPrefixe(item.PRF_NAM, out prefix, out suffixe);
					if (prefix != null)
					{
						// For a profile that already exists by name, a parent row supplies the
						// unit and, unless the existing row is compound, the category from the
						// first character of the parent's category.
						Profile_Row parentRow = profileTable.FindPrimaryKey(new object[] { prefix + global::abc.lch(183627) });
						if (parentRow != null)
						{
							Profile_Category rowCategory = prfRow.GetCategory();
							if (rowCategory != Profile_Category.CompoundAngle && rowCategory != Profile_Category.CompoundChannel && rowCategory != Profile_Category.CompoundPlate && rowCategory != Profile_Category.TWSaddle)
							{
								item.PRF_CAT = (Profile_Category)parentRow.PRF_CAT.ToString()[0];
							}
							item.PRF_UNI = parentRow.PRF_UNI.ToEnumType<Unite>();
						}
					}
					profileKeys.Add(new Base_Key(item.PRF_NAM, (int)prfRow.PRF_ID, item.Metadata));
					if (!prfRow.HaveSameDim(item, true))
					{
						dicProfileToUpd[item.PRF_NAM] = new ProfileComparison(prfRow, item);
					}
					// An existing compound row whose category differs keeps its own name as the
					// auto name.
					if (prfRow.GetCategory() != item.PRF_CAT)
					{
						Profile_Category existingCategory = prfRow.GetCategory();
						if (existingCategory == Profile_Category.CompoundAngle || existingCategory == Profile_Category.CompoundChannel || existingCategory == Profile_Category.CompoundPlate || existingCategory == Profile_Category.TWSaddle)
						{
							item.ProfileAutoName = prfRow.PRF_NAM.ToString();
						}
					}
				}
				IgnoreData_Import_ValidRowEvent(global::abc.lch(183586));
			}

			// A failed strict resolution aborts the import before any insert or save.
			if (bradavanProfileStrict.Count > 0 && !SetProfileStrict(bradavanProfileStrict))
			{
				return false;
			}
			if (bradavanAddNewProfile.Count > 0)
			{
				foreach (Profile_Row newRow in bradavanAddNewProfile)
				{
					// The name check prevents inserting a row whose name was already added, for
					// example by SetProfileStrict. Rows built on another table go through
					// NewRowWithSource.
					if (profileTable.FindPrimaryKey(new object[] { newRow.PRF_NAM.ToString() }) == null)
					{
						if (newRow.DataRow.Table == profileTable.GetTable())
						{
							profileTable.NewRow(newRow);
						}
						else
						{
							profileTable.NewRowWithSource(newRow);
						}
					}
				}
			}
			if (dicProfileToUpd.Count > 0)
			{
				ApplyProfileComparisons(dicProfileToUpd);
			}
			// Runs after ApplyProfileComparisons, which may set SwitchToProfileAuto. A row marked
			// for creation is renamed into the auto profile if that name is still free. Otherwise
			// a row added during this import is removed, and the imported name is redirected to
			// the auto name.
			foreach (ProfileComparison current in dicProfileToUpd.Values)
			{
				if (current.ProfileImp.SwitchToProfileAuto)
				{
					Profile_Row updRow = profileTable.FindPrimaryKey(new object[] { current.ProfileImp.PRF_NAM.ToString() });
					if (current.ProfileImp.NeedCreateProfileAuto)
					{
						if (profileTable.FindPrimaryKey(new object[] { current.ProfileImp.ProfileAutoName }) == null)
						{
							updRow.PRF_NAM = current.ProfileImp.ProfileAutoName;
							if (updRow.GetCategory() == Profile_Category.CompoundAngle)
							{
								updRow.PRF_A = current.ProfileImp.ProfileAutoThickness;
							}
							else if (updRow.GetCategory() == Profile_Category.TWSaddle)
							{
								updRow.PRF_H = current.ProfileImp.ProfileAutoThickness;
								updRow.PRF_A = current.ProfileImp.ProfileAutoValueForY;
							}
						}
					}
					else if (updRow.State == DataRowState.Added)
					{
						profileTable.Remove(updRow);
					}
					profileImportNames[current.ProfileImp.PRF_NAM.ToString()] = current.ProfileImp.ProfileAutoName;
				}
			}

			// Saving assigns IDs to new rows, which the ID pass below depends on.
			profileTable.BeginSave();
			Profile_Factory.Save(profileTable);
			if (profileTable.MatprofUpdTable != null)
			{
				Matprofupd_Factory.Save(profileTable.MatprofUpdTable, null);
			}

			if (needComputeId)
			{
				Import_FillingEvent();
				string sPRF_NAME = string.Empty;
				// Keys with ID 0 are resolved by name after saving. A key recorded as identical to
				// another row looks up that row's name instead of its own.
				for (int k = 0; k < profileKeys.Count; k++)
				{
					if (profileKeys[k].ID == 0)
					{
						if (bradavanProfileImpIdentique.Count > 0)
						{
							Profile_Identique profile_Identique = new Profile_Identique(profileKeys[k].NAM);
							int identiqueIndex = bradavanProfileImpIdentique.IndexOf(profile_Identique);
							if (identiqueIndex >= 0)
							{
								sPRF_NAME = bradavanProfileImpIdentique[identiqueIndex].sPRF_SAME;
							}
							else
							{
								sPRF_NAME = profileKeys[k].NAM;
							}
						}
						else
						{
							sPRF_NAME = profileKeys[k].NAM;
						}
						Profile_Row foundRow = profileTable.FindPrimaryKey(new object[] { sPRF_NAME });
						if (foundRow != null)
						{
							profileKeys[k].SetValue((int)foundRow.PRF_ID);
						}
					}
				}
			}

			// Keys whose profile row was not found after saving still have ID 0 here and are
			// passed on with that ID.
			IEnumerable<Base_Key> keysWithMetadata = profileKeys.Where(key => key.Metadata != null && key.Metadata.Count > 0);
			if (keysWithMetadata != null && keysWithMetadata.Count() > 0)
			{
				// Metadata for all rows involved is loaded in one call and saved once after every
				// value has been set.
				List<int> rowIdsUsed = keysWithMetadata.Select(key => key.ID).Distinct().ToList();
				MetaData_Table forRows = MetaData_Factory.GetForRows(global::abc.lch(183586), global::abc.lch(183606), rowIdsUsed, null);
				foreach (Base_Key key in keysWithMetadata)
				{
					foreach (Metadata_Import metadata in key.Metadata.Where(metadata => metadata != null))
					{
						SetMetadata(forRows, metadata, global::abc.lch(183586), global::abc.lch(183606), key.ID);
					}
				}
				forRows.FactorySave();
			}

			Log.WriteLog(LogEventType.Start, global::abc.lch(183509), "", "");
			return true;
		}
	}
}
