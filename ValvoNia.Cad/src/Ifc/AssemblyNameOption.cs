/*
 * Builds translated combo-list entries for AssemblyNameOption values. AssemblyNameOptionItem pairs
 * an enum value with its integer Value and its Traduction text.
 * AssemblyNameOptionCollection.GetAll walks every enum value, uses a temporary item to derive
 * Value and Text, and passes them to AddNewItem.
 */
#region Usings

using System;
using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет описание над набором данных <see cref="AssemblyNameOptionItem"/>.
	/// </summary>
	public class AssemblyNameOptionItem : TradComboListItem {

		private AssemblyNameOption option;

		public AssemblyNameOption AssemblyName {
			get { return option; }
			set { option = value; }
		}

		public AssemblyNameOptionItem() : base() { }

		internal AssemblyNameOptionItem(AssemblyNameOption assemblyName) : this() {
			option = assemblyName;
			Value = (int)assemblyName;
			Text = Traduction.GetTradEnumKeyWord(typeof(AssemblyNameOption), assemblyName);
		}
	}

	/// <summary>
	/// Представляет набор данных <see cref="AssemblyNameOptionItem"/>.
	/// </summary>
	public class AssemblyNameOptionCollection : TradComboList<AssemblyNameOptionItem> {

		/// <summary>
		/// Возвращает все доступные значения.
		/// </summary>
		/// <returns></returns>
		public static AssemblyNameOptionCollection GetAll() {
			AssemblyNameOptionCollection result = new AssemblyNameOptionCollection();
			foreach (AssemblyNameOption v in Enum.GetValues(typeof(AssemblyNameOption))) {
				AssemblyNameOptionItem item = new AssemblyNameOptionItem(v);
				// The item returned by AddNewItem gets its enum value assigned here, since
				// AddNewItem receives only the integer and the text.
				result.AddNewItem(item.Value, item.Text)
					.AssemblyName = v;
			}
			return result;
		}
	}
}
