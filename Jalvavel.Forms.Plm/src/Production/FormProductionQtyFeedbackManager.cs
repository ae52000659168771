/*
 * Shows a grid of feedback rows taken from a View_Feedback_Man_Table and saves user edits when the
 * dialog is confirmed. The constructor keeps the table; Initialize builds the grid columns, loads
 * the Ws table for the current company as the lookup source of the workstation search column,
 * registers the table in an SP_Database and binds it to the grid through the form's binding
 * source. Ok unbinds the grid, saves through that database and closes with DialogResult.OK; Cancel
 * unbinds and closes without saving, and Escape goes through the Cancel button. HandleEvents and
 * UnhandleEvents attach and detach the same three handlers.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;

namespace Jalvavel.Forms.Plm.Production
{
	/// <summary>
	/// 
	/// </summary>
	public class FormProductionQtyFeedbackManager:FormManager<FormProductionQtyFeedback>
	{
		/// <summary>
		/// Kept from AddColumns so that Initialize can give this column its lookup table once the
		/// Ws table is loaded.
		/// </summary>
		private DbSearchTextBoxColumn									det_ModelColumn;
		private View_Feedback_Man_Table								feedback = null;
		private Ws_Table                                              Ws;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="data"></param>
		public FormProductionQtyFeedbackManager(View_Feedback_Man_Table data) : base()
		{
			// Null is refused here because Initialize adds this table to the database and binds it
			// to the grid without checking it again.
			if( data == null )
			{
				throw new ArgumentNullException( "data" );
			}

			this.feedback												= data;
		}

		/// <summary>
		/// Initialize replaces this instance with a new one holding the feedback table, and that
		/// new instance is the one HandleBtnOkClick saves.
		/// </summary>
		SP_Database db = new SP_Database(null);

		/// <summary>
		/// 
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			// Must run before the SPTable assignment below, because det_ModelColumn is only set
			// inside AddColumns and would still be null otherwise.
			this.AddColumns();
			this.Ws = Ws_Factory.GetByCpyId( CurrentCompany.ID, false, false, false, false );
			this.det_ModelColumn.SPTable = this.Ws;
			this.db = new SP_Database(null);
			// Registering the table lets the single db.Save call in HandleBtnOkClick write the
			// rows edited in the grid.
			this.db.Add( this.feedback );
			base.Form.bsViewFeedbackManPartTable.DataSource = this.feedback;
		}

		private void HandleBtnCancelClick(object sender, EventArgs e)
		{
			// The handler does nothing while the button is disabled, and this also covers the
			// Escape key, which goes through RaiseClick.
			if( base.Form.btnCancel.Enabled )
			{
				// Unbinds the grid from the table before the dialog result is set; setting
				// DialogResult on a modal form closes it.
				base.Form.bsViewFeedbackManPartTable.DataSource = null;
				base.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
		}

		private void HandleBtnOkClick(object sender, EventArgs e)
		{
			if (base.Form.btnOk.Enabled)
			{
				// The grid is detached from the table before Save, so it stops reading the rows
				// while they are written.
				base.Form.bsViewFeedbackManPartTable.DataSource = null;
				db.Save(null);
				base.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private void HandleFormKeyDown(object sender, KeyEventArgs e)
		{
			if( e.KeyData == Keys.Escape )
			{
				base.Form.btnCancel.RaiseClick();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			base.Form.btnCancel.Click							+= this.HandleBtnCancelClick;
			base.Form.KeyDown									+= this.HandleFormKeyDown;
			base.Form.btnOk.Click								+= HandleBtnOkClick;
		}

		/// <summary>
		/// 
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			base.Form.btnOk.Click                               -= this.HandleBtnOkClick;
			base.Form.KeyDown									-= this.HandleFormKeyDown;
			base.Form.btnCancel.Click							-= this.HandleBtnCancelClick;
		}

		/// <summary>
		/// 
		/// </summary>
		protected override void Trad()
		{
			base.Trad();
			// Adds a translated suffix to the translated title; if the title translates to "A" and
			// "Ressource" to "B", the caption becomes "A / B".
			base.Form.Text											= Traduction.TradWord( base.Form.Text ) + " / " + Traduction.TradWord( "Ressource" );
		}

		/// <summary>
		/// 
		/// </summary>
		private void AddColumns()
		{
			DataGridViewColumn col = null;

			col															= ElnoRa.SP_DataGridViewColumn.AddImageColumn( "Image", SP_ImageColumnType.BinaryImage, true, true, false );
			// Frozen keeps the image column on screen when the grid scrolls horizontally.
			col.Frozen													= true;
			col.ToolTipText												= Traduction.TradWord( "Cliquer pour l'afficher en grand format" );
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Ressources / Postes" );
			col.DataPropertyName										= "Wks_Cde";
			col.Name													= "Wks_Cde";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			// This column and the read-only one above both bind to Wks_Cde: that one only displays
			// the code, while this one lets the user pick a workstation from the Ws table set in
			// Initialize.
			DataGridViewColumn col1 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn( "Poste","Wks_Cde","Wks_Id", false, 60);
			col1.HeaderText												= Traduction.TradWord( "Postes Controle" );
			col1.DataPropertyName										= "Wks_Cde";
			col1.Name													= "Wks_Des";
			col1.ReadOnly												= false;
			// The cast throws InvalidCastException if the factory returns another column type.
			det_ModelColumn = (DbSearchTextBoxColumn)col1;
			this.Form.dgvFbkManPart.Columns.Add(col1);

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Réf. Interne" );
			col.DataPropertyName										= "Part_Ref_Int_Part";
			col.Name													= "Refm_Int_Part";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Réf. Client" );
			col.DataPropertyName										= "Part_Ref_Client";
			col.Name													= "Refm_Client";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Désignation" );
			col.DataPropertyName										= "Part_Des";
			col.Name													= "Designation";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Qté" );
			col.DataPropertyName										= "Fbk_Qty_Quarantined";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Entrée" );
			col.DataPropertyName										= "Fbk_Dt_Start";
			col.Name													= "Fbk_Dt_Start";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Sortie" );
			col.DataPropertyName										= "Fbk_Dt_Finish";
			col.Name													= "Fbk_Dt_Finish";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Ouvrier" );
			col.DataPropertyName										= "Ope_Ref_Cpy";
			col.Name													= "Ow_Email";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "statut" );
			col.DataPropertyName										= "Fbk_Status";
			col.Name													= "Fbk_Status";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			// This column has no HeaderText, so its header stays empty.
			col.DataPropertyName										= "Due_Date_Part_Cpy";
			col.Name													= "Due_Date_Part_Cpy";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			// With no DataPropertyName, the grid does not fill this column from the table.
			col.Name													= "Fbk_Info_Due_Date";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Commentaire" );
			col.DataPropertyName										= "Fbk_Cmt";
			col.Name													= "Cmt_Rebut";
			// This column is the editable entry for Fbk_Cmt; the last column shows the same field
			// read-only.
			col.ReadOnly												= false;
			base.Form.dgvFbkManPart.Columns.Add( col );

			LongTimeSpanEditColumn colDuration							= new LongTimeSpanEditColumn();
			// Both time columns show their values as ShortTimeSpan, in the day:hour:minute:second
			// layout given in their headers.
			colDuration.CellValueType									= ElnoRa.ValueType.ShortTimeSpan;
			colDuration.HeaderText										= Traduction.TradWord( "Durée" ) + " (JJ:hh:mm:ss)";
			colDuration.DataPropertyName								= "Fbk_Duration";
			colDuration.Name											= "Fbk_Duration";
			colDuration.ReadOnly										= true;
			base.Form.dgvFbkManPart.Columns.Add( colDuration );

			LongTimeSpanEditColumn colTimeSpan							= new LongTimeSpanEditColumn();
			colTimeSpan.CellValueType									= ElnoRa.ValueType.ShortTimeSpan;
			colTimeSpan.HeaderText										= Traduction.TradWord( "Temps Opération déclaratif" ) + " (JJ:hh:mm:ss)";
			colTimeSpan.DataPropertyName								= "Fbk_Await_Time";
			colTimeSpan.Name											= "Fbk_Await_Time";
			// Unlike the duration column above, the declared operation time can be edited and is
			// saved with the other edits on Ok.
			colTimeSpan.ReadOnly										= false;
			base.Form.dgvFbkManPart.Columns.Add( colTimeSpan );

			col															= new DataGridViewTextBoxColumn();
			col.HeaderText												= Traduction.TradWord( "Commentaire" );
			col.DataPropertyName										= "Fbk_Cmt";
			col.Name													= "Fbk_Cmt";
			col.ReadOnly												= true;
			base.Form.dgvFbkManPart.Columns.Add( col );
		}
	}
}
