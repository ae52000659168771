/*
 * Drives a product search dialog. The constructor wraps the Correspo_Table product table in a
 * DataView, and Load binds that view to the grid. Any text change in the six criteria boxes
 * rebuilds the view's RowFilter from all boxes. OK, or a double-click on a row, copies the current
 * row's CLEPRODUITS value into a field read through the CLEPRODUITS property, then closes the
 * dialog with DialogResult.OK.
 */
namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
	public class FormFindProduitManager :
		Jalvavel.Forms.FormManager<FormFindProduit>
	{
		#region Constructors

		public FormFindProduitManager(Correspo_Table correspoTable)
		{
			this.correspoTable = correspoTable;

			// The view starts unfiltered, so every product row is listed until a criteria box gets
			// text. It reaches the grid only in OnLoad.
			this.dvProduits = new System.Data.DataView(this.correspoTable.TblProduit);
			this.dvProduits.RowFilter = "";
		}

		#endregion Constructors
		#region Properties

		public string CLEPRODUITS
		{
			get { return this.clePRODUITS; }
		}

		public string TITLE
		{
			set { this.form.Text = value; }
		}

		#endregion Properties
		#region Methods

		protected override void Trad()
		{
			this.form.Text = ValvoNia.Base.Traduction.TradWord (this.form.Text);

			base.Trad();
		}

		protected override void HandleEvents()
		{
		    base.HandleEvents();

			// All six criteria boxes share OnRowFilter, which rebuilds the whole filter from every
			// box, not just from the one that changed.
			this.form.Load					+= new System.EventHandler(this.OnLoad);
			this.form.dgvFind.CellFormatting+= new ElnoRa.NormeLinGridViewCellFormattingEventHandler(OnCellFormatting);
			this.form.btnOk.Click			+= new System.EventHandler(this.OnOk);
			this.form.btnCancel.Click		+= new System.EventHandler(this.OnCancel);
			this.form.tbCodeType.TextChanged+= new System.EventHandler(this.OnRowFilter);
			this.form.tbCode1.TextChanged	+= new System.EventHandler(this.OnRowFilter);
			this.form.tbCode2.TextChanged	+= new System.EventHandler(this.OnRowFilter);
			this.form.tbCode3.TextChanged	+= new System.EventHandler(this.OnRowFilter);
			this.form.tbNuance.TextChanged	+= new System.EventHandler(this.OnRowFilter);
			this.form.tbTraitement.TextChanged+= new System.EventHandler(this.OnRowFilter);
			this.form.dgvFind.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(OnDoubleClick);
		}

		protected override void UnhandleEvents()
		{
		    base.UnhandleEvents();

			// Removing fresh delegate instances works because delegates compare equal by target
			// and method, so each handler added in HandleEvents is detached.
			this.form.Load					-= new System.EventHandler(this.OnLoad);
			this.form.dgvFind.CellFormatting-= new ElnoRa.NormeLinGridViewCellFormattingEventHandler(OnCellFormatting);
			this.form.btnOk.Click			-= new System.EventHandler(this.OnOk);
			this.form.btnCancel.Click		-= new System.EventHandler(this.OnCancel);
			this.form.tbCodeType.TextChanged-= new System.EventHandler(this.OnRowFilter);
			this.form.tbCode1.TextChanged	-= new System.EventHandler(this.OnRowFilter);
			this.form.tbCode2.TextChanged	-= new System.EventHandler(this.OnRowFilter);
			this.form.tbCode3.TextChanged	-= new System.EventHandler(this.OnRowFilter);
			this.form.tbNuance.TextChanged	-= new System.EventHandler(this.OnRowFilter);
			this.form.tbTraitement.TextChanged-= new System.EventHandler(this.OnRowFilter);
			this.form.dgvFind.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(OnDoubleClick);
		}

		private void OnOk(object sender, System.EventArgs e)
		{
			if(this.form.dgvFind.CurrentRow != null)
			{
				// Only a row bound to a DataRowView yields a key. Otherwise clePRODUITS keeps its
				// earlier value.
				System.Data.DataRowView row =this.form.dgvFind.CurrentRow.DataBoundItem as System.Data.DataRowView;

				if(row != null)
					this.clePRODUITS = row[NormeLin.TblProduitFields.CLEPRODUITS].ToString();
			}

			// OK is set even when no row is current, so callers can get DialogResult.OK with
			// CLEPRODUITS unchanged.
			this.form.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void OnCancel(object sender, System.EventArgs e)
		{
			this.form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			this.form.dgvFind.DataSource = this.dvProduits;
		}

		private void OnCellFormatting(object sender, ElnoRa.NormeLinGridViewCellFormattingEventArgs e)
		{
			// Displayed cell values go through ConvertToUnicode, while typed criteria go through
			// ConvertToASCII before being compared.
			e.Value = Jalvavel.Interfaces.Stock.BranoLia.LiaisonStock_Factory.ConvertToUnicode (e.Value.ToString());
		}

		private void OnRowFilter(object sender, System.EventArgs e)
		{
			// The filter is rebuilt from scratch on each change. With all boxes empty it stays
			// empty, and the DataView shows every row again.
			string rowFilter = "";
			char separator = '\'';

			// Each non-empty box adds an exact equality test on its column, joined by AND, with
			// single quotes doubled to escape them in the expression. For example, converted
			// values A'B in tbCode1 and X in tbNuance give " CODE1field='A''B' AND
			// NUANCEfield='X'".
			if (this.form.tbCodeType.Text != string.Empty)
				rowFilter += (rowFilter.Length > 0 ? " AND " : " ") + NormeLin.TblProduitFields.CODE.FieldName + "=" + separator + Jalvavel.Interfaces.Stock.BranoLia.LiaisonStock_Factory.ConvertToASCII (this.form.tbCodeType.Text).Replace("'", "''") + separator;
			
			if (this.form.tbCode1.Text != string.Empty)
				rowFilter += (rowFilter.Length > 0 ? " AND " : " ") + NormeLin.TblProduitFields.CODE1.FieldName + "=" + separator + Jalvavel.Interfaces.Stock.BranoLia.LiaisonStock_Factory.ConvertToASCII (this.form.tbCode1.Text).Replace("'", "''") + separator;

			if (this.form.tbCode2.Text != string.Empty)
				rowFilter += (rowFilter.Length > 0 ? " AND " : " ") + NormeLin.TblProduitFields.CODE2.FieldName + "=" + separator + Jalvavel.Interfaces.Stock.BranoLia.LiaisonStock_Factory.ConvertToASCII (this.form.tbCode2.Text).Replace("'", "''") + separator;

			if (this.form.tbCode3.Text != string.Empty)
				rowFilter += (rowFilter.Length > 0 ? " AND " : " ") + NormeLin.TblProduitFields.CODE3.FieldName + "=" + separator + Jalvavel.Interfaces.Stock.BranoLia.LiaisonStock_Factory.ConvertToASCII (this.form.tbCode3.Text).Replace("'", "''") + separator;

			if (this.form.tbNuance.Text != string.Empty)
				rowFilter += (rowFilter.Length > 0 ? " AND " : " ") + NormeLin.TblProduitFields.NUANCE.FieldName + "=" + separator + Jalvavel.Interfaces.Stock.BranoLia.LiaisonStock_Factory.ConvertToASCII (this.form.tbNuance.Text).Replace("'", "''") + separator;

			if (this.form.tbTraitement.Text != string.Empty)
				rowFilter += (rowFilter.Length > 0 ? " AND " : " ") + NormeLin.TblProduitFields.TRAITEMENT.FieldName + "=" + separator + Jalvavel.Interfaces.Stock.BranoLia.LiaisonStock_Factory.ConvertToASCII (this.form.tbTraitement.Text).Replace("'", "''") + separator;

			// Set RowFilter :
			this.dvProduits.RowFilter = rowFilter;
		}

		private void OnDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Reuses OnOk only when a row is current, so the key and DialogResult are set exactly
			// as the OK button sets them.
			if (this.form.dgvFind.CurrentRow != null)
				this.OnOk (sender, new System.EventArgs());
		}

		#endregion Methods
		#region Fields

		/// <summary>
		/// Stays empty if the dialog is cancelled before any OK.
		/// </summary>
		private string clePRODUITS = string.Empty;
		private System.Data.DataView dvProduits;
		private Correspo_Table correspoTable;

		#endregion Fields
	}
}
