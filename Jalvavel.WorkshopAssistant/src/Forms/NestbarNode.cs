/*
 * Builds a tree row from the values passed in, laid out as seven cells: four text cells, the
 * quantity, the hosted label-quantity input and the cycle button. The input ranges from 0 to the
 * quantity and starts at the maximum, and the base class then sets the button caption to match. A
 * negative quantity gets special handling: the input's maximum becomes 0, the quantity cell shows
 * a fixed resource text, and both controls are disabled.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
	public class NestbarNode : BaseLabelNode
	{
		#region Variables
		private string comNam;
		private string namBar;
		private string profileName;
		private string szlBar;
		private string sygBar;
		private int quantity;
		private Cell textCell;
		private Cell profileCell;
		private Cell lengthCell;
		private Cell profileLengthCell;
		#endregion

		#region Constructors
		public NestbarNode(int barId, int quantity, string mefName, string barName, string profile, string barLen, string barChu)
		{
			Id = barId;
			comNam = mefName;
			namBar = barName;
			profileName = profile;
			szlBar = barLen;
			sygBar = barChu;
			this.quantity = quantity;

			iiQuantity = new SpIntegerInput();
			iiQuantity.BackgroundStyle.Class = dv.ceo(47384);
			iiQuantity.BackgroundStyle.CornerType = eCornerType.Square;
			iiQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
			iiQuantity.MinValue = 0;
			// A negative quantity clamps the range to 0..0, so the maximum never falls below the
			// minimum.
			iiQuantity.MaxValue = quantity >= 0 ? quantity : 0;
			iiQuantity.Value = iiQuantity.MaxValue;
			iiQuantity.ShowUpDown = true;
			iiQuantity.Size = new Size(68, 26);
			iiQuantity.TabStop = true;
			iiQuantity.ValueChanged += IiQuantityValueChanged;

			button = new ButtonX();
			button.Style = eDotNetBarStyle.StyleManagerControlled;
			button.ColorTable = eButtonColor.OrangeWithBackground;
			button.AccessibleRole = AccessibleRole.PushButton;
			button.Size = new Size(35, 35);
			button.Click += ButtonClick;
			button.TabStop = true;

			ValvoNia.Base.Tools.UnitConverter unitConverter = new ValvoNia.Base.Tools.UnitConverter();
			unitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
			unitConverter.SP_Type = MeasurementType.Length;

			textCell = new Cell();
			textCell.StyleMouseOver = null;
			textCell.Text = namBar;

			profileCell = new Cell();
			profileCell.StyleMouseOver = null;
			profileCell.Text = profileName;

			lengthCell = new Cell();
			lengthCell.StyleMouseOver = null;
			lengthCell.Text = szlBar;

			profileLengthCell = new Cell();
			profileLengthCell.StyleMouseOver = null;
			profileLengthCell.Text = sygBar;

			quantityCell = new Cell();
			quantityCell.StyleMouseOver = null;
			// A negative quantity shows a fixed text instead of a number.
			quantityCell.Text = quantity >= 0 ? this.quantity.ToString() : dv.ceo(47586);

			labelQuantityCell = new Cell();
			labelQuantityCell.StyleMouseOver = null;
			labelQuantityCell.HostedControl = iiQuantity;

			buttonCell = new Cell();
			buttonCell.StyleMouseOver = null;
			buttonCell.HostedControl = button;

			// The order in which cells are added fixes each value's column position in the row.
			Cells.Add(textCell);
			Cells.Add(profileCell);
			Cells.Add(lengthCell);
			Cells.Add(profileLengthCell);
			Cells.Add(quantityCell);
			Cells.Add(labelQuantityCell);
			Cells.Add(buttonCell);

			// With both controls disabled, a row with a negative quantity stays at value 0 and its
			// button cannot change it.
			if (quantity < 0)
			{
				iiQuantity.Enabled = false;
				button.Enabled = false;
			}

			Expanded = false;
			Text = comNam;
			// Runs last because it reads the input's final Value and MaxValue and writes to the
			// button created above.
			base.UpdateButtonStyle();
		}
		#endregion
	}
}
