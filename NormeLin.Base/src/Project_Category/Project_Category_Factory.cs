/*
 * Reads, counts, deletes and saves PROJECT_CATEGORY records through ConnexionManager.PlmMain and
 * returns reads as Project_Category_Table. All three Get methods share the static adapter field by
 * ref, and Save passes it to SaveTable, so a save uses whatever the latest Get left there.
 */
using System.Data.Common;

namespace NormeLin.Base.Project_Category
{
    public static class Project_Category_Factory
    {
        static private System.Data.Common.DbDataAdapter adapter;

        static public Project_Category_Table GetAll()
        {
            return new Project_Category_Table(ConnexionManager.PlmMain.GetSPAll("PLM_GET_PROJECT_CATEGORY", ref adapter));
        }

        static public Project_Category_Table GetById(int id)
        {
            return new Project_Category_Table(ConnexionManager.PlmMain.GetSPById("GET_PROJECT_CATEGORY_BY_ID", "COM_CAT_ID", id, ref adapter));
        }

        static public Project_Category_Table GetByNam(string name)
        {
            // The object array holds the parameter name followed by its value.
            return new Project_Category_Table(ConnexionManager.PlmMain.GetSP(ref adapter, "GET_PROJECT_CATEGORY_BY_NAM", new object[] { "COM_CAT_NAM", name }));
        }

        static public void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("PROJECT_CATEGORY");
        }

        static public int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PROJECT_CATEGORY");
        }

        static public void Save(Project_Category_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, table);
        }
    }
}
