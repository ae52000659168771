/*
 * Wraps one Profile_Strict row, reading and writing the name and profile id by column name through
 * the base indexer, and sets no default values on new rows.
 */
using System;
using System.Data;
using ValvoNia.Base.Extensions;
namespace NormeLin.Base.Profile_Strict
{
    public class Profile_Strict_Row : Row
    {
        public Object PRS_NAM
        {
            get { return this["PRS_NAM"]; }
            set { this["PRS_NAM"] = value; }
        }
        public Object PRF_ID
        {
            get { return this["PRF_ID"]; }
            set { this["PRF_ID"] = value; }
        }
        public Profile_Strict_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public Profile_Strict_Row(DataTable dt) : base(dt)
        {
        }
        public override void SetDefaultValue()
        {
        }
    }
}
