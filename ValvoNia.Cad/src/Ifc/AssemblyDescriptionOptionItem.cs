/*
 * Wraps one AssemblyDescriptionOption value as a translated combo-list entry, keeping the enum
 * value next to its integer Value and a Text looked up through Traduction.
 */
#region Usings

using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет описание над набором данных <see cref="AssemblyDescriptionOptionItem"/>.
	/// </summary>
	public class AssemblyDescriptionOptionItem : TradComboListItem {

		private AssemblyDescriptionOption option;

		/// <summary>
		/// Setting this later does not update Value or Text, which only the internal constructor
		/// derives.
		/// </summary>
		public AssemblyDescriptionOption AssemblyDescription {
			get { return option; }
			set { option = value; }
		}

		public AssemblyDescriptionOptionItem() : base() { }

		internal AssemblyDescriptionOptionItem(AssemblyDescriptionOption assemblyDescription) : this() {
			option = assemblyDescription;
			Value = (int)assemblyDescription;
			Text = Traduction.GetTradEnumKeyWord(typeof(AssemblyDescriptionOption), assemblyDescription);
		}
	}
}
