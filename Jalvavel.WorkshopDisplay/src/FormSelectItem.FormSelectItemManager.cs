/*
 * Lets the user pick one workshop display row from a combobox and remembers the choice in
 * configuration between openings. The constructor builds the item list from a table, binds it to
 * the combobox and reads the saved selection. Load then preselects that saved id. Changing the
 * combobox selection updates the stored id as text. OK writes it back to configuration and closes
 * with DialogResult.OK. Cancel, or pressing Escape, closes without saving. Callers read the result
 * through SelectedItem as an integer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ValvoNia.Base;
using NormeLin.Plm.WorkshopDisplay;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Jalvavel.Forms;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.WorkshopDisplay
{
    /// <summary>
    /// Description of FormSelectItemManager.
    /// </summary>
    public sealed class FormSelectItemManager : FormBaseDialogManager<FormSelectItem>
    {
	private string selectedItem;
	private List<Config> listItems;
	private WorkshopDisplay_Table workshopDisplayTable;
	
	/// <summary>
	/// This table is only read while the constructor builds the list, so a table assigned
	/// afterwards does not change the combobox items.
	/// </summary>
	public WorkshopDisplay_Table WorkshopDisplayTable
	{
		get {
			return workshopDisplayTable;
		}
		set {
			workshopDisplayTable = value;
		}
	}
	
	/// <summary>
	/// Converts the stored id text to a number: for example "12" gives 12, and empty or whitespace
	/// text gives 0.
	/// </summary>
	public int SelectedItem
	{
		get
		{
			if( string.IsNullOrWhiteSpace( selectedItem ) == false )
			{
				return Convert.ToInt32( selectedItem );
			}
			else
			{
				return 0;
			}
		}
	}
	
        public FormSelectItemManager() : base()
        {
		selectedItem = string.Empty;
		listItems = new List<Config>();
		BuildList();
		
		// Init combobox
		Form.cbSelection.DisplayMember = "Name";
		Form.cbSelection.ValueMember = "Value";
		Form.cbSelection.DataSource = listItems;
		Form.cbSelection.SelectedValue = -1;
		// The last choice saved in configuration; Load uses it to preselect a matching row.
		selectedItem = SpConfiguration.GetAttribute("SelectedItem", true);
	}

        protected override void HandleEvents()
        {
            	base.HandleEvents();
		Form.btnOk.Click += BtnOkClick;
		Form.btnCancel.Click += BtnCancelClick;
		Form.cbSelection.SelectedIndexChanged += CbSelectionSelectedIndexChanged;
		Form.KeyDown += FormKeyDown;
		Form.Shown += FormShown;
	}

        protected override void UnhandleEvents()
        {
            	base.UnhandleEvents();
		Form.KeyDown -= FormKeyDown;
		Form.btnCancel.Click -= BtnCancelClick;
		Form.btnOk.Click -= BtnOkClick;
		Form.Shown -= FormShown;
		Form.cbSelection.SelectedIndexChanged -= CbSelectionSelectedIndexChanged;
	}

        public override void Load()
        {
            	base.Load();
		
		// If the saved id equals an item's Value, that item is selected; otherwise the first item
		// is. For example, saved "7" with ids 3 and 7 selects 7, but with ids 3 and 5 it selects
		// 3. An empty list leaves nothing selected.
		if( selectedItem != string.Empty )
		{
			foreach( Jalvavel.WorkshopDisplay.Config item in listItems )
			{
				if( item.Value == Convert.ToInt32( selectedItem ) )
				{
					Form.cbSelection.SelectedValue = Convert.ToInt32( selectedItem );
					return;
				}
			}
		}
		if( listItems.Count > 0 )
		{
			Form.cbSelection.SelectedValue = listItems[0].Value;
		}
	}

        void FormShown(object sender, EventArgs e)
        {

        }

        protected override void Trad()
        {
            	base.Trad();
		Form.Text = Traduction.TradWord( Form.Text );
	}

        /// <summary>
        /// With no preset table, it fetches all rows with company names from the factory, then adds
        /// one Config per row, in table order.
        /// </summary>
        private void BuildList()
        {
		// if no table : Get the items choose
		if( workshopDisplayTable == null )
		{
			workshopDisplayTable = WorkshopDisplay_Factory.GetAllWithCpyName();
		}
		if( workshopDisplayTable != null )
		{
			if( workshopDisplayTable.Count > 0 )
			{
				foreach (WorkshopDisplay_Row row in workshopDisplayTable)
				{
					var item = new Config(row);
					listItems.Add(item);
				}
			}
		}
	}
	
	void CbSelectionSelectedIndexChanged(object sender, EventArgs e)
	{	
		// Keeps the chosen row's id as text so that OK can save it and SelectedItem can return it.
		var iem  = (Config)Form.cbSelection.SelectedItem;
		WorkshopDisplay_Row itm = (WorkshopDisplay_Row)iem.Row;
		selectedItem = itm.WKD_ID.ToString();
        }
	
	/// <summary>
	/// Escape behaves exactly like the Cancel button.
	/// </summary>
	void FormKeyDown(object sender, KeyEventArgs e)
	{
		if( e.KeyCode == Keys.Escape )
		{
			BtnCancelClick( this, new EventArgs() );
		}
	}
	
	void BtnOkClick(object sender, EventArgs e)
	{
		// Persists the selection so the next opening of the dialog starts on it.
		SpConfiguration.SetAttribute( "SelectedItem", selectedItem, true );
		Log.WriteLogClickButton(Form.btnOk);
		Form.DialogResult = DialogResult.OK;
	}
	
	void BtnCancelClick(object sender, EventArgs e)
	{
		Log.WriteLogClickButton(Form.btnCancel);
		Form.DialogResult = DialogResult.Cancel;
	}
	
	void CbSelectionSelectedValueChanged(object sender, EventArgs e)
	{
		if( Form.cbSelection.SelectedItem != null )
		{
			MessageBox.Show( ((DevComponents.Editors.ComboItem)Form.cbSelection.SelectedItem).Value.ToString() );
		}
	}
    }



	/// <summary>
	/// Wraps a row for combobox binding: Name is the display text and Value is the bound id.
	/// </summary>
	public class Config
	{
		private WorkshopDisplay_Row row;

		public WorkshopDisplay_Row Row
		{
			get {
				return row;
			}
			private set {
				row = value;
			}
		}

		public int Value
		{
			get {
				return Row.WKD_ID.ToInt32(0);
			}
		}

		/// <summary>
		/// For example, company name "A" and display name "B" give "A - B".
		/// </summary>
		public string Name
		{
			get {
				return Row.CPY_NAM.ToString() + " - " + Row.WKD_NAM.ToString();
			}
		}

		public Config(WorkshopDisplay_Row row)
		{
			Row = row;
		}
	}
}
