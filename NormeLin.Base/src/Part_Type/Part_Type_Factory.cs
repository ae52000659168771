/*
 * Reads, counts, deletes and saves PART_TYPE records through ConnexionManager.PlmMain and returns
 * reads as Part_Type_Table. Every Get method passes the one static adapter by ref, and Save passes
 * that field to SaveTable, so saving uses whatever the latest Get left there.
 */
using System.Data.Common;

namespace NormeLin.Base.Part_Type
{
    public static class Part_Type_Factory
    {
        static private DbDataAdapter adapter;

        static public Part_Type_Table GetAll()
        {
            return new Part_Type_Table(ConnexionManager.PlmMain.GetSPAll("GET_ALL_PART_TYPE", ref adapter));
        }

        static public Part_Type_Table GetById(int idPartType)
        {
            return new Part_Type_Table(ConnexionManager.PlmMain.GetSPById("GET_PART_TYPE_BY_ID", "@PCE_TYP_ID", idPartType, ref adapter));
        }

        static public Part_Type_Table GetByNam(string partTypeName)
        {
            // The object array holds the parameter name followed by its value.
            return new Part_Type_Table(ConnexionManager.PlmMain.GetSP(ref adapter, "GET_PART_TYPE_BY_NAM", new object[] { "@PCE_TYP_NAM", partTypeName }));
        }

        static public Part_Type_Table GetPartSys()
        {
            return new Part_Type_Table(ConnexionManager.PlmMain.GetSP(ref adapter, "GET_PART_SYS"));
        }

        static public void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("PART_TYPE");
        }

        static public int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PART_TYPE");
        }

        static public void Save(Part_Type_Table tblPartType)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblPartType);
        }
    }
}
