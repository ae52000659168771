/*
 * Describes Profile_Strict with PRS_NAM as its column, PRF_ID as its key and no id field, and
 * saves through Profile_Strict_Factory.
 */
using ValvoNia.Base.Tools;
using System.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Profile_Strict
{
    public class Profile_Strict_Table : Table<Profile_Strict_Row>
    {

        public Profile_Strict_Table(SP_DataTable dt) : base(dt)
        {
        }
        public Profile_Strict_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "Profile_Strict";
            base.CreateColumn("PRS_NAM");
            sChampId = "";

            base.CreateKey("PRF_ID");
            base.CreateStandardColumn("CRE_BY", "CRE_AT", "MOD_BY", "MOD_AT");
        }

        protected override void GoFactorySave()
        {
            Profile_Strict_Factory.Save(this);
        }

        public Profile_Strict_Row FindPrfName(string name)
        {
            // Passes the name through StringToRowFilter before quoting it into the filter, then
            // returns the first matching row, or null if none matches.
            DataRow[] selectingRows = base.SelectDataRows("PRS_NAM = '"+ ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(name) + "'");
            if (selectingRows.Length == 0)
                return null;
            return selectingRows[0].ToSpRow() as Profile_Strict_Row;
        }
    }
}
