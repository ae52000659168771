/*
 * Builds SQL statement text as plain strings, with every input value concatenated or formatted
 * straight into the text, and leaves running it to the caller. Most methods are SELECTs that
 * return part ids (PCEID), reached either directly or by joining PART to assemblies, manufacturing
 * file elements, profiles, materials, treatments or paintings. Three builders instead produce
 * UPDATE statements that set PCEGEOMETRY3DREQUIRED to 1 for the parts under given projects,
 * drawings or assemblies. The methods share no state of their own; the project and drawing
 * builders read CurrentCompany.ID at call time to limit rows to the current company.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Reaches parts through the chain part → history part → history assembly → assembly.
        /// Because the WHERE tests ASSID, parts with no matching assembly row drop out despite the
        /// outer joins. Example: assId 42 with WithArea gives "WHERE ASSID = 42", then "AND PCEAREA
        /// &gt; 0", then the two lock conditions.
        /// </summary>
        public static String GetLockRequestFromAssemblyId(Int32 assId, CheckPartFilter filter = default)
        {
            var str = String.Empty;
            str += "SELECT DISTINCT PCEID FROM PART" + Environment.NewLine;
            str += "LEFT OUTER JOIN HISTORYPART ON PCEHPC = HPCID" + Environment.NewLine;
            str += "LEFT OUTER JOIN HISTORYASSEMBLY ON HPCHAS = HASID" + Environment.NewLine;
            str += "LEFT OUTER JOIN ASSEMBLY ON HASHEAD = ASSID" + Environment.NewLine;
            str += $@"WHERE ASSID = {assId}" + Environment.NewLine;
            // The default filter is the enum's zero value, and only WithArea adds the area
            // condition.
            if (filter == CheckPartFilter.WithArea)
            {
                str += @"AND PCEAREA > 0" + Environment.NewLine;
            }
            str += @"AND PCELOCKEDAREF = 0" + Environment.NewLine;
            // The final line has no trailing newline, so a caller appending more SQL must supply
            // its own separator.
            str += @"AND PCELOCKEDASSEMBLYREFERENCE = 0";
            return str;
        }

        public static String GetLockRequestFromPartId(Int32 pceId)
        {
            return String.Empty + @"SELECT PCEID FROM PART" + Environment.NewLine
                                    + @"WHERE PCEID = " + pceId.ToString();
        }

        /// <summary>
        /// The ids are joined with commas, so {3,5,8} gives "(3,5,8)". An empty list gives "()",
        /// and a null list throws at ToArray.
        /// </summary>
        public static String GetLockRequestFromPartIds(List<Int32> pceIds)
        {
            return String.Empty + @"SELECT PCEID FROM PART" + Environment.NewLine
                                    + @"WHERE PCEID IN " + Environment.NewLine
                                    + string.Format(@"({0})", string.Join(",", pceIds.ToArray()));
        }

        /// <summary>
        /// Same shape as the assembly lookup, with one more join from assembly to
        /// MANUFACTURINGFILEELEMENT through MEFASS, filtered on MEFID instead of ASSID.
        /// </summary>
        public static String GetLockRequestFromMefId(Int32 mefId, CheckPartFilter filter = default)
        {
            var str = String.Empty;
            str += "SELECT DISTINCT PCEID FROM PART" + Environment.NewLine;
            str += "LEFT OUTER JOIN HISTORYPART ON PCEHPC = HPCID" + Environment.NewLine;
            str += "LEFT OUTER JOIN HISTORYASSEMBLY ON HPCHAS = HASID" + Environment.NewLine;
            str += "LEFT OUTER JOIN ASSEMBLY ON HASHEAD = ASSID" + Environment.NewLine;
            str += "LEFT OUTER JOIN MANUFACTURINGFILEELEMENT ON ASSID = MEFASS" + Environment.NewLine;
            str += $@"WHERE MEFID = {mefId}" + Environment.NewLine;
            if (filter == CheckPartFilter.WithArea)
            {
                str += @"AND PCEAREA > 0" + Environment.NewLine;
            }
            str += @"AND PCELOCKEDAREF = 0" + Environment.NewLine;
            str += @"AND PCELOCKEDASSEMBLYREFERENCE = 0";
            return str;
        }

        /// <summary>
        /// Unlike the assembly and manufacturing-file lookups, this has no DISTINCT and no
        /// lock-column conditions.
        /// </summary>
        public static String GetLockRequestFromPrfId(Int32 prfId)
        {
            return String.Empty + @"SELECT PCEID FROM PART" + Environment.NewLine
                                    + "LEFT OUTER JOIN PROFILE ON PCEPRF = PRFID" + Environment.NewLine
                                    + @"WHERE PRFID = " + prfId.ToString();
        }

        public static String GetLockRequestFromMatId(Int32 matId)
        {
            return String.Empty + @"SELECT PCEID FROM PART" + Environment.NewLine
                                    + "LEFT OUTER JOIN MATERIAL ON PCEMAT = MATID" + Environment.NewLine
                                    + @"WHERE MATID = " + matId.ToString();
        }


        /// <summary>
        /// Walks from part to its history, then to history treatments, then to the treatment. Rows
        /// are not deduplicated, and locked parts are not excluded.
        /// </summary>
        public static String GetLockRequestFromTrtId(Int32 trtId)
        {
            return String.Empty + @"SELECT PCEID FROM PART" + Environment.NewLine
                                    + @"LEFT OUTER JOIN HISTORYPART ON PCEHPC = HPCID" + Environment.NewLine
                                    + @"LEFT OUTER JOIN HISTORYPARTTREATMENT ON HPCID = HPTHPC" + Environment.NewLine
                                    + @"LEFT OUTER JOIN TREATMENT ON HPTTRT = TRTID" + Environment.NewLine
                                    + @"WHERE TRTID = " + trtId.ToString();
        }

        /// <summary>
        /// Same path as the treatment lookup, but through HISTORYPARTPAINTING to PAINTING.
        /// </summary>
        public static String GetLockRequestFromPntId(Int32 pntId)
        {
            return String.Empty + @"SELECT PCEID FROM PART" + Environment.NewLine
                                    + @"LEFT OUTER JOIN HISTORYPART ON PCEHPC = HPCID" + Environment.NewLine
                                    + @"LEFT OUTER JOIN HISTORYPARTPAINTING ON HPCID = HPPHPC" + Environment.NewLine
                                    + @"LEFT OUTER JOIN PAINTING ON HPPPNT = PNTID" + Environment.NewLine
                                    + @"WHERE PNTID = " + pntId.ToString();
        }

        /// <summary>
        /// Uses the UPDATE … FROM join form. A part is flagged when its assembly's ASSWORKINGPRJ is
        /// one of the listed projects that has PRJPARENT = 0 and belongs to the current company,
        /// and the part is not locked.
        /// </summary>
        public static String sRequetePartRefreshGeometry3DFromProjects(Int32[] ids)
        {
            var retour = String.Empty;

            retour = @"UPDATE PART" + Environment.NewLine;
            retour += @"SET PCEGEOMETRY3DREQUIRED = 1" + Environment.NewLine;
            retour += @"FROM PART" + Environment.NewLine;
            retour += @"INNER JOIN HISTORYPART ON PCEHPC = HPCID" + Environment.NewLine;
            retour += @"INNER JOIN HISTORYASSEMBLY ON HPCHAS = HASID" + Environment.NewLine;
            retour += @"INNER JOIN ASSEMBLY ON HASHEAD = ASSID" + Environment.NewLine;
            retour += @"INNER JOIN " + Environment.NewLine;
            retour += @"(" + Environment.NewLine;
            retour += @"SELECT ASSID" + Environment.NewLine;
            retour += @"FROM ASSEMBLY" + Environment.NewLine;
            retour += @"WHERE ASSWORKINGPRJ IN " + Environment.NewLine;
            retour += @"(" + Environment.NewLine;
            retour += @"SELECT PRJID " + Environment.NewLine;
            retour += @"FROM PROJECT" + Environment.NewLine;
            retour += @"WHERE PRJPARENT = 0" + Environment.NewLine;
            // CurrentCompany.ID is read each time the text is built, so the company filter follows
            // whatever company is current at that moment.
            retour += @"AND PRJCPY = " + CurrentCompany.ID + Environment.NewLine;
            retour += @"AND PRJID IN ";
            retour += @"(";

            // Writes a comma before every id except the first. For example, {4,9} becomes "4,9",
            // and an empty array leaves "()".
            for (var i = 0; i < ids.Length; i++)
            {
                if (i > 0)
                {
                    retour += @",";
                }
                retour += ids[i].ToString();
            }
            // The two parentheses close the IN list and the derived-table subquery that was opened
            // above.
            retour += @"))" + Environment.NewLine;
            retour += @"AS SEL" + Environment.NewLine;
            retour += @"ON ASSEMBLY.ASSID = SEL.ASSID" + Environment.NewLine;
            retour += @"WHERE PCELOCKEDAREF = 0" + Environment.NewLine;
            retour += @"AND PCELOCKEDASSEMBLYREFERENCE = 0";

            return retour;
        }

        /// <summary>
        /// Same structure as the project builder, but the subquery keeps assemblies whose ASSINDICE
        /// is one of the listed DWGID values for the current company's drawings.
        /// </summary>
        public static String sRequetePartRefreshGeometry3DFromDrawings(Int32[] ids)
        {
            var retour = String.Empty;

            retour = @"UPDATE PART" + Environment.NewLine;
            retour += @"SET PCEGEOMETRY3DREQUIRED = 1" + Environment.NewLine;
            retour += @"FROM PART" + Environment.NewLine;
            retour += @"INNER JOIN HISTORYPART ON PCEHPC = HPCID" + Environment.NewLine;
            retour += @"INNER JOIN HISTORYASSEMBLY ON HPCHAS = HASID" + Environment.NewLine;
            retour += @"INNER JOIN ASSEMBLY ON HASHEAD = ASSID" + Environment.NewLine;
            retour += @"INNER JOIN " + Environment.NewLine;
            retour += @"(" + Environment.NewLine;
            retour += @"SELECT ASSID" + Environment.NewLine;
            retour += @"FROM ASSEMBLY" + Environment.NewLine;
            retour += @"WHERE ASSINDICE IN " + Environment.NewLine;
            retour += @"(" + Environment.NewLine;
            retour += @"SELECT DWGID " + Environment.NewLine;
            retour += @"FROM DRAWING" + Environment.NewLine;
            retour += @"WHERE DWGCPY = " + CurrentCompany.ID + Environment.NewLine;
            retour += @"AND DWGID IN ";
            retour += @"(";

            for (var i = 0; i < ids.Length; i++)
            {
                if (i > 0)
                {
                    retour += @",";
                }
                retour += ids[i].ToString();
            }
            retour += @"))" + Environment.NewLine;
            retour += @"AS SEL" + Environment.NewLine;
            retour += @"ON ASSEMBLY.ASSID = SEL.ASSID" + Environment.NewLine;
            retour += @"WHERE PCELOCKEDAREF = 0" + Environment.NewLine;
            retour += @"AND PCELOCKEDASSEMBLYREFERENCE = 0";

            return retour;
        }

        /// <summary>
        /// Matches ASSID directly against the list with no subquery, so unlike the project and
        /// drawing builders it applies no company filter.
        /// </summary>
        public static String sRequetePartRefreshGeometry3DFromAssemblies(Int32[] ids)
        {
            var retour = String.Empty;

            retour = @"UPDATE PART" + Environment.NewLine;
            retour += @"SET PCEGEOMETRY3DREQUIRED = 1" + Environment.NewLine;
            retour += @"FROM PART" + Environment.NewLine;
            retour += @"INNER JOIN HISTORYPART ON PCEHPC = HPCID" + Environment.NewLine;
            retour += @"INNER JOIN HISTORYASSEMBLY ON HPCHAS = HASID" + Environment.NewLine;
            retour += @"INNER JOIN ASSEMBLY ON HASHEAD = ASSID" + Environment.NewLine;
            retour += @"WHERE ASSID IN ";
            retour += @"(";

            for (var i = 0; i < ids.Length; i++)
            {
                if (i > 0)
                {
                    retour += @",";
                }
                retour += ids[i].ToString();
            }
            retour += @")" + Environment.NewLine;
            retour += @"AND PCELOCKEDAREF = 0" + Environment.NewLine;
            retour += @"AND PCELOCKEDASSEMBLYREFERENCE = 0";

            return retour;

        }

        /// <summary>
        /// First builds a template with {0} for the column alias, {1} for the company and {2} for
        /// the prefix, then fills it with string.Format. UNION merges part and assembly full
        /// descriptions without duplicates, and the outer query orders them by the alias.
        /// </summary>
        public static String QueryGetAllDifferentDescriptionForCopany(Int32 cpyId, String prefix, String resultColumnName)
        {
            var request = string.Empty;
            request += "SELECT DISTINCT * FROM" + Environment.NewLine;
            request += "(" + Environment.NewLine;
            request += "SELECT PCEFULLDESCRIPTION AS {0} FROM PART" + Environment.NewLine;
            request += @"WHERE PCELOCKEDAREF = 0" + Environment.NewLine;
            request += @"AND PCELOCKEDASSEMBLYREFERENCE = 0" + Environment.NewLine;
            request += @"AND PCECPY = {1}" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                // For prefix "AB" this becomes "LIKE 'AB' + '%'", which matches references that
                // start with AB. The same condition is added for assemblies further down.
                request += @"AND PCEREFERENCE LIKE '{2}' + '%'" + Environment.NewLine;
            }

            request += @"UNION" + Environment.NewLine;
            request += "SELECT ASSFULLDESCRIPTION AS {0} FROM ASSEMBLY" + Environment.NewLine;
            request += @"WHERE ASSLOCKEDAREF = 0" + Environment.NewLine;
            request += @"AND ASSLOCKEDITERATIONREFERENCE = 0" + Environment.NewLine;
            request += @"AND ASSCPY = {1}" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                request += @"AND ASSREFERENCE LIKE '{2}' + '%'" + Environment.NewLine;
            }
            request += @") " + Environment.NewLine;
            request += @"AS SEL" + Environment.NewLine;
            request += @"ORDER BY {0}";
            // This blank-prefix test has to match the two earlier ones. If the text contained {2}
            // with only two arguments supplied, string.Format would throw a FormatException.
            if (string.IsNullOrWhiteSpace(prefix))
            {
                return string.Format(request, resultColumnName, cpyId);
            }
            else
            {
                // Doubling single quotes keeps a prefix such as O'B inside the SQL string literal.
                return string.Format(request, resultColumnName, cpyId, prefix.Replace("'", "''"));
            }


        }

        /// <summary>
        /// Selects a fixed column list from a subquery of unlocked, non-raw parts for company
        /// comId, joined to their history and assembly. When guid is true, phantom parts are
        /// excluded as well.
        /// </summary>
        public static String sRequetePlatesForPrs(Int32 comId, Boolean guid)
        {
            var retour = "";
            retour += "SELECT DISTINCT " + Environment.NewLine;
            retour += "PCEID, PCEIDENT, PCEINDICE, PCENUMBER, PCEFINISHED, PCESTBINDICE, PCEAFFECTEDPROCN, PCEASSEMBLYORDERS," + Environment.NewLine;
            retour += "PCEDESCRIPTION, PCEFULLDESCRIPTION, PCENICKELPLATING, PCEQUANTITY, PCESTATUS, PCEREALSTATUS, PCEAREA, PCEDATE," + Environment.NewLine;
            retour += "PCELENGTH, PCELOCK, PCEREFERENCE, PCEPURCHASED, PCERAW, PCEREALQUANTITY, PCESCRATCH, PCESHOTBLASTED, PCEWEIGHT," + Environment.NewLine;
            retour += "PCEWIDTH, PCECOMMENTARY, PCESURFACEPROTECTION, PCELOCATION, PCEDRAWINGPATH, PCEDWGCONTROLDATE, PCEMASSBASED," + Environment.NewLine;
            retour += "PCEMASSID, PCELISTINDICE, PCEGEOMETRY3DREQUIRED, PCESTOREHOUSE," + Environment.NewLine;
            retour += "PCELOCKEDAREF, PCELOCKEDASSEMBLYREFERENCE," + Environment.NewLine;
            retour += "PCETREATMENTMASSBASED, PCEMATERIALMASSBASED" + Environment.NewLine;
            retour += "FROM" + Environment.NewLine;
            retour += "(" + Environment.NewLine;
            retour += "SELECT * FROM PART" + Environment.NewLine;
            retour += "LEFT OUTER JOIN HISTORYPART ON PCEHPC = HPCID" + Environment.NewLine;
            retour += "LEFT OUTER JOIN HISTORYASSEMBLY ON HPCHAS = HASID" + Environment.NewLine;
            retour += "LEFT OUTER JOIN ASSEMBLY ON HASHEAD = ASSID" + Environment.NewLine;
            retour += "WHERE PCELOCKEDAREF = 0" + Environment.NewLine;
            retour += "AND PCELOCKEDASSEMBLYREFERENCE = 0" + Environment.NewLine;
            retour += "AND PCECPY = " + comId.ToString() + Environment.NewLine;
            retour += "AND PCERAW = 0" + Environment.NewLine;
            if (guid)
            {
                retour += "AND PCEPHANTOM = 0" + Environment.NewLine;
            }
            // The text ends right after the SEL alias and a newline, with no outer WHERE or ORDER
            // BY.
            retour += ")" + Environment.NewLine;
            retour += "AS SEL" + Environment.NewLine;
            return retour;
        }
    }
}
