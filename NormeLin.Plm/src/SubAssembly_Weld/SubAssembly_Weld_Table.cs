/*
 * Describes the SUBASSEMBLY_WELD table to the base Table. SetDescription registers six data
 * columns and four standard columns, and makes SAW_ID the id field and the key. GoFactorySave
 * sends saving to SubAssembly_Weld_Factory.Save, which writes through the factory's shared
 * adapter. The nested Description holds the table name, column names and foreign key names as
 * constants, which the row class, the factory and this class use instead of literals.
 */
using cg = NormeLin.Plm.SubAssembly_Weld.SubAssembly_Weld_Table.Description;

namespace NormeLin.Plm.SubAssembly_Weld
{
    public class SubAssembly_Weld_Table : Table<SubAssembly_Weld_Row>
    {
        public SubAssembly_Weld_Table(SP_DataTable dt) : base(dt)
        {
        }
        public SubAssembly_Weld_Table()
        {
        }



        protected override void SetDescription()
        {
            // This literal matches Description.Name, but it is written separately, so a rename has
            // to change both.
            nomTable = "SUBASSEMBLY_WELD";

            CreateColumn(cg.Fields.SAW_ID, cg.Fields.WLD_ID, cg.Fields.PREASSI_ID1, cg.Fields.PREASSI_ID2, cg.Fields.PCE_ID1, cg.Fields.PCE_ID2);

            CreateStandardColumn(cg.Fields.DATC, cg.Fields.DATM, cg.Fields.USR_IDC, cg.Fields.USR_IDM);

            // SAW_ID is used here as the id field and below as the key, so the two settings name
            // the same column.
            sChampId = cg.Fields.SAW_ID;

            CreateKey(cg.Fields.SAW_ID);

        }

        /// <summary>
        /// Saving goes through the factory's static adapter, so the result depends on which factory
        /// load last set that adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
            SubAssembly_Weld_Factory.Save(this);
        }

        public static class Description
        {
            public const string Name = "SUBASSEMBLY_WELD";

            public static class Fields
            {
                public const string SAW_ID = "SAW_ID";
                public const string WLD_ID = "WLD_ID";
                public const string PREASSI_ID1 = "PREASSI_ID1";
                public const string PREASSI_ID2 = "PREASSI_ID2";
                public const string PCE_ID1 = "PCE_ID1";
                public const string PCE_ID2 = "PCE_ID2";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }

            /// <summary>
            /// Holds the names of the table's foreign key constraints as constants, next to the
            /// column names.
            /// </summary>
            public static class Keys
            {
                public const string FkSubAssemblyWeldItWeld = "FK_SUBASSEMBLY_WELD_IT_WELD";
                public const string FkSubAssemblyWeldItPart1 = "FK_SUBASSEMBLY_WELD_IT_PART1";
                public const string FkSubAssemblyWeldItPart2 = "FK_SUBASSEMBLY_WELD_IT_PART2";
                public const string FkSubAssemblyWeldItSubAssemblyItem1 = "FK_SUBASSEMBLY_WELD_IT_SUBASSEMBLY_ITEM1";
                public const string FkSubAssemblyWeldItSubAssemblyItem2 = "FK_SUBASSEMBLY_WELD_IT_SUBASSEMBLY_ITEM2";
            }
        }
    }
}
