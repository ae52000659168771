/*
 * Describes the Group_ForUsers table to the base Table class: its name, a two-column key of UGR_ID
 * and USR_ID, and its standard columns. Saving is handed to Group_ForUsers_Factory.
 */
using NormeLin;

namespace NormeLin.Base.Group_ForUsers
{
	public class Group_ForUsers_Table : Table<Group_ForUsers_Row>
	{
		public const string FK_GROUP_FOR_USERS_IT_USERGROUP = "FK_GROUP_FOR_USERS_IT_USERGROUP";

		public const string FK_GROUP_FOR_USERS_IT_USERS = "FK_GROUP_FOR_USERS_IT_USERS";

		public Group_ForUsers_Table(SP_DataTable dt) : base(dt)
		{
		}

		public Group_ForUsers_Table()
		{
		}

		protected override void SetDescription()
		{
			nomTable = "Group_ForUsers";
			sChampId = "";
			CreateColumn();
			CreateKey("UGR_ID", "USR_ID");
			CreateStandardColumn("Id", "skf_InfoCpltQuestion", "EmailCC", "EmailCCI");
		}

		protected override void GoFactorySave()
		{
			Group_ForUsers_Factory.Save(this, null);
		}
	}
}
