/*
 * Copies a CAM3D PartShapePrecutting into a PART_PRECUTTING_DEFORMATION_ITEM row and back. Three
 * columns take part in the round trip: PCE_ID from the part row, SPS_ORD from the precutting's Id
 * and PDI_ANGLE from its RotationAngle. PDI_TYPE and PDI_X get values in SetDefaultValue, but
 * neither conversion touches them.
 */
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartShapePrecutting
{
    using PartShapePrecutting = ValvoNia.Cad.Cam3D.PartData.PartShapePrecutting;

    /// <summary>
    /// Typed access to PART_PRECUTTING_DEFORMATION_ITEM columns. It does not implement
    /// SOLVEVAN_Cam3DItem, so ToCam3D is a plain method here.
    /// </summary>
    public class PartPrecuttingDeformationItem_Row:Row
    {
        
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        public object SPS_ORD
        {
            get { return this["SPS_ORD"]; }
            set { this["SPS_ORD"] = value; }
        }

        public object PDI_TYPE
        {
            get { return this["PDI_TYPE"]; }
            set { this["PDI_TYPE"] = value; }
        }

        public object PDI_X
        {
            get { return this["PDI_X"]; }
            set { this["PDI_X"] = value; }
        }

        public object PDI_ANGLE
        {
            get { return this["PDI_ANGLE"]; }
            set { this["PDI_ANGLE"] = value; }
        }
        public PartPrecuttingDeformationItem_Row(DataRow dtRow)
             : base(dtRow)
        {  
        }

        public PartPrecuttingDeformationItem_Row(DataTable dt)
            : base(dt)
        {
           
        }

        public override void SetDefaultValue()
        {
            // SPS_ORD starts at -1, PDI_X and PDI_ANGLE at 0, and PDI_TYPE at the
            // PartDeformationNodeType member with value 0.
            SPS_ORD = -1;
            PDI_X = (double)0;
            PDI_TYPE = default(PartDeformationNodeType);
            PDI_ANGLE = (double)0;

        }

        

        /// <summary>
        /// Transforme un objet PartShapePrecutting en ligne de PART_PRECUTTING_DEFORMATION_ITEM
        /// </summary>
        /// <param name="partRow"></param>
        /// <param name="partPrecutting"></param>
        public void SetFromCAM3D(Part_Base_Row partRow, PartShapePrecutting partPrecutting)
        {
            // PDI_ANGLE receives RotationAngle: a precutting turned by 90.0 is stored as 90.0, and
            // ToCam3D reads it back into RotationAngle.
            this.PCE_ID = partRow.PCE_ID;
            this.SPS_ORD = partPrecutting.Id;
            this.PDI_ANGLE = partPrecutting.RotationAngle;

        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            // Only Id and RotationAngle are restored, so the returned object carries no part id.
            PartShapePrecutting pp = new PartShapePrecutting();
            int sps_Id = this.SPS_ORD.ToInt32();
            double rotateAngle = this.PDI_ANGLE.ToDouble();
            int pceId = this.PCE_ID.ToInt32();
            
            pp.Id = sps_Id;
            pp.RotationAngle = rotateAngle;
            return pp;
        }
    }
}
