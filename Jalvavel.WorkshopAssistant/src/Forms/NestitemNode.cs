/*
 * Builds a tree row from the values passed in and keeps several ids and two keys that callers read
 * back through read-only properties. The row has seven cells: four text cells, the quantity, the
 * hosted label-quantity input and the cycle button. The length cell is formatted by a unit
 * converter set to length in the configured unit. The input ranges from 0 to the quantity and
 * starts at the maximum, and the base class then sets the button caption to match.
 */
using ElnoRa;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Jalvavel.WorkshopAssistant.Forms
{
	public class NestitemNode : BaseLabelNode
	{
		private int quantity;
		private string comName;
		private string dwgName;
		private string assName;
		private string pceName;
		private double pceLen;
		private Cell textCell;
		private Cell assNameCell;
		private Cell pceNameCell;
		private Cell pceLenCell;

		/// <summary>
		/// The keys are object-typed, so they can hold DBNull.Value as well as any key value the
		/// caller passes.
		/// </summary>
		public object KeydiId
		{
			get
			{
				return keydiId;
			}
		}

		public object KeyriId
		{
			get
			{
				return keyriId;
			}
		}

		public int DwgId
		{
			get
			{
				return dwgId;
			}
		}

		public int AssId
		{
			get
			{
				return assId;
			}
		}

		public int PceId
		{
			get
			{
				return pceId;
			}
		}

		/// <summary>
		/// These initializers run before the constructor body, which then overwrites all five with
		/// its arguments.
		/// </summary>
		private object keydiId = DBNull.Value;
		private object keyriId = DBNull.Value;
		private int dwgId = -1;
		private int assId = -1;
		private int pceId = -1;

		public NestitemNode(int nedId, int quantity, string comNam, string dwgNam, string assNam, string pceNam, double pceLen, object keydiId, object keyriId, int dwgId, int assId, int pceId)
		{
			Id = nedId;
			this.quantity = quantity;
			this.comName = comNam;
			this.dwgName = dwgNam;
			this.keydiId = keydiId;
			this.keyriId = keyriId;
			this.assName = assNam;
			this.pceId = pceId;
			this.pceName = pceNam;
			this.pceLen = pceLen;
			this.dwgId = dwgId;
			this.assId = assId;

			ValvoNia.Base.Tools.UnitConverter unitConv = new ValvoNia.Base.Tools.UnitConverter();
			unitConv.SP_Unite = ValvoNia.Base.Param.Unite;
			unitConv.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;

			this.button = new ButtonX();
			this.iiQuantity = new SpIntegerInput();
			this.iiQuantity.BackgroundStyle.Class = dv.ceo(47831);
			this.iiQuantity.BackgroundStyle.CornerType = eCornerType.Square;
			this.iiQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
			this.iiQuantity.MinValue = 0;
			// MaxValue takes the quantity as given, without the clamping to 0 that NestbarNode
			// applies, so callers pass 0 or more.
			this.iiQuantity.MaxValue = quantity;
			this.iiQuantity.Value = this.iiQuantity.MaxValue;
			this.iiQuantity.ShowUpDown = true;
			this.iiQuantity.Size = new Size(68, 26);
			this.iiQuantity.ValueChanged += this.IiQuantityValueChanged;
			this.iiQuantity.TabStop = true;
			this.button.Style = eDotNetBarStyle.StyleManagerControlled;
			this.button.ColorTable = eButtonColor.OrangeWithBackground;
			this.button.AccessibleRole = AccessibleRole.PushButton;
			this.button.Size = new Size(35, 35);
			this.button.Click += this.ButtonClick;
			this.button.TabStop = true;
			this.textCell = new Cell();
			this.textCell.StyleMouseOver = null;
			this.textCell.Text = this.dwgName;
			this.assNameCell = new Cell();
			this.assNameCell.StyleMouseOver = null;
			this.assNameCell.Text = this.assName;
			this.pceNameCell = new Cell();
			this.pceNameCell.StyleMouseOver = null;
			this.pceNameCell.Text = this.pceName;
			this.pceLenCell = new Cell();
			this.pceLenCell.StyleMouseOver = null;
			// The length is converted through the configured unit before it is shown, rather than
			// shown as the raw double.
			this.pceLenCell.Text = unitConv.SetVal(this.pceLen);
			this.quantityCell = new Cell();
			this.quantityCell.StyleMouseOver = null;
			this.quantityCell.Text = this.quantity.ToString();
			this.labelQuantityCell = new Cell();
			this.labelQuantityCell.StyleMouseOver = null;
			this.labelQuantityCell.HostedControl = this.iiQuantity;
			this.buttonCell = new Cell();
			this.buttonCell.StyleMouseOver = null;
			this.buttonCell.HostedControl = this.button;
			// The order in which cells are added fixes each value's column position in the row.
			base.Cells.Add(this.textCell);
			base.Cells.Add(this.assNameCell);
			base.Cells.Add(this.pceNameCell);
			base.Cells.Add(this.pceLenCell);
			base.Cells.Add(this.quantityCell);
			base.Cells.Add(this.labelQuantityCell);
			base.Cells.Add(this.buttonCell);
			this.Expanded = false;
			this.Text = comNam;
			// Runs last, once the input's range and value are set and the button exists, because
			// it reads the first and writes to the second.
			base.UpdateButtonStyle();
		}
	}
}
