/*
 * Defines the event data that carries a newly added task row, and a combo-list item type whose
 * collection builds fixed lists that pair resource-type values with localized captions.
 */
using ValvoNia.Base;
using NormeLin.Plm.Plan.Task;
namespace Jalvavel.Forms.Plm.Plan.TaskEditor {
	public class AddedNewEventArgs : System.EventArgs {
		public Task_Row Row {
			get; set;
		}

		public AddedNewEventArgs(Task_Row row) {
			this.Row = row;
		}
	}

    public class ResourceType : TradComboListItem {

    }

    public class ResourceTypeCollection : TradComboList<ResourceType> {
        /// <summary>
        /// Builds a three-entry list in a fixed order: resources, departments, then undefined
        /// resources.
        /// </summary>
        public static ResourceTypeCollection GetAll() {
            var list = new ResourceTypeCollection();
            list.AddNewItem(EnResourceType.Resource, Strings.ResourcesAll);
            list.AddNewItem(EnResourceType.Department, Strings.Departments);
            list.AddNewItem(EnResourceType.Undefined, Strings.UndefinedResources);
            return list;
        }

        /// <summary>
        /// Returns a one-entry list holding the Resource value with the selection caption.
        /// </summary>
        public static ResourceTypeCollection GetOnlyUndefined() {
            var list = new ResourceTypeCollection();
            list.AddNewItem(EnResourceType.Resource, Strings.ResourcesSelection);
            return list;
        }
    }
}
