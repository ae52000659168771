using ValvoNia.Base;
using System;
using System.Data.Common;

namespace NormeLin.Plm.Select_Filter
{
    public static class Select_Filter_Factory
    {
        /// <summary>
        /// One adapter is shared by every table this factory loads; each load replaces it, so Save
        /// uses the adapter from the most recent load.
        /// </summary>
        private static DbDataAdapter mSelect_Filter_Adapter;

        public static string RequeteFilterForCompanyCourante()
        {
            // The company id is joined into the SQL text, so the query only ever returns filters
            // for the current company.
            return "SELECT * FROM selectFilter" + Environment.NewLine + "WHERE cpy_id = " + CurrentCompany.ID;
        }

        /// <summary>
        /// Sélectionner les données de la table SELECTFILTER.
        /// </summary>
        /// <returns>Le résultat de la requête.</returns>
        public static DbDataReader drFilterForCompanyCourante()
        {
            return ConnexionManager.PlmMain.GetReader(RequeteFilterForCompanyCourante() + " order by SFI_NAM");
        }

        public static Select_Filter_Table GetById(int iIdFilter)
        {
            return new Select_Filter_Table(ConnexionManager.PlmMain.GetSPById("AAA_SELSELECT_FILTER", "SFI_ID", iIdFilter, ref mSelect_Filter_Adapter, ""));
        }

        /// <summary>
        /// Sélectionner les données de la table SELECTFILTER.
        /// </summary>
        /// <returns>Une table contenant les informations de la table SELECTFILTER.</returns>
        public static Select_Filter_Table GetAll()
        {
            return new Select_Filter_Table(ConnexionManager.PlmMain.GetSPAll("AAA_SELSELECT_FILTER", ref mSelect_Filter_Adapter));
        }

        /// <summary>
        /// Enregistrer la table dans la base de données.
        /// </summary>
        /// <param name="tblSelectPart">Table contenant les informations à enregistrer.</param>
        public static void Save(Select_Filter_Table tblSelectPart)
        {
            // Throws or misbehaves if neither GetById nor GetAll has run yet, since the adapter is
            // still null.
            ConnexionManager.PlmMain.SaveTable(mSelect_Filter_Adapter, tblSelectPart);
        }
    }
}
