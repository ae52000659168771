/*
 * Builds PostgreSQL query text for part, drawing, assembly and sub-assembly lookups, returning
 * each query as a string for the caller to run. Every method starts from an empty string and
 * appends clauses in a fixed order, so a clause added later depends on what was appended before
 * it. Several builders read the static flag ValvoNia.Base.Param.DrawingStatus, so the same id can
 * give different SQL depending on that flag's value at call time. Ids are concatenated straight
 * into the text, and optional flags add joins or filters.
 */
using System.Collections.Generic;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Class for part management query generation
    /// </summary>
    public static partial class Part_Factory
    {
        /// <summary>Key column of the part table, the one Part_Table keys on (GestionT joins its tables on it).</summary>
        public const string KeyName = "PCE_ID";

        /// <summary>
        /// query for managing part grouping on productio
        /// </summary>
        public static string sRequetePartGrpPrfNotForce(int cpyId)
        {
            // Reads the flag separately at three points. With it false, the text is the
            // admin.consumptionpartinformation call followed by a plain SELECT from totalGrp. With
            // it true, the text creates a temp table, fills it from the same function and selects
            // it with an ordering.
            string sSql = string.Empty;

            // ON COMMIT DROP in the true branch drops the temp table when the transaction ends, so
            // the CREATE, INSERT and SELECT must all run inside one transaction.
            if (ValvoNia.Base.Param.DrawingStatus is false)
            sSql += $"SELECT * FROM admin.consumptionpartinformation('totalGrp_dtl_name') {System.Environment.NewLine}";

            else
            sSql += " CREATE TEMP TABLE totalgrp (assemblyconsumptionid bigint, dwgname text[], assemblyname text[], partname text[], imp boolean, " +
                    $"consumptioninfo text[], comid bigint, seqnam text[]) ON COMMIT DROP; {System.Environment.NewLine}";

            if (ValvoNia.Base.Param.DrawingStatus is false)
                sSql += $"SELECT * FROM totalGrp {System.Environment.NewLine}";

            else
            {
                // The INSERT lists its columns in the temp table's declared order and renames
                // com_id to comid, because INSERT ... SELECT matches columns by position, not by
                // name.
                sSql += $"INSERT INTO totalGrp SELECT assemblyconsumptionid, dwgname, assemblyname, partname, imp, consumptioninfo, com_id  as comid, seqnam " +
                        $"FROM admin.consumptionpartinformation('totalGrp_dtl_name'); {System.Environment.NewLine}";

                sSql += $"SELECT * FROM totalGrp {System.Environment.NewLine}" +
                         $"ORDER BY assemblyconsumptionid, seqnam DESC, impacted NULLS FIRST, assemblyname, dwg_name {System.Environment.NewLine}";
            }

            // Appended after both branches, so the closing text and the company filter end every
            // result whatever the flag is.
            sSql += $"); {System.Environment.NewLine}";

            // A company id of 12 appends "com_id = 12".
            sSql += $"com_id = {cpyId.ToString()}";

            // Only when the flag is true, appends a column definition list; the numbers 20, 20 and
            // 60 are concatenated as text, giving "text[20]", "text[20]" and "text[60]".
            if (ValvoNia.Base.Param.DrawingStatus)
                sSql += ", impForced, orderOpt, asmOpt, parOpt, dwg_name, string_to_array(file_text, $, '')) AS totalGrp_dtl_name(assemblyconsumptionid bigint, dwg_name text[" + 20 + "], " +
                        "assembly_name text[" + 20 + "], part_name text[" + 60 + "], impacted boolean, file_text text[])" + System.Environment.NewLine;

            return sSql;

        }

        /// <summary>
        /// Check if assembly impacted
        /// </summary>
        public static string sRequeteVerifGrpSelection(string table, string column, List<int> bradavan)
        {
            // Index for the IN list loop; it starts at 1 because the first id is written before
            // the loop.
            int nBradavanCpt = 0;

            string sSql = string.Empty

            + "       SELECT impacted, assemblyconsumptionid AS groupid,            "+ System.Environment.NewLine
            + "       true AS top, false AS locked, status, header,                 "+ System.Environment.NewLine;
            // Trim allows " PART " to match, but the comparison is case-sensitive, so "part" takes
            // the else branch.
            if (table.Trim() == "PART")
            {
                sSql
            +=  "       dwg_name AS dwgname, part_name AS partname                  " + System.Environment.NewLine
            +   "        FROM admin.dwgaccordingtoassginprinext('PART_dtl_name') " + System.Environment.NewLine;
            }
            else
            {
                // Any other table name is spliced into both the function name and its argument;
                // "ASSEMBLY" gives admin.ASSEMBLYconsumptioninformation('ASSEMBLY_dtl_name').
                sSql
            +=  "       assembly_name AS assemblyname                               "+ System.Environment.NewLine
            +   "        FROM admin." + table + "consumptioninformation('" + table + "_dtl_name') " + System.Environment.NewLine;
            }

            // The table name is used untrimmed here, so table "PART" with column "pce_id" gives
            // "PARTconsumption.pce_id", and surrounding spaces in table would stay in the text.
            sSql += $"WHERE {System.Environment.NewLine}" + table + "consumption." + column;

            // The list must hold at least one id, because bradavan[0] throws on an empty list and Count
            // throws on null. One id gives " = 5". Ids {4, 7, 9} give " IN (4, 7, 9)".
            if (bradavan.Count == 1)
            {
                 sSql += " = " + bradavan[0];
            }
            else
            {
                sSql += " IN (" + bradavan[0];

                // Each further id is prefixed with ", " so ids {4, 7, 9} give " IN (4, 7, 9".
                for (nBradavanCpt = 1; nBradavanCpt < bradavan.Count; nBradavanCpt++)
                {
                    sSql += ", " + bradavan[nBradavanCpt];
                }

                sSql += ")";
            }

            return sSql;
        }


        /// <summary>
        /// Query for managing object selected on production
        /// </summary>
        public static string sRequeteDrawingAssemblyPartForProject(int iProject)
        {
            // Produces a script that defines a plpgsql function with CREATE OR REPLACE on every
            // call and then calls it once with iProject as its company id. The function loops over
            // a company's drawings that are not deleted. The LEFT JOIN, through COALESCE, gives
            // subass_id 0 when no matching sub-assembly row exists. With 0, the drawing row is set
            // to NOTSPECIFIC; otherwise the matching sub-assembly row is set instead.
            string sSql = string.Empty

            + "CREATE OR REPLACE FUNCTION plm.GetDwgByComPrf(iComId bigint)"+ System.Environment.NewLine
            + "RETURNS void AS $$"  + System.Environment.NewLine
            + $"DECLARE  {System.Environment.NewLine}"
            + "-- Declaration of variables used  "  + System.Environment.NewLine
            + "rec    RECORD; "  + System.Environment.NewLine
            + $"BEGIN {System.Environment.NewLine}"

            + "FOR rec in (SELECT Dwg.dwg_id, COALESCE(subass.subass_id, 0) AS subass_id FROM "  + System.Environment.NewLine
            + "plm.dwg Dwg "  + System.Environment.NewLine
            + "LEFT JOIN plm.subass ON Dwg.dwgapl_typ = 'SUBASS' AND dwg.dwg_id = subass.dwg_id AND subass.delsubassembly IS NULL AND subass.asm_id IS NULL "  + System.Environment.NewLine
            + "WHERE Dwg.com_id  = iComId "  + System.Environment.NewLine
            + "AND Dwg.delfromdrawing IS NULL ) "  + System.Environment.NewLine

            + "LOOP "  + System.Environment.NewLine

            + "IF rec.subass_id = 0 "  + System.Environment.NewLine
            + "THEN "  + System.Environment.NewLine
            + "UPDATE plm.dwg SET grpprf_opt = 'NOTSPECIFIC' WHERE dwg.dwg_id = rec.dwg_id; "  + System.Environment.NewLine
            + $"ELSE {System.Environment.NewLine}"
            + "UPDATE plm.subass SET grpprf_opt = 'NOTSPECIFIC' WHERE dwg_id = rec.dwg_id AND subass_id = rec.subass_id; "  + System.Environment.NewLine
            + "END IF; "  + System.Environment.NewLine
            + "END LOOP; "  + System.Environment.NewLine
            + "END $$ LANGUAGE plpgsql; "  + System.Environment.NewLine
            + "SELECT plm.GetDwgByComPrf(" + iProject + "); " + System.Environment.NewLine;

            // The script returns no rows; its effect is the updates made inside the function.
            return sSql;
        }

        /// <summary>
        /// Query for managing object names
        /// </summary>
        public static string sRequeteIdNamForProject(int iComId)
        {
            // Lists drawings with their assembly and sub-assembly ids for a company. The flag adds
            // a condition column before the common columns and a WHERE block before the ORDER BY.
            string sSql = "";

            sSql += "SELECT DISTINCT assemblyconsumptionid AS assid, Dwg.dwg_id AS dwgid, Dwg.dwg_nam AS dwgnam, Dwg.dwgdifreconond AS ondif, Dwg.dwgapl_typ AS dwgtyp, " + System.Environment.NewLine;

            // The condition column concatenates the two assignment quantities as text, so
            // quantities 0 and 3 give "03".
            if (ValvoNia.Base.Param.DrawingStatus)
                sSql += $"  CONCAT(asmqty_asmassign, aslqty_asmassign_asl)::text AS condition, ";

            sSql +=       "  assemblyname AS assnam, subass.subass_id AS subid, subass.subassemblyqty AS subqty " + System.Environment.NewLine

                    +     "FROM admin.totalconsumption(comid, FALSE,  TRUE)" + System.Environment.NewLine

                    +     "INNER JOIN plm.dwg Dwg ON Dwg.dwg_id = totalconsumptionid AND dwgid IS NOT NULL " + System.Environment.NewLine

                    +     "LEFT JOIN plm.subass ON (Dwg.dwgapl_typ = 'SUBASS' AND Dwg.dwg_id = subass.dwg_id AND subass.delsubassembly IS NULL AND subass.asm_id IS NULL) OR subassemblyconsumptionid = subass.asm_id " + System.Environment.NewLine;

                // Keeps a drawing only if it is a SUBASS with dwgdifreconond true, or has
                // dwgdifreconond false, and only if both assignment quantities are 0.
                if (ValvoNia.Base.Param.DrawingStatus)
                {
                    sSql += "WHERE true AND (((Dwg.dwgdifreconond = TRUE AND Dwg.dwgapl_typ = 'SUBASS') OR Dwg.dwgdifreconond = FALSE)" + System.Environment.NewLine;

                    sSql += "  AND asmqty_asmassign = 0 AND aslqty_asmassign_asl = 0) " + System.Environment.NewLine;
                }

                sSql +=   " ORDER BY dwgnam, dwgid; " + System.Environment.NewLine;

                // Appended after the ORDER BY in both flag states.
                sSql += "com_id = " + iComId.ToString();

                if (ValvoNia.Base.Param.DrawingStatus)
                {
                    sSql += "o_assid(bigint[" + 20 + "]), o_dwgid(bigint[20]), o_dwgnam(text[20]), o_ondif(boolean[20]), o_dwgtyp(text[20]), " +
                            "o_condition(text[" + 60 + "])); ";
                }

            return sSql;
        }
        /// <summary>
        /// Query for managing object names
        /// </summary>
        public static string sRequetePartNamForProject(int iComId)
        {
            // Lists part ids and names linked to a company in admin_projectsprt. COALESCE turns a
            // NULL loginante into 0, so those links fail "> 0" and are excluded along with zero
            // and negative values.
            string sSql = "";

            sSql = sSql + "SELECT PL.part_id AS pid, PL.part_nam AS nam" + System.Environment.NewLine
                        + "FROM plm.part PL" + System.Environment.NewLine
                        + "INNER JOIN admin_projectsprt SP ON PL.part_id = SP.part_id" + System.Environment.NewLine
                        + "WHERE COALESCE(SP.loginante,0) > 0" + System.Environment.NewLine
                        + "AND SP.com_id = " + iComId;

            return sSql;
        }
        /// <summary>
        /// query for managing object names without sub-assembly
        /// </summary>
        public static string sRequeteIdNamForProjectWithoutSubAssembly(int comId, bool withProduct = false, bool forJobDet = false)
        {
         // Lists drawings with their consumption rows for a company, excluding ASSGRP and ASMSUB
         // types and deleted drawings. withProduct and forJobDet only add filters and a join;
         // neither removes a clause.
         string sRequete = "";
            sRequete += $"SELECT TC.assemblyconsumptionid AS assid, Dwg.dwg_id AS dwgid, {System.Environment.NewLine}";
            sRequete += $"Dwg.dwg_nam AS dwgnam, Dwg.dwgdifreconond AS ondif, Dwg.dwgapl_typ AS dwgtyp, {System.Environment.NewLine}";
            sRequete += $"condition, assemblyname AS assnam {System.Environment.NewLine}";
            sRequete += $"FROM plm.dwg Dwg {System.Environment.NewLine}";
            sRequete += $"INNER JOIN admin.totalconsumption() TC ON Dwg.dwg_id = TC.dwgid {System.Environment.NewLine}";

            // The sub-assembly join is added only for forJobDet, and no column from it is
            // selected.
            if (forJobDet)
                sRequete += $"LEFT JOIN plm.subass ON Dwg.dwgapl_typ = 'SUBASS' AND Dwg.dwg_id = subass.dwg_id AND subass.delsubassembly IS NULL AND subass.asm_id IS NULL {System.Environment.NewLine}";

            sRequete += $"WHERE Dwg.dwgapl_typ NOT IN ('ASSGRP','ASMSUB') AND Dwg.delfromdrawing IS NULL {System.Environment.NewLine}";
            // Appended with no trailing newline, so each optional filter after it starts with a
            // space.
            sRequete += "AND Dwg.com_id = " + comId.ToString();

            // With the default withProduct false, rows whose assemblyconsumptionid is NULL are
            // dropped.
            if (withProduct is false)
                sRequete += $" AND TC.assemblyconsumptionid IS NOT NULL {System.Environment.NewLine}";

            // When forJobDet is true, this also drops rows with id 0 or below.
            if (forJobDet)
                sRequete += $" AND TC.assemblyconsumptionid > 0 {System.Environment.NewLine}";

            return sRequete;
        }
        /// <summary>
        /// Query for managing object names on product model
        /// </summary>
        public static string RequestIdNamGetAllPartProduct(int comId)
        {
                // Unions two part lists: parts used in consumptionpart, and drawing parts linked
                // to a company that also have an identity name appended. REGEXP_REPLACE with '^'
                // and 'g' prefixes a code with " - ", so code "X1" becomes " - X1". A NULL code
                // gives NULL, and concatenating NULL makes the whole part_nam NULL. UNION removes
                // duplicate rows. The comId filter sits only in the second SELECT, so the first
                // lists parts for all companies.
                var  Sql = $"SELECT PL.part_id AS part_Id, PL.part_nam || REGEXP_REPLACE(PL.partrefuniv_cod, '^', ' - ', 'g') || {System.Environment.NewLine}" +
                       $"REGEXP_REPLACE(PL.partdsi_cod, '^', ' - ', 'g') AS part_nam {System.Environment.NewLine}" +
                       $"FROM plm.part PL {System.Environment.NewLine}" +
                       $"INNER JOIN plm.consumptionpart CP ON PL.part_id = CP.consumptionpartid {System.Environment.NewLine}" +
                       $"UNION {System.Environment.NewLine}" +
                       $"SELECT PL.part_id AS part_Id, PL.part_nam || REGEXP_REPLACE(PL.partrefuniv_cod, '^', ' - ', 'g') || {System.Environment.NewLine}" +
                       $"REGEXP_REPLACE(PL.partdsi_cod, '^', ' - ', 'g') || id_prt.idnam AS part_nam {System.Environment.NewLine}" +
                       $"FROM plm.part PL {System.Environment.NewLine}" +
                       $"INNER JOIN plm.drawingpart DP ON PL.part_id = DP.partid {System.Environment.NewLine}" +
                       $"INNER JOIN admin_projectsprt SP ON SP.part_id = PL.part_id {System.Environment.NewLine}" +
                       $"INNER JOIN plm.admin_identprtasl id_prt ON PL.part_id = id_prt.part_id {System.Environment.NewLine}" +
                       $"WHERE SP.loginante > 0 and com_id = {comId}";

                return Sql;
         
        }

        /// <summary>
        /// query for managing object names
        /// </summary>
        public static string sRequeteIdNamForAssembly(int iAssId, bool withProduct = true, bool forJobDet = false)
        {
            // Lists consumption rows of one assembly that are not tied to a drawing. withProduct
            // defaults to true here, unlike the project and drawing builders, so by default no
            // product filter is added.
            string sSql = "";

            // The CASE checks dwgassignonpart first, so a row with both dwgassignonpart true and
            // assdifreconond true is labeled PARTS. A row with assdifreconond NULL and a type
            // other than ASSGRP matches no branch and gets a NULL aslapl.
            sSql = sSql + "SELECT DISTINCT consumptionassemblyid AS aslid, "+ System.Environment.NewLine

                    + "dwgkind"+ System.Environment.NewLine

                    + " || ' ' || CASE WHEN dwg_nam IS NULL THEN '' ELSE dwg_nam  end AS dwgnam,"+ System.Environment.NewLine

                    + "CASE WHEN dwgassignonpart IS TRUE THEN 'PARTS'" + System.Environment.NewLine

                    + "WHEN admin_identasm.assdifreconond" + System.Environment.NewLine

                    + "OR assapl_typ = 'ASSGRP' THEN 'SEVERALASSEMBLIES'" + System.Environment.NewLine

                    + "WHEN NOT admin_identasm.assdifreconond THEN 'ONEASSEMBLY' END AS aslapl," + System.Environment.NewLine

                    + "admin_identasm.assnam" + System.Environment.NewLine

                    + "FROM " + System.Environment.NewLine

                    + "plm.consumption  consumption" + System.Environment.NewLine

                    + "INNER JOIN plm.admin_identasm ON admin_identasm.ass_id = consumption.ass_id" + System.Environment.NewLine;

            // forJobDet only adds this join; no column from drawingasl is used in this query.
            if (forJobDet)

                sSql += "LEFT JOIN plm.drawingasl ON consumption.drawingasl_id = drawingasl.drawingasl_id" + System.Environment.NewLine;

            sSql += "WHERE consumption.drawingasl_id IS NULL" + System.Environment.NewLine;

            sSql += "AND consumption.ass_id = " + iAssId + "" + System.Environment.NewLine;

            // With withProduct false, keeps rows that have an assembly id or are of kind Product.
            if (withProduct is false)

                sSql += "AND (consumptionassemblyid NOTNULL OR dwgkind = 'Product') " + System.Environment.NewLine;

            // With forJobDet, requires a positive assembly id unless the kind is Product; when
            // combined with the line above, both conditions apply.
            if (forJobDet)

                sSql += "AND (consumptionassemblyid > 0 OR dwgkind = 'Product') " + System.Environment.NewLine;

            return sSql;
        }
        /// <summary>
        /// query for managing object names
        /// </summary>
        /// <param name="iAssId">id assembly</param>
        /// <param name="prefix">alm prefix</param>
        /// <param name="resultColumnName">result column name</param>
        public static string sRequeteIdNamForAssembly(int iAssId, string prefix, string resultColumnName)
        {
            // Builds the text as a composite format string and fills it at the end with
            // string.Format. {0} becomes resultColumnName, used as the id column alias, and {2}
            // becomes the prefix inside a SQL string literal. Any SQL text added here that
            // contains a literal brace must be doubled as {{ or }}, or string.Format throws
            // FormatException.
            string sSql = "";

            sSql =  sSql + "SELECT DISTINCT assemblyconsumptionid AS {0}, " + System.Environment.NewLine

                    + "dwgkind"+ System.Environment.NewLine

                    + "|| CASE WHEN dwg_nam IS NULL THEN '' ELSE ' ' || admin_identasm.dwgnam END AS dwgnam,"+ System.Environment.NewLine

                    + "CASE WHEN dwgassignonpart IS TRUE THEN 'FromParts'" + System.Environment.NewLine

                    + "WHEN admin_identasm.assdifreconond" + System.Environment.NewLine

                    + "OR assapl_typ = 'ASSGRP' THEN 'FromSeveralAssembly'" + System.Environment.NewLine

                    + "WHEN NOT admin_identasm.assdifreconond THEN 'FromOneAssembly' END AS aslapl," + System.Environment.NewLine

                    + "CASE WHEN assimpacted THEN '*' ELSE '' END AS ass_impacted, " + System.Environment.NewLine

                    + "Ass_consumption.QTY," + System.Environment.NewLine

                    + "admin_identasm.assnam||fu_Announce_GetPrmAsString('7', '{2}') AS assnam" + System.Environment.NewLine

                    + "FROM " + System.Environment.NewLine

                    + "admin.consumptionassembly(assemblyid)" + System.Environment.NewLine

                    + "inner join plm.consumption Ass_Consumption on Ass_Consumption.consumptionid = Consumption_id " + System.Environment.NewLine

                    + "LEFT JOIN plm.drawingasl ON consumptionassembly.drawingasl_id = drawingasl.drawingasl_id" + System.Environment.NewLine

                    + "INNER JOIN plm.admin_identasm ON admin_identasm.ass_id = consumptionassembly.ass_id" + System.Environment.NewLine;

            // Keeps only consumption rows not tied to a drawing, and the product filter below
            // always applies here.
            sSql += "WHERE consumptionassembly.drawingasl_id IS NULL" + System.Environment.NewLine;

            // The assembly id is concatenated here directly rather than through a placeholder.
            sSql += "AND assemblyid = " + iAssId + System.Environment.NewLine;

            sSql += "AND (consumptionassemblyid NOTNULL OR dwgkind = 'Product')" + System.Environment.NewLine;

            // Single quotes in the prefix are doubled so that it stays inside the '{2}' literal;
            // prefix "A'B" becomes 'A''B'.
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                return string.Format(sSql, resultColumnName, iAssId, prefix.Replace("'", "''"));
            }
            else
            {
                // A null, empty or whitespace-only prefix is replaced with the literal text
                // "prefix".
                return string.Format(sSql, resultColumnName, iAssId, "prefix");
            }
        }
        /// <summary>
        /// query for managing object names
        /// </summary>
        public static string sRequeteIdNamForDrawing(int iDwgId, bool withProduct = false, bool forJobDet = false)
        {
            // Lists the consumption rows attached to one drawing through drawingasl, with the same
            // PARTS, SEVERALASSEMBLIES and ONEASSEMBLY labeling as the assembly builder.
            string sSql = "";

            sSql = sSql + "SELECT DISTINCT consumptionassemblyid AS aslid, " + System.Environment.NewLine

                    + "Dwg.dwgkind" + System.Environment.NewLine

                    + " || ' ' || CASE WHEN dwg_nam IS NULL THEN '' ELSE dwg_nam END AS dwgnam," + System.Environment.NewLine

                    + "CASE WHEN consumptionassembly.dwgassignonpart IS TRUE THEN 'PARTS'" + System.Environment.NewLine

                    + "WHEN admin_identasm.assdifreconond IS TRUE" + System.Environment.NewLine

                    + "OR admin_identasm.assapl_typ = 'ASSGRP' THEN 'SEVERALASSEMBLIES'" + System.Environment.NewLine

                    + "WHEN NOT admin_identasm.assdifreconond THEN 'ONEASSEMBLY' END AS aslapl," + System.Environment.NewLine

                    + "admin_identasm.assnam" + System.Environment.NewLine

                    + "FROM " + System.Environment.NewLine

                    + "plm.consumption consumptionassembly" + System.Environment.NewLine;

            sSql = sSql + "LEFT JOIN plm.drawingasl ON consumptionassembly.drawingasl_id = drawingasl.drawingasl_id" + System.Environment.NewLine;

            // The inner join on drawingasl.dwg_id drops the rows that the LEFT JOIN above leaves
            // without a drawingasl match, so only rows tied to a drawing remain.
            sSql = sSql + "INNER JOIN plm.dwg Dwg ON Dwg.dwg_id = drawingasl.dwg_id" + System.Environment.NewLine

                + "INNER JOIN plm.admin_identasm ON admin_identasm.ass_id = consumptionassembly.ass_id" + System.Environment.NewLine;

            // Joining every consumption row that shares the drawingasl_id can repeat result rows;
            // the DISTINCT in the select list collapses them.
            if (forJobDet)
                sSql += "INNER JOIN plm.consumption consumptiondrawing ON consumptionassembly.drawingasl_id = consumptiondrawing.drawingasl_id " + System.Environment.NewLine;

            // This condition holds for every row, including NULL ids, so each following condition
            // can start with AND.
            sSql += "WHERE (consumptionassemblyid IS NOT NULL OR consumptionassemblyid IS NULL) " + System.Environment.NewLine;

            sSql += "AND drawingasl.dwg_id = " + iDwgId + System.Environment.NewLine;

            // With the default withProduct false, rows with no assembly id are dropped.
            if (withProduct is false) sSql += "AND consumptionassemblyid IS NOT NULL " + System.Environment.NewLine;

            // With forJobDet, only positive assembly ids remain; unlike the assembly builder,
            // Product rows get no exception here.
            if (forJobDet) sSql += "AND consumptionassemblyid > 0 " + System.Environment.NewLine;

            return sSql;
        }
    }
}
