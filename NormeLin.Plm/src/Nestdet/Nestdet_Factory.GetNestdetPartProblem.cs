/*
 * Reads nested-part data for mef ids from the PLM database: each method assembles a SQL batch line
 * by line, gets a command from ConnexionManager.PlmMain, binds its parameters and then fills an
 * SP_DataTable or walks a reader. The three part-list methods share one shape: a
 * tmpForExcludedDetails CTE of exclude status per part, a part-hierarchy subquery, a
 * label-and-packet subquery and a comment subquery, joined and sorted by position.
 * GetPartOKForPacket and GetNotNestedPartsByMefIds first fill a temporary checkOK table in the
 * same batch and then drop its part ids from the result. Several methods store the value returned
 * by GetSPTableEtDataAdapter in the shared dataAdapter member, so each such call overwrites the
 * previous one.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkshopDisplay;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;

#endregion Using Directives

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory

    {
        /// <summary>
        /// Returns the nested parts of order mefId that sit in a packet and still show in the
        /// problem list. Parts whose ids are in bradavanPce are left out. The rows come in position
        /// order.
        /// </summary>
        public static SP_DataTable GetNestdetPartProblem(int mefId,List<int> bradavanPce)
        {
            // Stays null until GetSPTableEtDataAdapter fills it through the ref argument; the
            // ReadOnly changes at the end dereference it, so they have to run after the fill has
            // produced a table.
            SP_DataTable sandsDataTable = null;
            string sqlQuery = "";
            DbCommand dbCommand = null;

            // The CTE yields one row per part id from partexcludeview rows reached through
            // bobjectcontext with bobject_id 15, bct_remove 0 and ped_mef_extid equal to @MEF_ID.
            // Because the exclude view is joined with INNER JOIN, parts without any such row are
            // absent here and show up as nulls after the later LEFT JOIN to pexcl.
            sqlQuery = "WITH tmpForExcludedDetails" + Environment.NewLine;
            sqlQuery += "AS(" + Environment.NewLine;
            sqlQuery += "	SELECT pce_id" + Environment.NewLine;
            // max_status is the minimum of a per-row flag that is 0 for ped_status 1 and 1
            // otherwise, so it becomes 0 as soon as one row has status 1. Example: statuses 1 and
            // 2 give flags 0 and 1, so max_status is 0; statuses 2 and 3 give 1. The CASE in
            // subquery n turns 1 into ped_status false, and 0 or null into true.
            sqlQuery += "	, min ( case when (ped.ped_status=1) then 0 else 1 end) as max_status" + Environment.NewLine;
            // The latest modification time and the greatest modifier value are aggregated
            // independently, so for one part they can come from different exclude rows.
            sqlQuery += "	, max(ped.ped_modified_on) as max_ped_modified_on" + Environment.NewLine;
            sqlQuery += "	, max(ped.ped_modified_by) as max_ped_modified_by" + Environment.NewLine;
            sqlQuery += "	FROM bobjectcontext bctTmp" + Environment.NewLine;
            sqlQuery += "	LEFT JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "		SELECT n.mef_id" + Environment.NewLine;
            sqlQuery += "		FROM nestdetlabel n" + Environment.NewLine;
            sqlQuery += "		WHERE ned_FK_mef_id = @MEF_ID" + Environment.NewLine;
            sqlQuery += "		GROUP by n.ned_FK_mef_id" + Environment.NewLine;
            sqlQuery += "		) AS mefIdExists ON bctTmp.bct_ext_mef_id = mefIdExists.ned_FK_mef_id" + Environment.NewLine;
            sqlQuery += "	INNER JOIN partexcludeview AS ped ON bctTmp.bct_pid = ped.ped_pce_id" + Environment.NewLine;
            sqlQuery += "	WHERE bobject_id = 15 AND" + Environment.NewLine;
            sqlQuery += "		 (bctTmp.bct_remove = 0 AND ped_mef_extid = @MEF_ID)" +Environment.NewLine;
            sqlQuery += "	GROUP BY pce_id" + Environment.NewLine;
            sqlQuery += " )" + Environment.NewLine;

            // Several output columns are constants rather than data: mef_id and order_no echo
            // @MEF_ID, ned_to_resolve is false, ned_module_composition true, partIsExcluded and
            // bct_select false, and packet_date and bct_remove null. The select lists of
            // GetPartOKForPacket and GetNotNestedPartsByMefIds use the same aliases, so all three
            // tables have the same column names.
            sqlQuery += "SELECT @MEF_ID AS mef_id " + Environment.NewLine;
            sqlQuery += "	,   p.[pce_id] AS pce_id " + Environment.NewLine;
            sqlQuery += "   ,	 false AS ned_to_resolve" + Environment.NewLine;
            sqlQuery += "   ,	 true AS ned_module_composition" + Environment.NewLine;            
            sqlQuery += "	, n.pce_pos_no_abc AS pce_position_no" + Environment.NewLine;
            sqlQuery += "	,   n.ped_pce_pos_no_abc AS ped_pce_pos_no_abc" + Environment.NewLine;
            sqlQuery += "	, @MEF_ID AS order_no" + Environment.NewLine;
            sqlQuery += "	, n.ped_status AS ped_status" + Environment.NewLine;
            // hasError is derived from the cabinet id. Multiplying by 0 and casting to boolean
            // gives false for any found cabinet, and null when subquery rc found no readingcabinet
            // row for this mef. Example: rc_id_check 42 gives 0 and so false; a label whose packet
            // points at a cabinet of another mef gives null.
            sqlQuery += "	, CAST(n.rc_id_check*0 AS boolean) AS hasError" + Environment.NewLine;
            // packet_id is read from rc_id_check, not from n.packet_id. It is therefore null
            // whenever the cabinet lookup missed, even though the WHERE clause below kept the row
            // because n.packet_id was positive.
            sqlQuery += "	, CAST(n.rc_id_check AS int) AS packet_id" + Environment.NewLine;
            sqlQuery += "	, NULL AS packet_date" + Environment.NewLine;

            sqlQuery += "	, p.pce_pos_no AS pce_pos_no" + Environment.NewLine;
            sqlQuery += "	, p.pce_assembly_no AS pce_assembly_no" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_thickness AS pce_cnf_thickness" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_degree AS pce_cnf_degree" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_length AS pce_cnf_length" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_material AS pce_cnf_material" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_profile AS pce_cnf_profile" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_sweep AS pce_cnf_sweep" + Environment.NewLine;

            sqlQuery += "	, CAST(0 AS boolean ) AS partIsExcluded" + Environment.NewLine;
            sqlQuery += "	, false AS bct_select" + Environment.NewLine;
            sqlQuery += "	,NULL AS bct_remove " + Environment.NewLine;

            sqlQuery += "   ,	n.ped_modified_on AS updated_on_formatted" + Environment.NewLine;
            sqlQuery += "   ,	n.ped_modified_by AS updated_by" + Environment.NewLine;

            // The alias rc here names the comment subquery joined near the end, not the
            // readingcabinet subquery of the same name, whose scope ends inside n.
            sqlQuery += "	,   rc.ext_comment AS extComment" + Environment.NewLine;
            sqlQuery += "	,   rc.ext_ack_comment AS extAckComment" + Environment.NewLine;
           
            sqlQuery += "	, n.rc_id_check AS rc_id_check" + Environment.NewLine;
            sqlQuery += "	, n.ned_date_in_nestdetlabel AS ned_date_in_nestdetlabel" + Environment.NewLine;

            // Subquery p builds the part list from the assembly structure. p3 takes the mef's
            // parts that have a profile, are not recuts and sit on a top-level assemblypart row.
            // p2 keeps those that have child rows in the same mef, and the dtb2 and second part
            // joins then supply the part columns.
            sqlQuery += "	FROM " + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT dtb2.pce_id " + Environment.NewLine;
            sqlQuery += "			,	p.pce_pos_no AS pce_pos_no " + Environment.NewLine;
            sqlQuery += "			,	p.pce_assembly_no AS pce_assembly_no " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_thickness AS pce_cnf_thickness " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_degree AS pce_cnf_degree " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_length AS pce_cnf_length " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_material AS pce_cnf_material " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_profile AS pce_cnf_profile " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_sweep AS pce_cnf_sweep " + Environment.NewLine;

            sqlQuery += "		FROM  " + Environment.NewLine;
            sqlQuery += "		( " + Environment.NewLine;
            sqlQuery += "			SELECT p3.pce_id" + Environment.NewLine;

            sqlQuery += "			FROM  " + Environment.NewLine;
            sqlQuery += "			(  " + Environment.NewLine;
            sqlQuery += "				SELECT pce.* , parent.* " + Environment.NewLine;
            sqlQuery += "				FROM part AS pce   " + Environment.NewLine;
            sqlQuery += "				INNER JOIN assemblypart AS parent ON pce.pce_id = parent.prt_pce_id" + Environment.NewLine;
            sqlQuery += "				WHERE pce.pce_cnf_profile IS NOT NULL AND" + Environment.NewLine;
            sqlQuery += "					(parent.parent_prt_FK_pce_id is null) AND " + Environment.NewLine;
            sqlQuery += "					(pce.pce_cnf_profile <> '') AND " + Environment.NewLine;
            // The integer cast and the <= 0 test drop any part whose recut value is positive. They
            // also drop any part whose value is null, since a comparison with null is not true.
            sqlQuery += "					( cast( pce.pce_recut_of_part as INTEGER ) <= 0 ) AND" + Environment.NewLine;
            sqlQuery += "					(parent.prt_ext_mef_id = @MEF_ID) AND" + Environment.NewLine;
            sqlQuery += "					(pce.pce_fk_mef_id = @MEF_ID)" + Environment.NewLine;
            // An ORDER BY inside a derived table does not fix the order of the final rows; only
            // the outer ORDER BY of the statement does.
            sqlQuery += "					ORDER BY coalesce(pce.pce_pos_no_abc, '0.1') , prt_order" + Environment.NewLine;
            sqlQuery += "			) as p3 " + Environment.NewLine;
            // Joining on child.prt_FK_pce_id keeps only parts that have child rows and yields one
            // row per child. A part with three children in this mef therefore appears three times
            // in p2, and each of those rows is multiplied again by the part's assemblypart rows in
            // dtb2.
            sqlQuery += "			INNER JOIN assemblypart AS child on p3.pce_id = child.prt_FK_pce_id     " + Environment.NewLine;
            sqlQuery += "			WHERE child.prt_ext_mef_id = @MEF_ID " + Environment.NewLine;
            sqlQuery += "		) AS p2 " + Environment.NewLine;
            sqlQuery += "		INNER JOIN assemblypart  as dtb2 on p2.pce_id = dtb2.prt_pce_id" + Environment.NewLine;
            sqlQuery += "		INNER JOIN part AS p on dtb2.prt_pce_id = p.pce_id " + Environment.NewLine;

            sqlQuery += "		ORDER BY dtb2.prt_order" + Environment.NewLine;
            sqlQuery += "	) AS p " + Environment.NewLine;

            // This is an inner join. A part from p without a packet-linked label of this mef drops
            // out, and so does a label whose part is not in p.
            sqlQuery += "	JOIN " + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT ned.ned_id," + Environment.NewLine;
            sqlQuery += "		ned.ned_FK_mef_id AS mef_id, rc.rc_id_check, pexcl.ped_pce_pos_no_abc,  CASE WHEN pexcl.max_status = 1 THEN false ELSE true END AS ped_status" + Environment.NewLine;
            sqlQuery += "		,  ned.ned_fk_pce_id AS pce_id" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_id, ned.ned_modified_on, ned.ned_modified_by" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_to_resolve, ned.ned_module_composition" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_pce_pos_no_abc AS pce_position_no" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_order_no AS order_no" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_to_resolve AS hasError" + Environment.NewLine;
            sqlQuery += "		,	ncp.ncp_FK_rc_id AS packet_id" + Environment.NewLine;
            // TO_CHAR returns text in day/month/year order, so this column sorts and compares as a
            // string rather than as a timestamp.
            sqlQuery += "		,	TO_CHAR(ned.ned_date_in_nestdetlabel, 'DD/MM/YYYY HH24:MI:SS'::text) AS ned_date_in_nestdetlabel" + Environment.NewLine;
            sqlQuery += "		, ned_date_packet AS packet_date" + Environment.NewLine;

            // order_by turns ned_to_resolve into 0 for false and 1 for true, so among rows with
            // the same position, labels not marked to resolve sort first.
            sqlQuery += "		,   CAST(ned.ned_to_resolve AS int) AS order_by" + Environment.NewLine;

            sqlQuery += "		,   TO_CHAR(ned.ned_modified_on, 'DD/MM/YYYY HH24:MI:SS'::TEXT) AS updated_on_formatted" + Environment.NewLine;
            sqlQuery += "		,   ned.ned_modified_by AS updated_by" + Environment.NewLine;

            sqlQuery += "		FROM nestdetlabel AS ned     " + Environment.NewLine;
            // The join with nestedpackets gives one row per packet link, so a label in two packets
            // yields two rows of n, each with its own packet_id.
            sqlQuery += "		JOIN nestedpackets AS ncp ON ned.ned_id = ncp.ncp_fk_ned_id     " + Environment.NewLine;
            // The readingcabinet subquery is restricted to this mef and grouped by rc_id, so it
            // has at most one row per cabinet. The LEFT JOIN therefore never multiplies rows; it
            // only supplies rc_id_check or null.
            sqlQuery += "		LEFT JOIN (   " + Environment.NewLine;
            sqlQuery += "			SELECT rc.rc_id, rc.rc_id AS rc_id_check" + Environment.NewLine;
            sqlQuery += "				FROM readingcabinet AS rc     " + Environment.NewLine;
            sqlQuery += "				WHERE rc.rc_FK_mef_id = @MEF_ID" + Environment.NewLine;
            sqlQuery += "			GROUP BY rc.rc_id" + Environment.NewLine;
            sqlQuery += "		) AS rc ON rc.rc_id = ncp.ncp_FK_rc_id    " + Environment.NewLine;
            sqlQuery += "	    LEFT JOIN tmpForExcludedDetails AS pexcl ON pexcl.pce_id = ned.ned_fk_pce_id" + Environment.NewLine;               
            sqlQuery += "		WHERE ned.ned_FK_mef_id = @MEF_ID" + Environment.NewLine;
            sqlQuery += "	) AS n ON n.pce_id = p.pce_id" + Environment.NewLine;
            // The comment subquery pairs each exterrordetail row aa with its child rows ub, where
            // ub.ext_FK_ext_id equals aa.ext_id, and keeps distinct comment, acknowledgment and
            // label triples. A label with two different comments, or one comment with two
            // acknowledgments, gives two rows here and so two output rows for the same part and
            // packet.
            sqlQuery += "	LEFT JOIN(" + Environment.NewLine;
            sqlQuery += "	SELECT extComment" + Environment.NewLine;
            sqlQuery += "	, extAckComment" + Environment.NewLine;
            sqlQuery += "	, nedId" + Environment.NewLine;
            sqlQuery += "	FROM " + Environment.NewLine;
            sqlQuery += "	       (" + Environment.NewLine;
            sqlQuery += "		SELECT" + Environment.NewLine;
            sqlQuery += "			aa.ext_comment," + Environment.NewLine;
            sqlQuery += "			ub.ext_ack_comment," + Environment.NewLine;
            sqlQuery += "			aa.ext_fk_ned_id AS nedId" + Environment.NewLine;
            sqlQuery += "	      	  FROM exterrordetail AS aa" + Environment.NewLine;
            sqlQuery += "	      	LEFT JOIN exterrordetail AS ub ON aa.ext_id = ub.ext_FK_ext_id" + Environment.NewLine;
            sqlQuery += "		) AS ww " + Environment.NewLine;
            sqlQuery += "		GROUP BY extComment,  extAckComment,  nedId" + Environment.NewLine;
            sqlQuery += "		) AS rc ON n.ned_id = rc.nedId" + Environment.NewLine;
            sqlQuery += "	INNER JOIN part AS pce ON n.pce_id = pce.pce_id" + Environment.NewLine;
            // Rows survive only when packet_id is positive, so a null or zero packet id removes
            // the row. A label with part id 0 is removed as well.
            sqlQuery += "	WHERE (n.packet_id > 0)" + Environment.NewLine;
            sqlQuery += "	AND n.pce_id<>0" + Environment.NewLine;
            // The id list is bound as the table parameter @bradavanPceId. An empty list excludes
            // nothing.
            sqlQuery += "	AND n.pce_id not in (SELECT * FROM @bradavanPceId)";
            sqlQuery += Environment.NewLine;

            sqlQuery += "	ORDER BY " + Environment.NewLine;
           
            // Rows sort by the exclude position when the part has one in tmpForExcludedDetails,
            // otherwise by pos_no, and then by order_by.
            sqlQuery += "	coalesce(n.ped_pce_pos_no_abc, pos_no) , order_by" + Environment.NewLine;

            dbCommand = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            // A single named @MEF_ID parameter serves every occurrence in the text, so the id is
            // bound once however many places read it.
            ConnexionManager.PlmMain.AddParameter(dbCommand, "MEF_ID", DbType.Int32, mefId);
            ConnexionManager.PlmMain.AddIntListParameter(dbCommand, "bradavanPceId", bradavanPce);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref sandsDataTable);
            // Only these two columns are made writable after the fill, so later code can change
            // hasError or bct_select on a row. Every other column keeps the ReadOnly setting that
            // the fill left it with.
            sandsDataTable.Columns["hasError"].ReadOnly = false;
            sandsDataTable.Columns["bct_select"].ReadOnly = false;
            return sandsDataTable;
        }
        /// <summary>
        /// Builds a map from each label part id to the set of tool ids (par_id) linked to it
        /// through partdecodeview, partnotasked and partnotasked_parttool for the given mef.
        /// Because every join is inner, parts without any tool link get no entry at all.
        /// </summary>
        public static Dictionary<int, HashSet<int>> GetParttoolForMef(int mefId)
        {
            Dictionary<int, HashSet<int>> dic = new Dictionary<int, HashSet<int>>();
            // -1 marks that no group has been opened yet; the first row opens one as long as its
            // part id is not -1.
            int lastIdPce = -1;
            HashSet<int> hashSet = null;

            string sqlQuery = "";
            sqlQuery += "       SELECT " + Environment.NewLine;
            sqlQuery += "			ned_pce_id" + Environment.NewLine;
            sqlQuery += "			, " + (int)SolrozoEntityEnum.Parttool + " AS object_id" + Environment.NewLine;
            sqlQuery += "           , par_id AS toolnr" + Environment.NewLine;
            sqlQuery += "       FROM v_nestdetlabel" + Environment.NewLine;
            sqlQuery += "           JOIN v_mef ON v_nestdetlabel.ned_mef_id = v_mef.mef_id" + Environment.NewLine;
            sqlQuery += "           JOIN v_documentpart ON v_documentpart.doc_mco_id = v_mef.mef_fk_mco_id AND v_nestdetlabel.ned_pce_id = v_documentpart.dpa_fk_pce_id" + Environment.NewLine;
            sqlQuery += "           JOIN partdecodeview ON partdecodeview.pdc_FK_pce_id = v_nestdetlabel.ned_pce_id" + Environment.NewLine;
            sqlQuery += "           JOIN partnotasked ON partnotasked.pna_fk_pdc_id = partdecodeview.pdc_id AND partnotasked.pna_op_no = partdecodeview.pdc_op_no" + Environment.NewLine;
            sqlQuery += "           JOIN partnotasked_parttool ON partnotasked.pna_id = partnotasked_parttool.pna_fk_id" + Environment.NewLine;
            // mefId is an int, so its text form is written straight into the SQL rather than being
            // bound as a parameter.
            sqlQuery += "		WHERE mef_id = " + mefId.ToString() + Environment.NewLine;
            // The loop groups consecutive rows by part id, so this sort is needed. Without it, a
            // part id that came back after a different one would reach dic.Add a second time and
            // throw ArgumentException.
            sqlQuery += "       ORDER BY ned_pce_id" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);

            // The using block disposes the reader even when a cast inside the loop throws.
            using (DbDataReader dr = ConnexionManager.PlmMain.GetReader(cmd))
            {
                while (dr.Read())
                {
                    // The direct (int) cast unboxes the value, so the column must come back as a
                    // 32-bit integer; any other type, or DBNull, throws InvalidCastException.
                    int idPce = (int)dr["ned_pce_id"];
                    // Example: rows (5, 11), (5, 12), (7, 11) produce {5: {11, 12}, 7: {11}}.
                    if (idPce != lastIdPce)
                    {
                        hashSet = new HashSet<int>();
                        dic.Add(idPce, hashSet);
                        lastIdPce = idPce;
                    }
                    // hashSet always points at the set of the current part id, and a tool id
                    // repeated for the same part is absorbed by the HashSet.
                    hashSet.Add((int)dr["toolnr"]);
                }
                dr.Close();
            }
            return dic;
        }
        /// <summary>
        /// Runs one batch that fills the temporary checkOK table for the mef and then returns the
        /// mef's label-and-packet rows whose part ids are not in checkOK. checkOK receives the
        /// label parts that fail the PED conditions, so the rows that remain are those whose parts
        /// meet them. The result is keyed on pce_id and packet_id.
        /// </summary>
        public static DataTable GetPartOKForPacket(int mefId)
        {
            DbCommand cmd = null;
            SP_DataTable tbl = null;
            // DROP TABLE IF EXISTS lets the batch run again in a session that still holds a
            // checkOK table. ON COMMIT DROP removes the table when the transaction ends, so it
            // lives only as long as this batch's transaction.
            string sqlQuery = "DROP TABLE IF EXISTS checkOK;" + Environment.NewLine;

            sqlQuery += "CREATE TEMP TABLE checkOK" + Environment.NewLine;
            sqlQuery += "(" + Environment.NewLine;
            sqlQuery += "	pce_id INT" + Environment.NewLine;
            sqlQuery += "	, export_id" + Environment.NewLine;
            sqlQuery += "	, ct INT NOT NULL" + Environment.NewLine;
            sqlQuery += ")ON COMMIT DROP;" + Environment.NewLine;
            // The unique index allows each (pce_id, export_id) pair once. Every insert below uses
            // export_id 3, so if two labels of this mef with the same part id both qualify, the
            // INSERT raises a unique violation and the batch fails.
            sqlQuery += "CREATE UNIQUE INDEX " + "completionTime" + "_ix ON " + Environment.NewLine;
            sqlQuery += "	checkOK(pce_id, export_id );" + Environment.NewLine;

            // This is the same CTE as in GetNestdetPartProblem, except that rows are tied to the
            // mef through bctTmp.bct_ext_mef_id instead of ped_mef_extid, and the id is written
            // into the text instead of being bound.
            sqlQuery += "WITH tmpForExcludedDetails" + Environment.NewLine;
            sqlQuery += "AS(" + Environment.NewLine;
            sqlQuery += "	SELECT pce_id" + Environment.NewLine;
            sqlQuery += "	, min ( case when (ped.ped_status=1) then 0 else 1 end) as max_status" + Environment.NewLine;
            sqlQuery += "	, max(ped.ped_modified_on) as max_ped_modified_on" + Environment.NewLine;
            sqlQuery += "	, max(ped.ped_modified_by) as max_ped_modified_by" + Environment.NewLine;
            sqlQuery += "	FROM bobjectcontext bctTmp" + Environment.NewLine;
            sqlQuery += "	LEFT JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "		SELECT n.mef_id" + Environment.NewLine;
            sqlQuery += "		FROM nestdetlabel n" + Environment.NewLine;
            sqlQuery += "		WHERE ned_FK_mef_id = " + mefId.ToString() + Environment.NewLine;
            sqlQuery += "		GROUP by n.ned_FK_mef_id" + Environment.NewLine;
            sqlQuery += "		) AS mefIdExists ON bctTmp.bct_ext_mef_id = mefIdExists.ned_FK_mef_id" + Environment.NewLine;
            sqlQuery += "	INNER JOIN partexcludeview AS ped ON bctTmp.bct_pid = ped.ped_pce_id" + Environment.NewLine;
            sqlQuery += "	WHERE bctTmp.bobject_id = 15 AND" + Environment.NewLine;
            sqlQuery += "		 (bctTmp.bct_remove = 0 AND bctTmp.bct_ext_mef_id = " + mefId.ToString() + ")" +Environment.NewLine;
            sqlQuery += "	GROUP BY pce_id" + Environment.NewLine;
            sqlQuery += " )" + Environment.NewLine;

            // checkOK receives every non-zero part id of the mef's labels that is not in the PED
            // set, each with export_id 3 and ct 0. PED holds the parts whose summed flags meet the
            // conditions below, so checkOK ends up holding the parts that do not.
            sqlQuery += "INSERT INTO checkOk" + Environment.NewLine;
            sqlQuery += "(" + Environment.NewLine;
            sqlQuery += "	pce_id" + Environment.NewLine;
            sqlQuery += "	, export_id" + Environment.NewLine;
            sqlQuery += "	, ct" + Environment.NewLine;
            sqlQuery += ")" + Environment.NewLine;
            sqlQuery += "SELECT" + Environment.NewLine;
            sqlQuery += "	n.ned_fk_pce_id" + Environment.NewLine;
            sqlQuery += "	, 3" + Environment.NewLine;
            sqlQuery += "	, 0" + Environment.NewLine;
            sqlQuery += "FROM" + Environment.NewLine;
            sqlQuery += "(" + Environment.NewLine;
            sqlQuery += "	SELECT TRUE AS hasDetailPart, ned_fk_pce_id, ned_FK_mef_id as mef_id" + Environment.NewLine;
            sqlQuery += "	FROM nestdetlabel" + Environment.NewLine;
            sqlQuery += "	WHERE ned_FK_mef_id = " + mefId.ToString() + Environment.NewLine;
            sqlQuery += ")AS n" + Environment.NewLine;
            sqlQuery += "WHERE n.ned_fk_pce_id <>0 " + Environment.NewLine;
            sqlQuery += "AND ned_fk_pce_id not in" + Environment.NewLine;
            sqlQuery += "(" + Environment.NewLine;
            sqlQuery += "	SELECT" + Environment.NewLine;
            sqlQuery += "		PED.pce_id" + Environment.NewLine;
            sqlQuery += "	FROM" + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT" + Environment.NewLine;
            sqlQuery += "		pce.pce_id" + Environment.NewLine;
            sqlQuery += "		, mef.mef_id" + Environment.NewLine;
            // Each SUM runs over every row the joins produce for a part, not once per part. A part
            // with two label-packet rows in cabinets and three partintervention rows of this mef
            // contributes six rows, so each flag is counted six times, and the PED conditions
            // compare against these multiplied totals.
            sqlQuery += "		, SUM(ped_burning_ok)::int AS sum_ped_burning_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_parttool_ok)::int AS sum_ped_parttool_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_cut_ok)::int AS sum_ped_cut_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_cutter_ok)::int AS sum_ped_cutter_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_drill_marking_cobot_ok)::int AS sum_ped_drill_marking_cobot_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_okayed)::int AS sum_ped_okayed" + Environment.NewLine;
            // ped_okayed_ct is 3 minus the summed burning, parttool and drill-marking flags, with
            // each null counted as 0. Example: sums 1, 1 and 0 give 3 - 2 = 1; sums 2, 2 and 1
            // give -2. Because of the CASE, all-null flags give 3 here. The plain SUM columns
            // above are null in that case and fail every > 0 or = comparison.
            sqlQuery += "		, 3-( SUM(CASE WHEN ped_burning_ok IS NULL THEN 0 ELSE (ped_burning_ok)::int END ) + SUM( CASE WHEN ped_parttool_ok IS NULL THEN 0 ELSE ped_parttool_ok::integer END )" + Environment.NewLine;
            sqlQuery += "		+ SUM( CASE WHEN ped_drill_marking_cobot_ok IS NULL THEN 0 ELSE ped_drill_marking_cobot_ok::integer END ) ) AS ped_okayed_ct" + Environment.NewLine;
            sqlQuery += "		FROM" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "			SELECT pce_id, pce_cnf_profile" + Environment.NewLine;
            sqlQuery += "			FROM part WHERE pce_fk_mef_id = " + mefId.ToString() + Environment.NewLine;
            sqlQuery += "		) as pce" + Environment.NewLine;
            sqlQuery += "		INNER JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "			SELECT * FROM " + Environment.NewLine;
            sqlQuery += "			(" + Environment.NewLine;
            sqlQuery += "			SELECT n.ned_id, n.ned_FK_pce_id, n.ned_FK_mef_id, rc.rc_id" + Environment.NewLine;
            sqlQuery += "			FROM nestdetlabel AS n" + Environment.NewLine;
            sqlQuery += "			INNER JOIN nestedpackets AS ncp ON n.ned_id = ncp.ncp_fk_ned_id" + Environment.NewLine;
            sqlQuery += "			INNER JOIN readingcabinet AS rc ON rc.rc_id = ncp.ncp_FK_rc_id" + Environment.NewLine;
            sqlQuery += "			)AS q_Ned" + Environment.NewLine;
            sqlQuery += "			WHERE ned_FK_mef_id = " + mefId.ToString() + " AND rc_id > 0" + Environment.NewLine;
            sqlQuery += "		)AS n ON pce.pce_id = n.ned_FK_pce_id" + Environment.NewLine;
            sqlQuery += "		INNER JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "			SELECT *" + Environment.NewLine;
            // This join is inner, so a part needs at least one partintervention row of this mef to
            // reach PED. It also multiplies the rows that are summed.
            sqlQuery += "			FROM ( SELECT pext.pci_order, pext.pci_pdc_extid, pext.pci_mef_extid FROM partintervention pext ORDER BY pext.pci_pdc_extid, pext.pci_order ) AS child" + Environment.NewLine;
            sqlQuery += "			WHERE child.pci_mef_extid = " + mefId.ToString() + Environment.NewLine;
            sqlQuery += "		)AS chil ON pce.pce_id = chil.pci_pdc_extid" + Environment.NewLine;
            sqlQuery += "		INNER JOIN mef ON mef.mef_id = n.ned_FK_mef_id" + Environment.NewLine;
            sqlQuery += "		GROUP BY pce.pce_id , mef.mef_id" + Environment.NewLine;
            sqlQuery += "	)AS PED" + Environment.NewLine;
            sqlQuery += "WHERE " + Environment.NewLine;
            sqlQuery += "		( (PED.mef_id).mef_id = PED.mef_id )" + Environment.NewLine;
            // AND binds tighter than OR, so each of the next lines is a complete conjunction of
            // its own. A part qualifies when it matches one of three exact flag patterns, each
            // with drill marking positive and sum_ped_okayed exactly 3, or when ped_okayed_ct is
            // positive and any of the four work sums is too. Example: burning 0, cut 2, cutter 0,
            // drill 1 and okayed 3 meets the second pattern.
            sqlQuery += "	AND (( PED.sum_ped_burning_ok > 0 AND PED.sum_ped_cut_ok = 0 AND PED.sum_ped_cutter_ok = 0 AND PED.sum_ped_drill_marking_cobot_ok > 0 AND PED.sum_ped_okayed = 3)" + Environment.NewLine;
            sqlQuery += "		OR PED.sum_ped_burning_ok = 0 AND PED.sum_ped_cut_ok > 0 AND PED.sum_ped_cutter_ok = 0 AND PED.sum_ped_drill_marking_cobot_ok > 0 AND PED.sum_ped_okayed = 3" + Environment.NewLine;
            sqlQuery += "		OR PED.sum_ped_burning_ok = 0 AND PED.sum_ped_cut_ok > 0 AND PED.sum_ped_cutter_ok > 0 AND PED.sum_ped_drill_marking_cobot_ok > 0 AND PED.sum_ped_okayed = 3" + Environment.NewLine;

            // Example for the last branch: burning 1, parttool 0 and drill 0 give ped_okayed_ct 2,
            // and the burning sum of 1 is positive, so the part qualifies whatever sum_ped_okayed
            // holds.
            sqlQuery += "			OR ((PED.ped_okayed_ct > 0 AND  ( PED.sum_ped_cut_ok > 0 OR  PED.sum_ped_burning_ok > 0 OR PED.sum_ped_drill_marking_cobot_ok > 0 OR PED.sum_ped_cutter_ok > 0 )))" + Environment.NewLine;
            sqlQuery += "	)" + Environment.NewLine;
            sqlQuery += ");" + Environment.NewLine;
            sqlQuery += Environment.NewLine;
            // The final select reads the same columns as GetNestdetPartProblem, with the mef id
            // written into the text. Subquery n here also carries pce_id_checked from checkOK.
            sqlQuery += "SELECT " + mefId.ToString() + " AS mef_id " + Environment.NewLine;
            sqlQuery += "	,   p.[pce_id] AS pce_id " + Environment.NewLine;
            sqlQuery += "   ,	 false AS ned_to_resolve" + Environment.NewLine;
            sqlQuery += "   ,	 true AS ned_module_composition" + Environment.NewLine;            
            sqlQuery += "	, n.pce_pos_no_abc AS pce_position_no" + Environment.NewLine;
            sqlQuery += "	,   n.ped_pce_pos_no_abc AS ped_pce_pos_no_abc" + Environment.NewLine;
            sqlQuery += "	, " + mefId.ToString() + " AS order_no" + Environment.NewLine;
            sqlQuery += "	, n.ped_status AS ped_status" + Environment.NewLine;
            sqlQuery += "	, CAST(n.rc_id_check*0 AS boolean) AS hasError" + Environment.NewLine;
            sqlQuery += "	, CAST(n.rc_id_check AS int) AS packet_id" + Environment.NewLine;
            sqlQuery += "	, NULL AS packet_date" + Environment.NewLine;

            sqlQuery += "	, p.pce_pos_no AS pce_pos_no" + Environment.NewLine;
            sqlQuery += "	, p.pce_assembly_no AS pce_assembly_no" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_thickness AS pce_cnf_thickness" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_degree AS pce_cnf_degree" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_length AS pce_cnf_length" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_material AS pce_cnf_material" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_profile AS pce_cnf_profile" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_sweep AS pce_cnf_sweep" + Environment.NewLine;

            sqlQuery += "	, CAST(0 AS boolean ) AS partIsExcluded" + Environment.NewLine;
            sqlQuery += "	, false AS bct_select" + Environment.NewLine;
            sqlQuery += "	,NULL AS bct_remove " + Environment.NewLine;

            sqlQuery += "   ,	n.ped_modified_on AS updated_on_formatted" + Environment.NewLine;
            sqlQuery += "   ,	n.ped_modified_by AS updated_by" + Environment.NewLine;

            sqlQuery += "	,   rc.ext_comment AS extComment" + Environment.NewLine;
            sqlQuery += "	,   rc.ext_ack_comment AS extAckComment" + Environment.NewLine;
           
            sqlQuery += "	, n.rc_id_check AS rc_id_check" + Environment.NewLine;
            sqlQuery += "	, n.ned_date_in_nestdetlabel AS ned_date_in_nestdetlabel" + Environment.NewLine;

            sqlQuery += "	FROM " + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT dtb2.pce_id " + Environment.NewLine;
            sqlQuery += "			,	p.pce_pos_no AS pce_pos_no " + Environment.NewLine;
            sqlQuery += "			,	p.pce_assembly_no AS pce_assembly_no " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_thickness AS pce_cnf_thickness " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_degree AS pce_cnf_degree " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_length AS pce_cnf_length " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_material AS pce_cnf_material " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_profile AS pce_cnf_profile " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_sweep AS pce_cnf_sweep " + Environment.NewLine;

            sqlQuery += "		FROM  " + Environment.NewLine;
            sqlQuery += "		( " + Environment.NewLine;
            sqlQuery += "			SELECT p3.pce_id" + Environment.NewLine;

            sqlQuery += "			FROM  " + Environment.NewLine;
            sqlQuery += "			(  " + Environment.NewLine;
            sqlQuery += "				SELECT pce.* , parent.* " + Environment.NewLine;
            sqlQuery += "				FROM part AS pce   " + Environment.NewLine;
            sqlQuery += "				INNER JOIN assemblypart AS parent ON pce.pce_id = parent.prt_pce_id" + Environment.NewLine;
            sqlQuery += "				WHERE pce.pce_cnf_profile IS NOT NULL AND" + Environment.NewLine;
            sqlQuery += "					(parent.parent_prt_FK_pce_id is null) AND " + Environment.NewLine;
            sqlQuery += "					(pce.pce_cnf_profile <> '') AND " + Environment.NewLine;
            sqlQuery += "					( cast( pce.pce_recut_of_part as INTEGER ) <= 0 ) AND" + Environment.NewLine;
            sqlQuery += "					(parent.prt_ext_mef_id = " + mefId.ToString() + ") AND" + Environment.NewLine;
            sqlQuery += "					(pce.pce_fk_mef_id = " + mefId.ToString() + ")" + Environment.NewLine;
            sqlQuery += "					ORDER BY coalesce(pce.pce_pos_no_abc, '0.1') , prt_order" + Environment.NewLine;
            sqlQuery += "			) as p3 " + Environment.NewLine;
            sqlQuery += "			INNER JOIN assemblypart AS child on p3.pce_id = child.prt_FK_pce_id     " + Environment.NewLine;
            sqlQuery += "			WHERE child.prt_ext_mef_id = " + mefId.ToString() + " " + Environment.NewLine;
            sqlQuery += "		) AS p2 " + Environment.NewLine;
            sqlQuery += "		INNER JOIN assemblypart  as dtb2 on p2.pce_id = dtb2.prt_pce_id" + Environment.NewLine;
            sqlQuery += "		INNER JOIN part AS p on dtb2.prt_pce_id = p.pce_id " + Environment.NewLine;

            sqlQuery += "		ORDER BY dtb2.prt_order" + Environment.NewLine;
            sqlQuery += "	) AS p " + Environment.NewLine;

            // RIGHT JOIN keeps every row of n even when p has no matching part; in that row the p
            // columns, pce_id included, are null.
            sqlQuery += "	RIGHT JOIN " + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT ned.ned_id," + Environment.NewLine;
            sqlQuery += "		ned.ned_FK_mef_id, rc.rc_id_check, pexcl.ped_pce_pos_no_abc,  CASE WHEN pexcl.max_status = 1 THEN false ELSE true END AS ped_status" + Environment.NewLine;
            sqlQuery += "		,  ned.ned_fk_pce_id AS pce_id" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_id, ned.ned_modified_on, ned.ned_modified_by" + Environment.NewLine;
            sqlQuery += "		, check2.pce_id AS pce_id_checked" + Environment.NewLine; 
            sqlQuery += "		,	ned.ned_to_resolve, ned.ned_module_composition" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_pce_pos_no_abc AS pce_position_no" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_order_no AS order_no" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_to_resolve AS hasError" + Environment.NewLine;
            sqlQuery += "		,	ncp.ncp_FK_rc_id AS packet_id" + Environment.NewLine;
            sqlQuery += "		,	TO_CHAR(ned.ned_date_in_nestdetlabel, 'DD/MM/YYYY HH24:MI:SS'::text) AS ned_date_in_nestdetlabel" + Environment.NewLine;
            sqlQuery += "		, ned_date_packet AS packet_date" + Environment.NewLine;

            sqlQuery += "		,   CAST(ned.ned_to_resolve AS int) AS order_by" + Environment.NewLine;

            sqlQuery += "		,   TO_CHAR(ned.ned_modified_on, 'DD/MM/YYYY HH24:MI:SS'::TEXT) AS updated_on_formatted" + Environment.NewLine;
            sqlQuery += "		,   ned.ned_modified_by AS updated_by" + Environment.NewLine;

            sqlQuery += "		FROM nestdetlabel AS ned     " + Environment.NewLine;
            sqlQuery += "		INNER JOIN nestedpackets AS ncp ON ned.ned_id = ncp.ncp_fk_ned_id     " + Environment.NewLine;
            sqlQuery += "		INNER JOIN(   " + Environment.NewLine;
            // Unlike GetNestdetPartProblem, the readingcabinet subquery is joined with INNER JOIN,
            // so labels whose packet points at a cabinet outside this mef are dropped. rc_id_check
            // is then never null, hasError is always false and packet_id is always set.
            sqlQuery += "			SELECT rc.rc_id, rc.rc_id AS rc_id_check" + Environment.NewLine;
            sqlQuery += "				FROM readingcabinet AS rc     " + Environment.NewLine;
            sqlQuery += "				WHERE rc.rc_FK_mef_id = " + mefId.ToString() + Environment.NewLine;
            sqlQuery += "			GROUP BY rc.rc_id" + Environment.NewLine;
            sqlQuery += "		) AS rc ON rc.rc_id = ncp.ncp_FK_rc_id    " + Environment.NewLine;
            sqlQuery += "	    LEFT JOIN tmpForExcludedDetails AS pexcl ON pexcl.pce_id = ned.ned_fk_pce_id" + Environment.NewLine;               
            // Grouping checkOK by pce_id gives one row per id, so this LEFT JOIN only fills
            // pce_id_checked and never multiplies label rows.
            sqlQuery += "		LEFT JOIN(SELECT pce_id FROM checkOk GROUP BY pce_id)AS check2 ON check2.pce_id = ned.ned_fk_pce_id" + Environment.NewLine;
            sqlQuery += "		WHERE ned.ned_FK_mef_id = " + mefId.ToString() + Environment.NewLine;
            sqlQuery += "	) AS n ON n.pce_id = p.pce_id" + Environment.NewLine;
            sqlQuery += "	LEFT JOIN(" + Environment.NewLine;
            sqlQuery += "	SELECT extComment" + Environment.NewLine;
            sqlQuery += "	, extAckComment" + Environment.NewLine;
            sqlQuery += "	, nedId" + Environment.NewLine;
            sqlQuery += "	FROM " + Environment.NewLine;
            sqlQuery += "	       (" + Environment.NewLine;
            sqlQuery += "		SELECT" + Environment.NewLine;
            sqlQuery += "			aa.ext_comment," + Environment.NewLine;
            sqlQuery += "			ub.ext_ack_comment," + Environment.NewLine;
            sqlQuery += "			aa.ext_fk_ned_id AS nedId" + Environment.NewLine;
            sqlQuery += "	      	  FROM exterrordetail AS aa" + Environment.NewLine;
            sqlQuery += "	      	LEFT JOIN exterrordetail AS ub ON aa.ext_id = ub.ext_FK_ext_id" + Environment.NewLine;
            sqlQuery += "		) AS ww " + Environment.NewLine;
            sqlQuery += "		GROUP BY extComment,  extAckComment,  nedId" + Environment.NewLine;
            sqlQuery += "		) AS rc ON n.ned_id = rc.nedId" + Environment.NewLine;
            sqlQuery += "	INNER JOIN part AS pce ON n.pce_id = pce.pce_id" + Environment.NewLine;
            sqlQuery += "	WHERE (n.packet_id > 0)" + Environment.NewLine;
            sqlQuery += "	AND n.pce_id<>0" + Environment.NewLine;
            // This NOT IN removes the parts recorded in checkOK, leaving the parts that met the
            // PED conditions. It depends on checkOK having been filled earlier in the same batch.
            sqlQuery += "	AND n.pce_id not in (SELECT pce_id FROM checkOk)" + Environment.NewLine;
            sqlQuery += Environment.NewLine;

            sqlQuery += "	ORDER BY " + Environment.NewLine;
           
            sqlQuery += "	coalesce(n.ped_pce_pos_no_abc, pos_no), " + Environment.NewLine;
            sqlQuery += "	order_by" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            tbl = null;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, true, false);
            // DataTable requires primary key columns to be non-null and the pair to be unique, so
            // assigning this key throws if any loaded row has a null pce_id or packet_id, or if
            // two rows share both values. Once the key is set, rows can be looked up by part and
            // packet through Rows.Find.
            tbl.PrimaryKey = new DataColumn[] { tbl.Columns["pce_id"], tbl.Columns["packet_id"] };
            return tbl;
        }
        /// <summary>
        /// Returns the pce_id column for labels whose ned_fk_pce_id is among the slv_value entries
        /// stored for the session id. Each matching label and selection pair gives its own row, so
        /// a part with several labels, or one selected twice, comes back more than once.
        /// </summary>
        public static DataTable GetPceIdsForReportBarcodeFromNestdetLabelDetails(string sessionGuid)
        {
            string sqlQuery = "";

            sqlQuery = "SELECT pce_id" + Environment.NewLine;
            sqlQuery += "       FROM nestdetlabel" + Environment.NewLine;
            sqlQuery += "       JOIN selectidview ON nestdetlabel.ned_fk_pce_id = selectidview.slv_value" + Environment.NewLine;
            // Putting the session test in the ON clause of an inner join has the same effect as a
            // WHERE condition: selection rows of other sessions never match.
            sqlQuery += "       AND slv_session_id = @SESSION_ID" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            // The session id is bound as a string parameter, so the caller's text is compared as a
            // value and not spliced into the SQL.
            ConnexionManager.PlmMain.AddStringParameter(cmd, "SESSION_ID", sessionGuid);
            SP_DataTable dataTable = null;
            // The returned value replaces whatever the shared dataAdapter member held. The methods
            // after this one overwrite it in the same way.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false, false);

            return dataTable;
        }
        /// <summary>
        /// Returns label and part ids with their keydi and keyri pairs, limited in two ways: the
        /// keyri must belong to a keydi selected for the session, and the keydi and keyri pair must
        /// be in keysId. A label joins only through a v_fnc row whose fnc_res_id is its ned_id.
        /// </summary>
        public static DataTable GetKeydiIdKeyriIdForReportBarcodeFromNestdetLabelDetails(string sessionGuid, HashSet<Tuple<int, int>> keysId)
        {
            string sqlQuery = "";

            sqlQuery = "SELECT ned_id, pce_id, keydi_id, keyri_id" + Environment.NewLine;
            sqlQuery += "FROM nestdetlabel" + Environment.NewLine; 
            
            sqlQuery += "JOIN" + Environment.NewLine;
            sqlQuery += "(SELECT" + Environment.NewLine;
            sqlQuery += "	fnc_res_id, keyri_id, keydi_id" + Environment.NewLine;
            sqlQuery += "FROM v_keyri" + Environment.NewLine;
            sqlQuery += "JOIN v_fnc ON v_fnc.fnc_keyri_id = v_keyri.keyri_id" + Environment.NewLine;
            // The keyri set is built from the session's selectidview entries that match
            // keyri_keydi_id. DISTINCT keeps each keyri once, and the > 0 test leaves out zero or
            // negative keydi ids.
            sqlQuery += "WHERE fnc_keyri_id IN (SELECT DISTINCT v_keyri.keyri_id" + Environment.NewLine;
            sqlQuery += "	FROM v_keyri" + Environment.NewLine;
            sqlQuery += "	JOIN selectidview ON selectidview.slv_value = v_keyri.keyri_keydi_id AND slv_session_id = @SESSION_ID" + Environment.NewLine;
            sqlQuery += "	WHERE keyri_keydi_id > 0)) AS v_fnc ON nestdetlabel.ned_id = fnc_res_id" + Environment.NewLine;

            sqlQuery += "JOIN" + Environment.NewLine;
            sqlQuery += "(SELECT keydi_id, keyri_id" + Environment.NewLine;
            sqlQuery += "	FROM v_keydi" + Environment.NewLine;
            sqlQuery += "	JOIN v_keyri ON v_keyri.keyri_keydi_id = v_keydi.keydi_id" + Environment.NewLine;
            // The row-value IN tests both ids together, so a keydi paired with a keyri that is not
            // its partner in keysId does not match. An empty keysId set matches nothing, and
            // because both joins are inner, no rows come back.
            sqlQuery += "	WHERE (keydi_id, keyri_id) IN (SELECT * FROM @keysId)" + Environment.NewLine;
            // kk2 joins on occurrence_key_val for the keydi id and on the keyri of the v_fnc row,
            // so a row needs both to agree.
            sqlQuery += ")AS kk2 ON kk2.keydi_id = occurrence_key_val AND kk2.keyri_id = v_fnc.keyri_id" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            ConnexionManager.PlmMain.AddStringParameter(cmd, "SESSION_ID", sessionGuid);
            // keysId is bound as a list of integer pairs, which matches the two-column IN test
            // above.
            ConnexionManager.PlmMain.AddIntIntListParameter(cmd, "keysId", keysId);
            SP_DataTable dataTable = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false, false);

            return dataTable;
        }
        /// <summary>
        /// Reads machine, NC program, material, operator and work-time data for each listed label
        /// id and returns it keyed by ned_id. Labels whose row has a machines_id get only a
        /// RatInfoTemp holding that id; the others get a full RatInfo.
        /// </summary>
        internal static Dictionary<int, IRatInfo> GetRatInfo(HashSet<int> nedIdList)
        {
            string sqlQuery = "";
            DbCommand dbCommand;
            sqlQuery = "SELECT DISTINCT ned_id, " + Environment.NewLine;
            // A coalesce with one argument returns that argument unchanged, so these outer
            // coalesce calls only rename columns. The actual fallbacks sit in the inner selects,
            // for example nbk_name from nestbarkeeper, falling back to the label's ned_nc_name.
            sqlQuery += "	coalesce(c.mef_basis_processes) AS nbk_name" + Environment.NewLine;
            sqlQuery += "	, coalesce(ffs_org_id) AS machines_id" + Environment.NewLine;
            sqlQuery += "	, coalesce(c.org_workcenter) AS machines_name" + Environment.NewLine;
            sqlQuery += "	, coalesce(a.nbk_id) AS nc_program_id" + Environment.NewLine;
            sqlQuery += "	, coalesce(a.nbk_name) AS nc_program_name" + Environment.NewLine;
            sqlQuery += "	, coalesce(a.nbk_mat_id) AS material_id" + Environment.NewLine;
            sqlQuery += "	, coalesce(a.nbk_matnr) AS material_name" + Environment.NewLine;
            sqlQuery += "	, coalesce(a.nmt_mat_matnr) AS material_storeplace" + Environment.NewLine;
            sqlQuery += "	, coalesce(a.nbk_info_operator) AS OperatorInformation" + Environment.NewLine;
            sqlQuery += "	, coalesce(a.nbk_setting_operator) AS OperatorSettingInfromation" + Environment.NewLine;
            sqlQuery += "	, coalesce(b.spt_work) AS workpriceInMinutes" + Environment.NewLine;
            sqlQuery += "	FROM" + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT ned_id, coalesce(a.nbk_name, d.ned_nc_name) AS nbk_name, a.nbk_id, a.nbk_mat_id, coalesce(d.ned_mat_id, a.nbk_matnr) AS nbk_matnr, nmt_mat_matnr, a.nbk_info_operator, a.nbk_setting_operator" + Environment.NewLine;
            sqlQuery += "			, coalesce(c.ffs_org_id, e.ffs_org_id) AS ffs_org_id, coalesce(c.ffs_modified_on, e.ffs_modified_on) AS ffs_modified_on, coalesce(d.ned_mef_id, b.mef_id) AS ned_mef_id" + Environment.NewLine;
            sqlQuery += "		FROM" + Environment.NewLine;
            sqlQuery += "				(" + Environment.NewLine;
            // Subquery a has one row per nestoperation of a label, carrying the nestbarkeeper and
            // label data. A label with two operations contributes two rows, and the outer DISTINCT
            // merges them only if every selected column is equal.
            sqlQuery += "				SELECT b.nbk_FK_ned_id AS ned_nbk_id, coalesce(d.nbk_name, c.ned_nc_name) AS nbk_name, b.nbk_id, c.ned_mat_id AS nbk_mat_id, coalesce(d.nbk_matnr, c.ned_nc_name) AS nbk_matnr, c.ned_nc_number_customer, c.ned_module_assembly_id , nsz_length_coil, nbk_info_operator, nbk_setting_operator" + Environment.NewLine;
            sqlQuery += "				FROM nestoperation AS b " + Environment.NewLine;
            sqlQuery += "				INNER JOIN nestbarkeeper AS d ON b.nbk_id = d.nbk_id" + Environment.NewLine;
            sqlQuery += "				INNER JOIN nestdetlabel AS c ON c.ned_id = b.nbk_FK_ned_id" + Environment.NewLine;
            sqlQuery += "				) AS a" + Environment.NewLine;
            sqlQuery += "			LEFT JOIN" + Environment.NewLine;
            sqlQuery += "				(" + Environment.NewLine;
            // g lists the distinct material numbers matched to each label's nest sheets. A label
            // with two different materials yields two g rows and so two rows further on.
            sqlQuery += "				SELECT nest.nbk_FK_ned_id AS nest_sheet_ned_id, nmt_matnr AS nmt_mat_matnr" + Environment.NewLine;
            sqlQuery += "				FROM nestdetmatch AS nmt" + Environment.NewLine;
            sqlQuery += "				INNER JOIN nestsheets AS nss ON nss.nss_id = nmt.nmt_FK_nss_id" + Environment.NewLine;
            sqlQuery += "				INNER JOIN nestoperation AS nest ON nest.nbk_id = nss.nss_FK_nbk_id AND nmt.nmt_ned_id = nest.nbk_FK_ned_id AND nmt.nmt_ned_id = nss.nss_ned_id" + Environment.NewLine;
            sqlQuery += "				GROUP BY nest_sheet_ned_id, nmt_matnr" + Environment.NewLine;
            sqlQuery += "				)AS g ON ned_id = g.nest_sheet_ned_id" + Environment.NewLine;
            sqlQuery += "    		LEFT JOIN" + Environment.NewLine;
            sqlQuery += "				(" + Environment.NewLine;
            sqlQuery += "				 SELECT d.ffs_org_id" + Environment.NewLine;
            sqlQuery += "					, d.ffs_modified_on" + Environment.NewLine;
            sqlQuery += "					, a.nbk_FK_ned_id AS ned_id" + Environment.NewLine;
            sqlQuery += "				FROM nestoperation AS a" + Environment.NewLine;
            sqlQuery += "				LEFT JOIN" + Environment.NewLine;
            sqlQuery += "					(" + Environment.NewLine;
            sqlQuery += "					 SELECT mcd_FK_nbk_id" + Environment.NewLine;
            sqlQuery += "					FROM machiningdetail" + Environment.NewLine;
            sqlQuery += "					WHERE mcd_typeofmachining = 407 " + Environment.NewLine;
            sqlQuery += "					)AS b ON (a.nbk_id = b.mcd_FK_nbk_id)" + Environment.NewLine;
            sqlQuery += "				LEFT JOIN" + Environment.NewLine;
            sqlQuery += "					(" + Environment.NewLine;
            sqlQuery += "					 SELECT a.ffs_FK_nbk_id, b.ffs_org_id" + Environment.NewLine;
            sqlQuery += "						, b.ffs_modified_on" + Environment.NewLine;
            sqlQuery += "					FROM" + Environment.NewLine;
            sqlQuery += "						(" + Environment.NewLine;
            // Each distinct ffs_FK_nbk_id is joined with every finalfixationequipment row of that
            // id, so an operation with two equipment rows yields two rows. The ORDER BY clauses
            // inside these derived tables do not narrow them to one.
            sqlQuery += "						SELECT DISTINCT ffs_FK_nbk_id" + Environment.NewLine;
            sqlQuery += "						FROM finalfixationequipment" + Environment.NewLine;
            sqlQuery += "						ORDER BY ffs_FK_nbk_id ASC" + Environment.NewLine;
            sqlQuery += "						)AS a" + Environment.NewLine;
            sqlQuery += "					JOIN" + Environment.NewLine;
            sqlQuery += "						(" + Environment.NewLine;
            sqlQuery += "						SELECT *" + Environment.NewLine;
            sqlQuery += "						FROM finalfixationequipment" + Environment.NewLine;
            sqlQuery += "						ORDER BY ffs_modified_on DESC" + Environment.NewLine;
            sqlQuery += "						)AS b ON a.ffs_FK_nbk_id = b.ffs_FK_nbk_id" + Environment.NewLine;
            sqlQuery += "					)AS c  ON (a.nbk_id = c.ffs_FK_nbk_id)" + Environment.NewLine;
            // The inner join with organization drops from e every operation that has no equipment
            // whose ffs_org_id exists there. The outer LEFT JOIN then leaves that label's e fields
            // null.
            sqlQuery += "				INNER JOIN organization AS d ON(c.ffs_org_id = d.org_id)" + Environment.NewLine;
            sqlQuery += "			)AS e ON ned_id = e.ned_id" + Environment.NewLine;
            sqlQuery += "		)AS d ON d.nbk_id = a.nbk_id" + Environment.NewLine;
            sqlQuery += "	LEFT JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "		SELECT spt_FK_nbk_id, spt_isnull, spt_work" + Environment.NewLine;
            sqlQuery += "		FROM nestproductiontimes" + Environment.NewLine;
            // Production times are fetched only for nest operations of the listed labels.
            // @nedIdList is read here and again in the outer WHERE, both times from the single
            // bound parameter.
            sqlQuery += "		WHERE spt_FK_nbk_id IN (SELECT nbk_id FROM nestoperation WHERE nbk_FK_ned_id IN (SELECT * FROM @nedIdList))" + Environment.NewLine;

            sqlQuery += "		)AS b ON d.nbk_id = b.spt_FK_nbk_id" + Environment.NewLine;
            sqlQuery += "	LEFT JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "			SELECT org_id, org_workcenter, mef_basis_processes" + Environment.NewLine;
            sqlQuery += "			FROM organization" + Environment.NewLine;
            sqlQuery += "			JOIN mef ON mef.mef_fk_plantcontrol_org_id = organization.org_id" + Environment.NewLine;
            sqlQuery += "			GROUP BY org_id, org_workcenter, mef_basis_processes" + Environment.NewLine;
            sqlQuery += "		)AS c ON d.ned_mef_id = c.mef_id" + Environment.NewLine;
            sqlQuery += "	WHERE ned_id IN (SELECT * FROM @nedIdList)" + Environment.NewLine;

            sqlQuery += "	ORDER BY ned_id" + Environment.NewLine;

            dbCommand = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            // AddIdListParameter takes the list before the parameter name, the reverse of the
            // AddIntListParameter calls in this class.
            ConnexionManager.PlmMain.AddIdListParameter(dbCommand, nedIdList, "nedIdList");

            SP_DataTable dataTable = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
            Dictionary<int, IRatInfo> dic = new Dictionary<int, IRatInfo>();

            // Rows arrive ordered by ned_id. dic.Add throws ArgumentException if the query returns
            // two distinct rows for one ned_id, which can happen when a label has several
            // operations, materials or equipment rows.
            foreach (DataRow dr in dataTable.Rows)
            {
                int nedId = dr["ned_id"].ToInt32(0);
                // A null or DBNull machines_id selects the full RatInfo; a present one yields only
                // a RatInfoTemp built from that id.
                if (dr["machines_id"].IsNullOrDbNull())
                {
                    // DBNull.ToString() returns an empty string, so every null text column reaches
                    // the constructor as an empty string. This includes machines_id, which is
                    // always null in this branch.
                    RatInfo oRatInfo = new RatInfo(
                                                    dr["ned_id"].ToInt32(0),
                                                    dr["nbk_name"].ToInt32(0),
                                                    dr["machines_name"].ToString().Trim(),
                                                    dr["nc_program_id"].ToInt32(0),
                                                    dr["nc_program_name"].ToString().Trim(),
                                                    dr["material_id"].ToInt32(0),
                                                    dr["material_name"].ToString().Trim(),
                                                    dr["material_storeplace"].ToString().Trim(),
                                                    dr["OperatorInformation"].ToString().Trim(),
                                                    dr["OperatorSettingInfromation"].ToString().Trim(),
                                                    dr["workpriceInMinutes"].ToString().Trim(),
                                                    dr["machines_id"].ToString().Trim());
                    dic.Add(nedId, oRatInfo);
                }
                else
                {
                    dic.Add(nedId, new RatInfoTemp(dr["machines_id"].ToInt32(0)));
                }
            }
            return dic;
        }
        /// <summary>
        /// Multi-mef form of GetPartOKForPacket: the same checkOK batch runs over every id in
        /// mefIds, and the rows whose parts are not in checkOK come back. Here p is joined with an
        /// inner join instead of a right join, so only parts found in the hierarchy remain, and the
        /// readingcabinet subquery is left-joined as in GetNestdetPartProblem.
        /// </summary>
        public static DataTable GetNotNestedPartsByMefIds(List<int> mefIds)
        {

            string sqlQuery = "";
            DbCommand dbCommand;

            // The temporary table and index are created exactly as in GetPartOKForPacket, so the
            // same DROP, ON COMMIT DROP and unique-index rules apply. With several mefs, one part
            // id labelled in two of them and failing in both can also trip the index.
            sqlQuery = "DROP TABLE IF EXISTS checkOK;" + Environment.NewLine;

            sqlQuery += "CREATE TEMP TABLE checkOK" + Environment.NewLine;
            sqlQuery += "(" + Environment.NewLine;
            sqlQuery += "	pce_id INT" + Environment.NewLine;
            sqlQuery += "	, export_id" + Environment.NewLine;
            sqlQuery += "	, ct INTEGER NOT NULL" + Environment.NewLine;
            sqlQuery += ")ON COMMIT DROP;" + Environment.NewLine;
            sqlQuery += "CREATE UNIQUE INDEX " + "completionTime" + "_ix ON " + Environment.NewLine;
            sqlQuery += "	checkOK(pce_id, export_id );" + Environment.NewLine;

            // The WHERE clause of this CTE has no mef condition, so it aggregates the exclude rows
            // of every mef; it is narrowed only where n joins it by part id. It also takes the
            // greatest value of each of three comment columns, each aggregated on its own.
            sqlQuery += "WITH tmpForExcludedDetails" + Environment.NewLine;
            sqlQuery += "AS(" + Environment.NewLine;
            sqlQuery += "	SELECT pce_id" + Environment.NewLine;
            sqlQuery += "	, min ( case when (ped.ped_status=1) then 0 else 1 end) as max_status" + Environment.NewLine;
            sqlQuery += "	, max(ped.ped_modified_on) as max_ped_modified_on" + Environment.NewLine;
            sqlQuery += "	, max(ped.ped_modified_by) as max_ped_modified_by" + Environment.NewLine;
            sqlQuery += "	, max(ped.ped_cut_comment) as max_ped_cut_comment" + Environment.NewLine;
            sqlQuery += "	, max(ped.ped_drill_marking_comment) as max_ped_drill_marking_comment" + Environment.NewLine;
            sqlQuery += "	, max(ped.ped_welding_cobot_comment) as max_ped_welding_cobot_comment" + Environment.NewLine;
            sqlQuery += "	FROM bobjectcontext bctTmp" + Environment.NewLine;
            sqlQuery += "	LEFT JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "		SELECT n.mef_id" + Environment.NewLine;
            sqlQuery += "		FROM nestdetlabel n" + Environment.NewLine;
            sqlQuery += "		WHERE mef_id IN (SELECT * FROM @mefIds)" + Environment.NewLine;

            sqlQuery += "		GROUP by n.ned_FK_mef_id" + Environment.NewLine;
            sqlQuery += "		) AS mefIdExists ON bctTmp.bct_ext_mef_id = mefIdExists.mef_id" + Environment.NewLine;
            sqlQuery += "	INNER JOIN partexcludeview AS ped ON bctTmp.bct_pid = ped.ped_pce_id" + Environment.NewLine;
            sqlQuery += "	WHERE bobject_id = 15 AND" + Environment.NewLine;
            sqlQuery += "		 (bctTmp.bct_remove = 0)" + Environment.NewLine;
            sqlQuery += "	GROUP BY pce_id" + Environment.NewLine;
            sqlQuery += " )" + Environment.NewLine;

            // As in GetPartOKForPacket, checkOK collects the label parts of the listed mefs that
            // fail the PED conditions. PED here groups by part and mef, so a part's sums are
            // computed separately for each mef it is labelled in, and the part leaves checkOK's
            // input if it qualifies under any of them.
            sqlQuery += "INSERT INTO checkOk" + Environment.NewLine;
            sqlQuery += "(" + Environment.NewLine;
            sqlQuery += "	pce_id" + Environment.NewLine;
            sqlQuery += "	, export_id" + Environment.NewLine;
            sqlQuery += "	, ct" + Environment.NewLine;
            sqlQuery += ")" + Environment.NewLine;
            sqlQuery += "SELECT" + Environment.NewLine;
            sqlQuery += "	n.ned_fk_pce_id" + Environment.NewLine;
            sqlQuery += "	, 3" + Environment.NewLine;
            sqlQuery += "	, 0" + Environment.NewLine;
            sqlQuery += "FROM" + Environment.NewLine;
            sqlQuery += "(" + Environment.NewLine;
            sqlQuery += "	SELECT TRUE AS hasDetailPart, ned_fk_pce_id, ned_FK_mef_id AS mef_id" + Environment.NewLine;
            sqlQuery += "	FROM nestdetlabel" + Environment.NewLine;
            sqlQuery += "	WHERE mef_id IN (SELECT * FROM @mefIds)" + Environment.NewLine;
            sqlQuery += ")AS n" + Environment.NewLine;
            sqlQuery += "WHERE n.ned_fk_pce_id <>0 " + Environment.NewLine;
            sqlQuery += "AND ned_fk_pce_id not in" + Environment.NewLine;
            sqlQuery += "(" + Environment.NewLine;
            sqlQuery += "	SELECT" + Environment.NewLine;
            sqlQuery += "		PED.pce_id" + Environment.NewLine;
            sqlQuery += "	FROM" + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT" + Environment.NewLine;
            sqlQuery += "		pce.pce_id" + Environment.NewLine;
            sqlQuery += "		, mef.mef_id" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_burning_ok)::int AS sum_ped_burning_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_parttool_ok)::int AS sum_ped_parttool_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_cut_ok)::int AS sum_ped_cut_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_cutter_ok)::int AS sum_ped_cutter_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_drill_marking_cobot_ok)::int AS sum_ped_drill_marking_cobot_ok" + Environment.NewLine;
            sqlQuery += "		, SUM(ped_okayed)::int AS sum_ped_okayed" + Environment.NewLine;
            sqlQuery += "		, 3-( SUM(CASE WHEN ped_burning_ok IS NULL THEN 0 ELSE (ped_burning_ok)::int END ) + SUM( CASE WHEN ped_parttool_ok IS NULL THEN 0 ELSE ped_parttool_ok::integer END )" + Environment.NewLine;
            sqlQuery += "		+ SUM( CASE WHEN ped_drill_marking_cobot_ok IS NULL THEN 0 ELSE ped_drill_marking_cobot_ok::integer END ) ) AS ped_okayed_ct" + Environment.NewLine;
            sqlQuery += "		FROM" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "			SELECT pce_id, pce_cnf_profile, pce_fk_mef_id" + Environment.NewLine;
            sqlQuery += "			FROM part WHERE pce_fk_mef_id IN (SELECT * FROM @mefIds)" + Environment.NewLine;

            sqlQuery += "		) as pce" + Environment.NewLine;
            sqlQuery += "		INNER JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "			SELECT * FROM " + Environment.NewLine;
            sqlQuery += "			(" + Environment.NewLine;
            sqlQuery += "			SELECT n.ned_id, n.ned_FK_pce_id, n.ned_FK_mef_id, rc.rc_id" + Environment.NewLine;
            sqlQuery += "			FROM nestdetlabel AS n" + Environment.NewLine;
            sqlQuery += "			INNER JOIN nestedpackets AS ncp ON n.ned_id = ncp.ncp_fk_ned_id" + Environment.NewLine;
            sqlQuery += "			INNER JOIN readingcabinet AS rc ON rc.rc_id = ncp.ncp_FK_rc_id" + Environment.NewLine;
            sqlQuery += "			)AS q_Ned" + Environment.NewLine;
            sqlQuery += "			WHERE ned_FK_mef_id IN (SELECT * FROM @mefIds) AND rc_id > 0" + Environment.NewLine;
            sqlQuery += "		)AS n ON pce.pce_id = n.ned_FK_pce_id" + Environment.NewLine;
            sqlQuery += "		INNER JOIN" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "			SELECT *" + Environment.NewLine;
            sqlQuery += "			FROM ( SELECT pext.pci_order, pext.pci_pdc_extid, pext.pci_mef_extid FROM partintervention pext ORDER BY pext.pci_pdc_extid, pext.pci_order ) AS child" + Environment.NewLine;
            sqlQuery += "			WHERE child.pci_mef_extid IN (SELECT * FROM @mefIds) " + Environment.NewLine;
            sqlQuery += "		)AS chil ON pce.pce_id = chil.pci_pdc_extid" + Environment.NewLine;
            sqlQuery += "		INNER JOIN mef ON mef.mef_id = n.ned_FK_mef_id" + Environment.NewLine;
            sqlQuery += "		GROUP BY pce.pce_id , mef.mef_id" + Environment.NewLine;
            sqlQuery += "	)AS PED" + Environment.NewLine;
            sqlQuery += "WHERE " + Environment.NewLine;
            sqlQuery += "		( (PED.mef_id).mef_id = PED.mef_id )" + Environment.NewLine;
            sqlQuery += "	AND (( PED.sum_ped_burning_ok > 0 AND PED.sum_ped_cut_ok = 0 AND PED.sum_ped_cutter_ok = 0 AND PED.sum_ped_drill_marking_cobot_ok > 0 AND PED.sum_ped_okayed = 3)" + Environment.NewLine;
            sqlQuery += "		OR PED.sum_ped_burning_ok = 0 AND PED.sum_ped_cut_ok > 0 AND PED.sum_ped_cutter_ok = 0 AND PED.sum_ped_drill_marking_cobot_ok > 0 AND PED.sum_ped_okayed = 3" + Environment.NewLine;
            sqlQuery += "		OR PED.sum_ped_burning_ok = 0 AND PED.sum_ped_cut_ok > 0 AND PED.sum_ped_cutter_ok > 0 AND PED.sum_ped_drill_marking_cobot_ok > 0 AND PED.sum_ped_okayed = 3" + Environment.NewLine;

            sqlQuery += "			OR ((PED.ped_okayed_ct > 0 AND  ( PED.sum_ped_cut_ok > 0 OR  PED.sum_ped_burning_ok > 0 OR PED.sum_ped_drill_marking_cobot_ok > 0 OR PED.sum_ped_cutter_ok > 0 )))" + Environment.NewLine;
            sqlQuery += "	)" + Environment.NewLine;
            sqlQuery += ");" + Environment.NewLine;
            sqlQuery += Environment.NewLine;
            sqlQuery += "SELECT ned_FK_mef_id AS mef_id " + Environment.NewLine;
            sqlQuery += "	,   p.[pce_id] AS pce_id " + Environment.NewLine;
            sqlQuery += "   ,	 false AS ned_to_resolve" + Environment.NewLine;
            sqlQuery += "   ,	 true AS ned_module_composition" + Environment.NewLine;
            sqlQuery += "	, n.pce_pos_no_abc AS pce_position_no" + Environment.NewLine;
            sqlQuery += "	,   n.ped_pce_pos_no_abc AS ped_pce_pos_no_abc" + Environment.NewLine;
            sqlQuery += "	, ned_FK_mef_id AS order_no" + Environment.NewLine;
            sqlQuery += "	, n.ped_status AS ped_status" + Environment.NewLine;
            // hasError follows the same rule as in GetNestdetPartProblem: false for a found
            // cabinet, and null when the LEFT JOIN finds no readingcabinet row among the listed
            // mefs.
            sqlQuery += "	, CAST(n.rc_id_check*0 AS boolean) AS hasError" + Environment.NewLine;
            sqlQuery += "	, CAST(n.rc_id_check AS int) AS packet_id" + Environment.NewLine;
            sqlQuery += "	, NULL AS packet_date" + Environment.NewLine;

            sqlQuery += "	, p.pce_pos_no AS pce_pos_no" + Environment.NewLine;
            sqlQuery += "	, p.pce_assembly_no AS pce_assembly_no" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_thickness AS pce_cnf_thickness" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_degree AS pce_cnf_degree" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_length AS pce_cnf_length" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_material AS pce_cnf_material" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_profile AS pce_cnf_profile" + Environment.NewLine;
            sqlQuery += "	, p.pce_cnf_sweep AS pce_cnf_sweep" + Environment.NewLine;

            sqlQuery += "	, CAST(0 AS boolean ) AS partIsExcluded" + Environment.NewLine;
            sqlQuery += "	, false AS bct_select" + Environment.NewLine;
            sqlQuery += "	,NULL AS bct_remove " + Environment.NewLine;

            sqlQuery += "   ,	n.ped_modified_on AS updated_on_formatted" + Environment.NewLine;
            sqlQuery += "   ,	n.ped_modified_by AS updated_by" + Environment.NewLine;

            sqlQuery += "	,   rc.ext_comment AS extComment" + Environment.NewLine;
            sqlQuery += "	,   rc.ext_ack_comment AS extAckComment" + Environment.NewLine;
            
            sqlQuery += "	, n.rc_id_check AS rc_id_check" + Environment.NewLine;
            sqlQuery += "	, n.ned_date_in_nestdetlabel AS ned_date_in_nestdetlabel" + Environment.NewLine;

            sqlQuery += "	FROM" + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT dtb2.pce_id " + Environment.NewLine;
            sqlQuery += "			,	p.pce_pos_no AS pce_pos_no " + Environment.NewLine;
            sqlQuery += "			,	p.pce_assembly_no AS pce_assembly_no " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_thickness AS pce_cnf_thickness " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_degree AS pce_cnf_degree " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_length AS pce_cnf_length " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_material AS pce_cnf_material " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_profile AS pce_cnf_profile " + Environment.NewLine;
            sqlQuery += "			,	p.pce_cnf_sweep AS pce_cnf_sweep " + Environment.NewLine;

            sqlQuery += "		FROM" + Environment.NewLine;
            sqlQuery += "		(" + Environment.NewLine;
            sqlQuery += "			SELECT p3.pce_id" + Environment.NewLine;

            sqlQuery += "			FROM" + Environment.NewLine;
            sqlQuery += "			(" + Environment.NewLine;
            sqlQuery += "				SELECT pce.* , parent.* " + Environment.NewLine;
            sqlQuery += "				FROM part AS pce   " + Environment.NewLine;
            sqlQuery += "				INNER JOIN assemblypart AS parent ON pce.pce_id = parent.prt_pce_id" + Environment.NewLine;
            sqlQuery += "				WHERE pce.pce_cnf_profile IS NOT NULL AND" + Environment.NewLine;
            sqlQuery += "					(parent.parent_prt_FK_pce_id is null) AND " + Environment.NewLine;
            sqlQuery += "					(pce.pce_cnf_profile <> '') AND " + Environment.NewLine;
            sqlQuery += "					( cast( pce.pce_recut_of_part as INTEGER ) <= 0 ) AND" + Environment.NewLine;
            sqlQuery += "					(parent.prt_ext_mef_id IN  (SELECT * FROM @mefIds)) AND" + Environment.NewLine;
            sqlQuery += "					(pce.pce_fk_mef_id IN (SELECT * FROM @mefIds))" + Environment.NewLine;
            sqlQuery += "					ORDER BY coalesce(pce.pce_pos_no_abc, '0.1') , prt_order" + Environment.NewLine;
            sqlQuery += "			) as p3 " + Environment.NewLine;
            sqlQuery += "			INNER JOIN assemblypart AS child on p3.pce_id = child.prt_FK_pce_id     " + Environment.NewLine;
            // Unlike the single-mef queries, child rows with a null prt_ext_mef_id are also
            // accepted, so such children also let their parent pass.
            sqlQuery += "			WHERE child.prt_ext_mef_id IN (SELECT * FROM @mefIds) OR child.prt_ext_mef_id is null " + Environment.NewLine;
            sqlQuery += "		) AS p2 " + Environment.NewLine;
            sqlQuery += "		INNER JOIN assemblypart  as dtb2 on p2.pce_id = dtb2.prt_pce_id" + Environment.NewLine;
            sqlQuery += "		INNER JOIN part AS p on dtb2.prt_pce_id = p.pce_id " + Environment.NewLine;

            sqlQuery += "		ORDER BY dtb2.prt_order" + Environment.NewLine;
            sqlQuery += "	) AS p " + Environment.NewLine;

            sqlQuery += "	JOIN " + Environment.NewLine;
            sqlQuery += "	(" + Environment.NewLine;
            sqlQuery += "		SELECT ned.ned_id," + Environment.NewLine;
            sqlQuery += "		ned.ned_FK_mef_id AS mef_id, rc.rc_id_check, pexcl.ped_pce_pos_no_abc,  CASE WHEN pexcl.max_status = 1 THEN false ELSE true END AS ped_status" + Environment.NewLine;
            sqlQuery += "		,  ned.ned_fk_pce_id AS pce_id" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_id, ned.ned_modified_on, ned.ned_modified_by" + Environment.NewLine;
            sqlQuery += "		, check2.pce_id AS pce_id_checked" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_to_resolve, ned.ned_module_composition" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_pce_pos_no_abc AS pce_position_no" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_order_no AS order_no" + Environment.NewLine;
            sqlQuery += "		,	ned.ned_to_resolve AS hasError" + Environment.NewLine;
            sqlQuery += "		,	ncp.ncp_FK_rc_id AS packet_id" + Environment.NewLine;
            sqlQuery += "		,	TO_CHAR(ned.ned_date_in_nestdetlabel, 'DD/MM/YYYY HH24:MI:SS'::text) AS ned_date_in_nestdetlabel" + Environment.NewLine;
            sqlQuery += "		, ned_date_packet AS packet_date" + Environment.NewLine;

            sqlQuery += "		,   CAST(ned.ned_to_resolve AS int) AS order_by" + Environment.NewLine;

            sqlQuery += "		,   TO_CHAR(ned.ned_modified_on, 'DD/MM/YYYY HH24:MI:SS'::TEXT) AS updated_on_formatted" + Environment.NewLine;
            sqlQuery += "		,   ned.ned_modified_by AS updated_by" + Environment.NewLine;

            sqlQuery += "		FROM nestdetlabel AS ned     " + Environment.NewLine;
            sqlQuery += "		JOIN nestedpackets AS ncp ON ned.ned_id = ncp.ncp_fk_ned_id     " + Environment.NewLine;
            // The readingcabinet subquery is left-joined here, so a packet whose cabinet belongs
            // to none of the listed mefs keeps its row, with a null rc_id_check and packet_id.
            sqlQuery += "		LEFT JOIN (   " + Environment.NewLine;
            sqlQuery += "			SELECT rc.rc_id, rc.rc_id AS rc_id_check" + Environment.NewLine;
            sqlQuery += "				FROM readingcabinet AS rc     " + Environment.NewLine;
            sqlQuery += "				WHERE rc.rc_FK_mef_id IN (SELECT * FROM @mefIds)" + Environment.NewLine;
            sqlQuery += "			GROUP BY rc.rc_id" + Environment.NewLine;
            sqlQuery += "		) AS rc ON rc.rc_id = ncp.ncp_FK_rc_id    " + Environment.NewLine;
            sqlQuery += "	    LEFT JOIN tmpForExcludedDetails AS pexcl ON pexcl.pce_id = ned.ned_fk_pce_id" + Environment.NewLine;
            sqlQuery += "		LEFT JOIN(SELECT pce_id FROM checkOk GROUP BY pce_id)AS check2 ON check2.pce_id = ned.ned_fk_pce_id" + Environment.NewLine;
            sqlQuery += "		WHERE ned.ned_FK_mef_id IN (SELECT * FROM @mefIds)" + Environment.NewLine;
            sqlQuery += "	) AS n ON n.pce_id = p.pce_id" + Environment.NewLine;
            sqlQuery += "	LEFT JOIN(" + Environment.NewLine;
            sqlQuery += "	SELECT extComment" + Environment.NewLine;
            sqlQuery += "	, extAckComment" + Environment.NewLine;
            sqlQuery += "	, nedId" + Environment.NewLine;
            sqlQuery += "	FROM " + Environment.NewLine;
            sqlQuery += "	       (" + Environment.NewLine;
            sqlQuery += "		SELECT" + Environment.NewLine;
            sqlQuery += "			aa.ext_comment," + Environment.NewLine;
            sqlQuery += "			ub.ext_ack_comment," + Environment.NewLine;
            sqlQuery += "			aa.ext_fk_ned_id AS nedId" + Environment.NewLine;
            sqlQuery += "	      	  FROM exterrordetail AS aa" + Environment.NewLine;
            sqlQuery += "	      	LEFT JOIN exterrordetail AS ub ON aa.ext_id = ub.ext_FK_ext_id" + Environment.NewLine;
            sqlQuery += "		) AS ww " + Environment.NewLine;
            sqlQuery += "		GROUP BY extComment,  extAckComment,  nedId" + Environment.NewLine;
            sqlQuery += "		) AS rc ON n.ned_id = rc.nedId" + Environment.NewLine;
            sqlQuery += "	INNER JOIN part AS pce ON n.pce_id = pce.pce_id" + Environment.NewLine;
            sqlQuery += "	WHERE (n.packet_id > 0)" + Environment.NewLine;
            sqlQuery += "	AND n.pce_id<>0" + Environment.NewLine;
            sqlQuery += "	AND n.pce_id not in (SELECT pce_id FROM checkOk)" + Environment.NewLine;
            sqlQuery += Environment.NewLine;

            sqlQuery += "	ORDER BY " + Environment.NewLine;
           
            sqlQuery += "	coalesce(n.ped_pce_pos_no_abc, pos_no) , order_by" + Environment.NewLine;
            dbCommand = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            // mefIds is copied to an array before binding. A null list throws
            // NullReferenceException here. An empty list leaves every IN test without members, so
            // checkOK stays empty and no rows come back.
            ConnexionManager.PlmMain.AddIntListParameter(dbCommand, "mefIds", mefIds.ToArray());

            SP_DataTable dataTable = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);

            return dataTable;
        }
        /// <summary>
        /// Returns, for the labels of the listed mefs, each distinct label part id together with
        /// the part columns from nestdetpcesamemefview for the same id. The LEFT JOIN keeps labels
        /// whose part has no row in that view, with null part columns.
        /// </summary>
        public static DataTable GetSamePartsWithGUIDByMefIds(List<int> mefIds)
        {

            string sqlQuery = "";
            DbCommand cmd;


            sqlQuery = "SELECT DISTINCT nestdetlabelviewforcount.ned_fk_pce_id" + Environment.NewLine;
            sqlQuery += "	,	 nestdetpcesamemefview.pce_id AS pce_id" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_assembly_no AS pce_assembly_no" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_pos_no AS pce_pos_no" + Environment.NewLine;
            sqlQuery += "	,	 nestdetpcesamemefview.pce_cnf_thickness AS pce_cnf_thickness" + Environment.NewLine;
            sqlQuery += "	,	 nestdetpcesamemefview.pce_cnf_degree AS pce_cnf_degree" + Environment.NewLine;
            sqlQuery += "	,	 nestdetpcesamemefview.pce_cnf_length AS pce_cnf_length" + Environment.NewLine;
            sqlQuery += "	,	 nestdetpcesamemefview.pce_cnf_material AS pce_cnf_material" + Environment.NewLine;
            sqlQuery += "	,	 nestdetpcesamemefview.pce_cnf_profile AS pce_cnf_profile" + Environment.NewLine;
            sqlQuery += "	,	 nestdetpcesamemefview.pce_cnf_sweep AS pce_cnf_sweep" + Environment.NewLine;
            sqlQuery += "	FROM nestdetlabelviewforcount" + Environment.NewLine;
            sqlQuery += "	LEFT JOIN nestdetpcesamemefview ON nestdetlabelviewforcount.ned_fk_pce_id = nestdetpcesamemefview.pce_id" + Environment.NewLine;
            // No newline is appended here; the tab that opens the next fragment is what separates
            // the closing parenthesis from GROUP BY.
            sqlQuery += "	WHERE nestdetlabelviewforcount.ned_fk_mef_id IN (SELECT * FROM @mefIds)";
            // GROUP BY lists exactly the selected columns, so it collapses the same duplicates as
            // DISTINCT and leaves one row per distinct combination.
            sqlQuery += "	GROUP BY" + Environment.NewLine;
            sqlQuery += "	nestdetlabelviewforcount.ned_fk_pce_id" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_id" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_assembly_no" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_pos_no" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_cnf_thickness" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_cnf_degree" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_cnf_length" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_cnf_material" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_cnf_profile" + Environment.NewLine;
            sqlQuery += "	, nestdetpcesamemefview.pce_cnf_sweep" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            // The binding is the same as in GetNotNestedPartsByMefIds: the list is copied to an
            // array, and an empty list returns no rows.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "mefIds", mefIds.ToArray());

            SP_DataTable dataTable = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);

            return dataTable;
        }
    }
}
