/*
 * Builds combo-box items for ExtensionType, one per enum member. Each item carries the member's
 * integer value, its translated text and the member itself. GetAll walks the enum values and adds
 * an entry for each.
 */
using System;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.EasyCheck
{
    public class ExtensionTypeItem : TradComboListItem
    {
		#region ExtensionType

		private ExtensionType extensionType;
		public ExtensionType ExtensionType
		{
			get { return this.extensionType; }
			set { this.extensionType = value; }
		}

		#endregion ExtensionType

		#region Constructor

		public ExtensionTypeItem()
			: base()
		{
		}
		/// <summary>
		/// Fills Value and Text from the member, so GetAll can pass them on to the collection.
		/// </summary>
		internal ExtensionTypeItem(ExtensionType extensionType)
			: this()
		{
			this.extensionType = extensionType;
			this.Value = (int)extensionType;
			this.Text = Traduction.GetTradEnumKeyWord(typeof(ExtensionType), extensionType);
		}

		#endregion Constructor
	}

	public class ExtensionTypeCollection : TradComboList<ExtensionTypeItem>
	{
		#region GetAll

		static public ExtensionTypeCollection GetAll()
		{
			ExtensionTypeItem item = null;

			ExtensionTypeCollection comboListCollection = new ExtensionTypeCollection();
			foreach (ExtensionType value in Enum.GetValues(typeof(ExtensionType)))
			{
				item = new ExtensionTypeItem(value);
				// AddNewItem receives only value and text, so the member is set again on the item
				// it returns.
				item = comboListCollection.AddNewItem(item.Value, item.Text);
				item.ExtensionType = value;
			}

			return comboListCollection;
		}

		#endregion GetAll
	}
}
