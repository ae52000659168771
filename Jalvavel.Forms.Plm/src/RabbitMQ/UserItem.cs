/*
 * Wraps a user row as an always-available item of type User, labelled by the row's USR_LOG. A null
 * row leaves the item with no row, icon or text.
 */
using ValvoNia.Base.Enums;
using NormeLin.Base.Users;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
	internal class UserItem : BaseItem
	{
		private Users_Row userRow;

		public override bool Available => true;

		public Users_Row UserRow => userRow;

		public UserItem(Users_Row NewRow)
		{
			if (NewRow != null)
			{
				userRow = NewRow;
				Icon = ElnoRa.Data.Properties.Resources.User;
				itemType = MessageElementType.User;
				((DevComponents.DotNetBar.BaseItem)this).Text = ((object)userRow.USR_LOG).ToString();
				itemSubType = 0;
				this.Enabled = Available;
			}
		}
	}
}
