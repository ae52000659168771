/*
 * Reads and saves PART_PRECUTTING_DEFORMATION_ITEM rows and converts them to and from CAM3D
 * PartShapePrecutting objects. GetEmptyTable, GetAll and GetById each keep the adapter their
 * stored procedure returned in the static dataAdapter. Save reuses whichever adapter was stored
 * last, so a save follows a read from this class. NbRows and DeleteById call their stored
 * procedures directly.
 */
using System.Data.Common;
using ValvoNia.Cad.Cam3D.PartData;
using NormeLin.Plm.Part;
using DevComponents.DotNetBar;

namespace NormeLin.Plm.PartShapePrecutting
{
    using PartShapePrecutting = ValvoNia.Cad.Cam3D.PartData.PartShapePrecutting;

    public static class PartPrecuttingDeformationItem_Factory
    {
        /// <summary>
        /// Shared by all callers and replaced on every read, so it belongs to the most recent one.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// maj des données dans PART_PRECUTTING_DEFORMATION_ITEM
        /// </summary>
        /// <param name="pssTable"></param>
        public static void Save(PartPrecuttingDeformationItem_Table pssTable)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, pssTable);
        }

        public static int NbRows()
        {
           return ConnexionManager.PlmMain.GetRowCount("SP_GetPartPrecuttingDeformationItemAll");
        }

        /// <summary>
        /// Efface un enregistrement de PART_PRECUTTING_DEFORMATION_ITEM
        /// </summary>
        /// <param name="pceId"></param>
        public static void DeleteById(int pceId)
        {
            // The part id is what reaches the stored procedure, as @PCE_ID.
            ConnexionManager.PlmMain.DeleteById("SP_DeletePartPrecuttingDeformationItemById", "@PCE_ID", pceId);
        }

        /// <summary>
        /// Convertit une ligne PartShapePrecutting en une entrée de la table PART_PRECUTTING_DEFORMATION_ITEM
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="partRow"></param>
        /// <param name="partShapePrecutting"></param>
        /// <returns></returns>
        public static PartPrecuttingDeformationItem_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, PartShapePrecutting partShapePrecutting)
        {
            PartPrecuttingDeformationItem_Row row = new PartPrecuttingDeformationItem_Row(tbl.GetTable());
             
            // SetFromCAM3D writes only the part id, the precutting's Id into SPS_ORD and its
            // RotationAngle into PDI_ANGLE.
            row.SetFromCAM3D(partRow, partShapePrecutting);
            return row;
        }

        public static PartShapePrecutting GetCam3D(PartPrecuttingDeformationItem_Row row)
        {
            // The as cast yields null instead of throwing if the row returns a different
            // ICam3DItem.
            return row.ToCam3D() as PartShapePrecutting;
        }

        public static PartPrecuttingDeformationItem_Table GetEmptyTable()
        {

            return new PartPrecuttingDeformationItem_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_GetPartPrecuttingDeformationItemEmpty", ref dataAdapter));
        }

        public static PartPrecuttingDeformationItem_Table GetAll()
        {
 
            return new PartPrecuttingDeformationItem_Table(ConnexionManager.PlmMain.GetSPAll("SP_GetPartPrecuttingDeformationItemAll", ref dataAdapter));
        }

        public static PartPrecuttingDeformationItem_Table GetById(int pceId)
        {
            return new PartPrecuttingDeformationItem_Table(ConnexionManager.PlmMain.GetSPById("SP_GetPartPrecuttingDeformationItemById", "@PCE_ID", pceId, ref dataAdapter));
        }
    }
}
