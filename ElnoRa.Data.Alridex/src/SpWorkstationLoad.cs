/*
 * Extends the workstation tree with three extra columns showing each workstation's remaining and
 * unsent load as progress bars. LoadSpecificData fetches the load rows for a company and stores
 * six grand totals: value, quantity and time, each for remaining and unsent work.
 * BuildSpecificNodes then matches each row to an existing workstation node by id. To each matched
 * node it adds a value, a quantity and a time cell, each hosting a progress item with a tooltip.
 * The totals are shared fields that LoadSpecificData must set before BuildSpecificNodes divides by
 * them.
 */
using System.ComponentModel;
using System.Data;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Production;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using static ValvoNia.UI.Constants;
using NormeLin.Plm.Ws;
using System;
using System.Drawing;
using Math = System.Math;

// Ignore Spelling: Ws
namespace ElnoRa.Data.Alridex
{
	[ToolboxBitmap(typeof(AdvTree))]
	public class SpWorkstationLoad : SpWorkstationTree
	{
		#region Accessors

		/// <summary>
		/// When false, CreateProgressMonitorItem leaves the remaining series out of every item
		/// built afterwards; items already built keep it.
		/// </summary>
		public bool ShowRemainValue { get; set; } = true;

		/// <summary>
		/// When false, the unsent series is left out of items built afterwards, in the same way as
		/// ShowRemainValue.
		/// </summary>
		public bool ShowUnsentValue { get; set; } = true;

		#endregion Accessors

		#region Fields - Members

		private ColumnHeader valueColumn;
		private ColumnHeader quantityColumn;
		private ColumnHeader timeColumn;
		private SuperTooltip superTooltip;

		/// <summary>
		/// Denominators for the per-workstation percentages, rounded to two decimals; a load that
		/// returns no rows leaves the previous totals in place, but BuildSpecificNodes then returns
		/// before reading them.
		/// </summary>
		private double totalRemainValue;
		private double totalRemainQuantity;
		private double totalRemainTime;
		private double totalUnsentValue;
		private double totalUnsentQuantity;
		private double totalUnsentTime;

		private IContainer components;

		#endregion Fields - Members

		#region Utilities

		private BaseItem CreateTimeItem(SpCell cell, double remainTotal, double remainValue, double unsentTotal, double unsentValue)
		{
			// Raw amounts are read as seconds and formatted as time spans for the labels, while
			// the bar percentage still uses the raw numbers.
			return CreateProgressMonitorItem(Colors.Gray.Light, timeColumn.Text, ((Cell)cell).Parent.Text, remainTotal, remainValue, unsentTotal, unsentValue, ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(remainValue), true, true, false, null, false), ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(unsentValue), true, true, false, null, false));
		}

		private BaseItem CreateQuantityItem(SpCell cell, double remainTotal, double remainValue, double unsentTotal, double unsentValue)
		{
			// Labels combine the converted amount with the converter's unit label, using the
			// shared format string.
			return CreateProgressMonitorItem(Colors.Gray.Normal, quantityColumn.Text, ((Cell)cell).Parent.Text, remainTotal, remainValue, unsentTotal, unsentValue, string.Format(cx.dmd(26429), converter.SetVal(remainValue), converter.sLibUnit()), string.Format(cx.dmd(26429), converter.SetVal(unsentValue), converter.sLibUnit()));
		}

		private BaseItem CreateValueItem(SpCell cell, double remainTotal, double remainValue, double unsentTotal, double unsentValue)
		{
			// Value labels use plain ToString, so their format follows the current culture.
			return CreateProgressMonitorItem(Colors.Gray.Dark, valueColumn.Text, ((Cell)cell).Parent.Text, remainTotal, remainValue, unsentTotal, unsentValue, remainValue.ToString(), unsentValue.ToString());
		}

		/// <summary>
		/// Each enabled series holds one value whose percentage is value divided by total, times
		/// 100: remainValue 25 over remainTotal 200 gives 12.5. A total of zero or less gives 0
		/// instead of dividing. The percentage is not clamped, so a value above its total gives
		/// more than 100.
		/// </summary>
		private SpProgressMonitorItem CreateProgressMonitorItem(Color color, string columnText, string rowText, double remainTotal, double remainValue, double unsentTotal, double unsentValue, string remainText, string unsentText)
		{
			ProgressMonitorData data = new ProgressMonitorData(rowText);
			if (ShowRemainValue)
			{
				ProgressMonitorValues remainValues = new ProgressMonitorValues(Traduction.TradWord(cx.dmd(24592)));
				float remainPercent = remainTotal > 0 ? (float)(remainValue / remainTotal * 100) : 0;
				remainValues.Values.Add(new ProgressMonitorValue(color.ToArgb(), remainPercent, columnText, remainText));
				data.AddValues(remainValues);
			}

			if (ShowUnsentValue)
			{
				ProgressMonitorValues unsentValues = new ProgressMonitorValues(Traduction.TradWord(cx.dmd(24672)));
				float unsentPercent = unsentTotal > 0 ? (float)(unsentValue / unsentTotal * 100) : 0;
				unsentValues.Values.Add(new ProgressMonitorValue(color.ToArgb(), unsentPercent, columnText, unsentText));
				data.AddValues(unsentValues);
			}

			return new SpProgressMonitorItem(data);
		}

		#endregion Utilities

		#region CONSTRUCTORS

		/// <summary>
		/// The tooltip component is created here, separately from the components container.
		/// </summary>
		public SpWorkstationLoad()
		{
			InitializeComponent();
			superTooltip = new SuperTooltip();
		}

		#endregion CONSTRUCTORS

		#region Methods

		#region Overrides

		/// <summary>
		/// The columns are added in value, quantity, time order after the base columns, and
		/// BuildSpecificNodes appends cells in the same order so each cell lines up under its
		/// header.
		/// </summary>
		protected override void InitializeTree()
		{
			base.InitializeTree();

			valueColumn = new ColumnHeader();
			quantityColumn = new ColumnHeader();
			timeColumn = new ColumnHeader();
			Columns.Add(valueColumn);
			Columns.Add(quantityColumn);
			Columns.Add(timeColumn);
			valueColumn.Name = cx.dmd(23758);
			valueColumn.Text = cx.dmd(24899);
			valueColumn.Width.Absolute = 150;
			valueColumn.SortingEnabled = false;
			quantityColumn.Name = cx.dmd(24641);
			quantityColumn.Text = cx.dmd(23803);
			quantityColumn.Width.Absolute = 150;
			quantityColumn.SortingEnabled = false;
			timeColumn.Name = cx.dmd(23772);
			timeColumn.Text = cx.dmd(23594);
			timeColumn.Width.Absolute = 150;
			timeColumn.SortingEnabled = false;
		}

		/// <summary>
		/// parameters[0], the company id, is required, so an empty array throws. parameters[1] is
		/// optional; anything that is not an int[] becomes null through the as cast. parameters[2]
		/// is the mode and defaults to 0.
		/// </summary>
		protected override void LoadSpecificData(params object[] parameters)
		{
			int[] workstationIds = null;
			int mode = 0;
			int companyId = parameters[0].ToInt32();
			if (parameters.Length > 1)
			{
				workstationIds = parameters[1] as int[];
			}

			if (parameters.Length > 2)
			{
				mode = parameters[2].ToInt32();
			}

			wsTable = Ws_Factory.GetWsLoadByCpyId(companyId, workstationIds, mode);
			if (wsTable is { Count: > 0 })
			{
				// The same filter expression restricts all six aggregates below.
				var filter = cx.dmd(23558) + 1000;
				var table = (DataTable)wsTable.GetTable();
				// Each total aggregates one column of the underlying DataTable under the filter
				// and is rounded to two decimals.
				totalRemainValue = Math.Round(table.Compute(string.Format(cx.dmd(23676), cx.dmd(23975)), filter).ToDouble(), 2);
				totalRemainQuantity = Math.Round(table.Compute(string.Format(cx.dmd(23676), cx.dmd(23637)), filter).ToDouble(), 2);
				totalRemainTime = Math.Round(table.Compute(string.Format(cx.dmd(23676), cx.dmd(23671)), filter).ToDouble(), 2);
				totalUnsentValue = Math.Round(table.Compute(string.Format(cx.dmd(23676), cx.dmd(23616)), filter).ToDouble(), 2);
				totalUnsentQuantity = Math.Round(table.Compute(string.Format(cx.dmd(23676), cx.dmd(23984)), filter).ToDouble(), 2);
				totalUnsentTime = Math.Round(table.Compute(string.Format(cx.dmd(23676), cx.dmd(23949)), filter).ToDouble(), 2);
			}
		}

		protected override void BuildSpecificNodes()
		{
			base.BuildSpecificNodes();
			if (wsTable is not { Count: > 0 })
			{
				return;
			}

			foreach (var row in wsTable)
			{
				// With no company node, every row is skipped, and the node set still comes from
				// the base build.
				if (CompanyNode == null)
				{
					continue;
				}

				var wsId = row.WS_ID.ToInt32(-1);
				// Find searches the whole subtree by key. Only an exact single match is used, so a
				// missing id or a duplicated node key skips the row.
				var nodes = CompanyNode.Nodes.Find(wsId.ToString(), true);
				Node node = null;
				if ((nodes.Length == 1))
				{
					node = nodes[0];
				}

				if (node == null)
				{
					continue;
				}

				var remainValue = row[cx.dmd(23816)].ToDouble();
				var remainQuantity = row[cx.dmd(23892)].ToDouble();
				var remainTime = row[cx.dmd(23839)].ToDouble();
				var unsentValue = row[cx.dmd(24225)].ToDouble();
				var unsentQuantity = row[cx.dmd(23923)].ToDouble();
				var unsentTime = row[cx.dmd(23875)].ToDouble();
				// The three cells are added only when the workstation has value on a side whose
				// total is positive. A row with zero value but nonzero quantity or time gets no
				// cells at all.
				if ((totalRemainValue > 0 && remainValue > 0) || (totalUnsentValue > 0 && unsentValue > 0))
				{
					var valueCell = new SpCell();
					node.Cells.Add(valueCell);
					valueCell.HostedItem = CreateValueItem(valueCell, totalRemainValue, remainValue, totalUnsentValue, unsentValue);
					// Each cell registers its own progress item's tooltip through its own tooltip
					// provider.
					superTooltip.SetSuperTooltip(valueCell.CellSuperTooltipProvider, ((SpProgressMonitorItem)valueCell.HostedItem).SuperTooltipInfo);

					var quantityCell = new SpCell();
					node.Cells.Add(quantityCell);
					quantityCell.HostedItem = CreateQuantityItem(quantityCell, totalRemainQuantity, remainQuantity, totalUnsentQuantity, unsentQuantity);
					superTooltip.SetSuperTooltip(quantityCell.CellSuperTooltipProvider, ((SpProgressMonitorItem)quantityCell.HostedItem).SuperTooltipInfo);

					var timeCell = new SpCell();
					node.Cells.Add(timeCell);
					timeCell.HostedItem = CreateTimeItem(timeCell, totalRemainTime, remainTime, totalUnsentTime, unsentTime);
					superTooltip.SetSuperTooltip(timeCell.CellSuperTooltipProvider, ((SpProgressMonitorItem)timeCell.HostedItem).SuperTooltipInfo);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The tooltip is released only inside this branch, and base disposal always runs last.
			if (disposing && components != null)
			{
				components.Dispose();
				if (superTooltip != null)
				{
					superTooltip.Dispose();
					superTooltip = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion Overrides

		#region Initializers

		private void InitializeComponent()
		{
			components = new Container();
		}

		#endregion Initializers

		#endregion Methods
	}
}
