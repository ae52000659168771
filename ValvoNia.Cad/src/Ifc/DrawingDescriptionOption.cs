/*
 * Supplies translated combo-list choices for DrawingDescriptionOption. Each
 * DrawingDescriptionOptionItem keeps the enum value together with an integer Value and a Text from
 * Traduction.GetTradEnumKeyWord. GetAll turns every declared enum value into one entry of a new
 * DrawingDescriptionOptionCollection.
 */
#region Usings

using System;
using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет описание над набором данных <see cref="DrawingDescriptionOptionItem"/>.
	/// </summary>
	public class DrawingDescriptionOptionItem : TradComboListItem {

		private DrawingDescriptionOption option;

		public DrawingDescriptionOption DrawingDescription {
			get { return option; }
			set { option = value; }
		}

		/// <summary>
		/// Leaves the option at the enum's zero default, with Value and Text as the base
		/// constructor sets them.
		/// </summary>
		public DrawingDescriptionOptionItem() : base() { }

		internal DrawingDescriptionOptionItem(DrawingDescriptionOption drawingDescription) : this() {
			option = drawingDescription;
			Value = (int)drawingDescription;
			Text = Traduction.GetTradEnumKeyWord(typeof(DrawingDescriptionOption), drawingDescription);
		}
	}

	/// <summary>
	/// Представляет набор данных <see cref="DrawingDescriptionOptionItem"/>.
	/// </summary>
	public class DrawingDescriptionOptionCollection : TradComboList<DrawingDescriptionOptionItem> {

		/// <summary>
		/// Возвращает все доступные значения.
		/// </summary>
		/// <returns></returns>
		public static DrawingDescriptionOptionCollection GetAll() {
			DrawingDescriptionOptionCollection result = new DrawingDescriptionOptionCollection();
			// Enum.GetValues orders values by their underlying numbers, so the list follows that
			// order, and an enum with no members yields an empty collection.
			foreach (DrawingDescriptionOption v in Enum.GetValues(typeof(DrawingDescriptionOption))) {
				DrawingDescriptionOptionItem item = new DrawingDescriptionOptionItem(v);
				result.AddNewItem(item.Value, item.Text)
					.DrawingDescription = v;
			}
			return result;
		}
	}
}
