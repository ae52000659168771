/*
 * Sets which columns of the assembly and part grids can be edited, shows or hides optional
 * columns, and restores the selected row in the contract, project, drawing, assembly and part
 * grids from an ID. The editability methods read the shared drawingElement and assemblyElement IDs
 * and the Param flags, so those must be current before they run. Each Select method picks the
 * matching row, or else the first row, and passes the new current row to that grid's row-changed
 * handler, so the dependent grids follow the selection.
 */
using Newtonsoft.Json;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Plm.PartView;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Linq;
using System.Windows.Forms;

#nullable disable
namespace Jalvavel.Forms.Plm;

public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>,
	IPartActionContext,
	IAssemblyActionContext
{
	/// <summary>
	/// Columns set to true are locked on every call, and the others follow !access. When
	/// Param.GestionRevision or Param.GestionProduit is off, that column's ReadOnly is not touched,
	/// so it keeps whatever an earlier call or the designer left.
	/// </summary>
	private void SetColumnAccessibility(bool access)
	{
		// This column is never editable from here, whatever access is.
		base.Form.dgvAssembly.Columns[aps.aicm(156119)].ReadOnly = true;
		// With drawingElement.ID at -1 this column stays locked even when access is granted.
		if (drawingElement.ID == -1)
		{
			base.Form.dgvAssembly.Columns[aps.aicm(155838)].ReadOnly = true;
		}
		else
		{
			base.Form.dgvAssembly.Columns[aps.aicm(155838)].ReadOnly = !access;
		}
		if (Param.GestionRevision)
		{
			base.Form.dgvAssembly.Columns[aps.aicm(155789)].ReadOnly = true;
		}
		if (Param.GestionProduit)
		{
			base.Form.dgvAssembly.Columns[aps.aicm(159717)].ReadOnly = true;
		}
		// Of this block, 159293 and 159242 are always locked, and the rest become editable only
		// when access is true.
		base.Form.dgvAssembly.Columns[aps.aicm(159729)].ReadOnly = !access;
		base.Form.dgvAssembly.Columns[aps.aicm(159737)].ReadOnly = !access;
		base.Form.dgvAssembly.Columns[aps.aicm(159697)].ReadOnly = !access;
		base.Form.dgvAssembly.Columns[aps.aicm(159293)].ReadOnly = true;
		base.Form.dgvAssembly.Columns[aps.aicm(159234)].ReadOnly = !access;
		base.Form.dgvAssembly.Columns[aps.aicm(159242)].ReadOnly = true;
		base.Form.dgvAssembly.Columns[aps.aicm(159247)].ReadOnly = !access;
		base.Form.dgvAssembly.Columns[aps.aicm(159254)].ReadOnly = !access;
		base.Form.dgvAssembly.Columns[aps.aicm(159262)].ReadOnly = !access;
	}

	/// <summary>
	/// Part-grid counterpart: 159324, 159384, 159408, 157969 and 157983 are locked on every call,
	/// and the remaining columns follow !access. For example, access false makes 159371 read-only,
	/// and access true makes it editable.
	/// </summary>
	private void SetColumnAccessibilityPart(bool access)
	{
		base.Form.dgvPart.Columns[aps.aicm(159324)].ReadOnly = true;
		base.Form.dgvPart.Columns[aps.aicm(159384)].ReadOnly = true;
		base.Form.dgvPart.Columns[aps.aicm(159408)].ReadOnly = true;
		base.Form.dgvPart.Columns[aps.aicm(159371)].ReadOnly = !access;
		// With assemblyElement.ID at -1 this part column stays locked whatever the access flag is.
		if (assemblyElement.ID == -1)
		{
			base.Form.dgvPart.Columns[aps.aicm(159362)].ReadOnly = true;
		}
		else
		{
			base.Form.dgvPart.Columns[aps.aicm(159362)].ReadOnly = !access;
		}
		base.Form.dgvPart.Columns[aps.aicm(158856)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(158864)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(158872)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(158944)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(158952)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(158934)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(157952)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(157961)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(157969)].ReadOnly = true;
		base.Form.dgvPart.Columns[aps.aicm(157974)].ReadOnly = !access;
		base.Form.dgvPart.Columns[aps.aicm(157983)].ReadOnly = true;
		base.Form.dgvPart.Columns[aps.aicm(158065)].ReadOnly = !access;
	}

	/// <summary>
	/// Does nothing on a null grid. The column is shown only while GetSchedulingTarget().Item1 is
	/// true and btnScheduling is checked, and is hidden otherwise. The Contains checks leave a grid
	/// without that column unchanged.
	/// </summary>
	public void DisplaySchedulingPeriod(SP_DataGridView dataGridView)
	{
		if (dataGridView != null)
		{
			if (this.GetSchedulingTarget().Item1 && base.Form.btnScheduling.Checked)
			{
				if (!dataGridView.Columns.Contains(aps.aicm(158171)))
				{
					return;
				}
				dataGridView.Columns[aps.aicm(158171)].Visible = true;
			}
			else if (dataGridView.Columns.Contains(aps.aicm(158171)))
			{
				dataGridView.Columns[aps.aicm(158171)].Visible = false;
			}
		}
	}

	/// <summary>
	/// Applies the same bVisible to each of twelve columns, checking each one separately, so grids
	/// that carry only some of them are handled. A null grid is ignored.
	/// </summary>
	public void DisplayAdditionnalsInformations(SP_DataGridView dataGridView, bool bVisible)
	{
		if (dataGridView != null)
		{
			if (dataGridView.Columns.Contains(aps.aicm(161397)))
			{
				dataGridView.Columns[aps.aicm(161397)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161365)))
			{
				dataGridView.Columns[aps.aicm(161365)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161453)))
			{
				dataGridView.Columns[aps.aicm(161453)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161458)))
			{
				dataGridView.Columns[aps.aicm(161458)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161469)))
			{
				dataGridView.Columns[aps.aicm(161469)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161429)))
			{
				dataGridView.Columns[aps.aicm(161429)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161511)))
			{
				dataGridView.Columns[aps.aicm(161511)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161483)))
			{
				dataGridView.Columns[aps.aicm(161483)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161066)))
			{
				dataGridView.Columns[aps.aicm(161066)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161096)))
			{
				dataGridView.Columns[aps.aicm(161096)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161184)))
			{
				dataGridView.Columns[aps.aicm(161184)].Visible = bVisible;
			}
			if (dataGridView.Columns.Contains(aps.aicm(161201)))
			{
				dataGridView.Columns[aps.aicm(161201)].Visible = bVisible;
			}
		}
	}

	/// <summary>
	/// Refreshes only when the sender is a BarFilterItem whose SqlValue is non-empty, so clearing
	/// the filter does not reload. The refresh runs through bar2ItemRefresh as if btnActualiser had
	/// been pressed.
	/// </summary>
	private void BarSearchStudyID_ItemEdited(object sender, EventArgs e)
	{
		if (sender is BarFilterItem barFilterItem && !string.IsNullOrEmpty(barFilterItem.VirtualFilter.SqlValue))
		{
			this.bar2ItemRefresh(base.Form.btnActualiser, new EventArgs());
		}
	}

	/// <summary>
	/// Linear scan that parses the formatted text of the ID cell with Convert.ToInt32, which throws
	/// on empty or non-numeric text. The first match becomes CurrentCell, which makes its row
	/// CurrentRow for OnContractRowChanged. With no match the first row is chosen, and an empty
	/// grid changes nothing.
	/// </summary>
	private void SelectContract(int ID)
	{
		for (int i = 0; i < base.Form.dgvContract.Rows.Count; i++)
		{
			if (Convert.ToInt32(base.Form.dgvContract.Rows[i].Cells[aps.aicm(160804)].FormattedValue.ToString()) == ID)
			{
				base.Form.dgvContract.CurrentCell = base.Form.dgvContract.Rows[i].Cells[aps.aicm(160811)];
				this.OnContractRowChanged(base.Form.dgvContract.CurrentRow);
				return;
			}
		}
		if (base.Form.dgvContract.Rows.Count > 0)
		{
			base.Form.dgvContract.CurrentCell = base.Form.dgvContract.Rows[0].Cells[aps.aicm(160811)];
			this.OnContractRowChanged(base.Form.dgvContract.CurrentRow);
		}
	}

	/// <summary>
	/// Same scan as SelectContract, on dgvProject with its own ID and display columns.
	/// </summary>
	private void SelectProject(int ID)
	{
		for (int i = 0; i < base.Form.dgvProject.Rows.Count; i++)
		{
			if (Convert.ToInt32(base.Form.dgvProject.Rows[i].Cells[aps.aicm(160878)].FormattedValue.ToString()) == ID)
			{
				base.Form.dgvProject.CurrentCell = base.Form.dgvProject.Rows[i].Cells[aps.aicm(160885)];
				this.OnProjectRowChanged(base.Form.dgvProject.CurrentRow);
				return;
			}
		}
		if (base.Form.dgvProject.Rows.Count > 0)
		{
			base.Form.dgvProject.CurrentCell = base.Form.dgvProject.Rows[0].Cells[aps.aicm(160885)];
			this.OnProjectRowChanged(base.Form.dgvProject.CurrentRow);
		}
		else
		{
			// Unlike the other Select methods, an empty project grid still calls OnProjectRowChanged, passing null
			// instead of a row.
			this.OnProjectRowChanged(null);
		}
	}

	/// <summary>
	/// Same scan as SelectContract, on dgvDrawing, reporting through OnDrawingRowChanged.
	/// </summary>
	private void SelectAssemblyDessin(int ID)
	{
		for (int i = 0; i < base.Form.dgvDrawing.Rows.Count; i++)
		{
			if (Convert.ToInt32(base.Form.dgvDrawing.Rows[i].Cells[aps.aicm(160943)].FormattedValue.ToString()) == ID)
			{
				base.Form.dgvDrawing.CurrentCell = base.Form.dgvDrawing.Rows[i].Cells[aps.aicm(160926)];
				this.OnDrawingRowChanged(base.Form.dgvDrawing.CurrentRow);
				return;
			}
		}
		if (base.Form.dgvDrawing.Rows.Count > 0)
		{
			base.Form.dgvDrawing.CurrentCell = base.Form.dgvDrawing.Rows[0].Cells[aps.aicm(160926)];
			this.OnDrawingRowChanged(base.Form.dgvDrawing.CurrentRow);
		}
	}

	private void SelectAssembly(int ID)
	{
		for (int i = 0; i < base.Form.dgvAssembly.Rows.Count; i++)
		{
			// Unlike the contract, project and drawing scans, the ID text is parsed with
			// ConversionFunctions.StringToInt instead of Convert.ToInt32.
			if (ConversionFunctions.StringToInt(base.Form.dgvAssembly.Rows[i].Cells[aps.aicm(160998)].FormattedValue.ToString()) == ID)
			{
				base.Form.dgvAssembly.CurrentCell = base.Form.dgvAssembly.Rows[i].Cells[aps.aicm(161011)];
				this.OnAssemblyRowChanged(base.Form.dgvAssembly.CurrentRow);
				return;
			}
		}
		if (base.Form.dgvAssembly.Rows.Count > 0)
		{
			base.Form.dgvAssembly.CurrentCell = base.Form.dgvAssembly.Rows[0].Cells[aps.aicm(161011)];
			this.OnAssemblyRowChanged(base.Form.dgvAssembly.CurrentRow);
		}
	}

	/// <summary>
	/// Two-level search. A top-level row matches when its PCE_ID equals ID and it is not part of a
	/// sub-assembly. Otherwise a parent whose child rows hold ID is expanded, and the matching
	/// sub-assembly row is selected.
	/// </summary>
	private void SelectPart(int ID)
	{
		for (int i = 0; i < base.Form.dgvPart.Rows.Count; i++)
		{
			PartView_Row partView_Row = base.Form.dgvPart.Rows[i].DataBoundItem as PartView_Row;
			if (partView_Row != null && ConversionFunctions.StringToInt(partView_Row.PCE_ID.ToString()) == ID && !partView_Row.RowIsPartOfSubAssembly)
			{
				base.Form.dgvPart.CurrentCell = base.Form.dgvPart.Rows[i].Cells[aps.aicm(160962)];
				this.OnPartRowChanged(base.Form.dgvPart.CurrentRow);
				return;
			}
			// Skips rows with no bound PartView_Row, rows with no children, and rows whose own ID
			// equals ID. That last case can only be a sub-assembly row here, because the check
			// above already took the top-level one.
			if (partView_Row == null || ConversionFunctions.StringToInt(partView_Row.PCE_ID.ToString()) == ID || partView_Row.ChildRows == null || partView_Row.ChildRows.Count <= 0)
			{
				continue;
			}
			foreach (PartView_Row childRow in partView_Row.ChildRows)
			{
				// A child only counts when its ID matches and the parent's bound item can be
				// expanded through IExpandObject.
				if (childRow.PCE_ID.ToInt32(0) != ID || base.Form.dgvPart.Rows[i].DataBoundItem == null || !(base.Form.dgvPart.Rows[i].DataBoundItem is IExpandObject))
				{
					continue;
				}
				((IExpandObject)base.Form.dgvPart.Rows[i].DataBoundItem).Expand = 1;
				// Scans from the parent downward for the sub-assembly row carrying ID. For
				// example, if ID 42 is a child of row 3, row 3 is expanded and a later row with
				// PCE_ID 42 and RowIsPartOfSubAssembly set is selected.
				for (int k = i; k < base.Form.dgvPart.Rows.Count; k++)
				{
					if (base.Form.dgvPart.Rows[k].DataBoundItem is PartView_Row partView_Row2 && ConversionFunctions.StringToInt(partView_Row2.PCE_ID.ToString()) == ID && partView_Row2.RowIsPartOfSubAssembly)
					{
						base.Form.dgvPart.CurrentCell = base.Form.dgvPart.Rows[k].Cells[aps.aicm(160962)];
						this.OnPartRowChanged(base.Form.dgvPart.CurrentRow);
						return;
					}
				}
				// If the scan finds no such row, the parent row i is selected instead.
				base.Form.dgvPart.CurrentCell = base.Form.dgvPart.Rows[i].Cells[aps.aicm(160962)];
				this.OnPartRowChanged(base.Form.dgvPart.CurrentRow);
				return;
			}
		}
		// Reached when no row matched directly or through children. The first row is selected, and
		// an empty grid changes nothing.
		if (base.Form.dgvPart.Rows.Count > 0)
		{
			base.Form.dgvPart.CurrentCell = base.Form.dgvPart.Rows[0].Cells[aps.aicm(160962)];
			this.OnPartRowChanged(base.Form.dgvPart.CurrentRow);
		}
	}
}
