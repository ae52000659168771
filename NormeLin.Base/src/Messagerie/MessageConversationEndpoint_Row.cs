/*
 * Typed row over one conversation/endpoint link that reads and writes MCN_ID, MEP_ID and MGP_ID
 * through the base Row indexer, keyed by the column-name constants of
 * MessageConversationEndpoint_Table.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Data;

namespace NormeLin.Base.Messagerie
{
    public class MessageConversationEndpoint_Row : Row
    {
        #region Public Propertys
        /// <summary>
        /// Values are raw column objects, so a database null comes back as whatever the base
        /// indexer returns for it, not as a typed default.
        /// </summary>
        public object MCN_ID
        {
            get { return this[MessageConversationEndpoint_Table.Description.Fields.MCN_ID]; }
            set { this[MessageConversationEndpoint_Table.Description.Fields.MCN_ID] = value; }
        }

        public object MEP_ID
        {
            get { return this[MessageConversationEndpoint_Table.Description.Fields.MEP_ID]; }
            set { this[MessageConversationEndpoint_Table.Description.Fields.MEP_ID] = value; }
        }

        public object MGP_ID
        {
            get { return this[MessageConversationEndpoint_Table.Description.Fields.MGP_ID]; }
            set { this[MessageConversationEndpoint_Table.Description.Fields.MGP_ID] = value; }
        }

        /// <summary>
        /// Read-only integer view of MGP_ID, produced by ObjectExtensions.ToInt32 with -1 passed as
        /// its second argument.
        /// </summary>
        public int MGP_ID_Int => ObjectExtensions.ToInt32( this[MessageConversationEndpoint_Table.Description.Fields.MGP_ID], -1);
        #endregion

        #region Constructors
        public MessageConversationEndpoint_Row(DataRow dtRow) : base(dtRow) { }
        public MessageConversationEndpoint_Row(DataTable dt) : base(dt) { }
        #endregion
    }
}
