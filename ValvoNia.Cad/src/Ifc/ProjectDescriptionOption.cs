/*
 * Provides translated combo-list choices for ProjectDescriptionOption.
 * ProjectDescriptionOptionItem couples one enum value with an integer Value and a Text from
 * Traduction.GetTradEnumKeyWord. ProjectDescriptionOptionCollection.GetAll walks all enum values,
 * derives Value and Text through a temporary item and adds them with AddNewItem.
 */
#region Usings

using System;
using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет описание над набором данных <see cref="ProjectDescriptionOptionItem"/>.
	/// </summary>
	public class ProjectDescriptionOptionItem : TradComboListItem {

		private ProjectDescriptionOption option;

		public ProjectDescriptionOption ProjectDescription {
			get { return option; }
			set { option = value; }
		}

		public ProjectDescriptionOptionItem() : base() { }

		/// <summary>
		/// Only this constructor derives Value and Text. The parameterless one leaves the option at
		/// the enum's zero default.
		/// </summary>
		internal ProjectDescriptionOptionItem(ProjectDescriptionOption projectDescription) : this() {
			option = projectDescription;
			Value = (int)projectDescription;
			Text = Traduction.GetTradEnumKeyWord(typeof(ProjectDescriptionOption), projectDescription);
		}
	}

	/// <summary>
	/// Представляет набор данных <see cref="ProjectDescriptionOptionItem"/>.
	/// </summary>
	public class ProjectDescriptionOptionCollection : TradComboList<ProjectDescriptionOptionItem> {

		/// <summary>
		/// Возвращает все доступные значения.
		/// </summary>
		/// <returns></returns>
		public static ProjectDescriptionOptionCollection GetAll() {
			ProjectDescriptionOptionCollection result = new ProjectDescriptionOptionCollection();
			foreach (ProjectDescriptionOption v in Enum.GetValues(typeof(ProjectDescriptionOption))) {
				ProjectDescriptionOptionItem item = new ProjectDescriptionOptionItem(v);
				// The enum value is set on the item AddNewItem returns, because only the number
				// and text are passed to it.
				result.AddNewItem(item.Value, item.Text)
					.ProjectDescription = v;
			}
			return result;
		}
	}
}
