/*
 * Builds SQL Server query text for one assembly id, runs it, and returns the filled table. Each
 * method concatenates lines into a string, and the id is embedded as text. Global flags
 * (ValvoNia.Base.Param.Contract and bQuantitePlan) add columns and the joins that supply them,
 * always in matching pairs within a method. Every method passes a null DT by ref to
 * GetSPTableEtDataAdapter, which fills it, and stores the returned adapter in the shared
 * dataAdapter member, so each call replaces the adapter left by the previous one. GetVentilation
 * and GetPhaseVentilation pick their database through ConnexionManager.Plm(fromArchive), and the
 * others use ConnexionManager.Default.
 */
namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        /// <summary>
        /// Returns the TPROJECTVENT rows of one assembly together with a label position, a plan
        /// count and a radio count, plus a contract folder pointer when the Contract flag is set.
        /// </summary>
        public static System.Data.DataTable GetProjectVentilation(System.Int32 ASS_ID)
        {
            SP_DataTable DT = default(SP_DataTable);
            System.Data.Common.DbCommand cmd = default(System.Data.Common.DbCommand);
            System.String str = "";
            str += "Select " + System.Environment.NewLine;
            // The exact label from the TLABEL join is used when it exists; otherwise the first
            // label of the same group is taken, and since TOP 1 has no ORDER BY, which one is not
            // fixed. The COLLATE clause lets columns of differing collations be compared.
            str += "Isnull(tlabel.PLABEL_POS," + System.Environment.NewLine;
            str += "(Select top 1 PLABEL_POS from TLABEL tl where tl.PLABEL_GROUP=vnt.VNT_LABGROUP collate French_CI_AS))PLBO, " + System.Environment.NewLine;
            // HASPLAN counts non-deleted plans that have a file name for this row's assembly; the
            // IN list holds assemblies sharing this row's VNT_SECT and VNT_IDENTBAT, which
            // includes the row's own assembly.
            str += "(select Count(*) from DBO.TPLAN_ORDO WHERE PO_ASS_ID=vnt.VNT_ASSID AND PO_FNAME IS NOT NULL AND PO_DEL =0 " + System.Environment.NewLine;
            str += "AND PO_ASS_ID IN (select VNT_ASSID FROM TPROJECTVENT WHERE VNT_SECT=vnt.VNT_SECT AND VNT_IDENTBAT=vnt.VNT_IDENTBAT)) HASPLAN," + System.Environment.NewLine;
            // HASRADIO is not limited to this assembly: it counts TDOTNET_DATA rows over every
            // assembly sharing the same VNT_SECT and VNT_IDENTBAT pair.
            str += "(SELECT COUNT(*) FROM TDOTNET_DATA WHERE DOTNET_ASS in (select VNT_ASSID FROM TPROJECTVENT WHERE VNT_SECT=vnt.VNT_SECT AND VNT_IDENTBAT=vnt.VNT_IDENTBAT)) HASRADIO," + System.Environment.NewLine;
            // The tcapet alias exists only when the join added under the same flag further down is
            // present, so the two Contract branches must change together.
            if (ValvoNia.Base.Param.Contract)
            {
                str += "tcapet.CON_POINTERFOLDER," + System.Environment.NewLine;
            }
            // vnt.* comes last, so every computed column before it ends with a comma and this one
            // must not.
            str += "vnt.* " + System.Environment.NewLine;
            str += "From " + System.Environment.NewLine;
            str += "tprojectvent vnt " + System.Environment.NewLine;
            str += "LEFT JOIN DBO.TPLAN_ORDO AS TPO ON TPO.PO_ASS_ID=vnt.VNT_ASSID" + System.Environment.NewLine;
            str += "LEFT JOIN DBO.TPLAN_ORDOTYPE AS TPOT ON TPOT.POT_TYPE =TPO.PO_TYPE" + System.Environment.NewLine;
            str += "LEFT JOIN DBO.TLABEL AS TLABEL ON TLABEL.PLABEL_GROUP =vnt.VNT_LABGROUP" + System.Environment.NewLine;
            str += "and tlabel.plabel=vnt.VNT_NUM collate SQL_Latin1_General_CP1_CI_AS" + System.Environment.NewLine;
            str += "LEFT JOIN DBO.tequp AS teq ON teq.eqp_pt_num =vnt.vnt_equp2" + System.Environment.NewLine;
            str += "LEFT JOIN DBO.templa AS tem ON tem.tmpla_num =teq.eqp_mpnum " + System.Environment.NewLine;
            if (ValvoNia.Base.Param.Contract)
            {
                str += "LEFT JOIN dbo.TCOMMENTTYPE Ctype ON Ctype.CT_TYPE=vnt.VNT_COMMENTTYPE " + System.Environment.NewLine;
                str += " LEFT JOIN " + System.Environment.NewLine;
                // Grouping by CAAS_ASID with MAX leaves at most one folder pointer per assembly,
                // so this left join cannot duplicate vnt rows; links and contracts with a DEL
                // value other than 0 are excluded first.
                str += "(SELECT TCAAS.CAAS_ASID,max(tcapet.CON_POINTERFOLDER) CON_POINTERFOLDER" + System.Environment.NewLine;
                str += "FROM TCONTRACTAFFSIDE tcaas" + System.Environment.NewLine;
                str += "INNER JOIN TCONPETSIDE tcapet" + System.Environment.NewLine;
                str += "ON tcapet.CON_ID = tcaas.CAAS_COID" + System.Environment.NewLine;
                str += "WHERE tcaas.CAAS_DEL=0 and tcapet.CON_DEL=0" + System.Environment.NewLine;
                str += "GROUP BY TCAAS.CAAS_ASID) tcapet" + System.Environment.NewLine;
                str += "on tcapet.CAAS_ASID=vnt.VNT_ASSID" + System.Environment.NewLine;
            }
            str += "Where " + System.Environment.NewLine;
            // Int32.ToString yields only digits and an optional minus sign.
            str += "vnt.VNT_ASSID=" + ASS_ID.ToString() + System.Environment.NewLine;
            DT = null;
            cmd = ConnexionManager.Default.GetCommand(str);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref DT, false);
            return DT;
        }
        /// <summary>
        /// Returns the TASSEMBLY row for the id with columns from its latest edit operation
        /// attached.
        /// </summary>
        public static System.Data.DataTable GetProject(System.Int32 ASS_ID)
        {
            SP_DataTable DT = default(SP_DataTable);
            System.Data.Common.DbCommand cmd = default(System.Data.Common.DbCommand);
            System.String str = "";
            // These first pieces carry no newline, so their trailing spaces are what separate the
            // SQL tokens.
            str += "SELECT * ";
            str += "FROM TASSEMBLY ";
            str += "LEFT JOIN (SELECT ED_KEY,ED_NODEFID,ED_TRIPLET_EN_COURS,ED_TRIGRAMME_EN_COURS " + System.Environment.NewLine;
            // The innermost query takes the ED_OP_ID of the newest type 1 edit for this key, for
            // example the later of two timestamps; the derived table then keeps every
            // TEDITOPERATION row with that operation id.
            str += "           FROM TEDITOPERATION WHERE ED_OP_ID= "+ System.Environment.NewLine;
            str += "           (SELECT TOP 1 ED_OP_ID FROM TEDITOPERATION WHERE ED_KEY=" + ASS_ID.ToString()+ System.Environment.NewLine;
            str += "                                  AND ED_TYPE=1 " + System.Environment.NewLine;
            // Without the Contract flag, edits stamped later than the server clock are ignored
            // when picking the newest one.
            if (!ValvoNia.Base.Param.Contract)
            {
                str += "                    AND ED_TIMESTAMP <=GETDATE() "+ System.Environment.NewLine;
            }
            str += "                                  ORDER BY ED_TIMESTAMP DESC " + System.Environment.NewLine;
            str += "                                  ) " + System.Environment.NewLine;
            str += "            ) tedit " + System.Environment.NewLine;
            // Left join, so an assembly with no matching edit is still returned, with the ED_
            // columns null.
            str += "ON ASS_ID=TEDIT.ED_KEY " + System.Environment.NewLine;
            str += "WHERE ASS_ID=" + ASS_ID.ToString() + System.Environment.NewLine;
            DT = null;
            cmd = ConnexionManager.Default.GetCommand(str);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref DT, false);
            return DT;
        }
        /// <summary>
        /// fromArchive selects the connection that both the command and the fill below use.
        /// </summary>
        public static System.Data.DataTable GetVentilation(System.Int32 ASS_ID, System.Boolean fromArchive = false)
        {
            SP_DataTable DT = default(SP_DataTable);
            System.Data.Common.DbCommand cmd = default(System.Data.Common.DbCommand);
            System.String str = "";
            str = "SELECT vnt.*,";
            // ALT_QTY is the plan label quantity when a TPLAN_QTE_LAB row matched (its LTQ_CODEBAR
            // is not null), else REF_QTEREFERENCE; the ltq join is added under the same flag
            // below.
            if (ValvoNia.Base.Param.bQuantitePlan)
            {
                str += " CASE WHEN ltq.LTQ_CODEBAR is not null then ltq.LTQ_QUANTITE " + System.Environment.NewLine;
                str += " else REF_QTEREFERENCE end AS ALT_QTY,";
            }
            else
            {
                str += " REF_QTEREFERENCE as  ALT_QTY,";
            }
            // For the four listed VNT_NUM codes, Total_TubeCouvre sums REF_QTEREFERENCE over
            // references with the same ASS_ID and VNT_SEQUENCIEL; every other row gets NULL.
            str += " CASE WHEN vnt.VNT_NUM IN ('92','93','94','95') Then (SELECT SUM(REF_QTEREFERENCE) from TREFERENCE ref2 where ref2.ASS_ID =vnt.ASS_ID and ref2.VNT_SEQUENCIEL=vnt.VNT_SEQUENCIEL) ELSE NULL END AS Total_TubeCouvre," + System.Environment.NewLine;
            str += "trac.RAC_ASSID,trac.RAC_TOP,trac.RAC_VOLUME FROM TPROJECTVENT vnt ";
            // The join matches on ASS_ID alone, so each vent row pairs with every non-deleted
            // reference of the assembly: 3 vent rows and 4 references give 12 result rows.
            str += "INNER JOIN  TREFERENCE tref ON tref.ASS_ID=vnt.ASS_ID " + System.Environment.NewLine;
            str += "LEFT JOIN TCOMMANDEPERTE tcmd ON tcmd.ASS_ID = vnt.ASS_ID AND tcmd.REF_ID = tref.REF_ID AND tcmd.REF_SEQUENCIEL = tref.REF_SEQUENCIEL" + System.Environment.NewLine;
            // RAC_ columns are null for vent rows with no accessory row of the same assembly and
            // sequence.
            str += "LEFT JOIN TREFACCVENT trac ON vnt.VNT_ASSID = trac.RAC_ASSID" + System.Environment.NewLine;
            str += "AND vnt.VNT_SEQUENCIEL = trac.RAC_SEQUENCIEL" + System.Environment.NewLine;
            if (ValvoNia.Base.Param.bQuantitePlan)
            {
                str += "  LEFT JOIN TPLAN_QTE_LAB ltq on tref.REF_ID=ltq.LTQ_QUANTITE_LABEL COLLATE SQL_Latin1_General_CP1_CI_AI and tref.REF_SEQUENCIEL=ltq.LTQ_QUANTITE_LABEL_SEQUENCIEL" + System.Environment.NewLine;
            }
                // Only VNT_ZONE sorts descending; the other keys sort ascending.
                str += "WHERE vnt.ASS_ID = " + ASS_ID.ToString() + System.Environment.NewLine
                    + "AND tref.REF_DEL=0 " + System.Environment.NewLine
                    + "Order by" + System.Environment.NewLine
                    + "vnt.VNT_BATIMENT,vnt.VNT_NIVEAU,vnt.VNT_ZONE desc,vnt.VNT_IDENTBAT,vnt.VNT_PASMODULE,tref.REF_SIZE,tref.REF_ALU_1";
            DT = null;
            // The cast exposes GetCommand and the two-argument GetSPTableEtDataAdapter on the
            // flavor returned for the archive or live database; both calls use the same
            // fromArchive value so the command runs where it was built.
            cmd = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetCommand(str);
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetSPTableEtDataAdapter(cmd, ref DT);
            return DT;
        }
        public static System.Data.DataTable GetPhaseVentilation(System.Int32 DWG_ID, System.Int32 ASS_ID, System.Boolean fromArchive = false)
        {
            SP_DataTable DT = default(SP_DataTable);
            System.Data.Common.DbCommand cmd = default(System.Data.Common.DbCommand);
            // An assembly id of -1 returns null without querying, so callers must handle a null
            // table.
            if (ASS_ID == -1)
            {
                return null;
            }
            System.String str = "";
            str = "SELECT vnt.*,DWG.*,";
            if (ValvoNia.Base.Param.bQuantitePlan)
            {
                str += " CASE WHEN ltq.LTQ_CODEBAR is not null then ltq.LTQ_QUANTITE " + System.Environment.NewLine;
                str += " else REF_QTEREFERENCE end AS ALT_QTY, " + System.Environment.NewLine;
            }
            else
            {
                str += " REF_QTEREFERENCE as  ALT_QTY,";
            }
            // With a real drawing id, the phase flags are added with 0 in place of null, and the
            // inner join below keeps only vent rows having a TPHASEVENT row for that drawing and
            // sequence; with -1 no phase filter applies.
            if (DWG_ID != -1)
            {
                str += "ISNULL(tphasevent.PHV_FAB,0) PHV_FAB, ISNULL(tphasevent.PHV_TUB,0) PHV_TUB,ISNULL(tphasevent.PHV_MOR,0) PHV_MOR," + System.Environment.NewLine;
            }
            str += "trac.RAC_ASSID,trac.RAC_TOP,trac.RAC_VOLUME FROM TPROJECTVENT vnt ";
            if (DWG_ID != -1)
            {
                str += "INNER JOIN TPHASEVENT tphasevent ON vnt.VNT_ASSID = tphasevent.PHV_ASSID" + System.Environment.NewLine;
                str += "AND tphasevent.PHV_DWG_ID = " + DWG_ID.ToString() + System.Environment.NewLine;
                str += "AND tphasevent.PHV_VNT_SEQUENCIEL=vnt.VNT_SEQUENCIEL" + System.Environment.NewLine;
            }
            str += "INNER JOIN  TREFERENCE tref ON tref.ASS_ID=vnt.ASS_ID " + System.Environment.NewLine;
            str += "LEFT JOIN TREFACCVENT trac ON vnt.VNT_ASSID = trac.RAC_ASSID AND vnt.VNT_SEQUENCIEL = trac.RAC_SEQUENCIEL" + System.Environment.NewLine;

            if (ValvoNia.Base.Param.bQuantitePlan)
            {
                str += "  LEFT JOIN TPLAN_QTE_LAB ltq on tref.REF_ID=ltq.LTQ_QUANTITE_LABEL COLLATE SQL_Latin1_General_CP1_CI_AI and tref.REF_SEQUENCIEL=ltq.LTQ_QUANTITE_LABEL_SEQUENCIEL" + System.Environment.NewLine;
            }
            // The drawing is joined on the constant id, so every row carries the same DWG columns,
            // or nulls when no drawing has that id.
            str += "LEFT JOIN DBO.TDRAWING dwg ON dwg.DWG_ID=" + DWG_ID.ToString() + System.Environment.NewLine;
            if (DWG_ID != -1)
            {
                str += "WHERE vnt.ASS_ID=" + ASS_ID.ToString() + System.Environment.NewLine;
            }
            else
            {
                str += "WHERE vnt.ASS_ID=" + ASS_ID.ToString() + System.Environment.NewLine;
            }
            str += "AND tref.REF_DEL=0" + System.Environment.NewLine;
            str += " Order by " + System.Environment.NewLine;
            str += "vnt.VNT_BATIMENT,vnt.VNT_NIVEAU,vnt.VNT_ZONE desc,vnt.VNT_IDENTBAT,vnt.VNT_PASMODULE,tref.REF_SIZE,tref.REF_ALU_1," + System.Environment.NewLine;
            // VNT_SECT descending is an extra sort key not used by GetVentilation.
            str += "vnt.VNT_SECT desc ";
            DT = null;
            cmd = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetCommand(str);
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetSPTableEtDataAdapter(cmd, ref DT);
            return DT;
        }
        /// <summary>
        /// Returns the assembly's vent rows whose reference has a remaining quantity or whose vent
        /// quantity is above zero, as a UNION of rows without and with a TREFACCVENT match.
        /// </summary>
        public static System.Data.DataTable GetProjectItems(System.Int32 ASS_ID)
        {
            SP_DataTable DT = default(SP_DataTable);
            System.Data.Common.DbCommand cmd = default(System.Data.Common.DbCommand);
            System.String str = "";
            str = "SELECT vnt.*,";
            str += "tref.REF_QTELIVREE,tref.REF_QTEREFERENCE,tref.REF_QTERESTANTE";
            // SEL is an empty string column present in both halves.
            str += ",''SEL";
            // ITEM_KEY joins the reference id, a space and the sequence as char(2): id A1 with
            // sequence 5 gives 'A1 5 ', padded to two characters; SQL Server yields '*' for
            // sequences above 99.
            str += ",ref_id+' '+Convert(char(2),ref_sequenciel) ITEM_KEY";
            str += " FROM TPROJECTVENT vnt ";
            str += "INNER JOIN  TREFERENCE tref ON tref.ASS_ID=vnt.ASS_ID " + System.Environment.NewLine;
            str += "LEFT JOIN TREFACCVENT trac ON vnt.VNT_ASSID = trac.RAC_ASSID" + System.Environment.NewLine;
            str += "AND vnt.VNT_SEQUENCIEL = trac.RAC_SEQUENCIEL" + System.Environment.NewLine;
            str += "Where vnt.ASS_ID = " +ASS_ID.ToString()+System.Environment.NewLine;
            // The left join plus this IS NULL test keeps only vent rows with no accessory row, the
            // complement of the inner join in the second half.
            str += "AND trac.RAC_ASSID IS NULL " + System.Environment.NewLine;
            str += "AND tref.REF_DEL=0" + System.Environment.NewLine;
            str += "AND (ISNULL(REF_QTERESTANTE,0)>0 OR ISNULL(VNT_QTE,0)>0)" + System.Environment.NewLine;
            // UNION removes duplicate rows across both halves, and both select lists must keep the
            // same column count and order.
            str += "UNION " + System.Environment.NewLine;
            str += "SELECT vnt.*," + System.Environment.NewLine;
            str += "tref.REF_QTELIVREE,tref.REF_QTEREFERENCE,tref.REF_QTERESTANTE" + System.Environment.NewLine;
            str += ",''SEL"; 

            str += "              ,REF_ID+' '+Convert(char(2),REF_SEQUENCIEL) ITEM_KEY";
            str += " FROM TPROJECTVENT vnt " + System.Environment.NewLine;
            str += "INNER JOIN TREFERENCE tref ON tref.ASS_ID=vnt.ASS_ID" + System.Environment.NewLine;
            str += "INNER JOIN TREFACCVENT trac ON vnt.VNT_ASSID = trac.RAC_ASSID" + System.Environment.NewLine;
            str += "AND vnt.VNT_SEQUENCIEL = trac.RAC_SEQUENCIEL" + System.Environment.NewLine;
            str += "Where vnt.ASS_ID = "+ASS_ID + System.Environment.NewLine;
            str += "AND tref.REF_DEL=0" + System.Environment.NewLine;
            str += "AND (ISNULL(REF_QTERESTANTE,0)>0 OR ISNULL(VNT_QTE,0)>0)" + System.Environment.NewLine;
            // This ORDER BY applies to the whole union result.
            str += "Order by " + System.Environment.NewLine;
            str += "vnt.VNT_BATIMENT,vnt.VNT_NIVEAU,vnt.VNT_ZONE";
            DT = null;
            cmd = ConnexionManager.Default.GetCommand(str);
            ConnexionManager.Default.AddParameter(cmd, "@PROJECT", System.Data.DbType.Int32, ASS_ID);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref DT, false);
            return DT;
        }
    }
}
