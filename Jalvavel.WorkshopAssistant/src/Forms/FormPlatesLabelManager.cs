using Jalvavel.Processes.Plm;
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using NormeLin;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.NestItem;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Report;
using Jalvavel.WorkshopAssistant.Forms;
using Jalvavel.WorkshopAssistant.Labels;
using Jalvavel.Edition;
using ValvoNia.Base;
using ElnoRa;
using ValvoNia.UI;
using Log = ValvoNia.UI.Log;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;

namespace Jalvavel.WorkshopAssistant.Forms {
	/// <summary>
	/// Label manager for production plates
	/// </summary>
	public partial class FormPlatesLabelManager : FormPrintLabelManager<FormPlatesLabel> {
		#region Properties

		/// <summary>
		/// Gets the result list
		/// </summary>
		public LabelResultList ResultList {
			get { return resultList; }
		}

		#endregion //Properties

		#region Fields

		private ProcessingPlateLabel[] processingList;
		private LabelResultList resultList;
		private ProcessingPlateLabel processing; //In parts mode, indicates the current processing
		private PcsStockInfo stock; //In parts mode, indicates the current stock to print
		private bool validated; // Set when the user confirms the labels to print

		private UnitConverter uc;
		private int nCurrProcessing = -1;
		private Jalvavel.WorkshopAssistant.Labels.BarsLabelMode barLabelMode;
		#endregion //Fields

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="FormPlatesLabelManager"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="processingList">The processing list.</param>
		/// <param name="barsLabelMode">The mode.</param>
		public FormPlatesLabelManager(Jalvavel.WorkshopAssistant.Modules.Context context, ProcessingPlateLabel[] processingList, BarsLabelMode barsLabelMode = BarsLabelMode.BarWithParts) : base(context) {
			// The mode chooses the tree, the tab and the print step for the whole dialog.
			this.barLabelMode = barsLabelMode;
			this.processingList = processingList;
			this.resultList = new LabelResultList();

			// refresh the tree
			this.Form.tvPartList.Nodes.Clear();
			this.Form.ButtonOptionsVisible = true;

			// Construct unit converter
			this.uc = new UnitConverter() {
				SP_Type = MeasurementType.Length
			};
			// A unit setting of 0 means metric; any other value means imperial. All lengths below
			// are formatted with this converter.
			this.uc.SP_Unite = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Unit == 0 ? Unite.Metric : Unite.Imperial;
			if(this.barLabelMode == BarsLabelMode.BarListOnly) {
				
				this.Form.tsGeneral.SelectedTab = this.Form.tiPlates;
				this.Form.pnlInfos.Visible = false;
				this.Form.lblList.Text = "L_PLATENESTINGLIST";
				
			} else {
				this.Form.tsGeneral.SelectedTab = this.Form.tiParts;
				this.Form.pnlInfos.Size = new System.Drawing.Size(882, 102);
			}
			// The tab strip is never shown. Both trees are moved to its place, and the mode alone
			// decides which tree is used.
			this.Form.tsGeneral.Visible = false;
			this.Form.tvPartList.Location = this.Form.tsGeneral.Location;
			this.Form.tvPlateList.Location = this.Form.tsGeneral.Location;
		}

		#endregion //Constructors

		#region Overrides

		protected override void HandleEvents() {
			base.HandleEvents();
			this.Form.btnNoLabel.Click += new EventHandler(this.OnNoLabelClick);
			this.Form.BtnCancel.Click += new System.EventHandler(this.OnCancelClick);
			this.Form.btnOneLabel.Click += new System.EventHandler(this.OnOneLabelClick);
			this.Form.btnAllLabel.Click += new System.EventHandler(this.OnAllLabelClick);
			this.Form.BtnOk.Click += new EventHandler(this.OnOkClick);
		}

		protected override void UnhandleEvents() {
			base.UnhandleEvents();

			this.Form.btnAllLabel.Click -= new EventHandler(this.OnAllLabelClick);
			this.Form.BtnCancel.Click -= new EventHandler(this.OnCancelClick);
			this.Form.btnNoLabel.Click -= new EventHandler(this.OnNoLabelClick);
			this.Form.BtnOk.Click -= new EventHandler(this.OnOkClick);
			this.Form.btnOneLabel.Click -= new EventHandler(this.OnOneLabelClick);
		}

		/// <summary>
		/// Fills the tree or loads the first plate before the base shows the form. At this point
		/// validated is false, so nothing is collected yet.
		/// </summary>
		protected override void OnShown() {
			// Handle the default function
			this.DoPrint();

			base.OnShown();
		}

		#endregion //Overrides

		#region Private methods

		/// <summary>
		/// Returns the correct tree according to the current mode
		/// </summary>
		/// <returns>
		/// The proper tree between tvPartList and tvPlateList
		/// </returns>
		private AdvTree GetTree() {
			// The mode never changes after construction, so the same tree is returned for the
			// dialog's whole life.
			if (this.barLabelMode == BarsLabelMode.BarListOnly) {
				return this.Form.tvPlateList;
			} else {
				return this.Form.tvPartList;
			}
	
		}
		#endregion //Private methods

		#region UI Events

		/// <summary>
		/// Handles the Click event of the BtnOk control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnOkClick(Object sender, EventArgs e) {
			Log.WriteLogClickButton(this.Form.BtnOk);
			try {
				// Set before DoPrint so the print step collects labels instead of just refilling
				// or advancing.
				this.validated = true;
				this.DoPrint();
			} catch(Exception exc) {
				ElnoRa.MessageBox.Show(exc);
			}
		}

		/// <summary>
		/// Handles the Click event of the BtnCancel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnCancelClick(Object sender, EventArgs e) {
			Log.WriteLogClickButton(this.Form.BtnCancel);
			try {
				this.validated = false;
				// Cleared so a closing dialog never reports the labels as confirmed.
				this.Close(System.Windows.Forms.DialogResult.Cancel);
			} catch(Exception exc) {
				ElnoRa.MessageBox.Show(exc);
			}
		}

		/// <summary>
		/// Handles the Click event of the BtnNoLabel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnNoLabelClick(Object sender, EventArgs e) {
			Log.WriteLogClickButton(this.Form.btnNoLabel);
			try {
				this.PrepareLabel(LabelMode.No);
			} catch(Exception exc) {
				ElnoRa.MessageBox.Show(exc);
			}
		}

		/// <summary>
		/// Handles the Click event of the BtnOneLabel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnOneLabelClick(Object sender, EventArgs e) {
			Log.WriteLogClickButton(this.Form.btnOneLabel);
			try {
				this.PrepareLabel(LabelMode.One);
			} catch(Exception exc) {
				ElnoRa.MessageBox.Show(exc);
			}
		}

		/// <summary>
		/// Handles the Click event of the BtnAllLabel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnAllLabelClick(Object sender, EventArgs e) {
			Log.WriteLogClickButton(this.Form.btnAllLabel);
			try {
				this.PrepareLabel(LabelMode.All);
			} catch(Exception exc) {
				ElnoRa.MessageBox.Show(exc);
			}
		}

		/// <summary>
		/// Set the label mode to all nodes of the active tree
		/// </summary>
		/// <param name="labelMode">Label mode</param>
		private void PrepareLabel(LabelMode labelMode) {
			// Handle all the node recursively
			foreach(Node node in this.GetTree().Nodes) {
				// Only top-level nodes of the active tree that derive from BasePlateLabelNode get
				// the mode; other nodes are ignored.
				if (node is BasePlateLabelNode) {
					((BasePlateLabelNode)node).SetMode(labelMode);
				}
			}
		}

		#endregion // UI Events

		#region UI methods

		/// <summary>
		/// Runs the print step matching the current mode
		/// </summary>
		private void DoPrint() {
			if(this.barLabelMode == BarsLabelMode.BarListOnly) {
				this.DoPrintPlates();
			} else if(this.barLabelMode == BarsLabelMode.BarWithParts) {
				this.DoPrintParts();
			}
		}

		/// <summary>
		/// Plate list mode: once validated, adds the labels of each plate to the result list and closes,
		/// otherwise fills the plate tree
		/// </summary>
		private void DoPrintPlates() {
			// The first call, from OnShown, only fills the plate tree. OK sets validated, and the
			// second call collects every plate's labels and closes.
			if(this.validated) {
				// Starts at -1 so the first label gets index 0. Indexes keep counting across all
				// plates, so with 2 and 3 labels they run 0 to 4.
				int result = -1;

				foreach(Node node in this.GetTree().Nodes) {
					LabelEntityList listLabel = new LabelEntityList();
					if(node is BasePlateLabelNode) {
						var node2 = (BasePlateLabelNode)node;

						for (int i = 0; i < node2.LabelQuantity; i++) {
							bool found = false;

							// A plate whose Id already has a label in the result list gets no new
							// labels.
							foreach (LabelEntity label in this.resultList.ToPlateLabelEntityList()) {

								if (label.Id == node2.Id) { // Label already exists
									found = true;
									break;
								}

							}

							if (!found) {
								result++;
								LabelEntity le = new LabelEntity(result, node2.Id);
								listLabel.Add(le);
							}

						}
					}
						
					// A result is added only for nodes that produced at least one label, so plates
					// set to no label leave no entry.
					if(listLabel.Any()) {
						this.resultList.Add(new LabelResult((ProcessingPlateLabel)((BasePlateLabelNode)node).Tag, null, listLabel, true));
					}
					
				}
				this.Close(System.Windows.Forms.DialogResult.OK);
				return;
			}

			// Refill the plate list
			if(this.processingList != null && this.processingList.Length > 0) {
				this.Form.tvPlateList.BeginUpdate();

				for(int i = 0; i < this.processingList.Length; i++) {

					ProcessingPlateLabel processing = this.processingList[i];

					string plateLength = null;
					string plateWidth = null;
					string chuLen = null;
					string chuWdt = null;
					int plateQty = processing.PlateQty;

					if(processing.PlateLength.HasValue) {
						plateLength = this.uc.SetVal((double)processing.PlateLength.Value).ToString() + " " + ValvoNia.Base.Traduction.TradWord(this.uc.sLibUnit());
					}

					if(processing.PlateWidth != null) {
						plateWidth = this.uc.SetVal((double)processing.PlateWidth.Value).ToString() + " " + ValvoNia.Base.Traduction.TradWord(this.uc.sLibUnit());
					}

					if(processing.PlateChuLen != null) {
						chuLen = this.uc.SetVal((double)processing.PlateChuLen.Value).ToString() + " " + ValvoNia.Base.Traduction.TradWord(this.uc.sLibUnit());
					}


					if(processing.PlateChuWdt != null) {
						chuWdt = this.uc.SetVal((double)processing.PlateChuWdt.Value).ToString() + " " + ValvoNia.Base.Traduction.TradWord(this.uc.sLibUnit());
					}

					// For remnant scrap plates the node gets -1 instead of the real plate
					// quantity.
					if (processing.PlateRemnantScrap) {
						plateQty =-1;
					}

					var plateNode = new NestbarPlateNode(processing.BarId, plateQty, processing.MefNam, String.Format("L_MINMAXPLATE", processing.NesBon, processing.BarIdt), processing.ProfileName, plateLength, plateWidth, chuLen, chuWdt);

					plateNode.Tag = processing;
					this.Form.tvPlateList.Nodes.Add(plateNode);
					plateNode.Load();
				}

				this.Form.tvPlateList.EndUpdate();
			}
		}

		/// <summary>
		/// Parts mode: once validated, adds the labels of the current processing to the result list,
		/// then moves to the next processing or closes when all are done
		/// </summary>
		private void DoPrintParts() {
			// processing is null on the first call, so entering the method from OnShown collects
			// nothing and only loads the first plate.
			if (this.processing != null && this.validated) {
				LabelEntityList listLabel = new LabelEntityList();
				int result = -1;

				foreach(Node node in this.Form.tvPartList.Nodes) {
					NestitemPlateNode node2 = node as NestitemPlateNode;
					if(node2 != null) {
						for (int i = 0; i < node2.LabelQuantity; i++) {
							result++;
							LabelEntity le = new LabelEntity(result, node2.Id);
							listLabel.Add(le);
						}
					}
				}
				// One result per processing, paired with the stock found when that processing was
				// loaded.
				this.resultList.Add(new LabelResult(this.processing, this.stock, listLabel, true));
			}

			// nCurrProcessing starts at -1, so the first call loads index 0. Each OK collects the
			// current plate and then loads the next one. After the last plate it closes with OK.
			if (nCurrProcessing < this.processingList.Length - 1) {
				// continue to next processing
				nCurrProcessing++;

				// Get data about the produced plate
				this.processing = this.processingList[nCurrProcessing];
				// Reset so the next plate needs its own OK before its labels are collected.
				this.validated = false;
				this.Prepare(this.processing);

				PcsStockInfoList list = null;

				if (this.processing.Row != null) {
					list = FormFeedbackManager.ValidateBar(this.Context as Jalvavel.WorkshopAssistant.Modules.Context, new View_Feedback_Man.View_Feedback_Man_Row[] { this.processing.Row });
				}

				// The piece is not in the validated stock: go on with the next processing
				if ((list != null) && !list.Contains(this.processing.PcsId.ToInt32(0))) {
					this.DoPrintParts();
					return;
				}

				// When the row is null, no stock lookup is made, and the plate is shown with a
				// null stock.
				if (list != null) {
					this.stock = list[this.processing.PcsId.ToInt32(0)];
				} else {
					this.stock = null;
				}
				return;
			}

			Close(System.Windows.Forms.DialogResult.OK);
		}

		/// <summary>
		/// Prepare the informations and the parts of a plate
		/// </summary>
		/// <param name="processing">The processing to show</param>
		private void Prepare(ProcessingPlateLabel processing) {
			this.Form.tbMef.Text = processing.MefNam;
			this.Form.tbPlateName.Text = String.Format("L_BARONPLATE", processing.NesBon, processing.BarIdt);
			this.Form.tbPlateProfile.Text = processing.ProfileName;

			// Set remnant
			double? dtmp = processing.Row != null ? processing.Row.NESTING_BAR_CHU_PLO_QTY.ToDoubleNullable() : (double?)null;


			// More than one remnant: all offcuts recorded for the bar are listed, one per line.
			// With exactly one, the remnant size comes from the processing itself. With none, the
			// info panel shrinks to 63 pixels high.
			if (dtmp > 1) {
				this.Form.tbPlateRemnant.Text = String.Empty;

				PlateOffcut_Table platec = PlateOffcut_Factory.GetForBarId(processing.Row.NESTING_BAR_ID.ToInt32(0));

				if (platec != null) {
					if (platec.Any()) {
						foreach (PlateOffcut_Row pl in platec) {
							// The newline goes only between entries, never before the first one.
							if (this.Form.tbPlateRemnant.Text.Length > 0) {
								this.Form.tbPlateRemnant.Text += Environment.NewLine;
							}
							this.Form.tbPlateRemnant.Text += this.uc.SetVal(pl.PLO_LEN.ToDouble(0)).ToString() + " " + ValvoNia.Base.Traduction.TradWord(this.uc.sLibUnit()) + "L_WIDTHX" + this.uc.SetVal(pl.PLO_WDT.ToDouble(0)).ToString() + " " + ValvoNia.Base.Traduction.TradWord(this.uc.sLibUnit());
						}
					}
				}
			
					
				this.Form.lblPlateRemnant.Text = "L_REMNANT_L";
				this.Form.pnlInfos.Size = new System.Drawing.Size(882, 102);
			} else if(processing.PlateChuLen != null && processing.PlateChuLen.ToDouble(0) > 0) {
				this.Form.tbPlateRemnant.Text = this.uc.SetVal((double)processing.PlateChuLen.Value).ToString() + " " + ValvoNia.Base.Traduction.TradWord(this.uc.sLibUnit()) + "L_WIDTHX" + this.uc.SetVal(processing.PlateChuWdt.Value).ToString() + " " + ValvoNia.Base.Traduction.TradWord(this.uc.sLibUnit());
				
				this.Form.lblPlateRemnant.Text = "L_REMNANT_L";
				this.Form.pnlInfos.Size = new System.Drawing.Size(882, 102);
			} else {
				this.Form.pnlInfos.Size = new System.Drawing.Size(882, 63);
			}


			// Get Items & SubItems for the bar
			DataTable items = NestItem_Factory.GetItemsAndSubItemForBar(processing.BarId.ToInt32(0));
			//Remove all the node
			this.Form.tvPartList.BeginUpdate();
			// Nodes are unloaded before the tree is cleared, so each NestitemPlateNode can release
			// what Load set up.
			foreach(Node node in this.Form.tvPartList.Nodes) {
				if(node is NestitemPlateNode) {
					((NestitemPlateNode)node).Unload();
				}
			}
			this.Form.tvPartList.Nodes.Clear();

			// Add nodes
			int currentNodeId = -1;
			int quantity = 0;
			string identifier = string.Empty;
			string name = string.Empty;
			string comment = string.Empty;
			string reference = string.Empty;
			double height = 0;
			double width = 0;
			object grade = DBNull.Value;
			object density = DBNull.Value;
			int checks = -1;
			int itemType = -1;
			int shearings = -1;
			NestitemPlateNode nestItemPlateNode = null;

			// Rows are sorted by identifier. Only consecutive rows with the same ID are merged
			// into one node.
			DataRow[] rows = items.Select(string.Empty, sort_col_Identifier);
			for(int i = 0; i < rows.Length; i++) {
				DataRow row = rows[i];
				int nodeId = row[col_ID].ToInt32(0);

				// A further row of the same item adds its sub-quantity. For example, rows of 2 and
				// 3 give one node with quantity 5.
				if (currentNodeId == nodeId) {
					quantity += row[col_SUB_QTY].ToInt32(0);
					continue;
				}

				// A node is built only when the ID changes, from the values gathered for the
				// previous ID. The initial -1 and any ID of 0 or less never produce a node.
				if (currentNodeId > 0) { // Don't load the node with id 0
					nestItemPlateNode = new NestitemPlateNode(currentNodeId, quantity, identifier, name, comment, reference, height, width, grade, density, checks, itemType, shearings);
					this.Form.tvPartList.Nodes.Add(nestItemPlateNode);
					nestItemPlateNode.Load();
				}

				// The first row of a new ID starts the group, and its quantity replaces the
				// running total.
				currentNodeId = nodeId;
				quantity = row[col_SUB_QTY].ToInt32(0);
				identifier = row[col_Identifier].ToString();
				name = row[col_Name].ToString();
				height = row[col_Height].ToDouble(0);
				width = row[col_Width].ToDouble(0);
				comment = row[col_Comment].ToString();
				reference = row[col_Reference].ToString();
				grade = row[col_Grade];
				density = row[col_Density];
				shearings = row[col_ShearingsNumber].ToInt32(0);
				checks = row[col_Checks].ToInt32(0);
				itemType = row[col_ItemType].ToInt32(0);
			}

			// Add the current node
			if(currentNodeId > 0) {
				nestItemPlateNode = new NestitemPlateNode(currentNodeId, quantity, identifier, name, comment, reference, height, width, grade, density, checks, itemType, shearings);
				this.Form.tvPartList.Nodes.Add(nestItemPlateNode);
				nestItemPlateNode.Load();
			}

			// Load all this pieces
			this.Form.tvPartList.EndUpdate();
		}
		#endregion


	}
}
