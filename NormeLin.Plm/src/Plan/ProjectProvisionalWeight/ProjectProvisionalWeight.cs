/*
 * Loads, counts, clears and saves the PROJECT_PROVISIONAL_WEIGHT table, which is keyed by COM_ID
 * and PPR_DAT, and works out how much of a weight remains once a project's type-1 entries are
 * deducted. The static factory shares one DbDataAdapter: the loading calls fill it by reference
 * and Save reuses it, so a save goes through whichever adapter the latest load set.
 */
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Plan.ProjectProvisionalWeight
{
    public class ProjectProvisionalWeight_Table : Table<ProjectProvisionalWeight_Row>
    {
        public const string TABLE_NAME = "PROJECT_PROVISIONAL_WEIGHT";

        public const string COM_ID = "COM_ID";

        public const string PPR_DAT = "PPR_DAT";

        public const string PPR_PDS = "PPR_PDS";

        public const string PPR_TYP = "PPR_TYP";

        public ProjectProvisionalWeight_Table(SP_DataTable dt)
            : base(dt)
        {
            AllowNew = true;
        }

        public ProjectProvisionalWeight_Table()
            : base()
        {
            AllowNew = true;
        }

        protected override void SetDescription()
        {
            nomTable = "PROJECT_PROVISIONAL_WEIGHT";

            CreateAllStandardColumn();
            CreateColumn(lm.iwe(1230905), lm.iwe(1230897));

            //Nécessaire pour charger les clefs
            base.CreateKey("COM_ID", "PPR_DAT");
        }

        protected override void GoFactorySave()
        {
            ProjectProvisionalWeight_Factory.Save(this);
        }
    }

    public static class ProjectProvisionalWeight_Factory
    {
        /// <summary>
        /// Shared by every load and save. GetAll and GetByComId overwrite it, and Save uses
        /// whatever it holds at that moment.
        /// </summary>
        static DbDataAdapter adapter;

        public static ProjectProvisionalWeight_Table GetAll()
        {
            return new ProjectProvisionalWeight_Table(ConnexionManager.PlmMain.GetSPAll("PROJECT_PROVISIONAL_WEIGHT", ref adapter, "COM_ID"));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("PROJECT_PROVISIONAL_WEIGHT");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PROJECT_PROVISIONAL_WEIGHT");
        }

        /// <summary>
        /// Requires an earlier GetAll or GetByComId call, since that call sets the adapter used
        /// here.
        /// </summary>
        public static void Save(ProjectProvisionalWeight_Table tbl)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tbl);
        }

        public static ProjectProvisionalWeight_Table GetByComId(int idCom)
        {
            return new ProjectProvisionalWeight_Table(ConnexionManager.PlmMain.GetSPById(ProjectProvisionalWeight_Table.TABLE_NAME, ProjectProvisionalWeight_Table.COM_ID, idCom, ref adapter, ProjectProvisionalWeight_Table.PPR_DAT));
        }

        /// <summary>
        /// Also replaces the shared adapter, because it loads through GetByComId.
        /// </summary>
        public static double GetRemainingWeight(int idCom, double weight)
        {
            double retVal = weight;

            var tbl = GetByComId(idCom);

            if(tbl.Count> 0)
            {
                // Only PPR_TYP 1 rows count. Example: weight 100 with type-1 rows of 30 and 50 and
                // a type-2 row of 40 gives 100 - 80 = 20. If the type-1 rows added up to 120, the
                // result would be clamped to 0.
                retVal = weight - tbl.Where(w => w.PPR_TYP.ToInt32() == 1).Sum(w => w.PPR_PDS.ToDouble());
            }

            if (retVal < 0)
                retVal = 0;

            return retVal;
        }
    }
}
