/*
 * Shows nesting and production progress as bar cells in a tree, grouped under two fixed roots:
 * profile categories and individual profiles. LoadTree creates a NestdetManager once and
 * subscribes to its ValuesUpdated event. Each update runs LoadNode, which clears both roots,
 * rebuilds their children with two progress cells each, and then raises LoadCompleted. ResumeTree
 * acts only when ProfileTable is set, and it needs a manager that LoadTree already created.
 * DisposeManager detaches the handler and drops the manager and the profile table, so IsLoaded
 * returns false until LoadTree runs again.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using NormeLin.Base.Profile;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// Tree view to display nesting progress info.
	/// </summary>
	[ToolboxBitmap(typeof(AdvTree))]
	public class TvNestingProgress : SpTreeView
	{
		#region private fields

		/// <summary>
		/// Formats lengths in the application unit with two decimals; only the unit-formatted
		/// progress item uses it.
		/// </summary>
		private ValvoNia.Base.Tools.UnitConverter UnitConverter;
		/// <summary>
		/// Null until LoadTree runs and null again after DisposeManager; while set, its
		/// ValuesUpdated event drives every rebuild.
		/// </summary>
		private NestdetManager nestdetManager;
		/// <summary>
		/// Supplies the profile name and category for each profile child in LoadNode; when null,
		/// those children get null designation and category.
		/// </summary>
		private Profile_Table profileTable;
		private DevComponents.AdvTree.ColumnHeader columnHeader1;
		private DevComponents.AdvTree.ColumnHeader columnHeader2;
		private DevComponents.AdvTree.ColumnHeader columnHeader3;
		/// <summary>
		/// The two roots are created once; LoadNode clears and refills only their children.
		/// </summary>
		private Node nodeRawMaterialRequirements;
		private Node nodeParts;
		private ElementStyle elemFooter;
		private ElementStyle elemSubFooter;
		/// <summary>
		/// Shared by every progress cell of one load; LoadNode disposes it and LoadNodeHelper
		/// recreates it on first use.
		/// </summary>
		private SuperTooltip superTt;
		private IContainer components;

		#endregion private fields

		#region Events

		/// <summary>
		/// Raised when background process is completed.
		/// </summary>
		public event EventHandler LoadCompleted;

		#endregion Events

		#region Properties

		/// <summary>
		/// Must be set before ResumeTree does anything; DisposeManager clears it.
		/// </summary>
		public Profile_Table ProfileTable
		{
			get { return profileTable; }
			set { profileTable = value; }
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public TvNestingProgress()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Event handling methods

		/// <summary>
		/// Each manager update rebuilds the whole tree from the manager's current totals, so the
		/// view never depends on earlier updates.
		/// </summary>
		private void NestdetManager_ValuesUpdated(object sender, EventArgs e)
		{
			LoadNode();
		}

		#endregion Event handling methods

		#region Methods

		/// <summary>
		/// Node and column texts start as translation keys and are passed through TradWord only at
		/// the end, after all other setup.
		/// </summary>
		private void InitializeComponent()
		{
			this.UnitConverter = new ValvoNia.Base.Tools.UnitConverter();
			this.UnitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
			this.UnitConverter.SP_Nb_Decimale = 2;
			this.UnitConverter.SP_Type = MeasurementType.Length;
			this.components = new System.ComponentModel.Container();
			this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
			this.nodeRawMaterialRequirements = new DevComponents.AdvTree.Node();
			this.nodeParts = new DevComponents.AdvTree.Node();
			this.elemFooter = new DevComponents.DotNetBar.ElementStyle();
			this.elemSubFooter = new DevComponents.DotNetBar.ElementStyle();
			// 
			// columnHeader1
			// 
			this.columnHeader1.Name = "columnHeader1";
			this.columnHeader1.SortingEnabled = false;
			this.columnHeader1.Width.Absolute = 170;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Name = "columnHeader2";
			this.columnHeader2.SortingEnabled = false;
			this.columnHeader2.Text = "#cadre_string_library_CsPod10_Qnte_Besoin";
			this.columnHeader2.Width.Absolute = 200;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Name = "columnHeader3";
			this.columnHeader3.SortingEnabled = false;
			this.columnHeader3.Text = "#cadre_columns_Quantity";
			this.columnHeader3.Width.Absolute = 200;
			// 
			// nodeRawMaterialRequirements
			// 
			this.nodeRawMaterialRequirements.Expanded = true;
			this.nodeRawMaterialRequirements.FullRowBackground = true;
			this.nodeRawMaterialRequirements.Name = "nodeRawMaterialRequirements";
			this.nodeRawMaterialRequirements.Selectable = false;
			this.nodeRawMaterialRequirements.Style = this.elemFooter;
			this.nodeRawMaterialRequirements.Text = "#cadre_text_TotalByProfileCat";
			// 
			// nodeParts
			// 
			this.nodeParts.DragDropEnabled = false;
			this.nodeParts.Expanded = true;
			this.nodeParts.FullRowBackground = true;
			this.nodeParts.Name = "nodeParts";
			this.nodeParts.Selectable = false;
			this.nodeParts.Style = this.elemFooter;
			this.nodeParts.Text = "#sp_Title_LV_NestingMonitor_Part";
			// 
			// elemFooter
			// 
			this.elemFooter.BackColor = System.Drawing.Color.White;
			this.elemFooter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(240)))));
			this.elemFooter.BackColorGradientAngle = 90;
			this.elemFooter.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elemFooter.BorderBottomWidth = 1;
			this.elemFooter.BorderColor = System.Drawing.Color.DarkGray;
			this.elemFooter.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elemFooter.BorderLeftWidth = 1;
			this.elemFooter.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elemFooter.BorderRightWidth = 1;
			this.elemFooter.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elemFooter.BorderTopWidth = 1;
			this.elemFooter.CornerDiameter = 4;
			this.elemFooter.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elemFooter.Description = "nodeHeader";
			this.elemFooter.Name = "elemFooter";
			this.elemFooter.TextColor = System.Drawing.Color.Black;
			// 
			// elemSubFooter
			// 
			this.elemSubFooter.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elemSubFooter.Name = "elemSubFooter";
			this.elemSubFooter.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// TVNestingProgress
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.AllowDrop = false;
			this.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			this.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
			this.BackgroundStyle.Class = "Window";
			this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.Columns.Add(this.columnHeader1);
			this.Columns.Add(this.columnHeader2);
			this.Columns.Add(this.columnHeader3);
			this.DragDropEnabled = false;
			this.DragDropNodeCopyEnabled = false;
			this.DropAsChildOffset = 100000;
			this.EnableMassageOverlay = false;
			this.EnableWaitAnim = false;
			this.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
			this.ExpandLineColor = System.Drawing.Color.Black;
			this.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeRawMaterialRequirements,
            this.nodeParts});
			this.NodeStyle = this.elemSubFooter;
			this.PathSeparator = ".";
			this.nodeRawMaterialRequirements.Text = ValvoNia.Base.Traduction.TradWord(this.nodeRawMaterialRequirements.Text);
			this.nodeParts.Text = ValvoNia.Base.Traduction.TradWord(this.nodeParts.Text);
			this.columnHeader2.Text = ValvoNia.Base.Traduction.TradWord(this.columnHeader2.Text);
			this.columnHeader3.Text = ValvoNia.Base.Traduction.TradWord(this.columnHeader3.Text);
		}

		/// <summary>
		/// Reads one setting per column, keyed as mainKey + "_" + column name, e.g.
		/// "Nest_columnHeader2"; an empty or missing value keeps the width set in
		/// InitializeComponent.
		/// </summary>
		public void LoadCellSize(String mainKey)
		{
			string value;

			foreach (DevComponents.AdvTree.ColumnHeader column in this.Columns)
			{
				value = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(mainKey + "_" + column.Name, true);

				if (!String.IsNullOrEmpty(value))
				{
					column.Width.Absolute = value.ToInt32(0);
				}
			}
		}

		/// <summary>
		/// Writes the same keys LoadCellSize reads, so a save and load with the same mainKey
		/// restore every column width.
		/// </summary>
		public void SaveCellSize(String mainKey)
		{
			String val;

			foreach (DevComponents.AdvTree.ColumnHeader column in this.Columns)
			{
				val = column.Width.Absolute.ToString();

				ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(mainKey + "_" + column.Name, val, true);
			}
		}

		/// <summary>
		/// The cell's column header text becomes the bar label, the owning node's text the title,
		/// and the nested quantity is shown unformatted.
		/// </summary>
		private BaseItem CreateSpProgressMonitorItem(SpCell cell, double totalQuantity, double nestedQuantity)
		{
			return CreateSpProgressMonitorItem(Color.Green, cell.ColumnHeader.Text, cell.Parent.Text, totalQuantity, nestedQuantity, nestedQuantity.ToString());
		}

		/// <summary>
		/// Same as the plain variant, but the shown quantity goes through UnitConverter and gets
		/// the translated unit name appended.
		/// </summary>
		private BaseItem CreateSpProgressMonitorItemUnit(SpCell cell, double totalQuantity, double nestedQuantity)
		{
			return CreateSpProgressMonitorItem(Color.Green, cell.ColumnHeader.Text, cell.Parent.Text, totalQuantity, nestedQuantity, UnitConverter.SetVal(nestedQuantity) + " " + Traduction.TradWord(UnitConverter.sLibUnit()));
		}

		private SpProgressMonitorItem CreateSpProgressMonitorItem(Color clrDone, String txtDesign, String txtTitle,
			double totalQuantity, double nestedQuantity, String txtNestedQty)
		{
			ProgressMonitorData progressMonitorData = new ProgressMonitorData(txtTitle);

			ProgressMonitorValues progressMonitorValues = new ProgressMonitorValues(Traduction.TradWord("#sp_Title_PG_Nesting"));

			// The percentage is nested over total times 100, e.g. 10 of 40 gives 25; a zero or
			// negative total gives 0 instead of dividing by zero.
			float ratio = (totalQuantity > 0) ? (float)(nestedQuantity / totalQuantity * 100) : 0;

			progressMonitorValues.Values.Add(new ProgressMonitorValue(clrDone.ToArgb(), (ProgressMonitorPercentValue)ratio, txtDesign, txtNestedQty));

			progressMonitorData.AddValues(progressMonitorValues);

			return new SpProgressMonitorItem(progressMonitorData);
		}

		/// <summary>
		/// The rebuild runs between BeginUpdate and EndUpdate, so the tree is not redrawn at each
		/// node added.
		/// </summary>
		private void LoadNode()
		{
			String designation;
			String profileCat;

			try
			{
				this.BeginUpdate();
				// The old tooltip is disposed before the old cells are cleared, so LoadNodeHelper
				// creates a fresh one for the new cells.
				if (superTt != null)
				{
					superTt.Dispose();
					superTt = null;
				}
				this.nodeRawMaterialRequirements.Nodes.Clear();
				this.nodeParts.Nodes.Clear();

				//No data to display
				if (nestdetManager != null)
				{
					//Load node rawmaterialrequirement
					foreach (KeyValuePair<Profile_Category, NestedQuantityInfo> kvp in nestdetManager.NestedQtyByProfileCats.OrderBy(kvp => (int)kvp.Key))
					{
						//Get or create node
						Node nodeProfileCat = ProfileCatHelper.GetProfileCatNode(kvp.Key, false);

						// A category node with blank text falls back to the enum name so the row
						// is never unlabeled.
						if (String.IsNullOrWhiteSpace(nodeProfileCat.Text))
							nodeProfileCat.Text = kvp.Key.ToString();

						this.nodeRawMaterialRequirements.Nodes.Add(nodeProfileCat);

						ProducedQuantityInfo prodQtyInfo = null;
						// Categories without produced data pass null, which makes the second cell
						// show 0 percent.
						if(nestdetManager.ProducedQtyByProfileCats.ContainsKey(kvp.Key))
							prodQtyInfo = nestdetManager.ProducedQtyByProfileCats[kvp.Key];

						LoadNodeHelper(nodeProfileCat, kvp.Value, prodQtyInfo);
					}

					foreach (KeyValuePair<int, NestedQuantityInfo> kvp in nestdetManager.NestedQtyByProfiles)
					{
						int profileKey = kvp.Key;

						// Without a profile table, GetProfileNode gets null designation and
						// category.
						if (profileTable != null)
						{
							Profile_Row row = profileTable.FindPrimaryKey(profileKey);
							designation = row.PRF_NAM.ToString().Trim();
							profileCat = row.PRF_CAT.ToString();
						}
						else
						{
							designation = null;
							profileCat = null;
						}
						//Get or create node
						Node nodePart = ProfileCatHelper.GetProfileNode(profileKey, null, designation, profileCat, false);
						this.nodeParts.Nodes.Add(nodePart);

						ProducedQuantityInfo prodQtyInfo = null;
						if(nestdetManager.ProducedQtyByProfiles.ContainsKey(kvp.Key))
							prodQtyInfo = nestdetManager.ProducedQtyByProfiles[kvp.Key];

						LoadNodeHelper(nodePart, kvp.Value, prodQtyInfo);
					}
					// Profile children are sorted after all are added; category children keep the
					// enum order from OrderBy.
					if (this.nodeParts.Nodes.Count > 0)
					{
						this.nodeParts.Nodes.Sort();
					}
				}
			}
			finally
			{
				EndUpdate();
			}
			// Raised after EndUpdate and outside the finally, so listeners are not notified if the
			// rebuild throws.
			OnLoadCompleted();
		}

		/// <summary>
		/// Adds two cells after the node's own text: nested versus required quantity, then produced
		/// versus ordered quantity, both tied to the shared tooltip.
		/// </summary>
		private void LoadNodeHelper(Node node, NestedQuantityInfo nestedQtyInfo, ProducedQuantityInfo prodQtyInfo)
		{
			if (superTt == null)
				superTt = new SuperTooltip();

			SpCell cell = new SpCell();
			node.Cells.Add(cell);
			cell.HostedItem = CreateSpProgressMonitorItem(cell, nestedQtyInfo.Quantity, nestedQtyInfo.NestedQuantity);
			superTt.SetSuperTooltip(cell.CellSuperTooltipProvider, ((SpProgressMonitorItem)cell.HostedItem).SuperTooltipInfo);

			// Zeros reach the ratio guard as a zero total, so missing production data yields an
			// empty bar rather than a division.
			int qty = 0;
			int produced = 0;
			if (prodQtyInfo != null)
			{
				qty = prodQtyInfo.Quantity;
				produced = prodQtyInfo.ProducedQuantity;
			}

			SpCell cell2 = new SpCell();
			node.Cells.Add(cell2);
			cell2.HostedItem = CreateSpProgressMonitorItem(cell2, qty, produced);
			superTt.SetSuperTooltip(cell2.CellSuperTooltipProvider, ((SpProgressMonitorItem)cell2.HostedItem).SuperTooltipInfo);
		}

		private void OnLoadCompleted()
		{
			if (this.LoadCompleted != null)
				this.LoadCompleted(this, new EventArgs());
		}

		/// <summary>
		/// The event is detached on every dispose call so the manager does not keep calling
		/// LoadNode on a disposed tree.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (nestdetManager != null)
			{
				this.nestdetManager.ValuesUpdated -= new EventHandler(NestdetManager_ValuesUpdated);
			}

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();

					// The tooltip is only disposed inside the components check.
					if (superTt != null)
					{
						superTt.Dispose();
						superTt = null;
					}
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Load tree content <param name="nestdetTable"></param> and <param name="optimizeCuttingViewTable"></param>
		/// </summary>
		public void ResumeTree(Nestdet_Table nestdetTable, OptimizeCuttingViewTable optimizeCuttingViewTable)
		{
			// Resets and resumes the manager before reloading, so computation restarts from a
			// clean state with the new tables.
			if(profileTable != null)
			{
				ResetManager();
				ResumeComputing();
				nestdetManager.LoadManager(nestdetTable, optimizeCuttingViewTable);
			}
		}

		/// <summary>
		/// Load tree content <param name="nestdetTable"></param> and <param name="optimizeCuttingViewTable"></param>
		/// </summary>
		public void LoadTree(Nestdet_Table nestdetTable, OptimizeCuttingViewTable optimizeCuttingViewTable)
		{
			// The manager is created and subscribed once; later calls reuse it, so the handler is
			// never attached twice.
			if (nestdetManager == null)
			{
				nestdetManager = new NestdetManager();
				nestdetManager.ValuesUpdated += new EventHandler(NestdetManager_ValuesUpdated);
			}

			nestdetManager.LoadManager(nestdetTable, optimizeCuttingViewTable);
		}

		/// <summary>
		/// Dispose Nestdet Manager.
		/// </summary>
		public void DisposeManager()
		{
			// ValuesUpdated is detached before the manager is dropped, so the tree no longer
			// receives its updates.
			if (nestdetManager != null)
			{
				nestdetManager.ValuesUpdated -= new EventHandler(NestdetManager_ValuesUpdated);
				nestdetManager = null;
			}
			// Clearing the table makes ResumeTree do nothing until ProfileTable is set again.
			profileTable = null;
		}

		/// <summary>
		/// Reset Nestdet Manager.
		/// </summary>
		public void ResetManager()
		{
			if (nestdetManager != null)
				nestdetManager.Reset();
		}

		/// <summary>
		/// Stop NestdetManager computing.
		/// </summary>
		public void SuspendComputing()
		{
			if (nestdetManager != null)
				nestdetManager.SuspendComputing();
		}

		/// <summary>
		/// Return True if Nestdet Manager is not null(Manager is loaded).
		/// False otherwise.
		/// </summary>
		/// <returns></returns>
		public bool IsLoaded()
		{
			return nestdetManager != null;
		}

		/// <summary>
		/// Return True if Nestdet Manager is suspended.
		/// False otherwise.
		/// </summary>
		/// <returns></returns>
		public bool IsSuspended()
		{
			// Reports false when no manager is loaded, not only when computing is running.
			return nestdetManager != null && nestdetManager.IsSuspended();
		}

		/// <summary>
		/// Resume Nestdet Manager computing.
		/// </summary>
		public void ResumeComputing()
		{
			if (nestdetManager != null)
				nestdetManager.ResumeComputing();
		}

		#endregion Methods
	}
}
