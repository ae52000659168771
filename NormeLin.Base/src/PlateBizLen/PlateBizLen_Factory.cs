/*
 * Loads and saves Plate_BizLen rows through ConnexionManager.PlmMain and turns a loaded table into
 * a PlateBizLenList. Each load method leaves its data adapter in the single static field
 * daPlateBizLen, and Save writes a table back through that same adapter. A table must therefore be
 * loaded before it is saved, and Save uses whichever adapter the latest load stored.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;

namespace NormeLin.Base.PlateBizLen
{
    public static class PlateBizLen_Factory
    {
        #region Attributs
        /// <summary>
        /// Shared by every load method and by Save; each new load replaces the adapter that an
        /// earlier table was read with.
        /// </summary>
        private static DbDataAdapter daPlateBizLen;
        #endregion

        #region SELECT
        public static PlateBizLen_Table GetAll()
        {
            PlateBizLen_Table tbl;
            tbl = new PlateBizLen_Table(ConnexionManager.PlmMain.GetSPAll("Plate_BizLen",ref PlateBizLen_Factory.daPlateBizLen));
            return tbl;
        }
        public static PlateBizLen_Table GetById(int iIdPlateBizLen)
        {
            PlateBizLen_Table tbl;
            tbl = new PlateBizLen_Table(ConnexionManager.PlmMain.GetSPById("sp_Plate_BizLenGetById", "@p_IdPlateBizLen", iIdPlateBizLen, ref PlateBizLen_Factory.daPlateBizLen, ""));
            return tbl;
        }
        /// <summary>
        /// Any failure while building or running the query is caught and reported only as a null
        /// result, so callers must check for null.
        /// </summary>
        public static PlateBizLen_Table GetByCpyId(int cpyId)
        {
            PlateBizLen_Table tbl;
            try
            {
                String requete = "SELECT * FROM Plate_BizLen " + Environment.NewLine;
                requete += "WHERE PLBL_ID_CPY = @cpyId" + Environment.NewLine;
                SP_DataTable dt = null;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(requete);
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
                // The adapter from this query is kept for Save, and dt is filled through the ref
                // argument before the table wraps it.
                PlateBizLen_Factory.daPlateBizLen = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                tbl = new PlateBizLen_Table(dt);
            }
            catch
            {
                tbl = null;
            }
            return tbl;
        }
        #endregion

        #region DELETE ALL
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("Plate_BizLen");
        }
        #endregion

        #region COUNT ROWS
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("Plate_BizLen");
        }
        #endregion

        #region SAVE
        /// <summary>
        /// Depends on a prior GetAll, GetById or GetByCpyId call, because it uses the adapter that
        /// the most recent of them stored.
        /// </summary>
        public static void Save(PlateBizLen_Table tblPlateBizLen)
        {
            ConnexionManager.PlmMain.SaveTable(PlateBizLen_Factory.daPlateBizLen, tblPlateBizLen);
        }
        public static PlateBizLenList CreatePlateBizLenListFrom(PlateBizLen_Table plateBizLenTable)
        {
            if (plateBizLenTable == null)
            {
                throw new ArgumentNullException();
            }
            PlateBizLenList list = new PlateBizLenList();
            foreach (var bizLenRow in plateBizLenTable)
            {
                Double length = bizLenRow.PLBL_LEN.ToDouble();
                Double width = bizLenRow.PLBL_WDT.ToDouble();
                list.AddLength(length);
                list.AddWidth(width);
                // A row whose thickness is null or DBNull becomes a selection of length and width
                // alone; otherwise the thickness is passed as well.
                if (CompareFunctions.NullOrDbNull(bizLenRow.PLBL_THK) == false)
                {
                    Double thickness = bizLenRow.PLBL_THK.ToDouble();
                    list.AddSelection(length, width, thickness);
                }
                else
                {
                    list.AddSelection(length, width);
                }
            }
            return list;
        }
        #endregion
    }
}
