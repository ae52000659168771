/*
 * Typed table for BLUEPRINT_STATUS. Its constants name the table and its columns, SetDescription
 * builds the key and columns, and GoFactorySave sends saves through BlueprintStatus_Factory.
 */
namespace NormeLin.Base.BlueprintStatus
{
    public class BlueprintStatus_Table : Table<BlueprintStatus_Row>
    {
        public const string Name = "BLUEPRINT_STATUS";
        public const string BST_ID = "BST_ID";
        public const string CPY_ID = "CPY_ID";
        public const string BST_NAM = "BST_NAM";
        public const string BST_DES = "BST_DES";
        public const string BST_SYS = "BST_SYS";

        public BlueprintStatus_Table(SP_DataTable dt)
            : base(dt)
        { }

        public BlueprintStatus_Table()
        {}

        /// <summary>
        /// Called by the base Table. It saves through the factory's shared adapter, which is
        /// whichever one the factory's latest read left there.
        /// </summary>
        protected override void GoFactorySave()
        {
            BlueprintStatus_Factory.Save(this);
        }

        protected override void SetDescription()
        {
            nomTable = "BLUEPRINT_STATUS";
            // Neither constructor sets the id field, so this is where BST_ID becomes it.
            sChampId = "BST_ID";
            CreateKey(new string[] { "BST_ID" });
            CreateColumn(new string[] { "BST_NAM", "BST_DES", "CPY_ID", "BST_SYS" });
            CreateStandardColumn(new string[] { "BST_NAM", "BST_DES", "CPY_ID", "BST_SYS" });
        }
    }
}
