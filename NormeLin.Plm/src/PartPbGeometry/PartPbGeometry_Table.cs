/*
 * Describes the in-memory PART_PB_GEOMETRY table, whose rows are keyed by part id and order, and
 * sends its saves to the factory.
 */
using ValvoNia.Base;

namespace NormeLin.Plm.PartPbGeometry
{
    public partial class PartPbGeometry_Table : Table<PartPbGeometry_Row>
    {
        public const string Name = "PART_PB_GEOMETRY";

        public PartPbGeometry_Table(SP_DataTable dt) : base(dt) { }
        public PartPbGeometry_Table() {}

        protected override void SetDescription()
        {
            nomTable = PartPbGeometry_Table.Name;

            base.CreateStandardColumn();

            base.CreateColumn(PartPbGeometry_Table.KEY_PBG_SRC,
                PartPbGeometry_Table.KEY_PBG_ORD,
                PartPbGeometry_Table.KEY_PBT_ORD,
                PartPbGeometry_Table.KEY_PBG_TYP,
                PartPbGeometry_Table.KEY_PBG_MSG,
                PartPbGeometry_Table.KEY_PBG_DET);

            // The key is PCE_ID with PBG_ORD, so several rows per part are allowed as long as
            // their orders differ.
            base.CreateKey(PartPbGeometry_Table.KEY_PCE_ID,
                PartPbGeometry_Table.KEY_PBG_ORD);
        }

        protected override void GoFactorySave()
        {
            // Saving goes through the factory's shared adapter, as left by its latest load.
            PartPbGeometry_Factory.Save(this);
        }
    }
}
