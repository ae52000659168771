/*
 * Turns DrawingNameSpatialStructureOption values into translated combo-list entries.
 * DrawingNameSpatialStructureOptionItem stores one enum value, exposed through a property named
 * DrawingName, together with its integer Value and its Traduction text.
 * DrawingNameSpatialStructureOptionCollection.GetAll builds one entry per enum value, in
 * Enum.GetValues order.
 */
#region Usings

using System;
using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет описание над набором данных <see cref="DrawingNameSpatialStructureOptionItem"/>.
	/// </summary>
	public class DrawingNameSpatialStructureOptionItem : TradComboListItem {

		private DrawingNameSpatialStructureOption option;

		/// <summary>
		/// Named DrawingName although it holds a DrawingNameSpatialStructureOption. GetAll assigns
		/// it on each added entry.
		/// </summary>
		public DrawingNameSpatialStructureOption DrawingName {
			get { return option; }
			set { option = value; }
		}

		public DrawingNameSpatialStructureOptionItem() : base() { }

		internal DrawingNameSpatialStructureOptionItem(DrawingNameSpatialStructureOption drawingName) : this() {
			option = drawingName;
			Value = (int)drawingName;
			Text = Traduction.GetTradEnumKeyWord(typeof(DrawingNameSpatialStructureOption), drawingName);
		}
	}

	/// <summary>
	/// Представляет набор данных <see cref="DrawingNameSpatialStructureOptionItem"/>.
	/// </summary>
	public class DrawingNameSpatialStructureOptionCollection : TradComboList<DrawingNameSpatialStructureOptionItem> {

		/// <summary>
		/// Возвращает все доступные значения.
		/// </summary>
		/// <returns></returns>
		public static DrawingNameSpatialStructureOptionCollection GetAll() {
			DrawingNameSpatialStructureOptionCollection result = new DrawingNameSpatialStructureOptionCollection();
			// An enum name that shares its number with another name still yields its own entry,
			// since Enum.GetValues returns one element per declared name.
			foreach (DrawingNameSpatialStructureOption v in Enum.GetValues(typeof(DrawingNameSpatialStructureOption))) {
				DrawingNameSpatialStructureOptionItem item = new DrawingNameSpatialStructureOptionItem(v);
				result.AddNewItem(item.Value, item.Text)
					.DrawingName = v;
			}
			return result;
		}
	}
}
