/*
 * Loads and saves TREATMENT_STRICT rows through ConnexionManager.PlmMain. GetByNam runs a
 * parameterised select filtered on trs_nam, and GetAll reads the whole table. Each load stores its
 * data adapter in the shared static field. Save then writes the table back through that adapter,
 * so it needs a prior load and uses whichever adapter the last load left.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Jalvavel.Logic.Objects;


namespace NormeLin.Base.Treatment_Strict
{
    public static class Treatment_Strict_Factory
    {
        static DbDataAdapter adapter =null;

        public static Treatment_Strict_Table GetByNam(string TRS_NAM)

        {
            DbCommand dbcom; Treatment_Strict_Table retour; SP_DataTable dtRetour = null;

            try
            {
                // La requete 
                string sqlSelect = @"select * from treatment_strict" + Environment.NewLine;
                // The name is bound as the :trs_nam parameter rather than concatenated into the
                // SQL text.
                sqlSelect = sqlSelect + @"where trs_nam = :trs_nam" + Environment.NewLine;
                sqlSelect = sqlSelect + @"order by trs_nam" + Environment.NewLine;

                dbcom = ConnexionManager.PlmMain.GetCommand(sqlSelect);
                ConnexionManager.PlmMain.AddParameter(dbcom, "trs_nam", DbType.String, TRS_NAM);
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbcom, ref dtRetour);


                retour = new Treatment_Strict_Table(dtRetour);
            }
            catch { throw; }


            return retour;
        }

        public static Treatment_Strict_Table GetAll()
        {

            return new Treatment_Strict_Table(ConnexionManager.PlmMain.GetSPAll("treatment_strict", ref adapter));
        }

        public static void Save(Treatment_Strict_Table tblTreatment_Strict)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblTreatment_Strict);

        }
    }
}
