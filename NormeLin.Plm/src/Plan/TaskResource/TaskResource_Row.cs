namespace NormeLin.Plm.Plan.TaskResource
{
    using System.Data;

    public class TaskResource_Row : Row
    {
        /// <summary>
        /// Returns the raw cell value, so a database NULL comes back as DBNull rather than null;
        /// callers must check before casting.
        /// </summary>
        public object TSK_ID
        {
            get{return this["TSK_ID"];}
            set{this["TSK_ID"] = value;}
        }
        /// <summary>
        /// Same raw access as TSK_ID; together they form the row key.
        /// </summary>
        public object RSC_ID
        {
            get{return this["RSC_ID"];}
            set{this["RSC_ID"] = value;}
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dtRow">Une ligne du champ DataTable.</param>
        public TaskResource_Row(DataRow dtRow)
        : base(dtRow)
        {}
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dt">Le champ DataTable.</param>
        public TaskResource_Row(DataTable dt)
        : base(dt)
        {}

        /// <summary>
        /// Set the default value of the row.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
