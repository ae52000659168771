/*
 * Rebuilds a selection's part rows so that each one carries GUIDs taken from a temporary GUID
 * table. For each existing row, it claims one unused GUID row per unit of SLC_QTY, loosening the
 * filter step by step until a match is found. Each claim is merged into a rebuilt row keyed by
 * drawing, assembly, piece and KEYDI_ID, and quantities are summed there. When at least one row
 * was rebuilt, the old rows are deleted and saved before the rebuilt table is saved and returned.
 * Failures after start go through OnAborted.
 */
using Core = ValvoNia;using ValvoNia.Base;using ValvoNia.Base.Extensions;
 using NormeLin.Plm.Select_Part;using System;using System.Collections.Generic; 
namespace Jalvavel.Processes.Plm.SelectPart{ 
	public class SelectPartGuidProcess : ApplicationProcess<SelectPartGuidProcessArgs, SelectPartGuidProcessResult> , IDisposable
	{ 
 #region "Déclarations"
		/// <summary>
		/// Set at the start of OnRun and read throughout it for SlcId and to store the result.
		/// </summary>
		RunParam<SelectPartGuidProcessArgs, SelectPartGuidProcessResult> _param;
		#region "Overrides"
		public override string Name => "SelectPartGuidProcess";
		public override string Text => "Processus de sélection des colonnes";
		#endregion

	#endregion
		
		public SelectPartGuidProcess() 
		{
		}
	 
		#region "Méthodes publiques"
		#endregion

		#region "Méthodes privées"
		bool Interrupt()
		{
			if(Cancel) {
				OnLog(Core.Base.Enums.LogEventType.Warning, $"{Text} : Annulation du process.");
				OnCancelled();
				return true;
			}
			return false;
		}

		void Init()
		{
			NbProcessed = 0;
		}
		#endregion

		protected override void OnRun(RunParam<SelectPartGuidProcessArgs, SelectPartGuidProcessResult> param)
		{ 
			// Thrown outside the try block, so a null argument set reaches the caller instead of
			// going through OnAborted.
			if(param.Args == null)
				throw new ArgumentNullException("SelectPartGuidProcessArgs.Args"); 
			_param = param;
			OnLog(Core.Base.Enums.LogEventType.Information, $"{Text} : Démarrage du process.");
			
			OnStarted(Core.Base.Traduction.TradWord( "Lancement du processus !" ));
			try {
				OnInitializing(Core.Base.Traduction.TradWord( "Initialisation du process..." ));
				Init();
				Select_Part_Table _siSelectPartRows = _param.Args.SelectPartTable;

				// A supplied but empty table ends the run here with a warning and no result. A
				// null table falls through and is loaded by SlcId below, once the GUID table has
				// rows.
				if(!(_siSelectPartRows is null) && _siSelectPartRows.Count <= 0 )
				{
					OnLog(Core.Base.Enums.LogEventType.Warning, "Impossible d'accéder aux parts ( élément.SI_Select_Table == null || count == 0 ) ");
					return;
				}

 
 				// Each GUID row is claimed at most once, through IS_USE. When this table is null
 				// or empty, nothing is saved and Result stays unset, though the run still
 				// completes.
 				System.Data.DataTable _dataGuidTable = Select_Part_Factory.GetPartGuidsTempTable(_param.Args.SlcId);

				if(_dataGuidTable != null && _dataGuidTable.Rows.Count > 0) {
					// On récupère les SelectPart existantes
					if(_siSelectPartRows is null || _siSelectPartRows.Count <= 0) {
						_siSelectPartRows = Select_Part_Factory.GetById(_param.Args.SlcId);
					}
					// Disctinct SelectPart ne gère pas les null values
					var _siSelectPartAddTable = Select_Part_Factory.GetEmpty();
					for(int _index = 0; _index < _siSelectPartRows.Count; _index++) {
						var _selPart = _siSelectPartRows[_index];
						int _dwgId = _selPart.DWG_ID.ToInt32();
						int _assId = _selPart.ASS_ID.ToInt32();
						int _ficId = _selPart.PCE_ID.ToInt32();
						int _cabId = _selPart.KEYDI_ID.ToInt32();
						int _ferId = _selPart.FER_ID.ToInt32();
						int _drQty = _selPart.SLC_QTY.ToInt32();
						double _wgt = _selPart.SLC_WGT.ToDouble(0d);
						// A value in KEYR_QTY ties the row to a part. It adds the PRD_ID/LAN_ID
						// clause when FER_ID is not positive, and it enables the first fallback
						// below.
						bool _isLocToPart = !_selPart[Select_Part_Factory.Fields.KEYR_QTY].IsNullOrDbNull();
						string _sqlSelect = $"DWG_ID = {_dwgId} AND ASS_ID = {_assId} AND PCE_ID = {_ficId}";
						int _keyriId = 0;

						if(_cabId > 0) _sqlSelect += $" AND KEYDI_ID = {_cabId}";
						if(_isLocToPart && _ferId <= 0) {
							_sqlSelect += $" AND (PRD_ID IS NULL OR LAN_ID <= 0)";
						}

						// _cabId is changed inside this loop; each pass starts again from the
						// original filter and skips GUID rows already used.
						for(int _cab = 0; _cab < _drQty; _cab++) {
							// One GUID row is claimed per unit of SLC_QTY, so a quantity of 3
							// makes up to three claims; zero or less makes none.
							string _sqlPass = _sqlSelect + $" AND ({Select_Part_Factory.Fields.IS_USE} IS NULL OR {Select_Part_Factory.Fields.IS_USE} <> 1)";
							var _dataRow = _dataGuidTable.Select(_sqlPass);
							// First fallback: drops the PRD_ID/LAN_ID clause when the strict
							// filter matched nothing.
							if(_dataRow.Length == 0 && _isLocToPart == true) {
								_sqlPass = _sqlPass.Replace(" AND (PRD_ID IS NULL OR LAN_ID <= 0)", string.Empty);
								_dataRow = _dataGuidTable.Select(_sqlPass);
							}
							bool _isNotFound = false;
							if(_dataRow == null || _dataRow.Length == 0) {
								// Second fallback swaps KEYDI_ID for the GUID column and the id
								// value for the quoted GUID, e.g. "KEYDI_ID = 12" becomes
								// "KEYDG_GUID_INT = '...'"; only that clause is rewritten.
								_sqlPass = _sqlPass.Replace(Select_Part_Factory.Fields.KEYDI_ID, Select_Part_Factory.Fields.KEYDG_GUID_INT);
								_sqlPass = _sqlPass.Replace($"{Select_Part_Factory.Fields.KEYDG_GUID_INT} = {_selPart.KEYDI_ID.ToInt32()}", $"{Select_Part_Factory.Fields.KEYDG_GUID_INT} = '{_selPart.KEYDG_GUID_INT}'");
								_dataRow = _dataGuidTable.Select(_sqlPass);
								// Set whenever the second fallback runs. It only has an effect
								// when that fallback found a row, where it adds KEYR_QTY to a
								// merged row below.
								_isNotFound = true;
							}
							if(_dataRow != null && _dataRow.Length > 0) {
								// _cabId now holds the claimed row's KEYDI_ID, or -1 when it is
								// null, and drives the merge lookup and the new row's fields.
								_cabId = _dataRow[0][Select_Part_Factory.Fields.KEYDI_ID].ToInt32(-1);
								Select_Part_Row _siSelAddCab = null;

								// Looks for an already rebuilt row with the same drawing,
								// assembly, piece and KEYDI_ID and no positive LAN_ID, to merge
								// into.
								if(_siSelectPartAddTable.Count > 0) {
									string _sqlSelectAdd = $"DWG_ID = {_dwgId} AND ASS_ID = {_assId} AND PCE_ID = {_ficId}";
									_sqlSelectAdd += string.Format("AND KEYDI_ID = {0} AND KEYDI_ID = {1}", _cabId, _cabId);
									_sqlSelectAdd += " AND (LAN_ID IS NULL OR LAN_ID <= 0)";
									_siSelAddCab = _siSelectPartAddTable.SelectFirst($"{_sqlSelectAdd}");
								}


								if(_siSelAddCab is null	) {
									_siSelAddCab = new Select_Part_Row(_siSelectPartAddTable.GetTable());
									_siSelAddCab.PRE_ID = _selPart[Select_Part_Factory.Fields.PRE_ID].ToInt32();
									_siSelAddCab.DWG_ID = _dwgId;
									_siSelAddCab.SLC_ID = _param.Args.SlcId;
									_siSelAddCab.BOO_ACT = 1;
									_siSelAddCab.LAN_ID = _selPart[Select_Part_Factory.Fields.LAN_ID].ToInt32();
									_siSelAddCab.ASS_ID = _assId;
									_siSelAddCab.PCE_ID = _ficId;
									_siSelAddCab.SLC_WGT = _wgt;
									// With a KEYDI_ID, the new row takes the claimed row's GUID,
									// and its quantity is KEYR_QTY when the source has a PRD_ID,
									// otherwise 1. Without one, quantity is KEYR_QTY, or 1 if that
									// is null.
									if(_cabId > 0) {
										if(!_selPart.PRD_ID.IsNullOrDbNull()) {
											_siSelAddCab.KEYDI_ID = _cabId;
											_siSelAddCab.KEYDG_GUID_INT = _dataRow[0][Select_Part_Factory.Fields.KEYDG_GUID_INT].ToString();
											_siSelAddCab.SLC_QTY = _selPart.KEYR_QTY;
										} else {
											_siSelAddCab.KEYDI_ID = _cabId;
											_siSelAddCab.KEYDG_GUID_INT = _dataRow[0][Select_Part_Factory.Fields.KEYDG_GUID_INT].ToString();
											_siSelAddCab.SLC_QTY = 1;
										}
									} else {
										_siSelAddCab.SLC_QTY = _selPart[Select_Part_Factory.Fields.KEYR_QTY].ToInt32(1);
									}

									_siSelectPartAddTable.NewRow(_siSelAddCab);
								} else {
									// Together, these two checks add 1 whenever the claimed row
									// has a KEYDG_GUID_INT, whatever KEYRG_GUID_INT holds. A
									// second-fallback match also adds KEYR_QTY (1 if null), so
									// quantity 2 becomes 4.
									if(ObjectExtensions.ToStringValue(_dataRow[0][Select_Part_Factory.Fields.KEYDG_GUID_INT], null) != null) {
										if(ObjectExtensions.ToStringValue(_dataRow[0][Select_Part_Factory.Fields.KEYRG_GUID_INT], null) != null) {
											_siSelAddCab.SLC_QTY = _siSelAddCab.SLC_QTY.ToInt32() + 1;
										}
									}
									if(ObjectExtensions.ToStringValue(_dataRow[0][Select_Part_Factory.Fields.KEYDG_GUID_INT], null) != null) {
										if(ObjectExtensions.ToStringValue(_dataRow[0][Select_Part_Factory.Fields.KEYRG_GUID_INT], null) == null) {
											_siSelAddCab.SLC_QTY = _siSelAddCab.SLC_QTY.ToInt32() + 1;
										}
									}
									if(_isNotFound == true) {
										_siSelAddCab.SLC_QTY = _siSelAddCab.SLC_QTY.ToInt32() +
											_selPart[Select_Part_Factory.Fields.KEYR_QTY].ToInt32(1);
									}
								}
								// PREASSI_ID and the KEYRI_ID/KEYRG_GUID_INT pair are copied only
								// when positive, so later claims can overwrite a merged row's
								// values but never clear them.
								if(_dataRow[0][Select_Part_Factory.Fields.PREASSI_ID].ToInt32() > 0) {
									_siSelAddCab.PREASSI_ID = _dataRow[0][Select_Part_Factory.Fields.PREASSI_ID].ToInt32();
								}
								_keyriId = _dataRow[0][Select_Part_Factory.Fields.KEYRI_ID].ToInt32();
								if(_keyriId > 0) {
									_siSelAddCab.KEYRI_ID = _keyriId;
									_siSelAddCab.KEYRG_GUID_INT = _dataRow[0][Select_Part_Factory.Fields.KEYRG_GUID_INT].ToString();
								}

								// Marks the GUID row as used in the in-memory table only; later
								// passes skip it.
								_dataRow[0][Select_Part_Factory.Fields.IS_USE] = 1;
							}
						}
					}

					// Old rows are deleted and saved before the rebuilt ones, and only when
					// something was rebuilt; with no claims, the existing rows stay in place.
					// Result is set either way.
					if(_siSelectPartAddTable.Count > 0) {
						if(_siSelectPartRows.Count > 0) {
							_siSelectPartRows.Delete(false);
							_siSelectPartRows.FactorySave();
						}
						_siSelectPartAddTable.FactorySave();
					}
					_param.Result = new SelectPartGuidProcessResult(_siSelectPartAddTable);
				}
				OnLog(Core.Base.Enums.LogEventType.Information, $"{Text} : SelectPartGuid Statement termine.");
				OnCompleted(Core.Base.Traduction.TradWord( "Termine" ));

			} 
			catch(Exception ex)
			{
				// Any failure after start, including a save, is logged and reported through
				// OnAborted rather than rethrown.
				OnLog(ex, $"SelentPartGuid : Erreur d'execution");
				OnAborted(ex);
			} 
		} 
		public override void Dispose()
		{ 
			base.Dispose();

		} 
    } 
}
