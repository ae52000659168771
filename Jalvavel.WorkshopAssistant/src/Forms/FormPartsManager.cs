/*
 * Shows a read-only grid of parts and runs one of two dialog modes, chosen by which constructor is
 * used. In the standard mode it lists the parts of one bar for viewing. In the bundle mode it
 * lists a supplied table of bars: the user marks a split row, and OK moves the bars from that row
 * onward into a new bundle, copying the parent bundle's processing, fabrication-detail, tooling
 * and source rows. Each constructor sets the mode fields before building the columns, because the
 * column layout reads them. Keys and star-framed barcode scans can close the dialog, and
 * KeyCodeReturn tells the caller whether F1 ended it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Production;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms;
using DevComponents.DotNetBar;
using NormeLin.Plm.Handling;
using NormeLin.Plm.WSPARAM;

namespace Jalvavel.WorkshopAssistant.Forms
{
	public sealed class FormPartsManager : FormManager<FormParts>
	{
		
		#region Variables et Proprités spécifiq

		/// <summary>
		/// Bar ids whose details are loaded in the standard mode; the first constructor puts
		/// exactly one id here.
		/// </summary>
		private HashSet<int>  _selectedBars = new HashSet<int>();
		private string        _textMainTitle  = string.Empty;
		Boolean            _phaseAndJob    = false;
		Boolean            _contextCncMode = false;

		#region Gestion des clics "bundle Spliter"
			bool _contextCallFromBundle  = false;
			private string _BarCode = null;
			/// <summary>
			/// Grid index of the first row to move into the new bundle, set by splitLine_Click; 0
			/// means no split was chosen, and OK then only closes the dialog.
			/// </summary>
			private int _numLigneRed;
			int _nesId ;
			int _bdlOrd ;
			/// <summary>
			/// Records why the dialog closed: F1, from the key or an F1 barcode, in the standard
			/// mode only; otherwise it keeps its previous value or None.
			/// </summary>
			Keys _KeyCodeReturn = Keys.None;
			/// <summary>
			/// True between the opening and closing '*' of a scanned barcode, while
			/// FormParts_KeyPress collects characters into _BarCode.
			/// </summary>
			private Boolean _DecodingBarCode = false;

			private int _wsId;
			private NormeLin.SP_DataTable _partsTable;
			public bool DecodingBarCode 
			{
				get { return _DecodingBarCode; }
				set { _DecodingBarCode = value; }
			}

			/// <summary>
			/// Public to read but set only inside the assembly, so a caller can check it after the
			/// dialog closes.
			/// </summary>
			public Keys KeyCodeReturn 
			{
				get { return _KeyCodeReturn; }
				internal set { _KeyCodeReturn = value; }
			}
		#endregion

		#endregion

		#region Constructeur

		/// <param name="displayText">Texte affiché pour représenter la fiche (Normalement le repère et la quantité)</param>
		public FormPartsManager(int barId, string displayText, bool contextCncMode, Boolean phaseAndJob)
		{
			_contextCncMode = contextCncMode;
			_phaseAndJob    = phaseAndJob;
			// This bar id is the only filter that HandleLoadPartData passes to GetDetailsBars.
			_selectedBars.Add(barId);
			
			// The mode fields above must be set before this call, since the column layout depends
			// on _contextCncMode and _phaseAndJob.
			CreateDataGridView();
			_textMainTitle = displayText;
		}

		public FormPartsManager(NormeLin.SP_DataTable table, int  nesBon, int nesId, int bdlOrd, int wsId , bool contextCncMode)
		{
			_contextCncMode = contextCncMode;
			// Setting this flag selects the bundle columns, the OK and split buttons, and the
			// supplied table as the grid source.
			_contextCallFromBundle = true;
			_partsTable = table;
			_nesId = nesId;
			_bdlOrd = bdlOrd;
			_wsId = wsId;
			// _wsId must already be set here, because the bundle layout reads the WS_PLAN_COL
			// parameter of that workstation.
			CreateDataGridView();
			// For example, nesBon 12 and bdlOrd 3 give the translated bundle word followed by "12
			// - 3".
			_textMainTitle = string.Format("{0} {1} - {2}", Traduction.TradWord("Base_{k}_Bundle"), nesBon, bdlOrd);
		}
		#endregion

		#region Load et les Traductions

		public override void Load()
		{
			base.Load();	
			form.dgvParts.LoadDataAuto();
		}

		/// <summary>
		/// Traduction
		/// </summary>
		protected override void Trad()
		{
			base.Trad();
			// In technical debug mode, the standard mode adds the bar ids to the title, so bar 42
			// gives "... : 42".
			if ((Variables.IsModeDebugTech == true))
			{
				if ((_contextCallFromBundle == false))
				{
					var bars = _selectedBars;
			
					if ((bars != null && bars.Count > 0))
					{
						_textMainTitle += string.Format(" : {0}", string.Join(", ", _selectedBars));
					}
				}
			}
			#region Titre de la fenêtre
			if (string.IsNullOrWhiteSpace(_textMainTitle) == false)
			{
				SetTitle(_textMainTitle);
			}
			#endregion
		}

		#endregion

			#region Evenements du Formulaire et de Parent

		protected override void HandleEvents()
		{
			base.HandleEvents();
			
			#region Form
			
			// Both modes load through this handler; it picks _partsTable in bundle mode.
			form.dgvParts.LoadingDataAuto += HandleLoadPartData;

			#endregion
			#region Boutons

			form.btnCancel.Click                 += HandleCancelClick;
			form.KeyDown                         += FormParts_KeyDown;
			form.KeyPress 						 += FormParts_KeyPress;
			// OK and split exist only in the bundle mode, so only there are they wired;
			// UnhandleEvents removes them under the same test.
			if (_contextCallFromBundle == true)
			{				
				form.btnOk.Click                 += btnok_Click;
				form.btnBundleSplit.Click        += splitLine_Click;
			}

			#endregion
		}
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			
			#region Form

			// HandleLoadPartData is wired in both modes, so it is removed with no check.
			form.KeyDown                         -= FormParts_KeyDown;

			#endregion
			#region Boutons
		    
			form.btnCancel.Click                 -= HandleCancelClick;
			form.dgvParts.LoadingDataAuto        -= HandleLoadPartData;
			form.KeyPress 						 -= FormParts_KeyPress;
			if (_contextCallFromBundle == true)
			{
				form.btnOk.Click                 -= btnok_Click;
				form.btnBundleSplit.Click        -= splitLine_Click;
			}
			#endregion
		}
		#endregion

		#region Configuration et Affichage de la grille des Pièces

		private void CreateDataGridView()
		{
			#region Configuration
			SP_ImageColumn imageBundle;
			DataGridViewTextBoxColumn colProgram;
			DataGridViewTextBoxColumn colLotOrd;
			DataGridViewTextBoxColumn lenghtLots;
			this.form.dgvParts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.form.dgvParts.CanEditGrid                      = false;
			this.form.dgvParts.AllowUserToAddRows               = false;
			this.form.dgvParts.AllowUserToDeleteRows            = false;
			this.form.dgvParts.AllowUserToChangeEditGrid        = false;
			this.form.dgvParts.SaveConfig                       = true;
			// The grid is read-only in both modes: no editing, adding or deleting of rows. Its
			// column layout is saved because SaveConfig is on.
			this.form.dgvParts.Function       = Function.ReadOnlyFunction();
			#endregion
			
			#region Grille Bundle split 
			
			DataGridViewTextBoxColumn colLOT_COD = null;
			// Bundle layout: the columns bind to the bar fields of the supplied table (T_COD,
			// NES_COD, BAR_COD, BAR_ORD, BAR_LEN, BAR_HEI, BAR_USED_LEN).
			if (_contextCallFromBundle == true)
			{
				colLOT_COD = SP_DataGridViewColumn.AddTextBoxColumn("T_COD", "Base_{b}_Code", true);
				colLOT_COD.HeaderText = Traduction.TradWord("BN" + "T");
				colLOT_COD.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add(colLOT_COD);

				colLOT_COD = SP_DataGridViewColumn.AddTextBoxColumn("NES_COD", "Base_{c}_Code", true);
				colLOT_COD.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add(colLOT_COD);

				colLOT_COD = SP_DataGridViewColumn.AddTextBoxColumn("BAR_COD", "Base_{c}_Label", true);
				colLOT_COD.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add(colLOT_COD);

				colLOT_COD = SP_DataGridViewColumn.AddTextBoxColumn("BAR_ORD", "Base_{c}_Number", true);
				colLOT_COD.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add(colLOT_COD);

				var colBundleLen = SP_DataGridViewColumn.AddTextBoxMesureColumn("BAR_LEN", "Base_{k}_Code");
				colBundleLen.HeaderText = Traduction.TradWord("Base_{k}_Length");
				colBundleLen.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				colBundleLen.Unite = ValvoNia.Base.Param.Unite;
				colBundleLen.Type = MeasurementType.Length;
				colBundleLen.AffichageUnite = true;
				colBundleLen.VideSiZero = true;
				form.dgvParts.Columns.Add(colBundleLen);

				var colBundleHeight = SP_DataGridViewColumn.AddTextBoxMesureColumn("BAR_HEI", "Base_{k}_Code");
				colBundleHeight.HeaderText = Traduction.TradWord("COL_PCS_HEIGHT");
				colBundleHeight.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				colBundleHeight.Unite = ValvoNia.Base.Param.Unite;
				colBundleHeight.Type = MeasurementType.Length;
				colBundleHeight.AffichageUnite = true;
				colBundleHeight.VideSiZero = true;
				form.dgvParts.Columns.Add(colBundleHeight);

				var colBundleUsedLen = SP_DataGridViewColumn.AddTextBoxMesureColumn("BAR_USED_LEN", "Base_{b}_Code");
				colBundleUsedLen.HeaderText = Traduction.TradWord("Base_{k}_UsedLength");
				colBundleUsedLen.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				colBundleUsedLen.Unite = ValvoNia.Base.Param.Unite;
				colBundleUsedLen.Type = MeasurementType.Length;
				colBundleUsedLen.AffichageUnite = true;
				colBundleUsedLen.VideSiZero = true;
				form.dgvParts.Columns.Add(colBundleUsedLen);

				#region Phasé et job

				// The phase, job and position columns depend on the workstation's WS_PLAN_COL
				// parameter.
				var dt = WSPARAM_Factory.GetByWsIdAndWplNam(_wsId,"WS_PLAN_COL");
				int level = 0;
				// The level is read only when exactly one parameter row exists; with none or
				// several rows it stays 0 and the extra columns are left out.
				if (dt != null && dt.Count == 1)
				{
					level = dt[0].WPM_N.ToInt32();
				}
				if (level > 0)
				{
					var colPhase = SP_DataGridViewColumn.AddTextBoxColumn("PHA_COD", "Base_{k}_Code", true);
					colPhase.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					form.dgvParts.Columns.Add(colPhase);

					var colJob = SP_DataGridViewColumn.AddTextBoxColumn("JOB_COD", "Base_{k}_Code", true);
					colJob.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					form.dgvParts.Columns.Add(colJob);

					var colCode = SP_DataGridViewColumn.AddTextBoxColumn("POSI", "Base_{k}_Code", true);
					colCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					form.dgvParts.Columns.Add(colCode);
				}
				
				// These two buttons are shown and enabled only in the bundle layout.
				form.btnOk.Visible = true;
				form.btnOk.Enabled = true;
				form.btnBundleSplit.Visible = true;
				form.btnBundleSplit.Enabled = true;

				#endregion
			}
			#endregion
			#region Grille standard
			else
			{
				// Standard layout: a frozen image column stays visible while the grid scrolls
				// sideways, followed by the program, lot, part and size columns.
				imageBundle = SP_DataGridViewColumn.AddImageColumn
				("IMG", SP_ImageColumnType.ImageList, true, true, !_contextCncMode);
				imageBundle.Frozen = true;
				form.dgvParts.Columns.Add(imageBundle);

				colProgram = SP_DataGridViewColumn.AddTextBoxColumn("PDE_COD", "Production_{c}_Code", true);
				colProgram.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add( colProgram);

				colLotOrd = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("LOT_ORD" ,"Base_{c}_Number" ,true)    ;	
				colLotOrd.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add( colLotOrd); 

				lenghtLots      = SP_DataGridViewColumn.AddTextBoxColumn("LOT_LENGHT" ,"Base_{c}_Code", true);
				lenghtLots.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add( lenghtLots);

				var colClamp = SP_DataGridViewColumn.AddTextBoxColumn("PCS_KO" ,"Base_{b}_Label", true);
				colClamp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add( colClamp);

				#region Phasé et job

				// The phase and job columns appear only when the caller asked for them; the same
				// flag is also passed to GetDetailsBars so the data has them.
				if (_phaseAndJob == true)
				{
					var colPhase = SP_DataGridViewColumn.AddTextBoxColumn("PHASE", "Base_{k}_Phase");
					colPhase.Name = "COL_PHASE";
					colPhase.ReadOnly = true;
					form.dgvParts.Columns.Add(colPhase);

					var colJob = SP_DataGridViewColumn.AddTextBoxColumn("JOB", "Base_{k}_Job");
					colJob.Name = "COL_JOB";
					colJob.ReadOnly = true;
					form.dgvParts.Columns.Add(colJob);
				}
				#endregion

				#region Repère pièce
			
				var colPieceRef              = SP_DataGridViewColumn.AddTextBoxColumn("PCS_REF" ,"Base_{b}_Code", true);
				colPieceRef.HeaderText        = Traduction.TradWord("COL_PCS_REF");
				colPieceRef.AutoSizeMode     = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add( colPieceRef);

				#endregion

				#region Longueur

				var colPieceLen      = SP_DataGridViewColumn.AddTextBoxMesureColumn("PCS_LEN" ,"Base_{c}_Name" );
				colPieceLen.Unite = ValvoNia.Base.Param.Unite;
				colPieceLen.HeaderText = Traduction.TradWord("Base_{k}_Length");
				colPieceLen.Type = MeasurementType.Length;
				colPieceLen.AffichageUnite = true;
				colPieceLen.VideSiZero = true;
				colPieceLen.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add( colPieceLen);
				#endregion

				#region Hauteur

				var colPieceHeight           = SP_DataGridViewColumn.AddTextBoxMesureColumn("PCS_HEI","PCS_HEI");
				colPieceHeight.Unite = ValvoNia.Base.Param.Unite;
				colPieceHeight.HeaderText     = Traduction.TradWord("COL_PCS_HEIGHT");
				colPieceHeight.Type = MeasurementType.Length;
				colPieceHeight.AffichageUnite = true;
				colPieceHeight.VideSiZero = true;
			
				colPieceHeight.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				form.dgvParts.Columns.Add( colPieceHeight);
				#endregion
			}
			#endregion
		
			// The CNC mode uses compact rows of 22 pixels; other modes use 36.
			if (_contextCncMode) 
			{
				form.dgvParts.RowTemplateHeight = 22;
			}
			else
			{
				form.dgvParts.RowTemplateHeight = 36;
			}
		}

		#endregion
        
		#region Actions sur les boutons et la grille

		private void FormParts_KeyDown(object sender, KeyEventArgs e)
		{
			
			// Escape goes through the Cancel button so that DialogResult is set to Cancel, as with
			// a mouse click.
			if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				e.Handled = true;
				form.btnCancel.RaiseClick();
				return;
			}
			// In the bundle mode, F1 does nothing and falls through to the F3 test below.
			if (e.KeyCode == Keys.F1)
			{
				if (_contextCallFromBundle == false)
				{
					Close();
					KeyCodeReturn = e.KeyCode;
					return;
				}
			}
			// F3 closes the dialog in either mode without setting DialogResult or KeyCodeReturn.
			if (e.KeyCode == Keys.F3)
			{
				Close();
			}
		}

		private void FormParts_KeyPress(object sender, KeyPressEventArgs e)
		{
			Console.WriteLine("Read Key : " + (e.KeyChar == '\r' ? "ENTER" : e.KeyChar.ToString()));
			// A scanner sends the code between two '*' characters. For example, the keys '*', 'A',
			// 'B', '*' build "AB" and then process it; every key in between is swallowed.
			if (DecodingBarCode == true) 
			{
				if (e.KeyChar == '*') 
				{
					e.Handled = true;
					// Two stars with nothing between them leave _BarCode null, so nothing is
					// processed.
					if (string.IsNullOrEmpty(_BarCode) == false)
					{
						if (TraitementBarcode(_BarCode) == false)
						{
							Helper.AlertInvalidBarCode(_BarCode, form);
						}
					}
					
					// The decoding state is reset after every closing star, whether or not the
					// code was valid.
					DecodingBarCode = false;
					_BarCode = null;
				}
				else
				{
					Console.WriteLine("Scan read :" + e.KeyChar);
					e.Handled = true;
					// Concatenating onto a null string treats it as empty, so the first character
					// gives a one-character code.
					_BarCode += e.KeyChar.ToString();
				}
			} 
			else 
			{
				// Outside a scan, only '*' is consumed; other keys reach the form as usual.
				if (e.KeyChar == '*') 
				{ 
					DecodingBarCode = true;
					_BarCode = null;
					Console.WriteLine("DecodingBarCode True");
					e.Handled = true;
				}
			}
		}

		private void HandleCancelClick(object sender, EventArgs e)
		{
			// Setting DialogResult before Close lets the caller tell a cancel apart from the OK
			// result set by btnok_Click.
			this.form.DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion
		

		#region Gestion contextCallFromBundle

			private void btnok_Click(object sender, EventArgs e)
			{
				// With no split row chosen, no data is changed and the dialog closes with OK.
				if (this._numLigneRed > 0)
				{
					HashSet<int> cur_bar_id_list = new HashSet<int>();
					// que les nouveux
					{
						int nli = 0;
						// Only rows at or after the split index are collected. For example, with 5
						// rows and a split at index 2, the BAR_ID values of rows 2, 3 and 4 are
						// moved.
						foreach (DataGridViewRow dr in form.dgvParts.Rows)
						{
							if (nli >= _numLigneRed)
							{
								DataRowView dataItem = dr.DataBoundItem as DataRowView;
								if (dataItem != null)
								{
									cur_bar_id_list.Add(dataItem["BAR_ID"].ToInt32());
								}
							}
							nli++;
						}
					}
					// on crée un nouveau bundle
					try
					{
						// This stays -1 unless the current bundle is found; in that case only
						// newBundleDb.Save runs, with no new rows.
						int prod_ent_id_bundle = -1 ;
						List<int> pcsIdToClear = null;
						NormeLin.Plm.Bundle.Bundle_Table newBundleT =
							Bundle_Factory.GetByNesId(_nesId);

						NormeLin.Plm.NestBar.NestBar_Table newNestBarT = 
							NormeLin.Plm.NestBar.NestBar_Factory.GetByBundle(_nesId  , _bdlOrd );
						Int32 lastOrd = 0;
						Object trt_idCurrent = null;
						Object pnt_idCurrent = null;
						int LotOrd  = 0;
						// One pass finds the highest BDL_ORD among the nesting's bundles and the
						// row of the current bundle, whose id, TRT_ID and PNT_ID the new bundle
						// copies.
						foreach (var item in newBundleT)
						{
							if (lastOrd < item.BDL_ORD.ToInt32(0))
							{
								lastOrd = item.BDL_ORD.ToInt32();
							}
							if (item.BDL_ORD.ToInt32(0) == _bdlOrd)
							{
								prod_ent_id_bundle = item.BDL_ID.ToInt32();
								trt_idCurrent = item.TRT_ID;
								pnt_idCurrent = item.PNT_ID;
							}
						}
					
						NormeLin.SP_Database newBundleDb = new NormeLin.SP_Database();
						NormeLin.Plm.Bundle.Bundle_Row newBundleRow;
						newBundleDb.Add(newBundleT);
						newBundleDb.Add(newNestBarT);
						// Both tables share one SP_Database and are linked on BDL_ID through
						// Nestbar_Bundle_Fk, so a single Save writes the new bundle and the moved
						// bars together.
						newBundleDb.AddDependency(newNestBarT ,new string[]{"BDL_ID"} ,
						                          newBundleT ,new string[]{"BDL_ID"} ,"Nestbar_Bundle_Fk"); 
						
						if (prod_ent_id_bundle > 0)
						{
							var pp = new ProcessProductionData(null);
							pp.DataBase = newBundleDb;
							pp.LoadInfoBundle(prod_ent_id_bundle);
							pp.NestbarTable = newNestBarT;
							pp.BundleTable = newBundleT ;

							#region Sélection des nestbar
							List<int> nesIdList = new List<int>();

								newBundleRow = new NormeLin.Plm.Bundle.Bundle_Row(newBundleT.GetTable());
								newBundleRow.NES_ID = _nesId;
								// The new bundle takes the next order number: with bundles ordered
								// 1, 2 and 3 it becomes 4.
								newBundleRow.BDL_ORD = lastOrd + 1;
								newBundleRow.TRT_ID = trt_idCurrent;
								newBundleRow.PNT_ID = pnt_idCurrent;
								newBundleT.NewRow(newBundleRow);
							
								Dictionary<int, int> program_fab =
									new Dictionary<int, int>();
								Dictionary<int, int> program_quantity =
									new Dictionary<int, int>();
								int pcs_id = -1;
								
								foreach (NormeLin.Plm.NestBar.NestBar_Row barRow in   newNestBarT)
								{
									// Only bars collected from the split rows are moved; all other
									// bars stay in the current bundle.
									if (cur_bar_id_list.Contains(barRow.BAR_ID.ToInt32()) == true)
									{
										
										barRow.BDL_ID = newBundleRow.BDL_ID;
										// Moved bars are renumbered 1, 2, 3 ... in the order of
										// the nest-bar table, not in grid order.
										barRow.LOT_ORD = ++LotOrd;
                                
										// The bar's production entity has type 1 and PRJ_ID equal
										// to the BAR_ID; its PDE_ID is stored in nesIdList, which
										// is later used to find links that belong to moved bars.
										int prod_ent_id_bar = pp.ProductionEntityTable.Select("PDE_TYP=1 AND PRJ_ID="+ barRow.BAR_ID)[0].PDE_ID.ToInt32();
										nesIdList.Add(prod_ent_id_bar);

										Processing_Row barProcessing =
											pp.ProcessingTable.Select("PDE_ID=" + prod_ent_id_bar + " AND WS_ID=" + barRow.WS_ID)[0];
	                                   
										//all lmf
										NormeLin.Plm.Production.Processing_Fabdet_Row[]  lmfB = 
											pp.ProcessingFabdetTable.Select("PCS_ID=" + barProcessing.PCS_ID);
										// Quantities are summed per LMF_ID over all moved bars.
										// For example, LMF 7 with quantity 2 on one bar and 3 on
										// another gives program_fab[7] = 5.
										for (int li = 0; li < lmfB.Length; li++)
										{
											var it = lmfB[li];
											if (program_fab.ContainsKey(it.LMF_ID.ToInt32(0)) == true)
											{
												program_fab[it.LMF_ID.ToInt32(0)] += it.PCF_QTY.ToInt32(0);
											}
											else
											{
												program_fab.Add(it.LMF_ID.ToInt32(0), it.PCF_QTY.ToInt32(0));
											}

										}
									}	
								}
							#endregion
							#region RECUPERATION Du processing bundle parent
						
								// The parent bundle's production entity has type 3 and PRJ_ID
								// equal to the old bundle id; its part count is updated after the
								// bars are moved.
								NormeLin.Plm.Production.ProductionEntity_Bundle bundleParent = pp.ProductionEntityTable.SelectFirst("PDE_TYP=3 AND PRJ_ID=" + prod_ent_id_bundle).ProductionEntity as NormeLin.Plm.Production.ProductionEntity_Bundle;
								if (bundleParent != null)
								{
									bundleParent.UpdateNbPart();
								}
							
								// A production entity of type Bundle is made for the new bundle
								// row, and its PDE_ID owns every processing row cloned below.
								var productionEntParent = pp.ProductionEntityTable.CreateProductionEntity(ValvoNia.Base.Enums.ProductionEntityType.Bundle, newBundleRow, pp);
							#endregion

							NormeLin.Plm.Production.Processing_Row[]  prodsParent = 
								pp.ProcessingTable.Select("PDE_ID=" + bundleParent.PDE_ID)	;
                           
							List<int> pcsId_split_parent = new List<int>();  
							// Each processing of the parent bundle gets a copy owned by the new
							// bundle, and program_quantity maps the old PCS_ID to the new one.
							for (int pp_li = 0; pp_li < prodsParent.Length; pp_li++)
							{
								var itemPrs = prodsParent[pp_li];
								
								//Créer une nouvelle ligne de procéssing corespondant à la nouvelle ligne du parent 
								
								Processing_Row newProcsPar_row = new Processing_Row(pp.ProcessingTable.GetTable());
								
								newProcsPar_row.IgnoreError        = true;
								newProcsPar_row.MEF_ID             = itemPrs.MEF_ID             ;
								newProcsPar_row.WS_ID              = itemPrs.WS_ID              ;
								newProcsPar_row.PDE_ID             = productionEntParent.PDE_ID ; 
								newProcsPar_row.PCS_QTY            = itemPrs.PCS_QTY            ;  
								newProcsPar_row.PCS_TYP            = itemPrs.PCS_TYP            ; 
								newProcsPar_row.PCS_EXP            = itemPrs.PCS_EXP            ;
								newProcsPar_row.PCS_EXP_DATE       = itemPrs.PCS_EXP_DATE       ;
								newProcsPar_row.PCS_WS_TYP         = itemPrs.PCS_WS_TYP         ; 
								newProcsPar_row.PCS_OBL            = itemPrs.PCS_OBL            ;
								newProcsPar_row.PCS_KO             = itemPrs.PCS_KO             ; 
								pp.ProcessingTable.NewRow(newProcsPar_row);
								program_quantity.Add(itemPrs.PCS_ID.ToInt32() , newProcsPar_row.PCS_ID.ToInt32());

								// Only the first parent processing is recorded, so Handling is
								// cleared for that one PCS_ID after the save.
								if (pcsId_split_parent.Count == 0)
								{
									// enregistrement d'un processing parent
									pcsId_split_parent.Add(itemPrs.PCS_ID.ToInt32());
								}
								
								NormeLin.Plm.Production.Processing_Prod_Entity_Row[] msel_parent = pp.ProcessingProdEntityTable.Select("PCS_ID=" + itemPrs.PCS_ID);
								bool flagserie = false;
								if (msel_parent.Length > 0)
								{
									// A processing counts as serial when its first link points to
									// an entity other than its own PDE_ID.
									flagserie = !(msel_parent[0]["PDE_ID"].ToInt32(0) == itemPrs["PDE_ID"].ToInt32(0));
	                            
									// If it is not serial, the new processing gets its own link to
									// the new bundle entity, with the same PPE_QTY as the parent
									// link.
									if (flagserie == false)
									{
										Processing_Prod_Entity_Row newProcsPar_row_usr =
											new Processing_Prod_Entity_Row(pp.ProcessingProdEntityTable.GetTable());
										newProcsPar_row_usr.PCS_ID = newProcsPar_row.PCS_ID;
										newProcsPar_row_usr.PDE_ID =
											productionEntParent.PDE_ID;
										newProcsPar_row_usr.PPE_QTY = msel_parent[0]["PPE_QTY"].ToInt32(0);
										pp.ProcessingProdEntityTable.NewRow(newProcsPar_row_usr);
									}
									else
									{
										// pcs_id keeps the last serial processing found, or -1 if
										// none; the source-row copy below skips it.
										pcs_id = itemPrs.PCS_ID.ToInt32();
										
										for (int iPe = 0; iPe < msel_parent.Length; iPe++)
										{
											// Links held by the entities of moved bars are moved
											// to the new processing; all other links stay with the
											// parent.
											if (nesIdList.IndexOf(msel_parent[iPe]["PDE_ID"].ToInt32(0)) >= 0)
											{
												//c'est un bon prod_enty so
												msel_parent[iPe]["PCS_ID"] = newProcsPar_row.PCS_ID;
											}
										}
									}
								}
								else
								{
									// Every parent processing must have at least one
									// production-entity link, or the whole split stops with this
									// exception before anything is saved.
									throw new InvalidOperationException("Processing without production entity.");
								}
								
								Processing_Fabdet_Row[]  newProcsPar_row_lmfB = 
									pp.ProcessingFabdetTable.Select("PCS_ID=" + itemPrs.PCS_ID);
								//on efface les Lmf de la p1 (type LMF) (ajout de lfm enfant
								for (int pp_li_lmf = newProcsPar_row_lmfB.Length - 1 ; pp_li_lmf >= 0  ; pp_li_lmf--)
								{
									Processing_Fabdet_Row newProcsPar_row_fab =
										  newProcsPar_row_lmfB[pp_li_lmf];
									// The LMF totals of the moved bars are taken off each parent
									// processing. For example, parent LMF 7 with quantity 8 and
									// program_fab[7] = 5 leaves 3; a quantity of exactly 5 removes
									// the row.
									if (program_fab.ContainsKey(newProcsPar_row_fab.LMF_ID.ToInt32(0)) == true)
									{
										if (newProcsPar_row_fab.PCF_QTY.ToInt32(0) 
										    == program_fab[newProcsPar_row_fab.LMF_ID.ToInt32(0)] )
										{
											pp.ProcessingFabdetTable.Remove(newProcsPar_row_fab);
										}
										else
										{
											newProcsPar_row_fab.PCF_QTY = newProcsPar_row_fab.PCF_QTY.ToInt32(0) -
											                              program_fab[newProcsPar_row_fab.LMF_ID.ToInt32(0)];
										
										}
									}
								}
								// The new processing receives one fabrication-detail row per LMF,
								// holding the summed quantity of the moved bars.
								foreach (KeyValuePair<int, int>  neweLmf in program_fab)
								{
									
									var processing_Fabdet_Row = 
										new Processing_Fabdet_Row(pp.ProcessingFabdetTable.GetTable());
									processing_Fabdet_Row.PCS_ID = newProcsPar_row.PCS_ID;
									processing_Fabdet_Row.PCF_ORD = 0;
									processing_Fabdet_Row.LMF_ID = neweLmf.Key;
									processing_Fabdet_Row.PCF_QTY = neweLmf.Value;
									pp.ProcessingFabdetTable.NewRow(processing_Fabdet_Row);
								}
								
								//gestion des Tool
								Processing_Tooling_Row[]  tolps = pp.ProcessingToolingTable.Select("PCS_ID=" + itemPrs.PCS_ID);
								// Tooling rows are copied unchanged, so the new processing uses
								// the same tools as its parent.
								for (int li_tolps = 0; li_tolps < tolps.Length; li_tolps++)
								{
									var item_tolps = tolps[li_tolps];
									Processing_Tooling_Row new_tolps = new Processing_Tooling_Row(pp.ProcessingToolingTable.GetTable());
									new_tolps.PCS_ID    =   newProcsPar_row.PCS_ID    ;
									new_tolps.TOL_ID    =   item_tolps.TOL_ID    ;
									new_tolps.PCT_ACT   =   item_tolps.PCT_ACT   ;
									new_tolps.PCT_QTY   =   item_tolps.PCT_QTY   ;
									pp.ProcessingToolingTable.NewRow(new_tolps);
								}
								
								//GESTION DES PROGRAMME FABRIQUER !!!!
								if (flagserie == true)
								{
									// For a serial processing, source rows whose source processing
									// belongs to a moved bar are marked with the new processing in
									// PCS_ID_SPLIT.
									Processing_Src_Row[]  prgfabP  = 
										pp.ProcessingSrcTable.Select("PCS_ID=" + itemPrs.PCS_ID);
									for (int pf = prgfabP.Length - 1 ; pf >= 0 ; pf--)
									{
										Processing_Row prgfabPItem = pp.ProcessingTable.FindPrimaryKey(prgfabP[pf].PCS_ID_SRC);
										if (nesIdList.IndexOf(prgfabPItem.PDE_ID.ToInt32(0)) >= 0)
										{
											prgfabP[pf]["PCS_ID_SPLIT"] = newProcsPar_row.PCS_ID;
										}
									}
								}
							}

							// Source rows that start from a copied parent processing are cloned,
							// and both ends are mapped through program_quantity to the new
							// processings.
							foreach (KeyValuePair<int, int> Nbarandnewpcs in program_quantity)
							{
								if (Nbarandnewpcs.Key != pcs_id)
								{
									Processing_Src_Table programo = pp.ProcessingSrcTable;
									Processing_Src_Row[]  prgfab_lmfB = 
										programo.Select("PCS_ID_SRC=" + Nbarandnewpcs.Key);
									for (int y = 0; y < prgfab_lmfB.Length;  y++)
									{
										Processing_Src_Row newProcsPar_row_lmf_new = prgfab_lmfB[y];
										
										//GESTION DES PROGRAMME FABRIQUER !!!!
										Processing_Src_Row newProcsPar_rowpfles =
											new Processing_Src_Row(pp.ProcessingSrcTable.GetTable());
										// Both lookups need the old PCS_ID and PCS_ID_SRC to be
										// among the parent bundle's processings, since
										// program_quantity holds only those.
										newProcsPar_rowpfles.PCS_ID = program_quantity[newProcsPar_row_lmf_new.PCS_ID.ToInt32(0)];
										newProcsPar_rowpfles.PCS_ID_SRC = program_quantity[newProcsPar_row_lmf_new.PCS_ID_SRC.ToInt32(0)];
										newProcsPar_rowpfles.PSS_QTY = newProcsPar_row_lmf_new.PSS_QTY;
										pp.ProcessingSrcTable.NewRow(newProcsPar_rowpfles);
									}
								}
							}
							if (pcsId_split_parent.Count > 0)
							{
								// Handling is cleared only for the first parent processing, and it
								// is written apart from newBundleDb.Save, once that save is done.
								pcsIdToClear = pcsId_split_parent;
							}
						}
						
						// Save runs before ClearHandlingFromPcsId, so Handling is cleared only
						// once the split has been written.
						newBundleDb.Save();
						if (pcsIdToClear != null)
						{
							Handling_Factory.ClearHandlingFromPcsId(pcsIdToClear);
						}
						
					}
					catch (Exception)
					{
						throw;
					}
				}
				// OK is returned whether or not a split took place.
				this.form.DialogResult = DialogResult.OK;
				
				Close();
			}

	        private void splitLine_Click(object sender, EventArgs e)
	        {
		        int pieceIndex = 0;
		        // The current row marks the split. Rows above it turn dark green and stay in the
		        // bundle; it and the rows below turn dark blue and will move.
		        _numLigneRed = this.form.dgvParts.CurrentRow.Index;
		        // Row 0 cannot be a split row, since then every bar would move; the colours stay
		        // as they are and _numLigneRed stays 0.
		        if (_numLigneRed > 0)
		        {
			        foreach (DataGridViewRow rows in this.form.dgvParts.Rows)
			        {
				        if (pieceIndex < _numLigneRed)
				        {
					        rows.DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGreen;
					        rows.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkGreen  ;
				        }
				        else
				        {
					        rows.DefaultCellStyle.ForeColor = System.Drawing.Color.DarkBlue;
					        rows.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkBlue  ;
				        }
				        pieceIndex++;
			        }
		        }
	        }
	   
	        private void HandleLoadPartData(object sender, LoadingDataAutoEventArgs e)
			{
               // In the bundle mode the grid shows the table given to the constructor, with no new
               // query.
               if (_contextCallFromBundle == true)
               {
                 e.DataSource = _partsTable;
               }
               else
               {
                   // The standard mode queries the details of the selected bars, with phase and
                   // job data when the caller asked for them.
                   e.DataSource = NestBar_Factory.GetDetailsBars(_selectedBars, null  , _phaseAndJob);
               }     
            }
		
		    #endregion

		    #region LecteurCodeBar

		    private Boolean TraitementBarcode(string barcode)
	        {
				Boolean close = true;
				Console.WriteLine("Scan Treatment : " + _BarCode);
		        try
		        {
			        // Only barcodes of type Action are acted on; other types are ignored here.
			        if (Helper.GetBarcodeType(barcode) == BarcodeType.Action)
			        {
				        HandleBarCode15(barcode);
			        }
		        }
				catch (Exception e)
				{
					// Errors from reading or acting on the barcode are shown to the user rather
					// than passed on.
					ElnoRa.MessageBox.Show(e);
				}
				
				return close;
			}

	        private  void HandleBarCode15(string barcode)
	        {
				// Reset first, so any scan other than F1 leaves KeyCodeReturn at None.
				KeyCodeReturn = Keys.None;
				switch (Helper.GetBarcodeAction(barcode))
				{
					// Acts like the F1 key: it closes and reports F1 only in the standard mode,
					// and does nothing in the bundle mode.
					case ProdFbkBarcodeAction.F1:
					{
						if (_contextCallFromBundle == false)
						{
							Close();
							KeyCodeReturn = Keys.F1;
							return;
						}

						break;
					}
					// Closes in either mode without setting DialogResult, unlike the Cancel
					// button, which sets it to Cancel.
					case ProdFbkBarcodeAction.Cancel:
					{
						Close();
						return;
					}
				}
			}
		 #endregion
}
}
