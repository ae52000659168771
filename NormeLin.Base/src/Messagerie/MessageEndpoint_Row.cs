/*
 * Wraps one data row of the endpoint table. Its MEP_ID, MEP_TYPE and MEP_ID_ITEM columns are
 * exposed as untyped properties that read and write through the base Row indexer.
 */
using System.Data ;
using ValvoNia.Base.Enums ;

namespace NormeLin.Base.Messagerie
{
	public class MessageEndpoint_Row : Row
	{
		public object MEP_ID
		{
			get
			{
				return this["MEP_ID"];
			}
			set
			{
				this["MEP_ID"] = value;
			}
		}
		public object MEP_TYPE
		{
			get
			{
				return this["MEP_TYPE"];
			}
			set
			{
				this["MEP_TYPE"] = value;
			}
		}
		public object MEP_ID_ITEM
		{
			get
			{
				return this["MEP_ID_ITEM"];
			}
			set
			{
				this["MEP_ID_ITEM"] = value;
			}
		}
		public MessageEndpoint_Row(DataRow dtRow) : base(dtRow)
		{
		}
		public MessageEndpoint_Row(DataTable dt) : base(dt)
		{
		}
	}
}
