/*
 * Reads, counts, deletes and saves NESTBAR_TYPE records through ConnexionManager.PlmMain, and
 * wraps read results in Nestbar_Type_Table. The three Get methods pass the one static adapter
 * field by ref to the stored-procedure helpers. Save hands that same field to SaveTable, so a save
 * works with whatever adapter the most recent Get call left there. The company-filtered queries
 * are built by concatenating the id into SQL text. CommandIdNamBarTypeForCompany returns a
 * prepared command with a list parameter, or null if building it throws.
 */
using System.Collections.Generic;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.Nestbar_Type
{
    public static class Nestbar_Type_Factory
    {
        /// <summary>
        /// Shared by every Get method and by Save across all callers, since it is static.
        /// </summary>
        static private DbDataAdapter adapter;

        static public Nestbar_Type_Table GetAll()
        {
            return new Nestbar_Type_Table(ConnexionManager.PlmMain.GetSPAll("GET_ALL_NESTBAR_TYPE",   ref adapter));
        }

        static public Nestbar_Type_Table GetById(int idNestbarType)
        {
            return new Nestbar_Type_Table(ConnexionManager.PlmMain.GetSPById("GET_NESTBAR_TYPE_BY_ID", "BAR_TYP_ID", idNestbarType, ref adapter));
        }

        static public Nestbar_Type_Table GetByCpyId(int cpyId)
        {
            return new Nestbar_Type_Table(ConnexionManager.PlmMain.GetSPById("GET_NESTBAR_TYPE_BY_CPY_ID", "@CPY_ID", cpyId, ref adapter));
        }

        /// <summary>
        /// Only builds and returns the SQL text and runs nothing; with idCompany 3 the last line
        /// reads WHERE CPY_ID = 3.
        /// </summary>
        static public string sRequeteIdNamProjectTypeForCompany(int idCompany)
        {
            string sRequete = "";

            sRequete += "SELECT BAR_TYP_ID, BAR_TYP_NAM" + System.Environment.NewLine;
            sRequete += "FROM NESTBAR_TYPE" + System.Environment.NewLine;
            sRequete += "WHERE CPY_ID = " + idCompany.ToString();

            return sRequete;
        }

        static public void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("NESTBAR_TYPE");
        }

        static public int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("NESTBAR_TYPE");
        }

        /// <summary>
        /// Counts rows for one company with a concatenated query. Any exception while running it or
        /// parsing the result, including a null result, yields 0, so 0 can also mean failure. A
        /// scalar of 5 becomes the string "5" and is parsed back to 5.
        /// </summary>
        static public int NbEnregistrement(int cpyId)
        {
            string sRequete = "";

            sRequete += "SELECT COUNT(*)" + System.Environment.NewLine;
            sRequete += "FROM NESTBAR_TYPE" + System.Environment.NewLine;
            sRequete += "WHERE CPY_ID=" + cpyId.ToString();

            DbCommand command = ConnexionManager.PlmMain.GetCommand(sRequete);

            try
            {
                return int.Parse(command.ExecuteScalar().ToString());
            }
            catch
            {
                return 0;
            }
        }

        static public void Save(Nestbar_Type_Table tblNestbarType)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblNestbarType);
        }

        static public DbCommand CommandIdNamBarTypeForCompany(List<int> idList)
        {
            DbCommand command = null;

            string sqlAsk = "";
            try
            {
                sqlAsk += "SELECT BAR_TYP_ID, BAR_TYP_NAM" + System.Environment.NewLine;
                sqlAsk += "FROM NESTBAR_TYPE" + System.Environment.NewLine;
                sqlAsk += "WHERE BAR_TYP_ID IN @IdList" + System.Environment.NewLine;

                command = ConnexionManager.Default.GetCommand(sqlAsk);
                ConnexionManager.PlmMain.AddIntListParameter(command, "@IdList", idList.ToArray());
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "CommandIdNamProjectTypeForCompany",  "");
                command = null;
            }

            return command;
        }
    }
}
