/*
 * Wraps one lock-summary data row, exposing USR_ID, EMP_ID, USR_NAM, COMPUTER and CONNECTED as
 * untyped object properties that read and write the matching column through the row indexer.
 */
using NormeLin.Base;
using System.Data;


namespace NormeLin.Base.LockSummary
{
    public class LockSummary_Row : Row
    {
        public object USR_ID { get { return this["USR_ID"]; } set { this["USR_ID"] = value; } }
        public object EMP_ID { get { return this["EMP_ID"]; } set { this["EMP_ID"] = value; } }
        public object USR_NAM { get { return this["USR_NAM"]; } set { this["USR_NAM"] = value; } }
        public object COMPUTER { get { return this["COMPUTER"]; } set { this["COMPUTER"] = value; } }
        public object CONNECTED { get { return this["CONNECTED"]; } set { this["CONNECTED"] = value; } }

        public LockSummary_Row(DataRow dtRow) : base(dtRow) { }
        public LockSummary_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Left empty without calling the base, so new rows get no default values.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
                
    }

}
