/*
 * Builds combo-box items for FolderMode, one per enum member, each holding the integer value,
 * translated text and the member. GetAll adds one entry per enum value.
 */
using System;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.EasyCheck
{
    public class FolderModeItem : TradComboListItem
    {
		#region FolderMode

		private FolderMode folderMode;
		public FolderMode FolderMode
		{
			get { return this.folderMode; }
			set { this.folderMode = value; }
		}

		#endregion FolderMode

		#region Constructor

		public FolderModeItem()
			: base()
		{
		}
		/// <summary>
		/// Derives Value and Text from the member, so GetAll can pass them to the collection.
		/// </summary>
		internal FolderModeItem(FolderMode folderMode)
			: this()
		{
			this.folderMode = folderMode;
			this.Value = (int)folderMode;
			this.Text = Traduction.GetTradEnumKeyWord(typeof(FolderMode), folderMode);
		}

		#endregion Constructor
	}

	public class FolderModeCollection : TradComboList<FolderModeItem>
	{
		#region GetAll

		static public FolderModeCollection GetAll()
		{
			FolderModeItem item = null;

			FolderModeCollection comboListCollection = new FolderModeCollection();
			foreach (FolderMode value in Enum.GetValues(typeof(FolderMode)))
			{
				item = new FolderModeItem(value);
				// Only value and text reach AddNewItem, so the member is assigned to the returned
				// item afterwards.
				item = comboListCollection.AddNewItem(item.Value, item.Text);
				item.FolderMode = value;
			}

			return comboListCollection;
		}

		#endregion GetAll
	}
}
