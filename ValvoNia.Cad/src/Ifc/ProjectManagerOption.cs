/*
 * Presents ProjectManagerOption values as translated combo-list entries. ProjectManagerOptionItem
 * keeps one enum value, its integer cast as Value and its Traduction keyword as Text.
 * ProjectManagerOptionCollection.GetAll fills a new collection with one entry per enum value.
 */
#region Usings

using System;
using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет описание над набором данных <see cref="ProjectManagerOptionItem"/>.
	/// </summary>
	public class ProjectManagerOptionItem : TradComboListItem {

		private ProjectManagerOption option;

		/// <summary>
		/// Setting it later leaves Value and Text unchanged.
		/// </summary>
		public ProjectManagerOption ProjectManagerOption {
			get { return option; }
			set { option = value; }
		}

		public ProjectManagerOptionItem() : base() { }

		internal ProjectManagerOptionItem(ProjectManagerOption projectManagerOption) : this() {
			option = projectManagerOption;
			Value = (int)projectManagerOption;
			Text = Traduction.GetTradEnumKeyWord(typeof(ProjectManagerOption), projectManagerOption);
		}
	}

	/// <summary>
	/// Представляет набор данных <see cref="ProjectManagerOptionItem"/>.
	/// </summary>
	public class ProjectManagerOptionCollection : TradComboList<ProjectManagerOptionItem> {

		/// <summary>
		/// Возвращает все доступные значения.
		/// </summary>
		/// <returns></returns>
		public static ProjectManagerOptionCollection GetAll() {
			ProjectManagerOptionCollection result = new ProjectManagerOptionCollection();
			// Each call builds a new collection and looks up every text again through Traduction.
			foreach (ProjectManagerOption v in Enum.GetValues(typeof(ProjectManagerOption))) {
				ProjectManagerOptionItem item = new ProjectManagerOptionItem(v);
				result.AddNewItem(item.Value, item.Text)
					.ProjectManagerOption = v;
			}
			return result;
		}
	}
}
