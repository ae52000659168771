using System.Drawing;

namespace ValvoNia.Base.TradCombos
{
	/// <summary>
	/// Stock type entry with display priority, icons in two sizes with composed variants, and a
	/// colour.
	/// </summary>
	public class StockType : TradComboListItem
	{
		/// <summary>
		/// -1 is the default until a priority is assigned.
		/// </summary>
		private int _priority = -1;
		private Icon _icon_16x16;
		private Icon _icon_16x16_composed;
		private Icon _icon_32x32;
		private Icon _icon_32x32_composed;
		/// <summary>
		/// Black unless a colour is set.
		/// </summary>
		private Color _color = Color.Black;
		public int Priority { get { return _priority; } set { _priority = value; } }
		public Icon Icon16x16 { get { return _icon_16x16; } set { _icon_16x16 = value; } }
		public Icon Icon16x16Composed { get { return _icon_16x16_composed; } set { _icon_16x16_composed = value; } }
		public Icon Icon32x32 { get { return _icon_32x32; } set { _icon_32x32 = value; } }
		public Icon Icon32x32Composed { get { return _icon_32x32_composed; } set { _icon_32x32_composed = value; } }
		public Color Color { get { return _color; } set { _color = value; } }
		// Members of another version that Jalvavel.Solrozo.Base's AgiApplication (018) matches entries by: the entry as the
		// core enum (its Index, as AgiApplication converts it elsewhere), and the CAM program's bar-type code, which no part fills.
		public Enums.StockType NumText => (Enums.StockType)Index;
		public string Trussardi { get; set; }
	}
}
