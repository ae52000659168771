using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.MacroEditor
{
	/// <summary>
	/// Colonne d'un DataGridView que représente un contrôle MacroEditor.
	/// </summary>
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MacroEditorColumn : DataGridViewColumn
	{
		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// A null template is passed straight to the base class; only non-null cells are
				// type-checked.
				if (value != null)
				{ // Ensure that the cell used for the template is a MacroEditorCell.
					if (!typeof(MacroEditorCell).IsAssignableFrom(value.GetType()))
					{
						throw new InvalidCastException("Must be a MacroEditorCell");
					}
				}
				base.CellTemplate = value;
			}
		}

		/// <summary>
		/// Every column starts with a fresh MacroEditorCell as its template, so cells added to it
		/// are built from that type.
		/// </summary>
		public MacroEditorColumn()
			: base(new MacroEditorCell())
		{
			this.SortMode = DataGridViewColumnSortMode.Automatic;
		}
	}
}
