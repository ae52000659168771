using NormeLin;

namespace NormeLin.Plm.BlueprintTier
{
    public class BlueprintTier_Table : Table<BlueprintTier_Row>
    {
        public const string TABLE_NAME = "BLUEPRINT_TIER";
        public const string TABLE_ID = "BPT_ID";
        // Column SetDescription creates beside the id; named after itself (chosen).
        public const string PROPERTY_TYPE = "PROPERTY_TYPE";
        public const string BPT_NAM = "BPT_NAM";
        public const string BPT_DES = "BPT_DES";

        public BlueprintTier_Table(SP_DataTable dt)
                    : base(dt)
        {
        }

        public BlueprintTier_Table()
            : base()
        {
        }

        /// <summary>
        /// Builds the column layout: the table name first, then the id, type, name and description columns, the
        /// standard columns, and the key.
        /// </summary>
        protected override void SetDescription()
        {
            this.
                nomTable = BlueprintTier_Table.TABLE_NAME;

            this.
                CreateColumn(new string[] { BlueprintTier_Table.TABLE_ID, BlueprintTier_Table.PROPERTY_TYPE, BlueprintTier_Table.BPT_NAM, BlueprintTier_Table.BPT_DES });

            this.
                CreateAllStandardColumn();
            // The id column must be named before CreateKey runs, since the key is built on that
            // field.
            this.
                sChampId = BlueprintTier_Table.TABLE_ID;
            this.
                CreateKey();

        }

        /// <summary>
        /// Saving the table goes through the factory, so it reuses the factory's shared data
        /// adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
            BlueprintTier_Factory.Save(this);
        }
    }
}
