/*
 * Creates a grid filter that keeps rows whose integer column is at least a number entered in a
 * spin editor. BuildEditors sets up the editor and hosts it in a menu item. Each change writes the
 * number as text into stringValue and signals OnFilterChanged, and StringFilter composes the
 * expression from that text.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.NormeLinGridView.Filters.IntegerInputFilter
{
	public class IntSupOrEqualFilter : BaseFilter
	{
		#region properties

		private SpIntegerInput integerInput;

		public override string Name => "≥ (Int)";

		/// <summary>
		/// With column "Qty" and value 5, this produces "Qty &gt;= 5", which includes rows equal to
		/// 5.
		/// </summary>
		public override string StringFilter => DataPropertyName + " >= " + stringValue;

		/// <summary>
		/// The getter returns null and the setter returns early while the editor is not yet built.
		/// Otherwise, text that int.TryParse cannot read, including null, makes the editor show 0.
		/// </summary>
		public override string SerializedFilterValue
		{
			get { return integerInput != null ? integerInput.Value.ToString() : null; }
			set
			{
				if (integerInput != null)
				{
					int i = 0;
					if (int.TryParse(value, out i))
						integerInput.Value = i;
					else
						integerInput.Value = 0;
				}
				else
					return;
			}
		}
		#endregion
		#region constructors
		public IntSupOrEqualFilter(DataGridViewColumn column) :
			base(column)
		{
		}
		#endregion

		#region methods

		/// <summary>
		/// Limits input to 0 to 100. The ValueChanged handler is wired after the starting Value of
		/// 0, so that assignment raises no filter change.
		/// </summary>
		protected override void BuildEditors()
		{
			integerInput = new SpIntegerInput();
			integerInput.Name = "tbInput";
			integerInput.Click += Tb_Click;
			integerInput.BackgroundStyle.Class = "TextBoxBorder";
			integerInput.BackgroundStyle.CornerType = eCornerType.Square;
			integerInput.ButtonFreeText.Shortcut = eShortcut.F2;
			integerInput.Width = 180;
			integerInput.MaxValue = 100;
			integerInput.Value = 0;
			integerInput.MinValue = 0;
			integerInput.ShowUpDown = true;
			integerInput.Size = new Size(180, 20);
			integerInput.ValueChanged += Tb_ValueChanged;
			ControlEditor = integerInput;

			var controlEditor = new ControlContainerItem();
			controlEditor.AllowItemResize = false;
			controlEditor.MenuVisibility = eMenuVisibility.VisibleAlways;
			controlEditor.Name = "item";
			controlEditor.Size = new Size(180, 20);
			controlEditor.Control = integerInput;
			Editor = controlEditor;
		}
		private void Tb_ValueChanged(object sender, EventArgs e)
		{
			// If the sender is not an IntegerInput, stringValue is set to null.
			var _sender = sender as IntegerInput;
			stringValue = _sender != null ? _sender.Value.ToString() : null;
			OnFilterChanged();
		}

		private void Tb_Click(object sender, EventArgs e)
		{
			var tb = sender as Control;
			if (tb != null)
				tb.Focus();
		}
		#endregion
	}
}
