/*
 * Describes the in-memory PART_PB_TOOL table and routes its saves to PartPbTool_Factory.
 */
using ValvoNia.Base;

namespace NormeLin.Plm.PartPbTool
{
    public partial class PartPbTool_Table : Table<PartPbTool_Row>
    {
        public const string Name = "PART_PB_TOOL";

        public PartPbTool_Table(SP_DataTable dt) : base(dt) { }
        public PartPbTool_Table() {}

        protected override void SetDescription()
        {
            nomTable = PartPbTool_Table.Name;

            base.CreateStandardColumn();

            base.CreateColumn(PartPbTool_Table.KEY_PBT_ORD,
                PartPbTool_Table.KEY_PBT_DIA);

            // The key spans PCE_ID, PBT_ORD and PBT_TYP, so one part may hold several rows
            // differing in order or type.
            base.CreateKey(PartPbTool_Table.KEY_PCE_ID,
                PartPbTool_Table.KEY_PBT_ORD,
                PartPbTool_Table.KEY_PBT_TYP);
        }

        protected override void GoFactorySave()
        {
            // Uses the adapter left by the factory's latest load.
            PartPbTool_Factory.Save(this);
        }
    }
}
