/*
 * Lists DrawingDesignerOption values as translated combo-list entries. DrawingDesignerOptionItem
 * holds one enum value, its integer cast as Value and its Traduction keyword as Text.
 * DrawingDesignerOptionCollection.GetAll creates one such entry per enum value and returns the
 * filled collection.
 */
#region Usings

using System;
using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет описание над набором данных <see cref="DrawingDesignerOptionItem"/>.
	/// </summary>
	public class DrawingDesignerOptionItem : TradComboListItem {

		private DrawingDesignerOption option;

		public DrawingDesignerOption DrawingDesignerOption {
			get { return option; }
			set { option = value; }
		}

		public DrawingDesignerOptionItem() : base() { }

		internal DrawingDesignerOptionItem(DrawingDesignerOption drawingDesignerOption) : this() {
			option = drawingDesignerOption;
			// Value carries the enum's number, so a selected entry can be matched back to its
			// DrawingDesignerOption by that integer.
			Value = (int)drawingDesignerOption;
			Text = Traduction.GetTradEnumKeyWord(typeof(DrawingDesignerOption), drawingDesignerOption);
		}
	}

	/// <summary>
	/// Представляет набор данных <see cref="DrawingDesignerOptionItem"/>.
	/// </summary>
	public class DrawingDesignerOptionCollection : TradComboList<DrawingDesignerOptionItem> {

		/// <summary>
		/// Возвращает все доступные значения.
		/// </summary>
		/// <returns></returns>
		public static DrawingDesignerOptionCollection GetAll() {
			DrawingDesignerOptionCollection result = new DrawingDesignerOptionCollection();
			foreach (DrawingDesignerOption v in Enum.GetValues(typeof(DrawingDesignerOption))) {
				DrawingDesignerOptionItem item = new DrawingDesignerOptionItem(v);
				// AddNewItem gets only the number and text, so the enum value is set afterwards on
				// the item it returns.
				result.AddNewItem(item.Value, item.Text)
					.DrawingDesignerOption = v;
			}
			return result;
		}
	}
}
