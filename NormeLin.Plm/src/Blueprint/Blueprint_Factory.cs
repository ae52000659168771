/*
 * Loads blueprint rows from the PlmMain connection into Blueprint_Table objects and writes them
 * back. Each query method hands its command to the connection and wraps the resulting
 * SP_DataTable. GetAll and GetById fill the shared dataAdapter by reference, and the other queries
 * assign it from the return value. Save pushes a table's changes through that same static adapter,
 * so it works against whichever query ran last. A table should therefore be saved before another
 * query replaces the adapter.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;

namespace NormeLin.Plm.Blueprint
{public static class Blueprint_Factory
    {
        #region ==================Methodes d'instances
        /// <summary>
        /// One adapter is shared by every caller of the class; each query overwrites it and Save
        /// relies on it.
        /// </summary>
        static DbDataAdapter dataAdapter;
        public static Blueprint_Table GetAll()
        {
            SP_DataTable dt =  ConnexionManager.PlmMain.GetSPAll(lm.iwe(1932736), ref dataAdapter);
            return new Blueprint_Table(dt);
        }

        public static Blueprint_Table GetById(int id)
        {
            SP_DataTable dt =  ConnexionManager.PlmMain.GetSPById(lm.iwe(1932754), lm.iwe(1932708), id, ref dataAdapter);
            return new Blueprint_Table(dt);
        }

        public static Blueprint_Table GetBySomeParam(int someParam)
        {
            // Any failure while building or running the command is swallowed and reported as a
            // null table. If the failure comes before the adapter is assigned, the previous
            // adapter stays in place.
            try
            {
                string sCommand = lm.iwe(1932731);
                DbCommand dbCommand;

                SP_DataTable dt = null;
                dbCommand = ConnexionManager.PlmMain.GetCommand(sCommand);

                ConnexionManager.PlmMain.AddIntParameter(dbCommand, lm.iwe(1932637), someParam);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);

                return new Blueprint_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the command text by filling a format with fragments chosen from the arguments.
        /// ttlId goes in as a typed parameter, while comId, cntId and dwgId are formatted into the
        /// text as integers. A fragment left null comes out as empty text in string.Format, so its
        /// filter drops out when the argument is omitted.
        /// </summary>
        public static Blueprint_Table GetForTransmittal(int ttlId, TransmittalEntityType transmittalEntityType, bool usedBluePrint = false, bool onHoldBluePrint = false,
            int? cntId = null, int? comId = null, int? dwgId = null)
        {
            string sommaire, select, join, whereCom, whereCnt, whereDwg;
            select = null;
            join = null;
            whereCom = null;
            whereCnt = null;
            whereDwg = null;
            // Only Drawing and Company are handled; any other entity type throws before a command
            // is built.
            if (transmittalEntityType == TransmittalEntityType.Drawing)
            {
                select = lm.iwe(1932580);
                join = lm.iwe(1932588);
                if (dwgId != null)
                    whereDwg = string.Format(lm.iwe(1932601), dwgId.Value);
            }
            else if (transmittalEntityType == TransmittalEntityType.Company)
            {
                select = lm.iwe(1932391);
                join = lm.iwe(1932400);
                if (dwgId != null)
                    whereDwg = string.Format(lm.iwe(1932360), dwgId.Value);
            }
            else
                throw new ArgumentOutOfRangeException(lm.iwe(1933066));
            if (comId != null)
                whereCom = string.Format(lm.iwe(1933012), comId.Value);
            if (cntId != null)
                whereCnt = string.Format(lm.iwe(1932953), cntId.Value);
            string sWhereAgreg = null;
            // The aggregate filter is added when usedBluePrint is false; passing true leaves it
            // out.
            if (!usedBluePrint)
                sWhereAgreg = lm.iwe(1932899);
            string sJoinOnHold = null;
            if (!onHoldBluePrint)
                sJoinOnHold = lm.iwe(1932863);
            string sWhereAgregOnHold = null;
            // The on-hold filter depends on whether the on-hold join was added. With
            // onHoldBluePrint=false and comId=5 the join fragment is set, so the second format
            // receives 5. With onHoldBluePrint=true the join is null and the first format is used.
            if (comId != null)   //Cies avec on hold
            {
                if (string.IsNullOrWhiteSpace(sJoinOnHold))
                    sWhereAgregOnHold = string.Format(lm.iwe(1901031), comId.Value);
                else
                    sWhereAgregOnHold = string.Format(lm.iwe(1932828), comId.Value);
            }

            // select fills slots 0, 2 and 3, and the entity type goes in as its integer value at
            // slot 7. The order of this array must match the placeholders of the format text.
            sommaire = string.Format(lm.iwe(1900708), new object[] { select, join, select, select, sJoinOnHold, sWhereAgregOnHold, sWhereAgreg, (int)transmittalEntityType, whereCom, whereCnt, whereDwg });
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sommaire);
            ConnexionManager.PlmMain.AddIntParameter(dbCommand, lm.iwe(1901738), ttlId);


            SP_DataTable dt = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);
            return new Blueprint_Table(dt);
        }

        public static Blueprint_Table GetInTransmittal(int ttlId)
        {
            string sCommand = lm.iwe(1902336);
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(sCommand);
            ConnexionManager.PlmMain.AddIntParameter(dbCommand, lm.iwe(1902378), ttlId);

            SP_DataTable dt = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);
            return new Blueprint_Table(dt);

        }

        /// <summary>
        /// The set's members go in as one list parameter, so no company id is sent twice.
        /// </summary>
        public static Blueprint_Table GetByComIds(HashSet<int> bradavanComIds)
        {
            string sCommand = lm.iwe(1902168);
            SP_DataTable dt = null;
            DbCommand command = ConnexionManager.PlmMain.GetCommand(sCommand);
            ConnexionManager.PlmMain.AddIntListParameter(command, lm.iwe(1902985), bradavanComIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dt, true, true);
            return new Blueprint_Table(dt);
        }
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(lm.iwe(1902955));
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(lm.iwe(1902891));
        }

        public static void Save(Blueprint_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, table);
        }

        #endregion Méthodes d'instances
    }
}
