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
			// 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
			// Checked shows the selected image; unchecked shows the not-applicable image.
			base.CheckBoxImageChecked = Properties.Resources.PUCE_Selected;
			this.Text = "";
			this.CheckBoxImageUnChecked = Properties.Resources.PUCE_NotApplicable;
			this.CheckBoxStyle = eCheckBoxStyle.CheckBox;
			this.CheckBoxPosition = eCheckBoxPosition.Right;
		}
	}
}
