/*
 * Describes the MessageGroupStar table for the generic Table base, giving its standard and data
 * columns and its key. A save is passed on to MessageGroup_Factory.
 */
namespace NormeLin.Base.Messagerie
{
	public class MessageGroup_Table : Table<MessageGroup_Row>
	{
		public MessageGroup_Table(SP_DataTable dt) : base(dt)
		{
		}
		public MessageGroup_Table() : base()
		{
		}
		protected override void SetDescription()
		{
			nomTable = "MessageGroupStar";
			base.CreateStandardColumn(new string[]
			{
				"nomTable",
				"mainCol",
				"titre",
				"groupe"
			});
			base.CreateColumn(new string[]
			{
				"MGP_ID",
				"MGP_ID_GROUP",
				"PER_NOM",
				"PER_PRENOM",
				"PER_INITIALE",
				"PER_COULEUR",
				"PER_MAIL"
			});
			// MGP_ID is both the id field and the only key column.
			sChampId = "MGP_ID";
			base.CreateKey(new string[]
			{
				"MGP_ID"
			});
		}
		protected override void GoFactorySave()
		{
			MessageGroup_Factory.Save(this);
		}
	}
}
