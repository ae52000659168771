/*
 * Holds rows of type SubAssembly_Item_Row as a table, built either from an SP_DataTable or empty,
 * and hands saving to SubAssembly_Item_Factory. Two internal ids start at -1 until a caller sets
 * them. The nested Description class gathers the table name, column names and key names as string
 * constants, so callers don't spell them out by hand.
 */
using ValvoNia.Base;

namespace NormeLin.Plm.SubAssembly_Item
{
    //
    public class SubAssembly_Item_Table : Table<SubAssembly_Item_Row>
    {
        /// <summary>
        /// Both ids stay at -1 until set, and change only through their setters.
        /// </summary>
        internal int DwgId{get => dwgId;set => dwgId = value;}
        int dwgId = -1;
        internal int AssId{get => assId;set => assId = value;}
        int assId = -1;
        //
        public SubAssembly_Item_Table(SP_DataTable dt):base(dt)
        {}
        public SubAssembly_Item_Table()
        {}
        //
        protected override void GoFactorySave()
        {
            // Passes the whole table, not single rows, to the factory's Save.
            SubAssembly_Item_Factory.Save(this);
        }

        public static class Description
        {
            public const string Name = "SUBASSEMBLY_ITEM";
            public static class Fields
            {
                public const string PREASSI_ID = "PREASSI_ID";
                public const string PRE_ID = "PRE_ID";
                public const string PCE_ID = "PCE_ID";
                public const string PREASSI_MAT = "PREASSI_MAT";
                public const string PREASSI_REV = "PREASSI_REV";
                public const string PRE_PLANE = "PRE_PLANE";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
            public static class Keys
            {
                /// <summary>
                /// Key names are plain strings that give the foreign key names exactly as written.
                /// </summary>
                public const string FkSubAssemblyItemItSubAssembly = "FK_SUBASSEMBLY_ITEM_IT_SUBASSEMBLY";
                public const string FkSubaAssemblyItemItPart = "FK_SUBASSEMBLY_ITEM_IT_PART";
            }
        }
    }
}
