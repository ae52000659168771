/*
 * Describes the BLUEPRINT table for the Table base class and routes its saves to
 * Blueprint_Factory. The constants give column names as literal text for callers, while
 * SetDescription sets the table name, columns and key that the base class uses.
 */
using System.Data.Common;
using ValvoNia.Base.Enums;
using NormeLin.Base;

namespace NormeLin.Plm.Blueprint
{
    public class Blueprint_Table : Table<Blueprint_Row>
    {
        public const string Name = "BLUEPRINT";
        public const string BPR_ID = "BPR_ID";
        public const string CPY_ID = "CPY_ID";
        public const string BPR_NAM = "BPR_NAM";
        public const string BPR_REV = "BPR_REV";
        public const string BPR_REV_DATE = "BPR_REV_DATE";
        public const string BPR_REV_MARK = "BPR_REV_MARK";
        public const string BST_ID = "BST_ID";
        public const string BPR_DES = "BPR_DES";
        public const string BPR_AUTH = "BPR_AUTH";
        public const string BPR_DOC_TYP = "BPR_DOC_TYP";
        public const string BPR_HOLD = "BPR_HOLD";
        public const string DOC_NUM = "DOC_NUM";
        public const string COM_ID = "COM_ID";

        public Blueprint_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Blueprint_Table()
        {
        }

        /// <summary>
        /// Saving goes through the factory's shared adapter, so it uses the command of the last
        /// factory query.
        /// </summary>
        protected override void GoFactorySave()
        {
            Blueprint_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            nomTable = lm.iwe(1928214);
            // Twelve regular columns and four standard columns are declared. The same name then
            // serves as both the key and the id field, which keeps the two in step.
            CreateColumn(lm.iwe(1929184), lm.iwe(1929191), lm.iwe(1929064), lm.iwe(1929056), lm.iwe(1929085), lm.iwe(1928968), lm.iwe(1928975), lm.iwe(1928967), lm.iwe(1928976), lm.iwe(1928957), lm.iwe(1928774), lm.iwe(1928789));
            CreateStandardColumn(lm.iwe(1928739), lm.iwe(1930267), lm.iwe(1931999), lm.iwe(1931796));
            CreateKey(lm.iwe(1932780));
            sChampId = lm.iwe(1932780);
        }
    }
}
