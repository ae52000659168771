/*
 * Read-only typed accessors over one row of the message view. They return raw column objects
 * through the base Row indexer, so endpoint columns from the left join can hold database nulls.
 * There are no setters, which fits a table whose save hook does nothing.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Data;

namespace NormeLin.Base.Messagerie
{
    public class MessageView_Row : Row
    {
        #region Public Propertys
        public object MSG_ID => this[MessageView_Table.Description.Fields.MSG_ID];

        public object MEP_ID => this[MessageView_Table.Description.Fields.MEP_ID];

        public object MEP_ID_ITEM => this[MessageView_Table.Description.Fields.MEP_ID_ITEM];

        public object MSG_DATE_EMIS => this[MessageView_Table.Description.Fields.MSG_DATE_EMIS];

        public object MSG_STAMP => this[MessageView_Table.Description.Fields.MSG_STAMP];

        public object MSG_MESSAGE => this[MessageView_Table.Description.Fields.MSG_MESSAGE];

        /// <summary>
        /// Comes from the left-joined endpoint table, so it is null when the message has no
        /// matching endpoint.
        /// </summary>
        public object MEP_TYPE => this[MessageView_Table.Description.Fields.MEP_TYPE];

        public object NAME => this[MessageView_Table.Description.Fields.NAME];

        /// <summary>
        /// Comes from the inner-joined message type table, so every row returned by
        /// MessageView_Factory has a match there.
        /// </summary>
        public object MTP_TYP => this[MessageView_Table.Description.Fields.MTP_TYP];
        #endregion

        #region Constructor
        public MessageView_Row(DataRow dtRow) : base(dtRow) { }

        public MessageView_Row(DataTable dt) : base(dt) { }
        #endregion
    }
}
