/*
 * Builds the tree nodes for the manual nesting check: job, nesting, bar and part levels, each made
 * from a MefManualCheckerItem. Every node is named by a type prefix plus its id, for example "Bar"
 * and 7 give "Bar7". The node classes fill named cells through SetCellValue. Part nodes copy the
 * item's state and set cell styles from its recorded differences, while bar nodes are always shown
 * as Same.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa.Data;
using System.Reflection;
using Jalvavel.Processes.Plm.Nesting;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.Nesting.MefManualChecking
{
	public class BaseNode : SpCompareNode
	{
		public BaseNode(string name, int itemId, string itemLabel)
		{
			base.Text = itemLabel;
			base.ID = itemId;
			base.Expanded = false;
			base.ImageIndex = -1;
			base.Name = name;
		}

		/// <summary>
		/// Looks the cell up by name and adds it on the first call, so later calls only update its
		/// text.
		/// </summary>
		public void SetCellValue(string name, string value, bool toolTip = false)
		{
			Cell cell = base.Cells[name];
			if (cell == null)
			{
				cell = new Cell(value)
				{
					Name = name
				};
				base.Cells.Add(cell);
			}
			else
			{
				cell.Text = value;
			}
			// When toolTip is false, any tooltip set before is left as it is.
			if (toolTip)
			{
				cell.Tooltip = value;
			}
		}
	}
	public class FabJobNode : BaseNode
	{
		public FabJobNode(int itemId, string itemName) : base(("FabJob" + itemId), itemId, itemName)
		{
			base.Editable = false;
			base.ImageKey = "FabJob";
		}

		internal static FabJobNode GetMefNode(MefManualCheckerItem mefManualCheckerItem)
		{
			return new FabJobNode(mefManualCheckerItem.MefId, mefManualCheckerItem.MefName);
		}
	}
	public class MefNode : BaseNode
	{
		public MefNode(int itemId, string itemName) : base(("Mef" + itemId), itemId, itemName)
		{
			base.Editable = false;
			// Id 0 gets the "TypeMef" image and any other id gets "TypeNest".
			if (itemId != 0)
			{
				base.ImageKey = "TypeNest";
				return;
			}
			base.ImageKey = "TypeMef";
		}

		internal static MefNode GetMefNode(MefManualCheckerItem mefManualCheckerItem)
		{
			// The node uses the nesting's NesId and NesName, not MefId; Bar nestings replace the
			// image with "TypeNestLIN".
			MefNode a = new MefNode(mefManualCheckerItem.NesId, mefManualCheckerItem.NesName);
			if (mefManualCheckerItem.NestingType == NestingType.Bar)
			{
				a.ImageKey = "TypeNestLIN";
			}
			return a;
		}
	}
	public class BarNode : BaseNode
	{
		public BarNode(int itemId, string itemName) : base(("Bar" + itemId), itemId, itemName)
		{
			base.Editable = false;
			base.ImageKey = "Nest63";
		}

		internal static BarNode GetMefNode(MefManualCheckerItem mefManualCheckerItem)
		{
			BarNode barNode = new BarNode(mefManualCheckerItem.BarId, mefManualCheckerItem.BarName);
			if (mefManualCheckerItem.NestingType == NestingType.Bar)
			{
				barNode.ImageKey = "TypeNestLIN";
			}
			// The bar cells use BarProfile and BarMaterialGrade, which only CompareProperties
			// sets, so building the node before that comparison leaves them null.
			barNode.SetBarNodeMef(mefManualCheckerItem);
			return barNode;
		}

		private void SetBarNodeMef(MefManualCheckerItem mefManualCheckerItem)
		{
			SetCellValue("PaintingNameCell", string.Empty);
			SetCellValue("ErrorNameCell", string.Empty);
			SetCellValue("SectionsCell", mefManualCheckerItem.BarProfile);
			SetCellValue("ErrorDescriptionCell", string.Empty);
			SetCellValue("MaterialNameCell", mefManualCheckerItem.BarMaterialGrade);
			SetCellValue("TreatmentNameCell", string.Empty);
			SetCellValue("ErrorImageCell", string.Empty);
			// The bar node's state is set to Same whatever the comparison found; differences are
			// shown only on part nodes.
			base.StateNode = StateNode.Same;
		}
	}
	public class PartNode : BaseNode
	{
		public PartNode(int itemId, string itemName) : base(("Part" + itemId), itemId, itemName)
		{
			base.Editable = false;
			base.ImageKey = "Part";
			base.ExpandVisibility = eNodeExpandVisibility.Auto;
		}

		internal static PartNode GetPartNodeMef(MefManualCheckerItem mefManualCheckerItem)
		{
			PartNode a = new PartNode(mefManualCheckerItem.PceId, mefManualCheckerItem.PceName);
			a.SetPartNodeMef(mefManualCheckerItem);
			return a;
		}

		private void SetPartNodeMef(MefManualCheckerItem mefManualCheckerItem)
		{
			SetCellValue("PlateNameCell", mefManualCheckerItem.DrawingName);
			SetCellValue("BarNameCell", mefManualCheckerItem.AssemblyName);
			SetCellValue("SectionsCell", mefManualCheckerItem.Profile);
			SetCellValue("PlateGroupCell", mefManualCheckerItem.ProfileGroup);
			SetCellValue("MaterialNameCell", mefManualCheckerItem.MaterialGrade);
			SetCellValue("TreatmentNameCell", mefManualCheckerItem.TreatmentName);
			SetCellValue("PaintingNameCell", mefManualCheckerItem.PaintingName);
			// The item's state is copied before SetErrorCellValue, so it reflects whichever of the
			// constructor or CompareProperties ran last.
			base.StateNode = mefManualCheckerItem.StateNode;
			SetErrorCellValue(mefManualCheckerItem);
		}

		/// <summary>
		/// Uses the node's first cell as the source of the normal style. With differences, only the
		/// cells named by them are restyled. Otherwise every cell is restyled.
		/// </summary>
		private void SetErrorCellValue(MefManualCheckerItem mefManualCheckerItem)
		{
			if (mefManualCheckerItem.HasDifferences())
			{
				foreach (MefPartManualChecking.MefPartDifference diff in mefManualCheckerItem.Differences)
				{
					// Each difference's description is used as a cell name, and a difference with
					// no matching cell is skipped.
					Cell cell = base.Cells[diff.GetDescription()];
					if (cell != null)
					{
						cell.StyleNormal = base.Cells[0].StyleNormal;
					}
				}
			}
			else
			{
				foreach (Cell spCompareNodeCell in base.Cells)
				{
					spCompareNodeCell.StyleNormal = base.Cells[0].StyleNormal;
				}
			}
		}
	}
}
