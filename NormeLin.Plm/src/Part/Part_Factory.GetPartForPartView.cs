/*
 * Builds one text query for a company's part view, runs it and wraps the filled table in a
 * Part_Table. GetPartForPartView first appends header lines, then optional tool-list, EN1090
 * certificate and preparation-degree fragments taken from the constant classes, each gated by a
 * flag or Param switch and, for the last two, by pceId being -1. When withItemQuantity is true it
 * adds a chain of common table expressions (aliasStatus, temptcert, the optional certificate and
 * preparation ones, then temptitem) and a final SELECT, followed by a WHERE clause chosen by
 * pceId. Every id is written into the text as a literal number. After loading, some columns of the
 * result are opened for nulls and writes before the table is wrapped.
 */
namespace NormeLin.Plm.Part
{
    #region USING

    using System;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Diagnostics.Eventing.Reader;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.AccessControl;
    using ValvoNia.Base;
    using NormeLin.Base;
    using NormeLin.Base.Nesting;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.WorkshopDisplay.DisplayItems;

    #endregion

    public static partial class Part_Factory
    {
        /// <summary>
        /// Gets a <see cref="Part_Table"/> holding the parts for the part view, read with a SQL query
        /// built with the appropriate filters added.
        /// </summary>
        /// <param name="comId">The company id of whom we want the parts of. Mandatory.</param>
        /// <param name="dwgId">The drawing id where we want to get the parts of. Not mandatory, ie -1. But if we actually want parts
        /// from one or multiple drawings, use a not -1 value.</param>
        /// <param name="assId">The assemblage id where we want to get the parts of. Not mandatory, ie -1. But if we actually want parts
        /// from one or multiple assemblages, use a not -1 value.</param>
        /// <param name="pceId">The piece for which we need to get the parts of. Not mandatory, ie -1. But if we actually want parts
        /// using one or multiple pieces, use a not -1 value.</param>
        /// <param name="withPhaseQuantity">Indicate if we want to add in the returned table the number of phases affected to the
        /// part. Mandatory, but equals false if no more information is needed.</param>
        /// <param name="withSubAssembly">Indicate if we want to add in the returned table the sub assemblages. For instance a beam,
        /// a column, an arm or a jib are typically sub assemblages.</param>
        /// <param name="withItemQuantity">Indicate if we want to add in the returned table all the steel works bounded to the parts.
        /// They are fabrication and painting steel works.</param>
        /// <param name="fromArchive">If we want to get the parts relation to an old drawing or assemblage (archive).</param>
        /// <param name="withToolList">Indicate if we want to have all the tools used for the current parts. A flag from part (aipa_flags)
        /// will be used to know which part needs tools. We won't use part_stdt for considering tools.</param>
        /// <param name="subContractor">Indicate if we want only the parts from subcontracted drawings and assemblages.</param>
        /// <param name="cnxObject">The connection to use. When null, the connection to the database (or its archive) is taken.</param>
        public static Part_Table GetPartForPartView(int comId, int dwgId, int assId, int pceId,
            bool withPhaseQuantity, bool withSubAssembly, bool withItemQuantity, bool fromArchive = false,
            bool withToolList = false, bool subContractor = false, ConnectionFlavorBase cnxObject = null)
        {
            #region VARIABLES

            // Passed by reference to GetSPTableEtDataAdapter, which fills it; the column settings
            // below then look up its columns by name.
            SP_DataTable dt_part = null;

            DbCommand command = null;

            // Assigned only by the constructor call at the end of the try block, so it is never
            // null when the method returns normally.
            Part_Table p_part = null;

            #endregion
            #region COMMANDE SQL

            // The query is one string grown by concatenation. Each fragment ends with
            // Environment.NewLine so fragments never run together on one line, and an SQL line
            // comment inside a fragment stops at the end of its own line.
            string sSQLCommand = "";
            // Header lines come first: the caller marker, then the company check, then at most one
            // drawing/assemblage check line. Each comes from ProdPhaseConstants with the id
            // appended as text.
            sSQLCommand += ProdPhaseConstants.Plm_CALLED_BY + Environment.NewLine;
            sSQLCommand += Environment.NewLine;

            sSQLCommand += ProdPhaseConstants.IDCOM_TO_CHECK + comId + Environment.NewLine;
            // The check line depends on which of dwgId and assId is not -1. Example: assId -1 and
            // dwgId 12 appends IDDWG_TO_CHECK followed by 12. When both are set, the drawing and
            // assemblage checks go on one line. When both are -1, only the company check is
            // written.
            if (assId == -1 && dwgId != -1)
                sSQLCommand += ProdPhaseConstants.IDDWG_TO_CHECK + dwgId + Environment.NewLine;
            else if (assId != -1 && dwgId == -1)
                sSQLCommand += ProdPhaseConstants.IDASS_TO_CHECK + assId + Environment.NewLine;
            else if (assId != -1 && dwgId != -1)
                sSQLCommand += ProdPhaseConstants.IDDWG_TO_CHECK + dwgId + ProdPhaseConstants.IDASS_TO_CHECK + assId + Environment.NewLine;
            sSQLCommand += Environment.NewLine;

            // The tool-list fragment is scoped by company through REQ_SQLSELECT__7. The later
            // TOOL_IDTOOL write setting is gated by the same flag, so the two must change
            // together.
            if (withToolList)
            {
                sSQLCommand += ToolsConstants.TOOLSTT0022_TOOL_LIST + Environment.NewLine;
                sSQLCommand += Environment.NewLine;

                sSQLCommand += ToolsConstants.REQ_SQLSELECT__1 + Environment.NewLine;
                sSQLCommand += ToolsConstants.REQ_SQLSELECT__2b + Environment.NewLine;
                sSQLCommand += ToolsConstants.REQ_SQLSELECT__3b + Environment.NewLine;
                sSQLCommand += ToolsConstants.REQ_SQLSELECT__4 + Environment.NewLine;
                sSQLCommand += ToolsConstants.REQ_SQLSELECT__7 + comId + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
            }

            // The certificate fragment needs both the EN1090 Param switch and no piece filter
            // (pceId -1). It has two parts that share the selection fragments 15 to 19e and 22b.
            // Each part is scoped by company and then, optionally, by drawing and assemblage. The
            // first part ends with the coercive-certificate fragment; the second adds the
            // coercive-numeration and closing fragments.
            if (Param.GestionNormeEN1090 && pceId == -1)
            {
                sSQLCommand += CertificateConstants.CERTT0014_CERTIFICATE + Environment.NewLine;
                sSQLCommand += Environment.NewLine;

                sSQLCommand += CertificateConstants.REQ_SQLSELECT1 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT2b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT4 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT6 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT11b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT12b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT13 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT14d + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT15 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT16c + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT17d + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT18b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT19e + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT22b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT27 + comId + Environment.NewLine;
                // The drawing and assemblage scopes are independent here: either, both or neither
                // may be appended. The header checks above choose a single line instead.
                if (dwgId != -1)
                    sSQLCommand += CertificateConstants.REQ_SQLSELECT31 + dwgId + Environment.NewLine;
                if (assId != -1)
                    sSQLCommand += CertificateConstants.REQ_SQLSELECT34 + assId + Environment.NewLine;
                sSQLCommand += CertificateConstants.COERCIVE_CERTIFICATE + Environment.NewLine;
                sSQLCommand += Environment.NewLine;

                // The second part repeats the company, drawing and assemblage scoping, so both
                // parts cover the same set of parts.
                sSQLCommand += CertificateConstants.REQ_SQLSELECT15 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT16c + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT17d + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT18b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT19e + Environment.NewLine;
                sSQLCommand += CertificateConstants.COERCIVE_NUMERATION + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT20b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT21 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT22b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT27 + comId + Environment.NewLine;
                if (dwgId != -1)
                    sSQLCommand += CertificateConstants.REQ_SQLSELECT31 + dwgId + Environment.NewLine;
                if (assId != -1)
                    sSQLCommand += CertificateConstants.REQ_SQLSELECT34 + assId + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT39 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT40 + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
            }

            // The preparation-degree fragment has the same gating as the certificate one: its own
            // Param switch and pceId -1. It borrows several CertificateConstants fragments,
            // including the company, drawing and assemblage scopes, so editing those constants
            // changes both fragments.
            if (Param.PreparationDegreeManagement && pceId == -1)
            {
                sSQLCommand += PreparationDegreeConstants.PRETT0017_STATUT + Environment.NewLine;
                sSQLCommand += Environment.NewLine;

                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT1 + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT2d + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT4 + Environment.NewLine;
                // Certificate fragments are interleaved with the preparation-degree ones; the
                // order of these lines is the order in which they appear in the text.
                sSQLCommand += CertificateConstants.REQ_SQLSELECT11b + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT6 + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT20 + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT21a + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT22 + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT23 + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT18b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT19e + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT22b + Environment.NewLine;
                sSQLCommand += CertificateConstants.REQ_SQLSELECT27 + comId + Environment.NewLine;
                if (dwgId != -1)
                    sSQLCommand += CertificateConstants.REQ_SQLSELECT31 + dwgId + Environment.NewLine;
                if (assId != -1)
                    sSQLCommand += CertificateConstants.REQ_SQLSELECT34 + assId + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT33 + Environment.NewLine;
                sSQLCommand += PreparationDegreeConstants.REQ_SQLSELECT19d + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
            }

            // The common table expressions and the final SELECT over temptitem are all built
            // inside this branch.
            if (withItemQuantity == true)
            {
                #region QUERY PERFOMANCE OPTIMIZED

                // aliasStatus gives one row per work link wpos_wpa_lk_wpstatus. For the company's
                // rows with no piece and one of the listed status ids, it holds the status values
                // joined into one comma-separated text in ascending order. Example: a link with
                // statuses 3 and 1 yields "1,3".
                sSQLCommand += "WITH aliasStatus" + Environment.NewLine;
                sSQLCommand += "     AS (SELECT wpos_wpa_lk_wpstatus" + Environment.NewLine;
                sSQLCommand += "              , string_agg(CAST(wpos_status AS varchar), ',' ORDER BY wpos_status ASC) AS wpos_status" + Environment.NewLine;
                sSQLCommand += "         FROM product.prod_wpos_wpstatus" + Environment.NewLine;
                sSQLCommand += "             LEFT JOIN pts.pts0009_status" + Environment.NewLine;
                sSQLCommand += "                 ON wpos_idstatus = stat_id" + Environment.NewLine;
                // The company id is concatenated as a literal number, as are all the ids in this
                // query.
                sSQLCommand += "        WHERE wpos_com_lk_wpstatus =  " + comId + Environment.NewLine;
                sSQLCommand += "          AND wpos_piece_id IS NULL" + Environment.NewLine;
                sSQLCommand += "          AND (wpos_idstatus = 1" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 2" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 3" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 4" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 5" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 10" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 11" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 12" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 13" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 19" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 20" + Environment.NewLine;
                sSQLCommand += "           OR wpos_idstatus = 22)" + Environment.NewLine;
                // The text after -- is an SQL line comment. The newline appended to this line ends
                // it, so the closing parenthesis on the next line stays part of the query.
                sSQLCommand += "        GROUP BY wpos_wpa_lk_wpstatus --,wpos_status" + Environment.NewLine;
                sSQLCommand += "	   )" + Environment.NewLine;
                // temptcert gives one row per distinct aipa_id and is joined to temptitem on that
                // column in the final SELECT.
                sSQLCommand += "   , temptcert" + Environment.NewLine;
                sSQLCommand += "     AS (SELECT distinct aipa_id" + Environment.NewLine;
                // With EN1090 and no piece, the rows also carry the assembly-level and
                // drawing-level certificate control, comments and no-specific values. Each has a
                // 0/1 flag telling whether a control is present.
                if (ValvoNia.Base.Param.GestionNormeEN1090 && pceId == -1)
                {
                    sSQLCommand += "		     , aslt101.certif_control AS certif_en_id_control" + Environment.NewLine;
                    sSQLCommand += "             , aslt101.certif_comments AS certif_en_id_comments" + Environment.NewLine;
                    sSQLCommand += "             , aslt101.certif_nospecific AS certif_en_id_no_specific" + Environment.NewLine;
                    // The flag is 1 when certif_control is not null and 0 otherwise. A part with
                    // no assembly certificate row therefore still gets a defined value through the
                    // outer join.
                    sSQLCommand += "             , CASE WHEN aslt101.certif_control IS NOT NULL" + Environment.NewLine;
                    sSQLCommand += "		                THEN 1" + Environment.NewLine;
                    sSQLCommand += "		                ELSE 0" + Environment.NewLine;
                    sSQLCommand += "			        END AS is_certif_control" + Environment.NewLine;
                    sSQLCommand += Environment.NewLine;
                    sSQLCommand += "             , lstt0035.certif_control AS certif_dn_id_control" + Environment.NewLine;
                    sSQLCommand += "             , lstt0035.certif_comments AS certif_dn_id_comments" + Environment.NewLine;
                    sSQLCommand += "             , lstt0035.certif_nospecific AS certif_dn_id_no_specific" + Environment.NewLine;
                    sSQLCommand += "             , CASE WHEN lstt0035.certif_control IS NOT NULL" + Environment.NewLine;
                    sSQLCommand += "		                THEN 1" + Environment.NewLine;
                    sSQLCommand += "		                ELSE 0" + Environment.NewLine;
                    sSQLCommand += "			        END AS is_lstt0035" + Environment.NewLine;
                }
                sSQLCommand += "	      FROM plan.ppqtt_aipa_pdrpinsuppmin " + Environment.NewLine;
                if (ValvoNia.Base.Param.GestionNormeEN1090 && pceId == -1)
                {
                    sSQLCommand += Environment.NewLine;
                    // The drawing and assemblage joins are added only for the ids that are given.
                    // The certificate joins below compare against the bradavan_* and ass_* columns
                    // these joins bring in.
                    if (dwgId != -1)
                    {
                        sSQLCommand += "        left join product.prod_lstt0042_view AS LSTT ON" + Environment.NewLine;
                        sSQLCommand += "            aipa_idlst = bradavan_id" + Environment.NewLine;
                        sSQLCommand += "            AND bradavan_idcom = " + comId + Environment.NewLine;
                        sSQLCommand += "            AND bradavan_id = " + dwgId + Environment.NewLine;
                    }
                    // The assemblage join is scoped to the company and to the assemblage id passed
                    // in.
                    if (assId != -1)
                    {
                        sSQLCommand += "        left join product.prod_aslt0006_assembly AS ASSSS ON" + Environment.NewLine;
                        sSQLCommand += "            ass_id = aipa_idasb " + Environment.NewLine;
                        sSQLCommand += "            AND ass_idcom = " + comId + Environment.NewLine;
                        if (assId != -1)
                            sSQLCommand += "            and ass_id = " + assId + Environment.NewLine;
                    }
                    sSQLCommand += "        /* Get the certification and coercive numerotation, used for the certification de conformity (EN1090) if the drawing or the assemblage are standards */ " + Environment.NewLine;
                    // Outer joins keep every part, even one without a certificate row. In that
                    // case the certificate columns are null and the 0/1 flags above are 0.
                    sSQLCommand += "        left outer join product.prod_aslt0010_cert AS aslt101 ON" + Environment.NewLine;
                    sSQLCommand += "            aipa_idasb = ass_id" + Environment.NewLine;
                    sSQLCommand += "            AND ass_idcom = " + comId + Environment.NewLine;
                    sSQLCommand += "        left outer join product.prod_lstt0035_cert AS lstt0035 ON" + Environment.NewLine;
                    sSQLCommand += "            aipa_idlst = bradavan_id" + Environment.NewLine;
                    sSQLCommand += "            and bradavan_idcom = " + comId + Environment.NewLine;
                    if (dwgId != -1)
                        sSQLCommand += "            and bradavan_id = " + dwgId + Environment.NewLine;

                    sSQLCommand += Environment.NewLine;
                }
                // Base filter of temptcert: the company, flags other than ItemPartWithNoFlag, no
                // piece link, and the status exclusions. Status 44 is excluded only when revision
                // management is off.
                sSQLCommand += "        WHERE aipa_idcom = " + comId + Environment.NewLine;

                // The enum value is cast to int and written as its decimal text, so the comparison
                // is made against the stored integer flag.
                sSQLCommand += "      AND aipa_flags != " + ((int)ZalneBex.Enums.PartFlags.ItemPartWithNoFlag).ToString() + Environment.NewLine;
                sSQLCommand += "      AND aipa_idpiece IS NULL " + Environment.NewLine;
                if (Param.GestionRevision == false) sSQLCommand += "      AND aipa_status != 44" + Environment.NewLine;
                sSQLCommand += "      AND aipa_status NOT IN (42,41,45)" + Environment.NewLine;
                // When subContractor is false, only non-subcontracted item parts are kept, and the
                // drawing and assemblage ids restrict the set. When it is true, none of these
                // three filters is added.
                if (subContractor == false)
                {
                    sSQLCommand += "      AND inpa_subcontracted = 0" + Environment.NewLine;
                    if (dwgId != -1)
                    {
                        sSQLCommand += "      AND aipa_idlst = " + dwgId + Environment.NewLine;
                    }
                    if (assId != -1)
                    {
                        sSQLCommand += "      AND aipa_idasb = " + assId + Environment.NewLine;
                    }
                }
                sSQLCommand += Environment.NewLine;

                #region CERTIFICAT +
                // A leading comma makes the next expressions continue the same WITH list rather
                // than start a new statement.
                if (Param.GestionNormeEN1090 && pceId == -1)
                {
                    sSQLCommand += " ," + Environment.NewLine;
                    sSQLCommand += "		inpa AS" + Environment.NewLine;
                    // With a drawing or assemblage id, inpa holds the item parts reached through
                    // that drawing's or assemblage's parts. certif holds the certificates of those
                    // item parts. certif_inpa holds one distinct row per item part with its
                    // certificate values and an is_certif 0/1 flag. Without either id, a row of
                    // nulls is selected instead.
                    if (dwgId != -1 || assId != -1)
                    {
                        sSQLCommand += Environment.NewLine;
                        sSQLCommand += "		    (SELECT *" + Environment.NewLine;
                        sSQLCommand += "		     FROM product.prod_inpa_itempart" + Environment.NewLine;
                        sSQLCommand += "		     WHERE inpa_id in" + Environment.NewLine;
                        sSQLCommand += "		 	    (select distinct" + Environment.NewLine;
                        sSQLCommand += "		                aipa.aipa_inpa" + Environment.NewLine;
                        sSQLCommand += "		             from plan.ppqtt_aipa_pdrpinsuppmin" + Environment.NewLine;
                        if (dwgId == -1)
                            sSQLCommand += "        			    and aipa_idasb = " + assId + Environment.NewLine;
                        else
                        {
                            sSQLCommand += "    				where aipa_idlst = " + dwgId + Environment.NewLine;
                            sSQLCommand += "    				    and aipa_idasb = " + assId + "" + Environment.NewLine;
                        }
                        sSQLCommand += "		 	    )" + Environment.NewLine;
                        sSQLCommand += "		    )" + Environment.NewLine;
                        sSQLCommand += "       , certif AS" + Environment.NewLine;
                        sSQLCommand += "			(SELECT *" + Environment.NewLine;
                        sSQLCommand += "			 FROM product.prod_certif0005_certif" + Environment.NewLine;
                        sSQLCommand += "			 WHERE certif_inpa in" + Environment.NewLine;
                        sSQLCommand += "					(SELECT inpa_id FROM inpa)" + Environment.NewLine;
                        sSQLCommand += "			)" + Environment.NewLine;
                        sSQLCommand += "       , certif_inpa AS" + Environment.NewLine;
                        sSQLCommand += "			(SELECT distinct" + Environment.NewLine;
                        sSQLCommand += "					 inpa_id" + Environment.NewLine;
                        sSQLCommand += Environment.NewLine;
                        sSQLCommand += "					 , certif_control" + Environment.NewLine;
                        sSQLCommand += "					 , certif_comments" + Environment.NewLine;
                        sSQLCommand += "					 , certif_nospecific" + Environment.NewLine;
                        sSQLCommand += "					 , CASE WHEN certif_control IS NOT NULL" + Environment.NewLine;
                        sSQLCommand += "					    THEN 1" + Environment.NewLine;
                        sSQLCommand += "					    ELSE 0" + Environment.NewLine;
                        sSQLCommand += "					 END AS is_certif" + Environment.NewLine;
                        sSQLCommand += Environment.NewLine;
                        sSQLCommand += "				FROM inpa" + Environment.NewLine;
                        // A left join, so item parts with no certificate still appear, with null
                        // certificate values and is_certif 0.
                        sSQLCommand += "					LEFT JOIN certif" + Environment.NewLine;
                        sSQLCommand += "						ON certif_inpa = inpa_id" + Environment.NewLine;
                        sSQLCommand += "			)" + Environment.NewLine;
                    }
                    else sSQLCommand += "		(SELECT NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL" + Environment.NewLine;
                    sSQLCommand += "		)" + Environment.NewLine;
                }
                #endregion

                #region DEGRE PREPARATION +
                // prepa_statut maps each aipa_id to the preparation status of its item part for
                // the company. The left join keeps parts with no status row, which get a null
                // PREPA_STATUS.
                if (Param.PreparationDegreeManagement && pceId == -1)
                {
                    sSQLCommand += " ," + Environment.NewLine;
                    sSQLCommand += "        prepa_statut as" + Environment.NewLine;
                    sSQLCommand += "        (select distinct" + Environment.NewLine;
                    sSQLCommand += "	        aipa_id" + Environment.NewLine;
                    sSQLCommand += "	        ,prepa_statut as PREPA_STATUS" + Environment.NewLine;
                    sSQLCommand += "        from plan.ppqtt_aipa_pdrpinsuppmin" + Environment.NewLine;
                    sSQLCommand += "	        left join product.prod_pret0017_pret" + Environment.NewLine;
                    sSQLCommand += "	        on aipa_inpa = prepa_det_lk_aipa" + Environment.NewLine;
                    sSQLCommand += "            and prepa_com_id = " + comId + Environment.NewLine;
                    if (dwgId != -1)
                    {
                        sSQLCommand += "        where aipa_idlst = " + dwgId + Environment.NewLine;
                        sSQLCommand += "        and aipa_idasb = " + assId + "" + Environment.NewLine;
                    }
                    sSQLCommand += "        )" + Environment.NewLine;
                }
                #endregion
                #region #TABLE TEMPORAIRES 
                // temptitem is the main row source. It supplies part naming and task columns,
                // item-part ids and quantities, suite, job planning and build quantities, plus the
                // idcom and iditem columns the WHERE clause below filters on.
                sSQLCommand += "      , temptitem AS" + Environment.NewLine;
                sSQLCommand += "	     (SELECT aipa_id" + Environment.NewLine;
                sSQLCommand += "		    , aipa_nompart AS nompart" + Environment.NewLine;
                sSQLCommand += "		    , aipa_numpart AS numpart" + Environment.NewLine;
                sSQLCommand += "		    , aipa_indice AS indice" + Environment.NewLine;
                sSQLCommand += "		    , aipa_tasknum AS partask_numeric" + Environment.NewLine;
                sSQLCommand += "		    , aipa_tasknumrev AS partask_order" + Environment.NewLine;
                sSQLCommand += "		    , aipa_taskptpdref AS partask_type" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , inpa_id AS items_ids" + Environment.NewLine;
                sSQLCommand += "		    , inpa_minjobheat AS items_minjobheat" + Environment.NewLine;
                sSQLCommand += "		    , inpa_optijobheat AS items_optijobheat" + Environment.NewLine;
                sSQLCommand += "		    , inpa_subcontracted AS items_subcontracted" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , inpa_idprod AS idproddet" + Environment.NewLine;
                sSQLCommand += "		    , inpa_idpp AS idpp" + Environment.NewLine;
                sSQLCommand += "		    , inpa_idpiece AS idpiece" + Environment.NewLine;
                sSQLCommand += "		    , inpa_idtot AS idtot" + Environment.NewLine;
                sSQLCommand += "		    , inpa_idrprel AS idrprel" + Environment.NewLine;
                sSQLCommand += "		    , inpa_idregul AS idregul" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_prod AS qtyprod_init" + Environment.NewLine;
                // Each quantity stage gets three columns: the stored stage quantity, a _dev value
                // equal to dev plus plus, and a _solde value equal to dev + plus - stage + pmin.
                // Example: dev 10, plus 2, prod 7, pmin 1 gives qtyprod_dev 12 and qtyprod_solde
                // 12 - 7 + 1 = 6.
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus AS qtyprod_dev" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus - inpa_ppqtn_prod + inpa_ppqtn_pmin AS qtyprod_solde" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_plan AS qtypp_init" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus AS qtypp_dev" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus - inpa_ppqtn_plan + inpa_ppqtn_pmin AS qtypp_solde" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                // The pie, tot, prel, rprel and regul stages follow the same pattern; only the
                // subtracted column changes.
                sSQLCommand += "		    , inpa_ppqtn_piece AS qtypie" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus AS qtypie_dev" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus - inpa_ppqtn_piece + inpa_ppqtn_pmin AS qtypie_solde" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_tot AS qtytot" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus AS qtytot_dev" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus - inpa_ppqtn_tot + inpa_ppqtn_pmin AS qtytot_solde" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_prel AS qtyprel_init" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus AS qtyprel_dev" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus - inpa_ppqtn_prel + inpa_ppqtn_pmin AS qtyprel_solde" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_rprel AS qtyrprel_init" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus AS qtyrprel_dev" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus - inpa_ppqtn_rprel + inpa_ppqtn_pmin AS qtyrprel_solde" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_regul AS qtyregul" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus AS qtyregul_dev" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev + inpa_ppqtn_plus - inpa_ppqtn_regul + inpa_ppqtn_pmin AS qtyregul_solde" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                // impsup, impmin and dev are returned as stored, with no balance computed.
                sSQLCommand += "		    , inpa_ppqtn_impsup AS qtyimpsup" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_impmin AS qtyimpmin" + Environment.NewLine;
                sSQLCommand += "		    , inpa_ppqtn_dev AS qtydev" + Environment.NewLine;
                sSQLCommand += "		    , aipa_idpart_use30 AS use30sheetid" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , uwpa_rootname AS racsuit" + Environment.NewLine;
                sSQLCommand += "		    , uwpa_uwpa_good AS letsuit" + Environment.NewLine;
                sSQLCommand += "		    , uwpa_uwpa_num AS numsuit" + Environment.NewLine;
                sSQLCommand += "		    , uwpa_uwpa_indice AS indsuite" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "		    , MAX( vbi_qtypp ) AS pp_qte_max_part" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                // Job planning columns come from the estimate joined below on the part id and the
                // PART job type. They are null for parts with no estimate.
                sSQLCommand += "		    , job_priority_name AS priority" + Environment.NewLine;
                sSQLCommand += "		    , job_estimated_start AS startdate_init" + Environment.NewLine;
                sSQLCommand += "		    , job_calc_estimated_start AS startdate_calc" + Environment.NewLine;
                sSQLCommand += "		    , job_estimated_end AS enddate_init" + Environment.NewLine;
                sSQLCommand += "		    , job_calc_estimated_end AS enddate_calc" + Environment.NewLine;
                sSQLCommand += "		    , job_statut AS estimated_job_status" + Environment.NewLine;
                sSQLCommand += Environment.NewLine;
                if (Param.GestionRevision)
                {
                    sSQLCommand += "		    , TRIM(aipa_nompart) AS nompart" + Environment.NewLine;
                    sSQLCommand += "		    , TRIM(aipa_numpart) AS numpart" + Environment.NewLine;
                    sSQLCommand += "		    , TRIM(aipa_indice) AS indice" + Environment.NewLine;
                    sSQLCommand += Environment.NewLine;
                    sSQLCommand += "		    , SUM( DISTINCT uwpa_uwpa_id ) AS idsuit" + Environment.NewLine;
                    sSQLCommand += Environment.NewLine;
                    // iditem is the sum of aipa_id values. It is the column a piece id is matched
                    // against in the WHERE clause.
                    sSQLCommand += "		    , SUM( aipa_id ) AS iditem" + Environment.NewLine;
                    // idcom is the company id written as a literal, so the WHERE clause's
                    // temptitem.idcom test compares it with the same number.
                    sSQLCommand += "		    , " + comId + " AS idcom" + Environment.NewLine;
                    // The literal iddwg and idassemblage columns are added only when subContractor
                    // is false and the matching id is set.
                    if (subContractor == false && dwgId != -1)
                        sSQLCommand += "		    , " + dwgId + " AS iddwg" + Environment.NewLine;
                    if (subContractor == false && assId != -1)
                        sSQLCommand += "		    , " + assId + " AS idassemblage" + Environment.NewLine;
                }
                else
                {
                    sSQLCommand += "		    , TRIM(aipa_nompart) AS nompart" + Environment.NewLine;
                    sSQLCommand += "		    , TRIM(aipa_numpart) AS numpart" + Environment.NewLine;
                    sSQLCommand += "		    , TRIM(aipa_indice) AS indice" + Environment.NewLine;
                    sSQLCommand += Environment.NewLine;
                    sSQLCommand += "		    , SUM( DISTINCT uwpa_uwpa_id ) AS idsuit" + Environment.NewLine;
                    sSQLCommand += Environment.NewLine;
                    sSQLCommand += "		    , SUM( aipa_id ) AS iditem" + Environment.NewLine;
                    sSQLCommand += "		    , " + comId + " AS idcom" + Environment.NewLine;
                    if (subContractor == false && dwgId != -1)
                        sSQLCommand += "		    , " + dwgId + " AS iddwg" + Environment.NewLine;
                    if (subContractor == false && assId != -1)
                        sSQLCommand += "		    , " + assId + " AS idassemblage" + Environment.NewLine;
                }
                // Fabrication and paint quantities and the work nature come from the item build
                // and work build outer joins. They stay null for parts without a build row.
                sSQLCommand += "		    , imab_qtn_fab AS qty_fabrication" + Environment.NewLine;
                sSQLCommand += "		    , imab_qtn_pain AS qty_paint" + Environment.NewLine;
                sSQLCommand += "		    , wab_idwab AS item_work_nature" + Environment.NewLine;
                sSQLCommand += "		 FROM plan.ppqtt_aipa_pdrpinsuppmin" + Environment.NewLine;
                // This is an inner join, so a part whose assemblage has no suite row for the
                // company is dropped from temptitem. Every later join is a left join and keeps the
                // part.
                sSQLCommand += "		   join product.prod_uwpa_suit ON aipa_idasb = uwpa_uwpa_id" + Environment.NewLine;
                sSQLCommand += "		        AND uwpa_idcom = " + comId + Environment.NewLine;
                sSQLCommand += "		   LEFT OUTER JOIN product.prod_wpa_work ON wpa_idwpa = aipa_idwpa" + Environment.NewLine;
                sSQLCommand += "		     AND wpa_idcom = " + comId + Environment.NewLine;
                sSQLCommand += "		   LEFT OUTER JOIN product.prod_estt0026_jobest ON job_item_id = aipa_id" + Environment.NewLine;
                sSQLCommand += "		     AND job_idcom = " + comId + Environment.NewLine;
                // Estimates are limited to the PART job type, cast to its integer value, so
                // estimates for other subjects that share the item id are not joined.
                sSQLCommand += "		     AND job_subject_id = " + (int)JOBTYPE.PART + Environment.NewLine;
                sSQLCommand += "		   left join pp006_use.use30_item" + Environment.NewLine;
                // use30 is matched on the part's use30 item id and on the company stored on the
                // part, not on the comId argument.
                sSQLCommand += "		     on aipa_idpart_use30 = use30_useitem" + Environment.NewLine;
                sSQLCommand += "		     and use30.use30_idcom = aipa_use30com" + Environment.NewLine;
                sSQLCommand += "		   left outer join product.prod_imab_itembuild ON imab_idaipa = aipa_id" + Environment.NewLine;
                sSQLCommand += "		     and imab_idcom = " + comId + Environment.NewLine;
                // Only build rows that have not been replaced are joined.
                sSQLCommand += "		     and imab_replace_with IS null" + Environment.NewLine;
                sSQLCommand += "		   left outer join product.prod_wab_workbuild ON imab_idwab = wab_idwab" + Environment.NewLine;
                sSQLCommand += "		     and wab_com_id = " + comId + Environment.NewLine;
                // With revision management on, only revision rows with reva_old 0 for the company
                // are joined.
                if (Param.GestionRevision)
                {
                    sSQLCommand += "	left outer join revision.rev_reva ON aipa_idreva = reva_id" + Environment.NewLine;
                    sSQLCommand += "	    and reva_com_id = " + comId + Environment.NewLine;
                    sSQLCommand += "	    and reva_old = 0" + Environment.NewLine;
                }
                sSQLCommand += "        )" + Environment.NewLine;
                #endregion
                #region #TEXTE FINAL
                // Final SELECT: every temptitem row, with its temptcert columns matched by aipa_id
                // and its status list from aliasStatus. Both are left joins, so unmatched parts
                // stay in the result with null columns.
                sSQLCommand += "SELECT *" + Environment.NewLine;
                sSQLCommand += "FROM temptitem" + Environment.NewLine;
                sSQLCommand += "	left join temptcert" + Environment.NewLine;
                sSQLCommand += "	    using(aipa_id)" + Environment.NewLine;
                sSQLCommand += "	left join aliasStatus" + Environment.NewLine;
                sSQLCommand += "	    ON aliasStatus.wpos_wpa_lk_wpstatus = temptitem.aipa_wpa" + Environment.NewLine;
                #endregion

                #endregion
            }

            #region WHERE clause
            // A piece id narrows the filter to one item: the company, plus iditem equal to pceId.
            // When a drawing is given, iddwg and idassemblage must match as well. The certificate
            // and preparation fragments were skipped above for this case.
            if (pceId != -1)
            {
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "WHERE" + Environment.NewLine;
                sSQLCommand += "	temptitem.idcom = " + comId + " " + Environment.NewLine;
                sSQLCommand += "    AND temptitem.iditem = " + pceId + Environment.NewLine;
                if (dwgId != -1)
                {
                    sSQLCommand += Environment.NewLine;
                    sSQLCommand += "    AND iddwg = " + dwgId + Environment.NewLine;
                    sSQLCommand += "    AND idassemblage = " + assId + Environment.NewLine;
                }
            }
            else
            {
                // Without a piece id, rows are kept for the company when they have no piece link,
                // a flag other than ItemPartWithNoFlag, and both task numeric and task order set.
                // The status exclusions from temptcert are applied again.
                sSQLCommand += Environment.NewLine;
                sSQLCommand += "WHERE" + Environment.NewLine;
                sSQLCommand += "	temptitem.idcom = " + comId + " " + Environment.NewLine;
                sSQLCommand += "    AND idpiece IS NULL" + Environment.NewLine;
                sSQLCommand += "    AND idpiece is null" + Environment.NewLine;
                sSQLCommand += "" + Environment.NewLine;

                sSQLCommand += Environment.NewLine;


                sSQLCommand += "    AND aipa_flags != " + ((int)ZalneBex.Enums.PartFlags.ItemPartWithNoFlag).ToString() + Environment.NewLine;

                sSQLCommand += "	and partask_numeric is not null" + Environment.NewLine;
                sSQLCommand += "    and partask_order is not null" + Environment.NewLine;


                // As in temptcert, status 44 is excluded only when revision management is off; 42,
                // 41 and 45 are excluded in both modes.
                if (Param.GestionRevision == false)
                {
                    sSQLCommand += "    " + Environment.NewLine;
                    sSQLCommand += "    AND aipa_status != 44" + Environment.NewLine;
                }
                sSQLCommand += "    AND aipa_status NOT IN (42,41,45)" + Environment.NewLine;
            }
            #endregion
            #endregion

            try
            {
                // A connection supplied by the caller is used as is, and fromArchive is then
                // ignored. Only when none is given does fromArchive choose between the normal and
                // the archive connection.
                if (cnxObject == null)
                    cnxObject = ConnexionManager.Plm(fromArchive);
                // The whole text runs as one command, and its result is filled into dt_part by
                // reference.
                command = cnxObject.GetCommand(sSQLCommand);
                cnxObject.GetSPTableEtDataAdapter(command, ref dt_part, true, false);

                #region SOME SETTINGS
                // The balance columns and impsup accept nulls, so rows can hold or later receive a
                // null there.
                dt_part.Columns["QTYPROD_SOLDE"].AllowDBNull = true;
                dt_part.Columns["QTYPP_SOLDE"].AllowDBNull = true;
                dt_part.Columns["QTYPIE_SOLDE"].AllowDBNull = true;
                dt_part.Columns["QTYTOT_SOLDE"].AllowDBNull = true;
                dt_part.Columns["QTYIMPSUP"].AllowDBNull = true;

                // These columns are made writable so callers can change values in the loaded
                // table. Column lookup by name falls back to a case-insensitive match, so
                // upper-case names find the query's aliases. A name absent from the result returns
                // null, and the assignment then throws, which the catch below handles.
                dt_part.Columns["MAX_DEV"].ReadOnly = false;
                dt_part.Columns["MAX_QTYPROD"].ReadOnly = false;
                dt_part.Columns["QTY_PAINT"].ReadOnly = false;
                dt_part.Columns["QTY_FABRICATION"].ReadOnly = false;
                dt_part.Columns["QTY_FABRICATION"].ReadOnly = false;
                dt_part.Columns["ITEM_WORK_NATURE"].ReadOnly = false;
                dt_part.Columns["QTYPROD_SOLDE"].ReadOnly = false;
                dt_part.Columns["QTYPP_SOLDE"].ReadOnly = false;
                dt_part.Columns["QTYPIE_SOLDE"].ReadOnly = false;
                dt_part.Columns["QTYTOT_SOLDE"].ReadOnly = false;
                dt_part.Columns["QTYIMPSUP"].ReadOnly = false;

                // STATUS and PARTASKTYPE are opened only when revision management is on, so those
                // names must exist in the result in that mode.
                if (Param.GestionRevision)
                {
                    dt_part.Columns["STATUS"].ReadOnly = false;
                    dt_part.Columns["PARTASKTYPE"].ReadOnly = false;
                }

                // TOOL_IDTOOL is touched only for tool-list reads, matching the fragment added
                // under the same flag.
                if (withToolList)
                    dt_part.Columns["TOOL_IDTOOL"].ReadOnly = false;

                // For subcontracted reads, CERTIF_ID_CONTROL accepts nulls.
                if (subContractor)
                {
                    dt_part.Columns["CERTIF_ID_CONTROL"].AllowDBNull = true;
                }


                #endregion  

                // Part_Table wraps the filled and adjusted table; this is the only assignment of
                // the result.
                p_part = new Part_Table(dt_part);
            }
            catch (Exception e)
            {
                // Any failure, from getting the connection through the column settings to
                // wrapping, is logged with a fixed source tag and rethrown, so callers get the
                // exception rather than a null table.
                Log.WriteLog(e, "NormeLin.Plm.GetCommands.GetFctCerteficatDeCoformite.1/Exc from GetDrawingOrAssemblyComposition.8", "", false);
                throw e;
            }

            // Reached only after a successful load, so the returned table is never null.
            return p_part;
        }
    }
}
