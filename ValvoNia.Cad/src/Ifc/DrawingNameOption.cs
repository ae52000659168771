/*
 * Offers every DrawingNameOption value as a translated combo-list entry. DrawingNameOptionItem
 * derives Value from the enum's number and Text from Traduction.
 * DrawingNameOptionCollection.GetAll feeds those two values into AddNewItem for each enum value
 * and then sets DrawingName on the returned item.
 */
#region Usings

using System;
using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет описание над набором данных <see cref="DrawingNameOptionItem"/>.
	/// </summary>
	public class DrawingNameOptionItem : TradComboListItem {

		private DrawingNameOption option;

		/// <summary>
		/// Value and Text are fixed by the internal constructor, and assigning DrawingName
		/// afterwards changes neither.
		/// </summary>
		public DrawingNameOption DrawingName {
			get { return option; }
			set { option = value; }
		}

		public DrawingNameOptionItem() : base() { }

		internal DrawingNameOptionItem(DrawingNameOption drawingName) : this() {
			option = drawingName;
			Value = (int)drawingName;
			Text = Traduction.GetTradEnumKeyWord(typeof(DrawingNameOption), drawingName);
		}
	}

	/// <summary>
	/// Представляет набор данных <see cref="DrawingNameOptionItem"/>.
	/// </summary>
	public class DrawingNameOptionCollection : TradComboList<DrawingNameOptionItem> {

		/// <summary>
		/// Возвращает все доступные значения.
		/// </summary>
		/// <returns></returns>
		public static DrawingNameOptionCollection GetAll() {
			DrawingNameOptionCollection result = new DrawingNameOptionCollection();
			foreach (DrawingNameOption v in Enum.GetValues(typeof(DrawingNameOption))) {
				DrawingNameOptionItem item = new DrawingNameOptionItem(v);
				result.AddNewItem(item.Value, item.Text)
					.DrawingName = v;
			}
			return result;
		}
	}
}
