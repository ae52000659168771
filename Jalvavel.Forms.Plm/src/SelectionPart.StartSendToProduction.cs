/*
 * Backs the part-selection control. Two public events forward subscriptions to private delegate
 * fields, and several fields hold the selection state. The constructor builds the unit converters,
 * looks up the user's functions and derives boolean rights flags from them. The click handlers
 * toggle menu check marks, load a stored filter chosen by a button's Tag, or open the filter save
 * dialog. Each filter change ends in SelectAndFilter, so the shown results are rebuilt from the
 * current filtreSelection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.Select_Filter;
using NormeLin.Plm.Select_Part;
using Jalvavel.Forms.Data.Plm;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Production;
using VelviLor;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm
{
	public partial class SelectionPart : SpUserControl
	{
		/// <summary>
		/// Subscriptions are stored in the startSendToProduction field, so any code that raises the
		/// event must go through that field.
		/// </summary>
		public event MefActionEventHandler StartSendToProduction
		{
			add { startSendToProduction += value; }
			remove { startSendToProduction -= value; }
		}

		public event ProgressChangedEventHandler ProgressChanged
		{
			add { progressChanged += value; }
			remove { progressChanged -= value; }
		}

		private Select_Part_Table lastTableResult = new Select_Part_Table();
		private Select_Part_Table tableResult = new Select_Part_Table();

		// Info de selection
		private SelectInfo selctInfo = new SelectInfo();

		private FiltreSelection? filtreSelection = new FiltreSelection();

		private HashSet<ContractElementDef> contractElementDefs = new();
		private int sLength = -1;
		private int sWidth = -1;

		public SelectionPart()
		{
			InitializeComponent();

			affectToolingsProcess = new AffectToolingsProcess();

			// Licence
			HaveLicence();

			multiThreading = new MultiThreading(this);
			configForm = new ConfigForm();

			// Gestion des unites
			unitConverter = new UnitConverter(2, DecimalSeparator.Dot, Param.Unite, MeasurementType.Volume);
			secondaryUnitConverter = new UnitConverter(2, DecimalSeparator.Dot, Param.Unite, MeasurementType.Area);

			accessFunction = CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Nesting.FormLinearNestingManager");
			editFunction = CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Nesting.FormPlateNestingManager");
			deleteFunction = CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Nesting.FormImbricationManager");
			camFunction = CurrentUser.GetFunctionByFullName("Jalvavel.Forms.Plm.Production.FormSendToProductionManager");
			exportFunction = CurrentUser.GetFunctionByType(typeof(ExportSelectManager));

			// Gestion des droits
			isSelecting = Manager.HaveAutorisation(Features.AnyNesting) && ((accessFunction != null && accessFunction.bCreation) || (editFunction != null && editFunction.bCreation)) && deleteFunction != null && deleteFunction.bCreation;
			// The negated OR means ProductionManager is authorised, camFunction has modification
			// rights, and deleteFunction has creation rights.
			isSorting = Manager.HaveAutorisation(Features.ProductionManager) && !(camFunction == null || !camFunction.bModification || deleteFunction == null || !deleteFunction.bCreation);
			// This checks the module through ModuleManager.Manager.HaveModule, not through a
			// feature authorisation as the two flags above do.
			isEditing = ModuleManager.Manager.HaveModule(Features.AnyNesting) && deleteFunction != null && deleteFunction.bCreation;

			isClosing = exportFunction != null;

			InitConfigSelectMenu();
			InitSelectionView();
		}

		private void _menuItemLabelLink_Click(object sender, EventArgs e)
		{
			if (sender is ButtonItem btnItem)
			{
				// The click flips Checked itself, which raises CheckedChanged; that handler then
				// updates the label icon.
				btnItem.Checked = !btnItem.Checked;
			}

			SetFilterView();
		}

		private void _menuItemLabelLink_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is ButtonItem btnItem)
			{
				// The parent's first sub item is cast to LabelItem. Image index 0 shows the icon
				// and -1 clears it.
				if (btnItem.Checked)
				{
					((LabelItem)btnItem.Parent.SubItems[0]).ImageIndex = 0;
				}
				else
				{
					((LabelItem)btnItem.Parent.SubItems[0]).ImageIndex = -1;
				}
			}
		}

		private void _menuItemLabelLink_CheckedChanged1(object sender, EventArgs e)
		{
			if (sender is ButtonItem btnItem)
			{
				btnItem.Checked = !btnItem.Checked;
			}
		}

		private void btnAddFilterSelection_Click(object sender, EventArgs e)
		{
			// Without a selected row the handler does nothing and nothing is saved.
			if (selectionRow == null)
			{
				return;
			}

			configForm.Save();

			InitFilter();
		}

		private void btnConfigSelect_Click(object sender, EventArgs e)
		{
			if (sender is ButtonItem btn)
			{
				// The button's Tag holds the stored filter id. If no row matches, the current
				// filter stays unchanged.
				Select_Filter_Row? row = Select_Filter_Factory.GetById(Convert.ToInt32(btn.Tag)).GetFirst();

				if (row == null)
				{
					return;
				}

				row.SetInFiltreSelection(filtreSelection);

				isInitialized = true;

				filtreSelection.ID = Convert.ToInt32(row.SFI_ID);

				ckbSelectAll.Checked = true;

				SelectAndFilter();
			}
		}

		private void btnDeleteFilter_Click(object sender, EventArgs e)
		{
			FiltreSelectionSaveManager frm = new(filtreSelection);

			frm.Load();

			DialogResult result = frm.ShowDialog();

			frm.Dispose();

			ResetFilters();

			// An ID of int.MinValue after the dialog gives a fresh filter. Selection then reruns
			// and select-all is cleared.
			if (filtreSelection.ID == int.MinValue)
			{
				filtreSelection = new FiltreSelection();

				SelectAndFilter();

				ckbSelectAll.Checked = false;

				ResetFilterView();
			}

			// If select-all was cleared just above, an Ignore result no longer passes this test.
			// With select-all checked, btnSelect_Click runs before the filter is reapplied.
			if (result == DialogResult.OK || (result == DialogResult.Ignore && ckbSelectAll.Checked))
			{
				if (ckbSelectAll.Checked)
				{
					btnSelect_Click(this, new EventArgs());
				}

				SelectAndFilter();
			}
		}
	}
}
