/*
 * Selects way rows from WayValidTable, in which each row links a WS_ID to a GWW_WAY number, and
 * derives way lists from those rows for one or several ws ids. GetActuallyWay rebuilds the shared
 * bradavanActuallyWay list from the last processings of the entity, and GetSubContractTooling and
 * GetActuallyWay(processing) read that list. GetSubContractTooling does not rebuild the list, so
 * GetActuallyWay has to run first or no tooling is collected. ForceRebuildWays and
 * ResetActuallyWay clear the cached state that the other methods read.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Production
{
    public abstract partial class ProductionEntity : IDisposable
    {
        /// <summary>
        /// wsId is either one id or a comma-separated list; for a list, the result is the rows of
        /// every way holding the first ws and each other one. Example: "5,7" where the WS_ID=5 rows
        /// give ways 1,1,2 and only way 1 has a WS_WS_ID=7 row, so the list becomes "1" and the
        /// rows of way 1 are returned.
        /// </summary>
        public DataRow[] SelectWayValidRowsForWs(string wsId,bool oneWay = false)
        {
            // LoadWayWs gets the same arguments and runs before WayValidTable is queried.
            if (ValvoNia.Base.Param.NewProdMod)
                LoadWayWs(wsId, oneWay);

            // A comma at position 0 does not count as a list, so that string goes to the single-id
            // select.
            if (wsId.IndexOf(",") > 0)
            {
                string strModifyWsId = String.Empty;

                String[] ws_id_tab = wsId.Split(new char[] { ',' });

                // The rows are sorted by GWW_WAY so rows of one way are adjacent, and ligne lets
                // each way be checked once.
                DataRow[] new_rows = WayValidTable.SelectDataRows("WS_ID=" + ws_id_tab[0], "GWW_WAY");
                // -1 makes the first row always count as a new way.
                int ligne = -1;
                DataRow row = null;

                bool rowFound = false;
                int i = 0;
                while (i < new_rows.Length)
                {
                    row = new_rows[i];
                    if (row["GWW_WAY"].ToInt32(0) != ligne)
                    {

                        rowFound = true;
                        int j = 1;
                        // The check stops at the first ws id the way lacks.
                        while (j < ws_id_tab.Count() && rowFound)
                        {
                            // Ids after the first are matched in the WS_WS_ID column, while the
                            // first one is matched in WS_ID.
                            rowFound = WayValidTable.SelectFirst("GWW_WAY=" + row["GWW_WAY"] + " and WS_WS_ID=" + ws_id_tab[j]) != null;
                            j++;
                        }


                        if (rowFound)
                        {
                            if (strModifyWsId != String.Empty)
                                strModifyWsId += ",";
                            strModifyWsId += row["GWW_WAY"].ToString().Trim();
                        }
                        // ligne is updated whether or not the way matched, so later rows of the
                        // same way are skipped.
                        ligne = row["GWW_WAY"].ToInt32(0);
                    }
                    i = i + 1;
                }


                // With no matching way, "0" keeps the in() filter well formed, and only rows of
                // way 0 can come back.
                if (strModifyWsId == String.Empty)
                    strModifyWsId = "0";

                return WayValidTable.SelectDataRows(String.Format("GWW_WAY in({0})" , strModifyWsId ),"GWW_WAY"  );
            }
            // A single id returns all rows of that ws, ordered by way.
            return WayValidTable.SelectDataRows("WS_ID=" + wsId, "GWW_WAY");
        }

        /// <summary>
        /// Removes nothing unless PDE_QTY converts to 0; the attached row is removed before the
        /// entity row, and only when GetRowAttached returns non-null.
        /// </summary>
        public void Remove()
        {
            if (PDE_QTY.ToInt32(0) == 0)
            {
                if (GetRowAttached() != null)
                    rowAttached.Table.Remove(rowAttached);
                productionEntityRow.Table.Remove(productionEntityRow);
            }
        }

        public void ResetErrorNestdetRow()
        {
            // GetListNestdetRow is called when the list is null, before the list is enumerated.
            if (bradavanPeNestdetRow == null)
                GetListNestdetRow();

            foreach (PENestdetRow pENest in bradavanPeNestdetRow)
            {
                pENest.NestdetRow.Tag = null;
            }
        }

        /// <summary>
        /// calcul la gamme réalisé par la structure de prod
        /// exemple : pour un ensemble composé de poutre + montant coupe poutre, poinçon poutre , cintre montant, soudure montant
        /// => film gamme => coupe poutre , poinçon poutre , cintre montant, soudure montant
        /// alors que pour la pde montant il faut retirer l'op poinçon poutre
        /// 
        /// cette Way deviens la gamme a réaliser dans WipNestdet, elle sert également a construire la gamme de l'UP créer
        /// 
        /// </summary>
        /// <returns></returns>

        public virtual List<WayQuantity> GetActuallyWay()
        {
            // The same list instance is cleared and returned, so a caller holding an earlier
            // result sees it change on the next rebuild or ResetActuallyWay.
            bradavanActuallyWay.Clear();

            List<int> bradavanLastProcessingId = GetLastProcessingId(false);

            // Tracks ws ids already expanded, so several last processings on one ws add that ws's
            // ways only once.
            List<int> bradavanWsId = null;

            int i = 0;
            while (i < bradavanLastProcessingId.Count)
            {

                Processing_Row processing = processProductionData.ProcessingTable.FindById(bradavanLastProcessingId[i]);

                if (bradavanWsId == null)
                    bradavanWsId = new List<int>();

                if (bradavanWsId.IndexOf(processing.WS_ID.ToInt32(0))<0)
                {
                    DataTable dtWaywithTallow = GetDataTableOnWsIdSrc(processing.WS_ID.ToInt32(0));
                    bradavanWsId.Add(processing.WS_ID.ToInt32(0));

                    foreach (WayQuantity wayQ in GetWayToWs(dtWaywithTallow, processing.WS_ID.ToInt32(0), true,false,false))
                    {
                        bradavanActuallyWay.Add(wayQ);
                    }
                }

                i = i + 1;
            }

            return bradavanActuallyWay;
        }

        /// <summary>
        /// For each way, walks its BradavanInt ws ids from the start while the ws has WS_CON equal
        /// to 1 and collects distinct BT_ID values of PCS_TYPE 2 tooling from this entity's
        /// processing on that ws.
        /// </summary>
        public void GetSubContractTooling()
        {
            bradavanSubContractTool.Clear();
            foreach (WayQuantity wayQ in bradavanActuallyWay)
            {
                int i = 0;
                while (i < wayQ.BradavanInt.Count)
                {


                    if (processProductionData.WsTable.FindPrimaryKey(wayQ.BradavanInt[i]).WS_CON.ToInt32(0) == 1)
                    {
                        // A ws with no processing for this PDE_ID adds no tooling, but the walk
                        // goes on.
                        Processing_Row pcs = processProductionData.ProcessingTable.SelectFirst("PDE_ID=" + PDE_ID + " and WS_ID=" + wayQ.BradavanInt[i]);
                        if (pcs != null)
                        {
                            DataRow[] basetoolingRows = processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID=" + pcs.PCS_ID + " And PCS_TYPE =2");
                            DataRow curT = null;

                            int j = 0;
                            while (j < basetoolingRows.Length)
                            {
                                curT = basetoolingRows[j];
                                if (bradavanSubContractTool.IndexOf(curT["BT_ID"].ToInt32(0)) < 0)
                                {
                                    bradavanSubContractTool.Add(curT["BT_ID"].ToInt32(0));

                                }
                                j = j + 1;
                            }
                        }
                    }
                    else
                        break;

                    i = i + 1;
                }
            }
        }


        /// <summary>
        /// Retourne la liste des WayQuantity pour un ws donné
        /// Cela sert à savoir si il y a des répétitions de process
        /// </summary>
        /// <param name="processing"></param>
        /// <returns></returns>
        public List<WayQuantity> GetActuallyWay(Processing_Row processing)
        {
            // Keeps each way from the rebuilt list whose WayValidTable rows include
            // processing.WS_ID. Example: way 3 with rows for ws 10 and 12 is kept for a processing
            // on ws 12.
            List<WayQuantity> bradavanWsQuantity = new List<WayQuantity>();

            // This call also rebuilds bradavanActuallyWay as a side effect.
            List<WayQuantity> ways = GetActuallyWay();
            

            foreach (WayQuantity w in ways)
            {
                var fg = from j in (IEnumerable<Grp_Ws_Way.WayValid_Row>)WayValidTable
                         where j.GWW_WAY.ToInt32(0) == w.Way
                         select new { Ws = j.WS_ID.ToInt32(0), Way = j.GWW_WAY.ToInt32(0), Level = j.GWW_LEVEL.ToInt32(0) };

                // Grouping by the anonymous object merges rows with equal Ws, Way and Level, which
                // does not change whether a ws is present.
                var tef = from h in fg
                          group h by h into g
                          select new { wsId = g.Key.Ws };

                foreach (var t in tef)
                {
                    if (t.wsId == processing.WS_ID.ToInt32(0))
                    {
                        bradavanWsQuantity.Add(w);
                        // The break adds a way at most once.
                        break;
                    }
                }
            }

            return bradavanWsQuantity;
        }

        /// <summary>
        /// Reset Gamme sur nomenclature
        /// </summary>
        public virtual void ForceRebuildWays()
        {
            // A null wayValidTable makes HasWayNotInWayFull return true.
            wayValidTable = null;
            wayFull = null;
            wayError =null;

        }

        /// <summary>
        /// test sur la première gamme valable pour plugin AD
        /// La première gamme valable doit contenir les ws passé en paramêtre.
        /// 
        /// </summary>
        /// <param name="bradavanWs">liste des ws ou gamme doit exister</param>
        /// <returns></returns>
        public int GetFirstWayForBradavanWs(List<int> bradavanWs)
        {
            // Returns -1 when no way holds all of bradavanWs; bradavanWs must not be empty.
            int wayRet = -1;

            // Gathers the distinct ways holding the first ws, then drops each way that lacks any
            // other ws. Example: ws [4,9], where ws 4 is in ways 2 and 5 and only way 5 holds 9,
            // returns 5.
            List<int> bradavanFullWay = new List<int>();
            DataRow[] dtRow = WayValidTable.SelectDataRows(String.Format("WS_ID={0}", bradavanWs[0]), "GWW_WAY");

            if (dtRow != null)
            {
                foreach (DataRow row in dtRow)
                {
                    if (bradavanFullWay.IndexOf(row["GWW_WAY"].ToInt32(0)) < 0)
                        bradavanFullWay.Add(row["GWW_WAY"].ToInt32(0));
                }
            }

            int i=1;
            int j;
            while (i < bradavanWs.Count)
            {
                // The loop runs backward so RemoveAt does not shift an unchecked entry into the
                // current index.
                for (j = (bradavanFullWay.Count - 1); j >= 0; j--)
                {
                    if (WayValidTable.SelectDataRows(String.Format("GWW_WAY={0} and Ws_ID={1}", bradavanFullWay[j], bradavanWs[i]), "GWW_WAY").Length == 0)
                        bradavanFullWay.RemoveAt(j);
                }
                i = i + 1;
            }

            if (bradavanFullWay.Count > 0)
                wayRet = bradavanFullWay[0];

            return wayRet;
        }

        public void ResetActuallyWay()
        {
            // Clears in place, so a list returned earlier by GetActuallyWay is emptied too.
            bradavanActuallyWay.Clear();
        }

        private bool HasWayNotInWayFull()
        {
            // Returns true when bradavanWayFull is empty or the table is not loaded; otherwise only
            // when some way number in the table is missing from bradavanWayFull.
            bool hasWay = true;
            if (this.bradavanWayFull.Count > 0)
            {
                if (this.wayValidTable != null)
                {
                    // Distinct runs on the raw column values, and each value is converted with
                    // ToInt32 only for the lookup.
                    List<object> ways = ((IEnumerable<Grp_Ws_Way.WayValid_Row>)this.wayValidTable).Select(j => j.GWW_WAY).Distinct().ToList();
                    hasWay = false;
                    foreach (object way in ways)
                    {
                        if (this.bradavanWayFull.IndexOf(way.ToInt32(0)) < 0)
                        {
                            hasWay = true;
                            // The scan stops at the first way missing from bradavanWayFull.
                            break;
                        }
                    }
                }
            }
            return hasWay;
        }
    }
}
