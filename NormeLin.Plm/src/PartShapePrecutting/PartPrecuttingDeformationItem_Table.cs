/*
 * Declares the key (PCE_ID alone) and the columns to the base Table, and sends GoFactorySave to
 * PartPrecuttingDeformationItem_Factory.Save, which writes through the adapter of that factory's
 * last read.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.PartData;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartShapePrecutting
{
    /// <summary>
    /// Schema of PART_PRECUTTING_DEFORMATION_ITEM, typed with PartPrecuttingDeformationItem_Row rows.
    /// </summary>
    public class PartPrecuttingDeformationItem_Table : Table<PartPrecuttingDeformationItem_Row>
    {
        public const string Name = "PART_PRECUTTING_DEFORMATION_ITEM";
        
        public PartPrecuttingDeformationItem_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public PartPrecuttingDeformationItem_Table()
        {
          
        }

        protected override void SetDescription()
        {
            nomTable = "PART_PRECUTTING_DEFORMATION_ITEM";
            // PART_DEFORMATION's key adds PDEF_ORD, but this key has no ordinal column, only the
            // part id.
            this.CreateKey(new string[] { "PCE_ID" });
            this.CreateStandardColumn(new string[] { "PCE_ID" });
            // SPS_ORD and CHAMP_ID are the columns declared beyond the standard PCE_ID.
            this.CreateColumn(new string[] { "SPS_ORD", "CHAMP_ID" });
            sChampId = "";
         }

        protected override void GoFactorySave()
        {
            PartPrecuttingDeformationItem_Factory.Save(this);
        }
    }

}
