/*
 * A user control showing a grid of test types, with two editable check-box columns bound through a
 * BindingSource. The DataSource property passes straight to that binding source, and the grid is
 * bound to it, so assigning data fills the grid. The constructor builds the designer controls
 * first, then adds the columns and hooks a click handler. The handler flips a check-box cell's
 * value on a single click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;

namespace ElnoRa.Data.Alridex.Welder
{
	public partial class WelderApprovalTestTypeEditor : ValvoNia.UI.SpUserControl
{

#region "Binding source"
		[Description("Permet d'associer la source de donnée du contrôle."), Category("Fabrikam"), RefreshProperties(RefreshProperties.Repaint), AttributeProvider(typeof(global::System.ComponentModel.IListSource))]
		public object DataSource
		{
			get
			{
				return this.bsWelderApprovalTestDet.DataSource;
			}
			set
			{
				this.bsWelderApprovalTestDet.DataSource = value;
			}
		}
		#endregion

	public WelderApprovalTestTypeEditor()
	{
            this.InitializeComponent();
            // This must run after InitializeComponent, which creates dgvTestDet.
            // AutoGenerateColumns is false there, so the grid shows only the columns added here.
            this.InitControls();
	}

		private void InitControls()
		{
			DataGridViewColumn typeTestColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("TypeTest", "Designation", true);
			typeTestColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("TypeTest");
			typeTestColumn.Width = 150;
            this.dgvTestDet.Columns.Add(typeTestColumn);

			// The two check-box columns share the same settings and differ only in header and
			// bound field: IsOk_Trim here and IsOk_Bout below, read from the data source rows.
			this.isOkCTrim = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
			this.isOkCTrim.ThreeState = false;
			this.isOkCTrim.Checked = false;
			this.isOkCTrim.CheckBoxImageChecked = ElnoRa.Data.Alridex.Properties.Resources.btnCheckAllImage;
			this.isOkCTrim.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
			this.isOkCTrim.CheckBoxImageUnChecked = ElnoRa.Data.Alridex.Properties.Resources.btnUncheckAllImage;
			this.isOkCTrim.HeaderText = ValvoNia.Base.Traduction.TradWord("Ok_Trim");
			this.isOkCTrim.DataPropertyName = "IsOk_Trim";
			this.isOkCTrim.ReadOnly = false;
			this.dgvTestDet.Columns.Add(this.isOkCTrim);

			this.isOkGDBout = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
			this.isOkGDBout.ThreeState = false;
			this.isOkGDBout.Checked = false;
			this.isOkGDBout.CheckBoxImageChecked = ElnoRa.Data.Alridex.Properties.Resources.btnCheckAllImage;
			this.isOkGDBout.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
			this.isOkGDBout.CheckBoxImageUnChecked = ElnoRa.Data.Alridex.Properties.Resources.btnUncheckAllImage;
			this.isOkGDBout.HeaderText = ValvoNia.Base.Traduction.TradWord("Ok_Bout");
			this.isOkGDBout.DataPropertyName = "IsOk_Bout";
			this.isOkGDBout.ReadOnly = false;
			this.dgvTestDet.Columns.Add(this.isOkGDBout);

			// Dispose removes this subscription again.
			this.dgvTestDet.DataGridViewClic += new NormeLinGridViewClicEventHandler(dgvTestDet_DataGridViewClic);
		}

		private void dgvTestDet_DataGridViewClic(object sender, NormeLinGridViewClicEventArgs e)
		{
			// Only clicks on a cell of a check-box column are handled; row headers, column headers
			// and other columns are ignored.
			if (e.Type == DataGridViewHitTestType.Cell && e.CellClic != null && this.dgvTestDet.Columns[e.CellClic.ColumnIndex] is DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn)
			{
				bool cellValue = e.CellClic.Value.ToBoolean(false);
				if (e.CellClic.ReadOnly == false)
				{
					// Writes the negated value, so a checked cell becomes unchecked and an
					// unchecked one becomes checked. Read-only cells keep their value.
					e.CellClic.Value = !cellValue;
				}
			}
		}

		/// <summary>
		/// These columns are created in InitControls, not in the designer code.
		/// </summary>
		private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn isOkCTrim;
		private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn isOkGDBout;
	}

}
