/*
 * Runs the dialog where the user picks a fabjob, a nesting and a bar, and returns the chosen ids.
 * The ids live in one SelectedBarBinder, which is bound to the form's BindingSource, so each
 * search box writes its value straight into it. When a search box gets focus, its query is rebuilt
 * from the current binder values, which lets earlier choices narrow later lists. The binder's
 * IsValid change notice switches the Ok button on or off. Ok and Cancel set DialogResult, and the
 * caller then reads the ids from the properties.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using System.ComponentModel;
using System.Windows.Forms;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager.Xls
{

	public sealed class FormSelectBarManager : FormBaseDialogManager<FormSelectBar>
	{
		/// <summary>
		/// This one instance is the data source for all three search boxes and the backing store
		/// for the public id properties.
		/// </summary>
		private SelectedBarBinder _selectedBarBinder;
		#region Propriétés

		/// <summary>
		/// These keep -1 until a value is set, when the caller passed no id to the constructor.
		/// </summary>
		public int MefId { get { return _selectedBarBinder.MefId;} }
		public int NesId { get { return _selectedBarBinder.NesId;} }
		public int BarId { get { return _selectedBarBinder.BarId;} }

		#endregion

		#region Constructeur

		public FormSelectBarManager(int mefId = -1, int nesId = -1, int barId = -1) : base()
		{
			_selectedBarBinder = new SelectedBarBinder();
			_selectedBarBinder.MefId = mefId;
			_selectedBarBinder.NesId = nesId;
			_selectedBarBinder.BarId = barId;

			// Setting the instance replaces the design-time type, so the bindings read and write
			// this object. Ok is set here because PropertyChanged only reports later changes.
			Form.bsSelectedBarBinder.DataSource = _selectedBarBinder;
			Form.btnOk.Enabled = _selectedBarBinder.IsValid;
		}
		#endregion

		#region Evènements
		protected override void HandleEvents()
		{
			base.HandleEvents();

			//Form
			Form.KeyDown += Form_KeyDown;

			//Controls
			Form.dbstbNesting.Enter += new System.EventHandler(this.dbstbNesting_Enter);
			Form.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			Form.dbstbFabjob.Enter += new System.EventHandler(this.dbstbFabjob_Enter);
			_selectedBarBinder.PropertyChanged += _selectedBarBinder_PropertyChanged;
			Form.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			Form.dbstbBar.Enter += new System.EventHandler(this.dbstbBar_Enter);
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			//Form
			Form.KeyDown -= Form_KeyDown;

			//Controls

			Form.btnOk.Click -= new System.EventHandler(this.btnOk_Click);
			Form.dbstbFabjob.Enter -= new System.EventHandler(this.dbstbFabjob_Enter);
			Form.btnCancel.Click -= new System.EventHandler(this.btnCancel_Click);
			_selectedBarBinder.PropertyChanged -= _selectedBarBinder_PropertyChanged;
			Form.dbstbBar.Enter -= new System.EventHandler(this.dbstbBar_Enter);
			Form.dbstbNesting.Enter -= new System.EventHandler(this.dbstbNesting_Enter);

		}
		#endregion


		protected override void Trad()
		{
			base.Trad();

			this.Form.Text = Traduction.TradWord(this.Form.Text);

		}


		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				// Escape goes through the Cancel click handler, so it is logged and checks that
				// Cancel is enabled.
				Form.btnCancel.RaiseClick();
			}
		}



		private void btnOk_Click(object sender, System.EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnOk);

			// OK is set only when validation passes and the binder has enabled the button.
			if (Form.Validate() == true)
			{
				if (Form.btnOk.Enabled == true)
				{
					Form.DialogResult = DialogResult.OK;
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnCancel);

			if (Form.btnCancel.Enabled == true)
			{
				Form.DialogResult = DialogResult.Cancel;
			}
		}

		private void dbstbFabjob_Enter(object sender, System.EventArgs e)
		{
			// The query is rebuilt on each Enter, so the list shows the current company's unclosed
			// fabjobs when the box gets focus.
			Form.dbstbFabjob.Requete = Fabjob_Factory.GetQueryByCpyIdUnclosed(CurrentCompany.ID);
		}


		private void dbstbNesting_Enter(object sender, System.EventArgs e)
		{
			// Both branches pass the binder's MefId, which is -1 when none was given.
			if (_selectedBarBinder.MefId != -1)
			{
				Form.dbstbNesting.Requete = Nesting_Factory.GetQueryByMefIdSansProvisoire(_selectedBarBinder.MefId);
			}
			else
			{
				Form.dbstbNesting.Requete = Nesting_Factory.GetQueryByMefIdSansProvisoire(-1);
			}
		}

		private void dbstbBar_Enter(object sender, System.EventArgs e)
		{
			// The bar list is limited to the nesting held in the binder, so picking a nesting
			// first narrows the bars offered.
			if (_selectedBarBinder.NesId != -1)
			{
                Form.dbstbBar.Requete = NestBar_Factory.GetQueryByNesId(_selectedBarBinder.NesId);
			}
			else
			{
                Form.dbstbBar.Requete = NestBar_Factory.GetQueryByNesId(-1);
			}
		}

		private void _selectedBarBinder_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property changes are ignored here, because the bindings already carry the
			// values.
			if(e.PropertyName == "IsValid")
			{
				Form.btnOk.Enabled = _selectedBarBinder.IsValid;
			}
		}
	}
}
