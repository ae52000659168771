/*
 * Lets an operator choose which started production job to resume, or start a new one, from a grid,
 * and hands the chosen job id and quantity back through SelectedIdJob and Quantity. The
 * constructor loads, for each job, the names and badges of the employees who checked production on
 * it, its quantity and its partially produced time, and binds them to the grid through a shared
 * BindingSource. The choice ends by double-click, the OK or Cancel button, Enter or Escape, or a
 * barcode framed by '*' characters. Each of these sets the form's DialogResult and closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Properties;
using NormeLin.Base;
using NormeLin.Base.Employee;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopAssistant.Forms
{
	internal sealed class FormUserProductionChooseManager : FormManager<FormUserProductionChoose>, SimpleManagedForm
	{
		/// <summary>
		/// Set by a double-click or by OK. It is 0 when the new-production row is chosen, or when
		/// OK is pressed without exactly one selected row.
		/// </summary>
		int selectedCheckingProductionJob;
		int quantity;
		/// <summary>
		/// Holds the characters typed between an opening '*' and a closing '*'. barcodePressedNode
		/// is true while such a frame is open.
		/// </summary>
		string barcodeInput;
		bool barcodePressedNode;
		Employee_Table _employees;

		public string Name { get { return Form.Name; } }
		public int SelectedIdJob { get { return selectedCheckingProductionJob; } }
		public int Quantity { get { return quantity; } }

		/// <summary>
		/// Shared by the grid and the badge lookup, so setting Position after a scan moves the grid
		/// to the matching job.
		/// </summary>
		BindingSource bindingSource = new BindingSource();
		int cpyId = -1;
		/// <summary>
		/// KeyPreview makes the form receive keys before the grid, so Enter, Escape and scanner
		/// characters reach the form's key handlers.
		/// </summary>
		internal FormUserProductionChooseManager(int cpyId, CheckingProductionJob_Table checkingProductionJobTable, bool canStartNewProd)
		{
			this.cpyId = cpyId;
			Form.KeyPreview = true;

			Form.dgvJobStarted.EditGrid = false;
			Form.dgvJobStarted.AllowUserToChangeEditGrid = false;
			Form.dgvJobStarted.MultiSelect = false;
			InitializeDataGridView();
			FillDataGridView(checkingProductionJobTable, canStartNewProd);
		}

		protected override void Trad()
		{
			base.Trad();
			Form.btnOk.Text = Traduction.TradWord("Démarrer");
			Form.btnCancel.Text = Traduction.TradWord("Annuler");
			Form.Text = Traduction.TradWord("Liste des fabrications");
		}

		protected override void Initialize()
		{
			base.Initialize();
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.dgvJobStarted.CellDoubleClick += new DataGridViewCellEventHandler(dgv_CellDoubleClick);
			Form.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			Form.KeyDown += new KeyEventHandler(Form_KeyDown);
			Form.dgvJobStarted.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvJobStarted_CellFormatting);
			Form.btnOk.Click += new System.EventHandler(btnOk_Click);
			Form.KeyPress += new KeyPressEventHandler(Form_KeyPress);
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			// Removing a freshly built delegate still detaches the handler, because delegates
			// compare equal when their target and method match.
			Form.dgvJobStarted.CellDoubleClick -= new DataGridViewCellEventHandler(dgv_CellDoubleClick);
			Form.btnCancel.Click -= new System.EventHandler(btnCancel_Click);
			Form.KeyDown -= new KeyEventHandler(Form_KeyDown);
			Form.dgvJobStarted.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(dgvJobStarted_CellFormatting);
			Form.btnOk.Click -= new System.EventHandler(btnOk_Click);
			Form.KeyPress -= new KeyPressEventHandler(Form_KeyPress);
		}

		public System.Windows.Forms.Form GetForm()
		{
			return Form;
		}

		/// <summary>
		/// Header and row-header clicks give negative indices and are ignored. The new-production
		/// row returns CHJ_ID 0 and QUANTITY 0.
		/// </summary>
		void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
				return;

			SP_DataGridView dgv = sender as SP_DataGridView;

			if (dgv == null)
				return;

			var jobDisplayRow = dgv.Rows[e.RowIndex].DataBoundItem as JobDisplayRow;

			if (jobDisplayRow != null)
			{
				Form.DialogResult = DialogResult.OK;
				selectedCheckingProductionJob = jobDisplayRow.CHJ_ID;
				quantity = jobDisplayRow.QUANTITY;
				Close();
			}
		}

		/// <summary>
		/// Builds one display row per job, then binds the list. Each job causes its own loads of
		/// checking rows, detail rows and produced time.
		/// </summary>
		void FillDataGridView(CheckingProductionJob_Table checkingProductionJobTable, bool canStartNewProd)
		{
			List<JobDisplayRow> bradavanJobDisplay = new List<JobDisplayRow>();
			_employees = Employee_Factory.GetByCpyId(cpyId);
			foreach (CheckingProductionJob_Row checkingProductionJobRow in checkingProductionJobTable)
			{
				JobDisplayRow row = new JobDisplayRow();
				row.CHJ_ID = checkingProductionJobRow.CHJ_ID.ToInt32(0);
				// The loaded table is stored on the job row so that the loop below walks that
				// job's checking entries.
				checkingProductionJobRow.CheckingProductionTable = NormeLin.Plm.Feedback.CheckingProduction_Factory.GetByJobId(checkingProductionJobRow.CHJ_ID.ToInt32(0));
				List<string> listLibelle = new List<string>();
				List<string> listBadge = new List<string>();
				foreach (CheckingProduction_Row checkingProductionRow in checkingProductionJobRow.CheckingProductionTable)
				{
					// Each checking-production row adds one name and one badge in the same order,
					// so an employee entered twice on a job is listed twice. A row whose employee
					// is missing from the company table is skipped.
					Employee_Row employee = _employees.FirstOrDefault(delegate(Employee_Row e) { return e.EMP_ID.ToInt32(0) == checkingProductionRow.EMP_ID.ToInt32(0); });
					if (employee == null)
						continue;
					listLibelle.Add(employee.FULL_NAME);
					listBadge.Add(employee.EMP_BADGE_NUM.ToString());
				}
				// Names are joined with the UI row delimiter, so several employees share one cell.
				row.EMPLOYEES = string.Join(ValvoNia.UI.Const.rowDelimeter, listLibelle);

				// Only the first detail row of the job gives the quantity.
				CheckingProductionDetail_Row checkingProductionDetailRow = CheckingProductionDetail_Factory.GetByJobId(checkingProductionJobRow.CHJ_ID.ToInt32(0))[0];
				row.QUANTITY = checkingProductionDetailRow.CHD_QTY.ToInt32(0);
				// The produced time comes back in seconds. For example, 5400 becomes a TimeSpan of
				// 1:30:00.
				row.TIME = TimeSpan.FromSeconds(CheckingProductionJob_Factory.GetPartiallyProducedTime(checkingProductionJobRow.CHJ_ID.ToInt32(0)).ToDouble(0));
				row.bradavanBadge = listBadge;
				bradavanJobDisplay.Add(row);
			}

			// The new-production row is appended last with CHJ_ID 0 and no badge list.
			if (canStartNewProd)
			{
				JobDisplayRow newProd = new JobDisplayRow();
				newProd.CHJ_ID = 0;
				newProd.EMPLOYEES = Traduction.TradWord("Démarrer une nouvelle fabrication");
				bradavanJobDisplay.Add(newProd);
			}
			bindingSource.DataSource = bradavanJobDisplay;

			Form.dgvJobStarted.DataSource = bindingSource;
			// The cursor starts on the last row. That is the new-production row when
			// canStartNewProd is true, and the last job otherwise.
			bindingSource.MoveLast();
		}

		void InitializeDataGridView()
		{
			// Employee Name Column
			var employeesCol = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("EMPLOYEES", "", true);

			// Quantity Column
			var CHJ_QUANTITY = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("QUANTITY", "", true);

			// Time Column
			var CHJ_TIME = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("TIME", "", true);

			Form.dgvJobStarted.Columns.Add(employeesCol);
			Form.dgvJobStarted.Columns.Add(CHJ_QUANTITY);
			Form.dgvJobStarted.Columns.Add(CHJ_TIME);

			// The employees column takes the whole grid width minus 38 pixels, so it fills most of
			// the grid.
			employeesCol.MinimumWidth = Form.dgvJobStarted.Width - 38;
			CHJ_QUANTITY.MinimumWidth = 50;
			CHJ_TIME.MinimumWidth = 50;
			employeesCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			CHJ_QUANTITY.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			CHJ_TIME.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

			employeesCol.HeaderText = Traduction.TradWord("Employés");
			CHJ_QUANTITY.HeaderText = Traduction.TradWord("Quantité");
			CHJ_TIME.HeaderText = Traduction.TradWord("Temps");
		}

		void dgvJobStarted_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (Form.dgvJobStarted.Columns[e.ColumnIndex].DataPropertyName == "QUANTITY")
			{
				if (e.Value.ToStringValue().Equals("Démarrer une nouvelle fabrication") || e.Value.ToStringValue().Equals("Start a new production"))
					e.Value = string.Empty;
			}
		}

		/// <summary>
		/// Escape is checked first and returns early. Suppressing the key means no KeyPress
		/// follows, so neither key lands in the barcode buffer.
		/// </summary>
		void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				e.Handled = true;
				Form.btnCancel.RaiseClick();
				return;
			}
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				e.Handled = true;
				Form.btnOk.RaiseClick();
			}
		}

		/// <summary>
		/// The job id is reset to 0 first. If exactly one row is not selected, quantity keeps
		/// whatever value it already had.
		/// </summary>
		void btnOk_Click(object sender, System.EventArgs e)
		{
			Form.DialogResult = DialogResult.OK;
			selectedCheckingProductionJob = 0;
			if (Form.dgvJobStarted.SelectedRow.Count == 1)
			{
				selectedCheckingProductionJob = (Form.dgvJobStarted.SelectedRow[0].DataBoundItem as JobDisplayRow).CHJ_ID;
				quantity = (Form.dgvJobStarted.SelectedRow[0].DataBoundItem as JobDisplayRow).QUANTITY;
			}
			Close();
		}

		void btnCancel_Click(object sender, System.EventArgs e)
		{
			Form.DialogResult = DialogResult.Cancel;
			Close();
		}

		#region barcode scanner integration

		/// <summary>
		/// A first '*' opens a frame, each following character is appended, and a second '*' closes
		/// it and dispatches the code. For example, "*B123*" gives barcodeInput "B123". An empty
		/// frame "**" dispatches nothing. While a frame is open every character is marked handled,
		/// so the grid never receives it. Outside a frame, other keys pass through untouched.
		/// </summary>
		void Form_KeyPress(object sender, KeyPressEventArgs e)
		{
			System.Console.WriteLine("KeyPress; e.KeyChar = " + (e.KeyChar == '\r' ? "'CR'" : e.KeyChar.ToString()));
			if (barcodePressedNode)
			{
				if (e.KeyChar == '*')
				{
					e.Handled = true;
					if (!string.IsNullOrEmpty(barcodeInput))
					{

						if (!CallModuleFromBarcode(barcodeInput))
							Helper.AlertInvalidBarCode(barcodeInput, Form);
					}
					// The frame state is cleared whether or not the code was recognised.
					barcodePressedNode = false;
					barcodeInput = null;
					return;
				}
				System.Console.WriteLine("Lecture d'un code barre sans * au debut; e.KeyChar = " + e.KeyChar.ToString());
				e.Handled = true;
				barcodeInput += e.KeyChar.ToString();
				return;
			}
			if (e.KeyChar == '*')
			{
				barcodePressedNode = true;
				System.Console.WriteLine("Lecture d'un code barre commencant par *");
				barcodeInput = null;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Returns false only for an Unknown barcode type. Any other type returns true, even one
		/// that matched nothing or threw an exception. After an exception the error message is
		/// shown but not the invalid-barcode alert.
		/// </summary>
		bool CallModuleFromBarcode(string barcodeInput)
		{
			System.Console.WriteLine("CallModuleFromBarcode; barcodeInput = " + barcodeInput);
			try
			{
				BarcodeType barcodeType = Helper.GetBarcodeType(barcodeInput);
				if (barcodeType == BarcodeType.Unknown)
					return false;
				if (barcodeType == BarcodeType.Operator)
				{
					string badgeNum = barcodeInput.InnerValue();

					int index = 0;
					// The search scans the rows in bound order and stops at the first job whose
					// badge list holds the scanned badge. If no job matches, the position stays
					// where it was.
					foreach (JobDisplayRow job in bindingSource)
					{
						// bradavanBadge is null on the new-production row, which is why it is checked
						// before Contains.
						if (job.bradavanBadge != null && job.bradavanBadge.Contains(badgeNum))
						{
							bindingSource.Position = index;
							break;
						}
						index++;
					}
				}
				else if (barcodeType == BarcodeType.Action)
				{
					var action = Helper.GetBarcodeAction(barcodeInput);
					// StartWork and Stop act like pressing OK and Cancel. Any other action is
					// ignored.
					switch (action)
					{
						case ProdFbkBarcodeAction.StartWork:
							Form.btnOk.RaiseClick();
							break;

						case ProdFbkBarcodeAction.Stop:
							Form.btnCancel.RaiseClick();
							break;

						default:
							break;
					}
				}
			}
			catch (Exception exc)
			{
				ElnoRa.MessageBox.Show(exc);
			}
			return true;
		}
		#endregion

		/// <summary>
		/// One grid line. Its property names match the names given to the grid columns, and
		/// bradavanBadge is kept for badge scans rather than shown in a column.
		/// </summary>
		private class JobDisplayRow
		{
			public int CHJ_ID { get; set; }
			public string EMPLOYEES { get; set; }
			public int QUANTITY { get; set; }
			public TimeSpan TIME { get; set; }
			public List<string> bradavanBadge { get; internal set; }
		}
	}
}
