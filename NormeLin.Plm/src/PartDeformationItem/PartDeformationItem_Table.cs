/*
 * Describes the PART_DEFORMATION_ITEM table to the Table base class. SetDescription names the
 * table and declares the composite key PDF_ORD, DFI_ORD and CAM3D_GUID, the data columns and the
 * standard audit columns. Saving is handed to PartDeformationItem_Factory.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.PartDeformation;

namespace NormeLin.Plm.PartDeformationItem
{
    public class PartDeformationItem_Table : Table<PartDeformationItem_Row>
    {
        /// <summary>
        /// Same text as the nomTable set in SetDescription.
        /// </summary>
        public const string Name = "PART_DEFORMATION_ITEM";

        public PartDeformationItem_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PartDeformationItem_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "PART_DEFORMATION_ITEM";
            CreateKey("PDF_ORD", "DFI_ORD", "CAM3D_GUID");
            CreateColumn("PDF_ORD", "DFI_ORD", "CAM3D_GUID", "DFI_GEO", "DFI_STATUS");
            CreateStandardColumn("DATE_SAIS", "USER_SAIS", "DATE_MOD", "USER_MOD");
        }

        protected override void GoFactorySave() => PartDeformationItem_Factory.Save(this);
    }
}
