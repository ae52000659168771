/*
 * Reads, counts, clears and saves rows of the DRAWING_PROVISIONAL_WEIGHT table through
 * ConnexionManager.PlmMain, and works out a drawing's remaining weight from its provisional
 * weights. GetAll and GetByDrawingId each store the data adapter they receive in the shared static
 * field. Save writes through whichever adapter was stored last, so each save depends on the most
 * recent load.
 */
using NormeLin;
using System.Linq;
using Jalvavel.Processes.Base;
using System.Data.Common;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes;

namespace NormeLin.Plm.Plan.DrawingProvisionalWeight
{
    public static class DrawingProvisionalWeight_Factory
    {
        #region Fields

        /// <summary>
        /// Every caller shares this field, and each GetAll or GetByDrawingId call replaces it, so
        /// loading another set before saving changes the adapter Save uses.
        /// </summary>
        static DbDataAdapter dta;//obligatoire

        #endregion

        #region Methods

        #region GetAll
        public static DrawingProvisionalWeight_Table GetAll()
        {
            return new DrawingProvisionalWeight_Table(ConnexionManager.PlmMain.GetSPAll("DRAWING_PROVISIONAL_WEIGHT", out DrawingProvisionalWeight_Factory.dta));
        }
        #endregion

        #region DeleteAll
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("DRAWING_PROVISIONAL_WEIGHT");
        }
        #endregion
        #region Count
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("DRAWING_PROVISIONAL_WEIGHT");
        }
        #endregion
        #region Save
        public static void Save(DrawingProvisionalWeight_Table tbl)
        {
            // Uses the adapter from the latest load; GetRemainingWeight also loads, so calling it
            // between loading a table and saving that table changes the adapter.
            ConnexionManager.PlmMain.SaveTable(dta, tbl);
        }
        #endregion

        #region GetByDrawingId
        /// <summary>
        /// Retourne tous les poids provisoires liés à un dessin
        /// </summary>
        public static DrawingProvisionalWeight_Table GetByDrawingId(int idDwg)
        {
            return new DrawingProvisionalWeight_Table(
                ConnexionManager.PlmMain.GetSPById("DRAWING_PROVISIONAL_WEIGHT", "DWG_ID", idDwg, out DrawingProvisionalWeight_Factory.dta, "GetDrawingProvisionalWeightById"));
        }
        #endregion

        #region GetRemainingWeight
        /// <summary>
        /// Calcule le poids restant pour un dessin = Poids réel - somme des poids provisoires de type 1 (minimum 0)
        /// </summary>
        public static double GetRemainingWeight(int idDwg, double weight)
        {
            // Example: weight 100 with type-1 rows of 30 and 50 gives 20, and type-0 rows are
            // ignored; with no rows the weight is returned unchanged.
            double remainingWeight = weight;
            var table = GetByDrawingId(idDwg);
            if (table.Count > 0)
            {
                double provisionalWeightSum = table
                    .Where(w => w.DPR_TYP.ToInt32() == 1)
                    .Sum(w => w.DPR_PDS.ToDouble());
                remainingWeight = weight - provisionalWeightSum;
            }
            // Sets the result to 0 both for a sum larger than the weight, such as 100 minus 120,
            // and for a negative input weight.
            if (remainingWeight < 0)
            {
                remainingWeight = 0;
            }
            return remainingWeight;
        }
        #endregion

        #endregion
    }
}
