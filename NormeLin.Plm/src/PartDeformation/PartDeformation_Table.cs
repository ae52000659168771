/*
 * Describes PART_DEFORMATION to the base Table: a key of PCE_ID plus PDEF_ORD, four standard
 * columns and CHAMP_ID. GoFactorySave passes saves to PartDeformation_Factory.Save, which writes
 * through that factory's last-read adapter.
 */
namespace NormeLin.Plm.PartDeformation
{
    public class PartDeformation_Table : Table<PartDeformation_Row>
    {
        public const string Name = "PART_DEFORMATION";
        
        public PartDeformation_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public PartDeformation_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "PART_DEFORMATION";
            this.CreateKey(new string[] { "PCE_ID", "PDEF_ORD" });
            this.CreateStandardColumn(new string[] { "PCE_ID", "PDEF_ORD", "PDEF_STATE", "PDEF_STATE_OP" });
            this.CreateColumn(new string[] { "CHAMP_ID" });
        }

        protected override void GoFactorySave()
        {
            PartDeformation_Factory.Save(this);
        }

    }
}
