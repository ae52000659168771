/*
 * Helper members of the plate nesting manager. Two readers turn offcut infos into an offcut table,
 * working either from a nesting id or from a list of files, and add the company's scrap table, its
 * stock offcut infos and the shared nestBarTable field. UpdateAgiStockIds swaps negative temporary
 * stock ids in nestDorrevikTable for real NST_ID values and passes that mapping to an external
 * application proxy. It then refreshes stored file dates in nestBarTable and saves, putting the
 * old ids back if any of that throws. The other members report exceptions, keep a waterjet error
 * flag current, style part grid cells, answer small state queries and release helper objects.
 */
namespace Jalvavel.Forms.Plm.Nesting {
	using Jalvavel.Forms;
	using Jalvavel.Forms.Plm;
	using NormeLin;
	using ValvoNia.Base.Extensions;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting> {

/// <summary>
/// Returns null, not an empty table, when the reader finds no offcut infos, so callers must check
/// for null. The reader uses the Only filter for this nesting id. Scraps and stock offcuts are
/// loaded only when there is something to convert, and the reader is disposed once the table is
/// built.
/// </summary>
private NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table ReadNestingOffcuts(int nestingId) {
			NormeLin.Base.PlateScrap.PlateScrap_Table scraps;
			System.Data.DataTable stockOffcuts;
			NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table offcuts = null;
			using (Jalvavel.Processes.Plm.Met.PlateOffcutsReader reader = new Jalvavel.Processes.Plm.Met.PlateOffcutsReader(nestingId, Jalvavel.Processes.Plm.Met.PlateOffcutsReader.NesBonFilter.Only)) {
				reader.Run();
				if (reader.OffcutInfosList != null && reader.OffcutInfosList.Count > 0) {
					scraps = NormeLin.Base.PlateScrap.PlateScrap_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
					stockOffcuts = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Factory.GetStockOffcutInfos(ValvoNia.Base.CurrentCompany.ID, false, nestingId);
					offcuts = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Factory.GetFromDprOffcutInfoList(reader.OffcutInfosList, scraps, null, stockOffcuts, nestBarTable);
				}
			}
			return offcuts;
		}
		
		
/// <summary>
/// Same steps as ReadNestingOffcuts, but the reader works from the given file list, with the
/// FileList filter and PlateRootName set before Run. Here nestingId only selects the stock offcut
/// infos. Returns null when nothing is read.
/// </summary>
private NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table ReadBoundingBoxOffcuts(int nestingId, string plateRootName, System.Collections.Generic.List<string> files) {
			NormeLin.Base.PlateScrap.PlateScrap_Table scraps;
			System.Data.DataTable stockOffcuts;
			NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table offcuts = null;
			using (Jalvavel.Processes.Plm.Met.PlateOffcutsReader reader = new Jalvavel.Processes.Plm.Met.PlateOffcutsReader(files)) {
				reader.Filter = Jalvavel.Processes.Plm.Met.PlateOffcutsReader.NesBonFilter.FileList;
				reader.PlateRootName = plateRootName;
				reader.Run();
				if (reader.OffcutInfosList != null && reader.OffcutInfosList.Count > 0) {
					scraps = NormeLin.Base.PlateScrap.PlateScrap_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
					stockOffcuts = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Factory.GetStockOffcutInfos(ValvoNia.Base.CurrentCompany.ID, false, nestingId);
					offcuts = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Factory.GetFromDprOffcutInfoList(reader.OffcutInfosList, scraps, null, stockOffcuts, nestBarTable);
				}
			}
			return offcuts;
		}
		
		
/// <summary>
/// A null list shows nothing, and a single exception goes straight to the exception overload of the
/// message box. Several exceptions are joined one per line under a translated error title.
/// </summary>
private void ShowExceptions(System.Collections.Generic.List<System.Exception> exceptions) {
			if (exceptions != null) {
				if (exceptions.Count == 1) {
					ElnoRa.MessageBox.Show(exceptions[0]);
					return;
				}
				string title = ValvoNia.Base.Traduction.TradWord("Erreur");
				ValvoNia.Base.Enums.SP_Message_Image image = ValvoNia.Base.Enums.SP_Message_Image.Error;
				string separator = System.Environment.NewLine;
				var messages = exceptions.Select(ex => {
					// A BaseException has its message passed through TradWord, with its detail
					// appended when the detail isn't blank. Any other exception contributes only
					// its raw Message.
					ValvoNia.Base.Exceptions.BaseException baseException = ex as ValvoNia.Base.Exceptions.BaseException;
					if (baseException == null) {
						return ex.Message;
					}
					string message = baseException.Message;
					message = ValvoNia.Base.Traduction.TradWord(message, message, false);
					if (!string.IsNullOrWhiteSpace(baseException.MessageDetail)) {
						message = message + Environment.NewLine + baseException.MessageDetail + Environment.NewLine;
					}
					return message;
				});
				ElnoRa.MessageBox.Show(title, null, image, string.Join(separator, messages));
			}
		}
		
		
/// <summary>
/// Without rows, or with an unknown detected version, the method skips all work and only writes the
/// closing trace log.
/// </summary>
private void UpdateAgiStockIds() {
			System.Collections.Generic.List<NormeLin.Plm.NestBar.NestBar_Row> nestBarRows;
			ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, "", "", "");
			if (nestDorrevikTable != null && nestDorrevikTable.Count > 0) {
				if (Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectedVersion != ValvoNia.Base.Enums.ActcutVersion.Unknown) {
					System.Collections.Generic.Dictionary<int, int> stockIds = new System.Collections.Generic.Dictionary<int, int>();
					foreach (NormeLin.Plm.Neststk.Neststk_Row stockRow in nestDorrevikTable)
					{
						if (stockRow.NST_TYP.ToEnumType<ValvoNia.Base.Enums.StockType>() == ValvoNia.Base.Enums.StockType.Stock || stockRow.NST_TYP.ToEnumType<ValvoNia.Base.Enums.StockType>() == ValvoNia.Base.Enums.StockType.Chute_stock) {
							// Only Stock and Chute_stock rows with a negative Tag are remapped.
							// For example, Tag -3 and NST_ID 57 add the entry {-3 → 57}, and Tag
							// becomes 57. If two rows share a negative Tag, Add throws, and this
							// happens before the try block.
							if (stockRow.Tag.ToInt32() < 0) {
								ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, string.Format("NCNesting.SyncedUnesting : Translate material nest. stock id ({0} => {1})", stockRow.Tag.ToInt32(), stockRow.NST_ID.ToInt32()), "", "");
								stockIds.Add(stockRow.Tag.ToInt32(), stockRow.NST_ID.ToInt32());
								stockRow.Tag = stockRow.NST_ID.ToInt32();
							}
						}
					}
					if (stockIds.Count > 0) {
						System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData> materials = new System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.MaterialData>();
						// A single material in _materialOfActiveNesting limits the update to that material; otherwise
						// the list returned by GetMaterialData is used.
						if (_materialOfActiveNesting != null) {
							materials.Add(_materialOfActiveNesting);
						} else {
							materials = GetMaterialData();
						}
						try {
							using (Jalvavel.Solrozo.Base.Interfaces.AgiApplicationProxy proxy = new Jalvavel.Solrozo.Base.Interfaces.AgiApplicationProxy(Jalvavel.Solrozo.Base.Helpers.ActcutManager.GetAgiApplicationInstance(null))) {
								if (proxy != null) {
									proxy.Obj.UpdateFormatsIds(materials, Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetResulPath(), stockIds);
									bool modified = false;
									foreach (Jalvavel.Solrozo.Base.Model.MaterialData material in materials) {
										nestBarRows = nestBarTable.Where(nestBarRow => nestBarRow.ART_COD == material.ARTCOD && nestBarRow.ART_VAR == material.ARTVAR).ToList();
										// Only nestBarTable rows with the material's article code
										// and variant are considered, and only when ablz returns
										// true for them.
										if (nestBarRows != null && nestBarRows.Count() > 0 && ablz(material, nestBarRows) == true) {
											foreach (NormeLin.Plm.NestBar.NestBar_Row nestBarRow in nestBarRows)
											{
												string location = nestBarRow.BAR_LOC != null ? nestBarRow.BAR_LOC.ToString() : null;
												if (!string.IsNullOrEmpty(location)) {
													NormeLin.Plm.PlateNesting.PlateResult result = NormeLin.Plm.PlateNesting.PlateResult.Deserialize(location);
													// A stored result is changed only if its file date
													// isn't DateTime.MinValue or its version isn't zero.
													// It then gets the material's file date and is
													// serialized back into BAR_LOC. Empty locations are
													// left alone.
													if (result.FileDateUTC != global::System.DateTime.MinValue || result.Version != 0) {
														result.FileDateUTC = NormeLin.Plm.PlateNesting.PlateNestingHelper.GetAgiFileDate(material);
														nestBarRow.BAR_LOC = NormeLin.Plm.PlateNesting.PlateResult.Serialize(result);
														modified = true;
													}
												}
											}
										}
									}
									// The database is saved once, and only if at least one BAR_LOC
									// changed.
									if (modified == true) {
										SpDatabase.Save();
									}
								}
							}
						} catch (System.Exception ext) {
							// A failure in the proxy call, the date refresh or the save restores
							// the negative Tag on every row still tagged with its mapped NST_ID.
							// With {-3 → 57}, a row whose NST_ID and Tag are both 57 gets Tag -3
							// again.
							ValvoNia.Base.Log.WriteLog(ext, "", "", false);
							foreach (NormeLin.Plm.Neststk.Neststk_Row stockRow in nestDorrevikTable) {
								foreach (System.Collections.Generic.KeyValuePair<int, int> pair in stockIds) {
									if (stockRow.NST_ID.ToInt32() == pair.Value && stockRow.Tag.ToInt32() == pair.Value) {
										stockRow.Tag = pair.Key;
									}
								}
							}
						}
						// Both outcomes return here, so the final log below runs only when the
						// table is empty or the version is unknown.
						return;
					} else {
						// Reached when no stock row had a negative Tag to translate.
						ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, "No more matching stock " + "<belvofen://mat?exereference=_PlateNesting&args=true>" + "Go to material nesting" + "</belvofen>", "", "");
						return;
					}
				}
			}
			ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, "No more matching stock " + "<belvofen://mat?exereference=_PlateNesting&args=true>" + "Go to material nesting" + "</belvofen>", "", "");
		}
		
		
private void CheckWaterjetThickness(NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow) {
			// The thickness is rounded to three decimals and compared exactly with each MCTH_THK,
			// so 2.0004 matches 2.0 but 2.0006 does not. A match clears
			// MissingThicknessInWaterjetSettings and no match sets it. Other error flags are kept
			// either way.
			if (this.WspgTable.FirstOrDefault(gap => Convert.ToDouble(gap.MCTH_THK) == Math.Round(Convert.ToDouble(NormeLin.Plm.PlateNesting.NestingExtensions.GetThickness(nestdetRow)), 3)) != null) {
				nestdetRow.NED_ERR = (nestdetRow.NED_ERR.ToEnumType<NormeLin.Plm.Nestdet.NestdetError>() & ~NormeLin.Plm.Nestdet.NestdetError.MissingThicknessInWaterjetSettings);
			} else {
				nestdetRow.NED_ERR = (nestdetRow.NED_ERR.ToEnumType<NormeLin.Plm.Nestdet.NestdetError>() | NormeLin.Plm.Nestdet.NestdetError.MissingThicknessInWaterjetSettings);
			}
		}
		
		
private void DgvPart_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e) {
			string propertyName = this.dgvPart.Columns[e.ColumnIndex].DataPropertyName;
			// Only these four columns get a font change, and all other cells keep their default
			// style.
			if (propertyName != "ART_COD" && propertyName != "PAR_DES" && propertyName != "PRD_ORD" && propertyName != "PAR_COD") {
				return;
			}
			// The index check skips formatting for a grid row that has no counterpart in bsPart.
			if (e.RowIndex < this.bsPart.Count) {
				if (this.dgvPart.Rows[e.RowIndex].DataBoundItem != null) {
					NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow = this.dgvPart.Rows[e.RowIndex].DataBoundItem as NormeLin.Plm.Nestdet.Nestdet_Row;
					if (nestdetRow != null) {
						if (propertyName == "ART_COD") {
							// Bold marks a material code that is set and equal to the default
							// material id; italic covers everything else, including no material.
							e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, !nestdetRow.MAT_COD_ID.IsNullOrDbNull() && nestdetRow.MAT_COD_ID.ToInt32Nullable() == nestdetRow.DEFAULT_MAT_COD_ID.ToInt32Nullable() ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Italic);
						} else {
							if (propertyName == "PAR_DES" || propertyName == "PRD_ORD") {
								// Designation and order are shown in bold when the row's
								// substitutions include the Designation flag.
								e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, (nestdetRow.HasSubstitutions() & NormeLin.Plm.Nestdet.NestdetSubstitutionType.Designation) == NormeLin.Plm.Nestdet.NestdetSubstitutionType.Designation ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Italic);
							} else {
								if (propertyName == "PAR_COD") {
									// The part code is shown in bold when the Code substitution
									// flag is present.
									e.CellStyle.Font = new System.Drawing.Font(e.CellStyle.Font, (nestdetRow.HasSubstitutions() & NormeLin.Plm.Nestdet.NestdetSubstitutionType.Code) == NormeLin.Plm.Nestdet.NestdetSubstitutionType.Code ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Italic);
								}
							}
						}
					}
				}
			}
		}
		
		
/// <summary>
/// Also returns true when there is no current item at all.
/// </summary>
private bool CurrentIsNotOptimizeCuttingItem() {
			if (this.bsOptimizeCutting.Current is NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem) {
				return false;
			}
			return true;
		}
		
		
/// <summary>
/// Returns true when no entry for this stock id has a bar quantity above one, including when no
/// entry matches.
/// </summary>
private bool HasNoMultipleBars(int nstId) {
			var matches = this.optimizeCuttingViewTable.OptimizeCuttingList.Where(optimizeCutting => optimizeCutting.NestDorrevikRow.NST_ID.ToInt32(0) == nstId);
			bool hasMultipleBars = matches.Any(match => match.BAR_QTY.ToInt32(0) > 1);
			return !hasMultipleBars;
		}
		
		
private bool IsFormClosed() {
			return this.Form == null || this.Form.IsDisposed;
		}
		
		
/// <summary>
/// Each helper is set to null after disposal, so calling this a second time does nothing.
/// </summary>
private void DisposeHelpers() {
			if (this.drafterPartCreator != null) {
				this.drafterPartCreator.Dispose();
				this.drafterPartCreator = null;
			}
			if (this.agiFiManager != null) {
				this.agiFiManager.Dispose();
				this.agiFiManager = null;
			}
		}
	}
}
