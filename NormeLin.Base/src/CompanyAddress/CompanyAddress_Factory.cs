/*
 * Loads, deletes, counts and saves company address rows through stored procedures on the main
 * connection. Both Get methods pass the shared adapter by reference, and Save passes that same
 * adapter back, so a table should be loaded through this factory before it is saved.
 * GetCurrentCompany filters the rows by the current company's ID.
 */
using System.Data.Common;
using ValvoNia.Base;
using NormeLin.Base.Address;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.CompanyAddress
{
    public static class CompanyAddress_Factory
    {
        /// <summary>
        /// Shared by every call; the last Get to run decides which adapter Save uses.
        /// </summary>
        private static DbDataAdapter _adp;        

        #region Get
        public static CompanyAddress_Table GetAll()
        {
            return new CompanyAddress_Table(ConnexionManager.PlmMain.GetSPAll("SP_CPA_GET_ALL", ref _adp));
        }

        public static CompanyAddress_Table GetCurrentCompany()
        {
            string query = "SP_CPA_GET_BY_CPY_ID";

            return new CompanyAddress_Table(ConnexionManager.PlmMain.GetSP(ref _adp, query, "CPY_ID", CurrentCompany.ID));
        }
        #endregion

        #region Delete
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("SP_CPA_DEL_ALL");
        }

        #endregion

        #region Save
        public static void Save(CompanyAddress_Table tblCompanyAddress)
        {
            ConnexionManager.PlmMain.SaveTable(_adp, tblCompanyAddress);            
        }
        #endregion
        #region Data count
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("SP_CPA_GET_NB");
            
        }
        #endregion
    }
}
