/*
 * Typed row over a DataRow that exposes USR_ID and UGR_ID through the base indexer by column name.
 */
using ValvoNia.Base;
using System.Data;

namespace NormeLin.Base.Group_ForUsers
{
    public class Group_ForUsers_Row : Row
    {
        /// <summary>
        /// Values are object and are passed through without casting, so DBNull or any other type is
        /// read and stored as-is.
        /// </summary>
        public object USR_ID 
        {
            get { return this["USR_ID"]; }
            set { this["USR_ID"] = value; }
        }
        public object UGR_ID 
        { 
            get { return this["UGR_ID"]; } 
            set { this["UGR_ID"] = value; } 
        }

        
        public Group_ForUsers_Row(DataRow dtRow) : base(dtRow)
        {
            // NOTHING
        }

        public Group_ForUsers_Row(DataTable dt) : base(dt)
        {
            // NOTHING
        }
    }
}
