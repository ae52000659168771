using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using System;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        /// <summary>
        /// Obtient les NestBar par intermédiaire des Mefs et PANSO en foncion de la quantité utilisée
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        /// <history>31/10/2017 - use of Qtyuse column in the dataset</history>
        public static Nestdet_Table GetByMefIdWithQtyUse(int mefId)
        {
            string sSql = "";
            SP_DataTable dt = null;
            // DISTINCT collapses duplicate rows from the NestDet join, but rows with different
            // QtyUse values for the same nest stay separate.
            sSql += "SELECT DISTINCT NestNest.*, NestNestdet.QtyUse" + Environment.NewLine;
            sSql += "FROM NestNest INNER JOIN NestNestdet ON NestNest.Id = NestNestdet.IdNest" + Environment.NewLine;
            sSql += "INNER JOIN NestDet ON NestNest.IdPANSO = NestDet.IdPanSo" + Environment.NewLine;
            sSql += "WHERE NestDet.IdMef=" + mefId;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sSql, out dt);
            // The table name is set before StrongTyping runs on the table.
            dt.TableName = "Nestdet";
            StrongTyping(dt);
            return new Nestdet_Table(dt);
        }


        /// <summary>
        /// Obtient les NestBar par intermédiaire des Mefs et PANSO
        /// </summary>
        /// <param name="bradavanMef"></param>
        /// <param name="withPrfCat"></param>
        /// <returns></returns>
        public static Nestdet_Table GetByMefId(System.Collections.Generic.List<int> bradavanMef, bool withPrfCat = false)
        {
            // A single order without the material reference is handed to the single-id overload,
            // so that path's query and typing apply instead of the IN list below.
            if (bradavanMef.Count == 1 && !withPrfCat)
            {
                return Nestdet_Factory.GetByMefId(bradavanMef[0]);
            }

            SP_DataTable dt = null;
            string sSql = "SELECT DISTINCT NestNest.*" + Environment.NewLine;
            if (withPrfCat)
            {
                sSql = sSql + ",GPRefTable.Reference AS MatRefcom" + Environment.NewLine;
            }
            sSql = sSql + "FROM NestNest INNER JOIN NestDet ON NestNest.IdPANSO = NestDet.IdPanSo" + Environment.NewLine;
            if (withPrfCat)
            {
                // Left joins keep bars that have no matching material row; MatRefcom is then null
                // instead of the bar being dropped.
                sSql = sSql + "LEFT OUTER JOIN MatOptPrm ON MatOptPrm.IdMatPice = NestDet.IdMatUse LEFT OUTER JOIN MatMat ON MatMat.Id = MatOptPrm.IdMatBar" + Environment.NewLine;
                sSql = sSql + "LEFT OUTER JOIN GPRef AS GPRefTable ON GPRefTable.Id = MatMat.IdTable" + Environment.NewLine;
            }
            // bradavanMef must hold at least one id: an empty list throws here on bradavanMef[0]. Ids are
            // joined with commas, e.g. [12, 15, 20] gives "IN (12,15,20)".
            sSql = sSql + "WHERE NestDet.IdMef IN (" + bradavanMef[0];
            for (int i = 1; i < bradavanMef.Count; i++)
            {
                sSql = sSql + "," + bradavanMef[i];
            }
            sSql = sSql + ")";

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sSql, out dt);
            return new Nestdet_Table(dt);
        }
    }
}
