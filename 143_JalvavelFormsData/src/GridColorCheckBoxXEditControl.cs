using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Forms.Data.Properties;

namespace Jalvavel.Forms.Data
{
	/// <summary>
	/// Checkbox cell that draws its state with images and no caption, with the box on the right.
	/// </summary>
	internal class GridColorCheckBoxXEditControl : GridCheckBoxXEditControl
	{
		public GridColorCheckBoxXEditControl()
		{
			// Checked shows the selected image; unchecked shows the not-applicable image.
			base.CheckBoxImageChecked = Resources.PUCE_Selected;
			this.Text = "";
			this.CheckBoxImageUnChecked = Resources.PUCE_NotApplicable;
			this.CheckBoxStyle = eCheckBoxStyle.CheckBox;
			this.CheckBoxPosition = eCheckBoxPosition.Right;
		}
	}
}
