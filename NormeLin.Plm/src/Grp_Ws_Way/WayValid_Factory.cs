/*
 * Builds an in-memory grp_ws_way table of the ways possible for the given mefId, read from the
 * fabdet way reader. GetEmpty supplies an empty table shaped like grp_ws_way and keeps its data
 * adapter in a static field. GetWithValidWay fills that table one reader record at a time,
 * recomputing level numbers per ID and way and adding an extra untoleranced row for some
 * workstation records. It then prunes rows whose level chain is broken and, if any were pruned,
 * renumbers LEVEL_ORI. WayValid_Row exposes each column as an untyped property over the row
 * indexer.
 */
using System;
using System.Collections.Generic;
using NormeLin;
using System.Data.Common;
using System.Data;
using NormeLin.Plm.Fabdet;
using ValvoNia.Base.Extensions;
namespace NormeLin.Plm.Grp_Ws_Way
{
    public static class WayValid_Factory
    {
        /// <summary>
        /// Set by each GetEmpty call to the adapter returned with the schema table; every call
        /// replaces the previous one, so one adapter is shared by all callers of this class.
        /// </summary>
        private static DbDataAdapter _dataAdapter;

        /// <summary>
        /// Levels are counted correctly only if the reader delivers records grouped by ID, then
        /// GWW_WAY, then LEVEL_ORI, because each record is compared only with the one before it.
        /// </summary>
        public static WayValid_Table GetWithValidWay(int mefId)
        {
            // Trackers of the previous record's ID, way and original level; starting at -1 makes
            // the first record open a new group unless its ID converts to -1.
            Int32 refMefId = -1;
            Int32 refWayId = -1;
            Int32 refLevel = -1;
            // Dense level index within the current ID and way: LEVEL_ORI values 10, 10, 20, 35
            // under one way give 0, 0, 1, 2.
            Int32 levelCalc = 0;
            DataRow[] dtCondition;

            WayValid_Table wayTable = new WayValid_Table(GetEmpty());
            DbDataReader reader = Fabdet_Factory.GetReaderFabdetWithWayPossible(mefId);

            try
            {
                while (reader.Read())
                {
                    // A new ID restarts way and level tracking from this record, so the level
                    // check below does not fire for it.
                    if (reader["ID"].ToInt32(0) != refMefId)
                    {
                        refMefId = (Int32)reader["ID"].ToInt32(0);
                        refWayId = (Int32)reader["GWW_WAY"].ToInt32(0);
                        refLevel = (Int32)reader["LEVEL_ORI"].ToInt32(0);
                        levelCalc = 0;
                    }
                    // A new way under the same ID also restarts the counter at 0.
                    if (reader["GWW_WAY"].ToInt32(0) != refWayId)
                    {
                        refWayId = (Int32)reader["GWW_WAY"].ToInt32(0);
                        refLevel = (Int32)reader["LEVEL_ORI"].ToInt32(0);
                        levelCalc = 0;
                    }
                    // Within one ID and way, each change of LEVEL_ORI moves to the next dense
                    // level.
                    if (reader["LEVEL_ORI"].ToInt32(0) != refLevel)
                    {
                        refLevel = (Int32)reader["LEVEL_ORI"].ToInt32(0);
                        levelCalc++;
                    }

                    //if the first row is a WS_TYP = 1 do not save the parasit row in grp_ws_way
                    //the WS_TYP 9 can't be a parasit row because he is used in a cutting view only
                    //ASTUCE : if there is 2 row of way displayed for Fabdet first is the parasit row
                    //select the 2 row of a fabdet that have two way to check if it's a fake way
                    //not to sent bundle
                    if (reader["WS_TYP"].ToInt32(0) == 1 || reader["WS_KO"].ToInt32(0) == 1 || reader["BUNDLE_GENERATE"].ToInt32(0) == 1 || reader["WS_TYP"].ToInt32(0) == -1)
                        if (reader["POS"] != DBNull.Value)
                        {
                            // Looks for a row already stored for this ID, way and computed level
                            // whose WS_TYP is not 9; the extra row below is added only when none
                            // exists yet.
                            dtCondition = wayTable.SelectDataRows("ID = '" + reader["ID"].ToString()
                                                                + "'and GWW_WAY = '" + reader["GWW_WAY"].ToString()
                                                                + "'and GWW_LEVEL = '" + levelCalc.ToString()
                                                                + "'and WS_TYP <> " + "9");

                            if (dtCondition.Length == 0)
                            {
                                //if at this step normaly we can have a better way
                                var item = new WayValid_Row(wayTable.GetTable());
                                // The extra row copies the record's identifiers and flags but has
                                // TOL_ID null, GWW_USI fixed at 1 and TOL_VIR 0, and it is stored
                                // before the regular row built from the same record.
                                item.ID = reader["ID"];
                                item.GWW_LEVEL = (Int32)levelCalc;
                                item.GWW_WAY = reader["GWW_WAY"];
                                item.GWW_OBL = (Int32)reader["WS_TYP"].ToInt32(0);
                                item.BUNDLE_EXPLOSION = (Int32)reader["WS_KO"].ToInt32(0);
                                item.WS_ID = reader["WS_ID"];
                                item.TOL_ID = DBNull.Value;
                                item.USI_QTY = reader["USI_QTY"];
                                item.GWW_USI = 1;
                                item.USI_CUT = reader["USI_CUT"];
                                item.BUNDLE_GENERATE = (Int32)reader["BUNDLE_GENERATE"].ToInt32(0);
                                item.TOL_VIR = 0;
                                item.WS_TYP = (Int32)reader["WS_TYP"].ToInt32(0);
                                item.LEVEL_ORI = (Int32)reader["LEVEL_ORI"].ToInt32(0);

                                wayTable.NewRow(item);
                            }
                        }

                    // Every reader record yields this regular row, whatever the condition above
                    // decided.
                    var row = new WayValid_Row(wayTable.GetTable());
                    row.ID = reader["ID"];
                    row.GWW_LEVEL = levelCalc;
                    row.GWW_WAY = reader["GWW_WAY"];
                    row.GWW_OBL = (Int32)reader["WS_TYP"].ToInt32(0);
                    // Type 9 records are marked GWW_OBL 1 here, while the extra row above keeps
                    // the raw WS_TYP.
                    if ((Int32)reader["WS_TYP"].ToInt32(0) == 9)
                        row.GWW_OBL = 1;
                    row.BUNDLE_EXPLOSION = (Int32)reader["WS_KO"].ToInt32(0);
                    // GWW_USI and TOL_ID come from the reader's PAS and POS columns; a DBNull POS
                    // is what keeps a record from getting the extra row.
                    row.GWW_USI = reader["PAS"];
                    row.TOL_ID = reader["POS"];
                    row.WS_ID = reader["WS_ID"];
                    row.USI_QTY = reader["USI_QTY"];
                    row.USI_CUT = reader["USI_CUT"];
                    row.BUNDLE_GENERATE = (Int32)reader["BUNDLE_GENERATE"].ToInt32(0);
                    row.TOL_VIR = (Int32)reader["TOL_VIR"].ToInt32(0);
                    row.WS_TYP = (Int32)reader["WS_TYP"].ToInt32(0);
                    row.LEVEL_ORI = (Int32)reader["LEVEL_ORI"].ToInt32(0);


                    wayTable.NewRow(row);
                }
            }

            finally
            {
                // Closing in finally releases the reader even when a column read or conversion
                // throws mid-loop.
                reader.Close();
                reader.Dispose();
            }
            //remove no possible tolerance add level information and virtual way not implemented
            Boolean removeLevelNotOk = false;
            //first remove way with not good tolerance sequence
            dtCondition = wayTable.SelectDataRows("", "GWW_OBL desc, ID, GWW_WAY, GWW_LEVEL");
            // Rows are taken in "GWW_OBL desc, ID, GWW_WAY, GWW_LEVEL" order, and each row above
            // level 0 is kept only if the same ID and GWW_WAY has a row at GWW_LEVEL - 1. Removal
            // happens while walking the array, so a removal can make later-checked higher levels
            // lose their predecessor too, depending on order.
            for (int i = 0; i < dtCondition.Length; i++)
            {
                // Looks for the predecessor at GWW_LEVEL - 1 for the same ID and way; for a level
                // 0 row this asks for level -1, which the check below ignores.
                var result = wayTable.Select("ID = '" + dtCondition[i]["ID"].ToString()
                                                            + "'and GWW_WAY = '" + dtCondition[i]["GWW_WAY"].ToString()
                                                            + "'and GWW_LEVEL = " + ((Int32)dtCondition[i]["GWW_LEVEL"].ToInt32(0) - 1));
                if((Int32)dtCondition[i]["GWW_LEVEL"].ToInt32(0) > 0 && result.Length == 0)
                {
                    wayTable.Remove(dtCondition[i].ToSpRow<WayValid_Row>());
                    removeLevelNotOk = true;
                    
                }
            }

            // Renumbering runs only when rows were removed; otherwise LEVEL_ORI keeps the reader's
            // values.
            if (removeLevelNotOk)
            {
                refWayId = -1;
                refMefId = -1;
                dtCondition = wayTable.SelectDataRows("", "ID, GWW_WAY, GWW_LEVEL");//toujours trier les plus profonds
                for (int i = 0; i < dtCondition.Length; i++)
                {
                    // Each change of ID or way starts a new group at counter 0 and remembers that
                    // group's first original level.
                    if (dtCondition[i]["ID"].ToInt32(0) != refMefId || dtCondition[i]["GWW_WAY"].ToInt32(0) != refWayId)
                    {
                        refMefId = dtCondition[i]["ID"].ToInt32(0);
                        refWayId = dtCondition[i]["GWW_WAY"].ToInt32(0);
                        levelCalc = 0;
                        refLevel = (Int32)dtCondition[i]["LEVEL_ORI"].ToInt32(0);
                    }
                    if ((Int32)dtCondition[i]["LEVEL_ORI"].ToInt32(0) != refLevel)
                    {
                        refLevel = (Int32)dtCondition[i]["LEVEL_ORI"].ToInt32(0);
                        levelCalc++;
                    }
                    
                    // Overwrites LEVEL_ORI with the dense index, so remaining values 10, 20, 40
                    // become 0, 1, 2; refLevel still holds the original value, which the next
                    // record's not yet overwritten LEVEL_ORI is compared with.
                    dtCondition[i]["LEVEL_ORI"] = levelCalc;
                }
            }

            return wayTable;
        }


        /// <summary>
        /// The 0 = 1 filter matches nothing, so the table comes back with the grp_ws_way columns
        /// and no rows, and the adapter from the same call is kept in _dataAdapter.
        /// </summary>
        public static SP_DataTable GetEmpty()
        {
            string champ = "";

            SP_DataTable dt = null;
            champ += "SELECT * FROM grp_ws_way where 0 = 1" + System.Environment.NewLine;
            _dataAdapter = (DbDataAdapter)ConnexionManager.PlmMain.GetSPTableEtDataAdapter(champ, ref dt, false, false);
            return dt;
        }
    }

    public partial class WayValid_Row : Row
    {        
        /// <summary>
        /// Each property reads and writes the column of the same name through the base row indexer;
        /// they are typed object so DBNull can be stored as it is, as GetWithValidWay does for
        /// TOL_ID.
        /// </summary>
        public object ID
        {
            get
            {
                return this["ID"];
            }
            set
            {
                this["ID"] = value;
            }
        }        
        public object WS_ID
        {
            get
            {
                return this["WS_ID"];
            }
            set
            {
                this["WS_ID"] = value;
            }
        }        
        // The way number under the name ProductionEntity_Part (another version) compares with an int.
        public int WAY_ID => GWW_WAY.ToInt32(0);
        // The way's workstation list under another version's column that ProductionEntity reads (chosen: named after itself).
        public string GW_PWS_ID_BRADAVAN => this["GW_PWS_ID_BRADAVAN"].ToString();
        /// <summary>
        /// WAY_ID above reads this value through ToInt32(0) for integer comparison.
        /// </summary>
        public object GWW_WAY
        {
            get
            {
                return this["GWW_WAY"];
            }
            set
            {
                this["GWW_WAY"] = value;
            }
        }
        /// <summary>
        /// Dense level set by GetWithValidWay, starting at 0 for each ID and way; rows above 0 stay
        /// there only when a row one level lower exists.
        /// </summary>
        public object GWW_LEVEL
        {
            get
            {
                return this["GWW_LEVEL"];
            }
            set
            {
                this["GWW_LEVEL"] = value;
            }
        }
        public object TOL_ID
        {
            get
            {
                return this["TOL_ID"];
            }
            set
            {
                this["TOL_ID"] = value;
            }
        }        
        public object USI_QTY
        {
            get
            {
                return this["USI_QTY"];
            }
            set
            {
                this["USI_QTY"] = value;
            }
        }        
        public object USI_CUT
        {
            get
            {
                return this["USI_CUT"];
            }
            set
            {
                this["USI_CUT"] = value;
            }
        }        
        public object GWW_USI
        {
            get
            {
                return this["GWW_USI"];
            }
            set
            {
                this["GWW_USI"] = value;
            }
        }        
        public object GWW_OBL
        {
            get
            {
                return this["GWW_OBL"];
            }
            set
            {
                this["GWW_OBL"] = value;
            }
        }
        public object BUNDLE_EXPLOSION
        {
            get
            {
                return this["BUNDLE_EXPLOSION"];
            }
            set
            {
                this["BUNDLE_EXPLOSION"] = value;
            }
        }
        public object BUNDLE_GENERATE
        {
            get
            {
                return this["BUNDLE_GENERATE"];
            }
            set
            {
                this["BUNDLE_GENERATE"] = value;
            }
        }
        public object WS_TYP
        {
            get
            {
                return this["WS_TYP"];
            }
            set
            {
                this["WS_TYP"] = value;
            }
        }
        public object TOL_VIR
        {
            get
            {
                return this["TOL_VIR"];
            }
            set
            {
                this["TOL_VIR"] = value;
            }
        }
        public object WS_KO
        {
            get
            {
                return this["WS_KO"];
            }
            set
            {
                this["WS_KO"] = value;
            }
        }
        public object LEVEL_ORI
        {
            get
            {
                return this["LEVEL_ORI"];
            }
            set
            {
                this["LEVEL_ORI"] = value;
            }
        }
        public object GWW_CHECK
        {
            get
            {
                return this["GWW_CHECK"];
            }
            set
            {
                this["GWW_CHECK"] = value;
            }
        }
        public object WS_CON
        {
            get
            {
                return this["WS_CON"];
            }
            set
            {
                this["WS_CON"] = value;
            }
        }


        /// <summary>
        /// Wraps an existing data row.
        /// </summary>
        public WayValid_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        /// <summary>
        /// Creates a row on the table's schema, as GetWithValidWay does with wayTable.GetTable()
        /// before adding it through NewRow.
        /// </summary>
        public WayValid_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Copies every column value from the given row except TOL_VIR, LEVEL_ORI and GWW_CHECK,
        /// which keep this row's values.
        /// </summary>
        public void LoadFromWayValidRow(WayValid_Row row)
        {
            this.ID = row.ID;
            this.WS_ID = row.WS_ID;
            this.WS_CON = row.WS_CON;

            this.WS_KO = row.WS_KO;
            this.USI_QTY = row.USI_QTY;
            this.USI_CUT = row.USI_CUT;
            this.BUNDLE_EXPLOSION = row.BUNDLE_EXPLOSION;
            this.WS_TYP = row.WS_TYP;
            this.BUNDLE_GENERATE = row.BUNDLE_GENERATE;
            this.GWW_USI = row.GWW_USI;
            this.GWW_LEVEL = row.GWW_LEVEL;
            this.TOL_ID = row.TOL_ID;
            this.GWW_OBL = row.GWW_OBL;
            this.GWW_WAY = row.GWW_WAY;
        }

        /// <summary>
        /// Only USI_CUT, GWW_OBL, GWW_CHECK and WS_KO are set to 0; other columns are left as they
        /// are.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.USI_CUT = (Int32)0;
            this.GWW_OBL = (Int32)0;
            this.GWW_CHECK = (Int32)0;
            this.WS_KO = (Int32)0;
        }
    }
}
