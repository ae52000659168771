/*
 * Reads and writes the plate scrap disposal table and decides whether a plate offcut is large
 * enough to keep. Read methods take an optional connection, which defaults to
 * ConnexionManager.Default, and each stores its adapter in a shared field; Save prefers the
 * adapter carried by the table itself. IsPlateOffcutReusable loads one company's scrap rules
 * through GetByCpyId and passes them to IsReusableScrap. That method compares the plate's length
 * and width, in either orientation, with the minimum sizes of the row that matches its thickness,
 * or else of the rows that have no thickness.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.PlateScrap
{
    /// <summary>
    ///  DataAcces sur la table PLATE_SCRAP_DISPOSAL
    /// </summary>
    public static class PlateScrap_Factory
    {
        /// <summary>
        /// Adapter filled last, used by Save for a table that no read method returned.
        /// </summary>
        static DbDataAdapter adapter;

        #region Méthodes

        #region GetAll

        /// <summary>
        /// Retourne la table complete sans filtres.
        /// </summary>
        /// <returns>
        /// PlateScrap_Table contenant toutes les données.
        /// </returns>
        public static PlateScrap_Table GetAll()
        {
            return new PlateScrap_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(199487), ref adapter));
        }

        #endregion


        #region "ById" 

        public static PlateScrap_Table GetById(int iIdPlateScrap, ConnectionFlavorBase cnxObject = null)
        {
            if(cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Looks up a single row by its id through the chosen connection and replaces the
            // shared adapter.
            return new PlateScrap_Table(cnxObject.GetSPById(ed.azm(199443), ed.azm(205564), iIdPlateScrap, ref adapter, ""));
        }

        #endregion

        public static PlateScrap_Table GetByCpyId(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            DbCommand comm;
            PlateScrap_Table plateScrapTable;
            // Any failure while building or running the query yields null instead of an exception;
            // IsReusableScrap treats null as reusable, so a failed lookup accepts the offcut.
            try
            {
                SP_DataTable dt = null;
                string requete = ed.azm(212675) +Environment.NewLine;
                requete += ed.azm(212577) + Environment.NewLine;
                requete += ed.azm(212572) + Environment.NewLine;
                comm = cnxObject.GetCommand(requete);
                cnxObject.AddParameter(comm, ed.azm(212648), DbType.Int32, cpyId);
                adapter = cnxObject.GetSPTableEtDataAdapter(comm, ref dt);
                plateScrapTable = new PlateScrap_Table(dt);
            }catch (Exception)
            {
                plateScrapTable = null;
            }
            return plateScrapTable;
        }

        public static void DeleteAll()
        {
           
            ConnexionManager.PlmMain.DeleteAll("PLATE_SCRAP_DISPOSAL");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PLATE_SCRAP_DISPOSAL");
        }

        public static void Save(PlateScrap_Table tblPlateScrap)
        {
           
            // A table returned by a read method is saved through the adapter that filled it.
            ConnexionManager.PlmMain.SaveTable(tblPlateScrap?.DbDataAdapter ?? adapter, tblPlateScrap);
        }

        /// <summary>
        /// Returns true without looking at sizes when there are no rules, or when every row has a
        /// thickness and none equals mmThickness, so a thickness with no rule is never rejected.
        /// </summary>
        public static bool IsReusableScrap(PlateScrap_Table plateScrapTable, double mmLength, double mmWidth, double mmThickness)
        {
            if(plateScrapTable == null || plateScrapTable.Count == 0 || (!plateScrapTable.Any(p=>p.PSC_THK.IsNullOrDbNull()) && !plateScrapTable.Any(p=>p.PSC_THK.ToDouble(0) == mmThickness)))
            {
                return true;
            }
            bool isReusableScrap = false, firstIsReusable = false, thicknessFound = false;
            foreach(var plateScrap in plateScrapTable)
            {
                // The first row with exactly this thickness decides alone and stops the loop; e.g.
                // a row of 300 by 200 accepts a 250 by 400 plate, because 400 >= 300 and 250 >=
                // 200 in the swapped orientation.
                if(plateScrap.PSC_THK.ToDoubleNullable() == mmThickness)
                {
                    isReusableScrap = (mmLength >= plateScrap.PSC_LEN.ToDouble(0) && mmWidth >= plateScrap.PSC_WDT.ToDouble(0)) ||
                        (mmWidth >= plateScrap.PSC_LEN.ToDouble(0) && mmLength >= plateScrap.PSC_WDT.ToDouble(0));
                    thicknessFound = true;
                    break;
                }
                else if(!firstIsReusable && plateScrap.PSC_THK.ToDoubleNullable() == null)
                {
                    firstIsReusable = (mmLength >= plateScrap.PSC_LEN.ToDouble(0) && mmWidth >= plateScrap.PSC_WDT.ToDouble(0)) ||
                        (mmWidth >= plateScrap.PSC_LEN.ToDouble(0) && mmLength >= plateScrap.PSC_WDT.ToDouble(0));
                }
            }
            return thicknessFound ? isReusableScrap : firstIsReusable;
        }

        public static bool IsPlateOffcutReusable(int cpyId, double mmLength, double mmWidth, double mmThickness, ConnectionFlavorBase cnxObject = null)
        {
            return IsReusableScrap(GetByCpyId(cpyId, cnxObject), mmLength, mmWidth, mmThickness);
        }
    }
    #endregion
}
