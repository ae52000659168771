/*
 * Describes the PART_MACRO table to the Table base class: its name, its MAC_* columns, the
 * standard columns, and the composite key of PCE_ID and PBT_ORD. Saving is routed to
 * PartMacro_Factory.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Part;


namespace NormeLin.Plm.PartMacro
{
    public class PartMacro_Table : Table<PartMacro_Row>
    {
        public const string Name = "PART_MACRO";

        public PartMacro_Table(SP_DataTable dt) : base(dt) { }
        public PartMacro_Table() { }


        protected override void SetDescription()
        {
            this.nomTable = Name;
            this.CreateColumn("MAC_NAME", "MAC_TYPE", "MAC_PROCESS", "MAC_PARAM", "MAC_STATUS");
            this.CreateStandardColumn();
            this.CreateKey("PCE_ID", "PBT_ORD");
        }

        protected override void GoFactorySave() { PartMacro_Factory.Save(this); }
    }
}
