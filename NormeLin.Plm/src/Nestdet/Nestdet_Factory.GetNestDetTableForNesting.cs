/*
 * Loads nesting-detail rows from the database into Nestdet_Table objects, and copies provisional
 * rows onto a nesting. The loaders build a SQL string, run it through
 * ConnexionManager.PlmMain.GetSPTableEtDataAdapter, and wrap the resulting SP_DataTable. Every
 * loader overwrites the shared static dataAdapter field, so it always holds the adapter from the
 * most recent call. Three loaders run InitRole on the raw table before wrapping it.
 * GetByNestDestProvisoire builds on the first loader: it asks for plan -1 to get a table to fill
 * with copied rows.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cn;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        /// <summary>
        /// Recuperation de la table de décomposition au décan pour un plan de depart donné
        /// </summary>
        /// <param name="iMef">identifiant du plan</param>
        /// <returns>table des consommation décomposé par décan</returns>
        public static Nestdet_Table GetNestDetTableForNesting(int iMef, NestingType type, NestingType targetType, bool noPartStock = false)
        {
            // The SP_DataTable is filled through the out parameter, and the adapter from the same
            // call replaces the shared dataAdapter.
            SP_DataTable tblBase = null;

            // The enum arguments go to the query builder as integers.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(GetSQNestingDetById(iMef, (int)type, (int)targetType, noPartStock), out tblBase);
            //creation des nestingdet table à partir de la table de base de donnnées
            InitRole(tblBase);
            // InitRole runs on the raw table above, before it is wrapped here.
            return new Nestdet_Table(tblBase);
        }

        /// <summary>
        /// Recuperation de la table de décomposition au décan pour un plan de depart donné
        /// </summary>
        /// <param name="iMef">identifiant du plan</param>
        /// <returns>table des consommation décomposé par décan</returns>
        public static Nestdet_Table GetNestDetTableForNesting(int iMef, NestingType type, NestingType typeimb, int nesIdExclude, bool noPartStock = false, bool initTrimCutInfo = true)
        {
            SP_DataTable tblBase = null;

            // Unlike the first overload, typeimb is passed as the enum itself, together with a
            // nesting id to exclude and the trim-cut flag.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(GetSQNestingDetById(iMef, (int)type, typeimb, nesIdExclude, noPartStock, initTrimCutInfo), out tblBase);
            //creation des nestingdet table à partir de la table de base de donnnées
            InitRole(tblBase);
            return new Nestdet_Table(tblBase);
        }

        public static Nestdet_Table GetNestDetTableOtherNestingNotProvisoire(int iMefId, int iNesId, NestingType type)
        {
            SP_DataTable tblBase = null;

            // The query comes from GetNestDetTableOtherNestingNotProvisoireStr, using the plan id,
            // the nesting id and the nesting type as an integer.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(GetNestDetTableOtherNestingNotProvisoireStr(iMefId, iNesId, (int)type), out tblBase);
            //creation des nestingdet table à partir de la table de base de donnnées
            InitRole(tblBase);
            return new Nestdet_Table(tblBase);
        }

        public static Nestdet_Table GetByNestDestProvisoire(Nestdet_Table nestdetTableProvisoire, Nesting.Nesting_Row nestingRow, NestingType targetType, WSPARAM.WSPARAM_Table wsParamTable, Dictionary<Guid, int> dicNewGuidToOldNedId = null, Dictionary<int, int> dicNedIdToNewId = null)
        {
            // Copies provisional rows into a new table attached to nestingRow. It can also lower
            // the nesting status and record old-to-new id mappings in the optional dictionaries.
            Nestdet_Row nestDetRow = default(Nestdet_Row);
            // The target table comes from the first overload, called with plan id -1 and type 0.
            Nestdet_Table nestingDetTable = Nestdet_Factory.GetNestDetTableForNesting(-1, 0, targetType);
            // The workstation parameter table is attached before any row is copied into this
            // table.
            nestingDetTable.WsParamTable = wsParamTable;
            foreach (Nestdet_Row nestDetRowProv in nestdetTableProvisoire)
            {
                nestDetRow = Nestdet_Factory.CopyNestDetRow(nestingDetTable, nestDetRowProv);
                // Each copy is re-pointed at the target nesting before NewRow adds it to the
                // table.
                nestDetRow.NES_ID = nestingRow.NES_ID;
                nestingDetTable.NewRow(nestDetRow);
                // With Param.DrawingStatus set, the nesting status drops to the lowest drawing
                // category seen. For example, NES_STA 3 with rows in categories 2 and then 1 ends
                // at 1.
                if (Param.DrawingStatus && nestDetRow.DWG_CAT.ToInt32(0) < nestingRow.NES_STA.ToInt32(0))
                    nestingRow.NES_STA = nestDetRow.DWG_CAT.ToInt32(0);
                // Only the first entry for a GUID is kept, so duplicates never throw. This map
                // links each new row GUID to the NED_ID of the provisional row it came from.
                if (dicNewGuidToOldNedId != null && !dicNewGuidToOldNedId.ContainsKey((Guid)nestDetRow.NED_GUID))
                    dicNewGuidToOldNedId.Add((Guid)nestDetRow.NED_GUID, nestDetRowProv.NED_ID.ToInt32(0));
                // This second map goes from the old NED_ID to the NED_ID of the copy; for a
                // repeated old id, only the first copy is kept.
                if (dicNedIdToNewId != null && !dicNedIdToNewId.ContainsKey(nestDetRowProv.NED_ID.ToInt32(0)))
                    dicNedIdToNewId.Add(nestDetRowProv.NED_ID.ToInt32(0), nestDetRow.NED_ID.ToInt32(0));
            }

            return nestingDetTable;
        }

        /// <summary>
        /// Builds one SELECT over NESTDET, MEF, NESTING, CODEMAT and MASTER, adding the nesting and
        /// material columns to each detail row. Values are joined into the text as literals. A
        /// positive mefId restricts the result to that plan. Otherwise the current company and
        /// prfId are used. The rows come back ordered by nesting and then by detail number.
        /// </summary>
        public static Nestdet_Table GetAllNestDetForMefId(int mefId, int prfId, int comId, int cliId, int cpyId, int nesSta)
        {
            SP_DataTable tblBase = null;
            string sq = "";
            sq += "select nestdet.*,";
            sq += Environment.NewLine;
            sq += "nesting.PRF_ID,";
            sq += Environment.NewLine;
            sq += "nesting.NES_STA,";
            sq += Environment.NewLine;
            sq += "master.MAT_ID,";
            sq += Environment.NewLine;
            sq += "codemat.MAT_INDICE,";
            sq += Environment.NewLine;
            sq += "codemat.MAT_NAME,";
            sq += Environment.NewLine;
            sq += "nesting.NES_MASTER,";
            sq += Environment.NewLine;
            sq += "master.MAS_REFERENCE,";
            sq += Environment.NewLine;
            sq += "nesting.NES_COMMENT,";
            sq += Environment.NewLine;
            sq += "nesting.NES_TYPE,";
            sq += Environment.NewLine;
            sq += "nesting.NES_OPT,";
            sq += Environment.NewLine;
            sq += "nesting.NES_TYPE_IMB,";
            sq += Environment.NewLine;
            sq += "nesting.NES_PRE_ASSEMBLAGE";
            sq += Environment.NewLine;
            sq += "from NESTDET nestdet, MEF mef, NESTING nesting , CODEMAT codemat, MASTER master";
            sq += Environment.NewLine;
            sq += "where nestdet.MEF_ID =mef.MEF_ID";
            sq += Environment.NewLine;
            sq += "and nestdet.NES_ID =nesting.NES_ID";
            sq += Environment.NewLine;
            sq += "and codemat.MAT_ID =nesting.MAT_ID";
            sq += Environment.NewLine;
            sq += "and master.MAS_ID=nesting.NES_MASTER";
            sq += Environment.NewLine;
            // With no plan id, the query uses the current company instead, and the block below
            // also filters on the profile.
            if (mefId > 0)
            {
                sq += "and nestdet.MEF_ID =";
                sq += Environment.NewLine;
                sq += mefId.ToString() + Environment.NewLine;
            }
            else
            {
                sq += "and mef.CPY_ID =";
                sq +=CurrentCompany.ID.ToString() + Environment.NewLine;
            }
            // Whichever branch runs, plans are always limited to STA_ID 2 or lower.
            sq += "and mef.STA_ID <=";
            sq += 2 + Environment.NewLine;
            // The company-wide search needs both the nesting and the plan to match prfId, and
            // limits column status to Mef_Exclu or below.
            if (mefId <= 0)
            {
                sq += "and nesting.PRF_ID = " + prfId + Environment.NewLine;
                sq += "and mef.PRF_ID = nesting.PRF_ID" + Environment.NewLine;
                sq += "and mef.COL_STA <=";
                sq +=  Columns.ColumnStatus.Mef_Exclu.GetHashCode() + Environment.NewLine;
            }
            // SQL gives AND priority over OR, so this reads as (Phase or Flange and a matching
            // TRAITMASROW exists) or (any other type). For example, a Flange nesting with no
            // TRAITMASROW row for its cap_id is dropped, while other types pass this test.
            sq += "AND (nesting.NES_TYPE ";
            sq += "in";
            sq += "(";
            sq += ((int)NestingType.Phase) + ",";
            sq += ((int)NestingType.Flange);
            sq += ")";
            sq += " AND EXISTS ( SELECT traitMasRow.WSP_ID ";
            sq += " FROM  TRAITMASROW traitMasRow ";
            sq += "WHERE traitMasRow.WSP_ID >= 0 ";
            sq += "AND nesting.cap_id=traitMasRow.tra_id  ";
            sq += "AND codemat.cst_id <= 0";
            sq += ") OR NESTING.NES_TYPE not in (" + ((int)NestingType.Phase) + ",";
            sq += ((int)NestingType.Flange) + "))";
            // Remnant and RemnantScrap nestings are never returned.
            sq += Environment.NewLine + "and nesting.NES_TYPE <>" + ((int)NestingType.Remnant) + Environment.NewLine;
            sq += "and nesting.NES_TYPE <>" + ((int)NestingType.RemnantScrap) + Environment.NewLine;
            sq += "and nesting.deli_id <= 0";
            sq += Environment.NewLine;
            sq += "and nestdet.deli_id <= 0";
            sq += Environment.NewLine;
            // A nesting passes when its company equals its origin company, or when the origin is
            // 0.
            sq += "and (nesting.CPY_ID = nesting.CPY_ID_ORIGINE or nesting.CPY_ID_ORIGINE = 0)";
            sq += Environment.NewLine;
            sq += "and nesting.nes_code <>'DI'";
            sq += Environment.NewLine;
            sq += "and nestdet.NED_PROVISOIRE=False" + Environment.NewLine;
            // A detail row is left out when it has a DWGSCRAPDEL row with deli_id not above zero.
            sq += "and NOT EXISTS (select NED_ID from DWGSCRAPDEL where NESTDET.NED_ID=DWGSCRAPDEL.NED_ID and nesting.deli_id <= 0 and dwgscrapdel.deli_id <= 0) " + Environment.NewLine;
            sq += "AND (NESTING.NES_PM_CONTROLE IS NULL OR NESTING.NES_PM_CONTROLE = 0)";
            // When nesSta is 0 or more, a row is dropped in three cases: its nesting has a mefgrp
            // entry with wgr_id of at least nesSta, or it has such an imusoit entry, or it appears
            // in CNPDET. For example, with nesSta 2, a nesting in group 3 is excluded.
            if (nesSta >= 0)
            {
                sq += Environment.NewLine;
                if (mefId > 0)
                {
                    sq += " and ";
                }
                else
                {
                    sq += "and";
                }
                sq += " (" + nesSta + " IS NULL";
                sq += Environment.NewLine;
                sq += " OR (NOT(exists (select nested1.ned_id from nestdet nested1 where nestdet.ned_id = nested1.ned_id and exists (select mefgrp from mefgrp where mefgrp.nes_id = nested1.nes_id and mefgrp.wgr_id>=" + nesSta + ")))";
                sq += Environment.NewLine;
                sq += "and NOT (exists (select imusoit.ned_id from imusoit where nestdet.ned_id = imusoit.ned_id and imusoit.wgr_id>=" + nesSta + ") ))";
                sq += Environment.NewLine;
                sq += "AND  (NOT (exists (SELECT pc.CPD_ID FROM CNPDET pc where  pc.ned_id = NESTDET.ned_id))))";
            }
            sq += Environment.NewLine;
            // A nesting with a positive bpm_id is kept only if that id appears in mou with no
            // parent and not hidden.
            sq += "and (nesting.bpm_id <= 0 or nesting.bpm_id in (select msg_mou_id from mou where msg_id_parent <= 0 and msg_hidden = 0 and msg_per_id_hidden <= 0))" + Environment.NewLine;
            // When the material has a positive crt_id, the row passes only if no library crt entry
            // matches on all of its material attributes.
            sq += " and (codemat.crt_id <= 0 ";
            sq += Environment.NewLine;
            sq += " or not exists(select crt_id from crt where par_id_mat = codemat.par_id and mkt_id = codemat.mkt_id ";
            sq += Environment.NewLine;
            sq += " and brd_id = codemat.brd_id and trm_id = codemat.trm_id and sur_id_heat = codemat.sur_id_heat and sur_id_cold = codemat.sur_id_cold and col_sta = " + Columns.ColumnStatus.Mef_Library.GetHashCode() + "))";

            // Without Param.bPhase, nestings of type 4 are removed.
            if (!Param.bPhase)
            {
                sq += Environment.NewLine;
                sq += "and nesting.NES_TYPE <> 4" + Environment.NewLine;
            }
            sq += " ORDER BY nestdet.NES_ID,nestdet.NED_NUMBER";
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sq, out tblBase, false, true);
            // SetLmfModOnDeleting is set on the returned table at the moment it is created.
            return new Nestdet_Table(tblBase) { SetLmfModOnDeleting =true};
        }
    }
}
