#region Usings

using System;
using ValvoNia.Base;


#endregion
namespace ValvoNia.Cad.Ifc {
	/// <summary>
	/// Представляет набор данных <see cref="ProjectNameOptionItem"/>.
	/// </summary>
	public class ProjectNameOptionCollection : TradComboList<ProjectNameOptionItem> {

		/// <summary>
		/// Возвращает все доступные значения.
		/// </summary>
		/// <returns></returns>
		public static ProjectNameOptionCollection GetAll() {
			// One entry is added per value of ProjectNameOption, in the order Enum.GetValues gives
			// (ascending underlying value), so adding an enum member adds a choice with no change
			// here.
			ProjectNameOptionCollection result = new ProjectNameOptionCollection();
			foreach (ProjectNameOption v in Enum.GetValues(typeof(ProjectNameOption))) {
				// This item only supplies the number and translated text; the stored entry is the
				// one AddNewItem returns.
				ProjectNameOptionItem item = new ProjectNameOptionItem(v);
				result.AddNewItem(item.Value, item.Text)
					.ProjectName = v;
			}
			return result;
		}
	}
}
