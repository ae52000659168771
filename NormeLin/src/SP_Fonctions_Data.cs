/*
 * Tags each column of a DataTable with extended properties naming the tables behind it, worked out
 * from the query text. AnalyseRequete scans the upper-cased query after each FROM and splits it at
 * separator codes that PositionSeparateur locates through PositionCode and PositionFin.
 * ExtraitTable turns each piece into a table name and records any alias. AffectePropertyColumn
 * then gives a column that is qualified by a known alias one property naming that table, and gives
 * every other column a numbered property for each table found.
 */
using System.Collections.Generic;
using System.Data;
using Jalvavel.Logic.Objects;

namespace NormeLin
{
    static class SP_Fonctions_Data
    {
        /// <summary>
        /// Every exception is swallowed, so a failure leaves earlier columns tagged and the rest
        /// untagged.
        /// </summary>
        public static void AffectePropertyColumn(DataTable dt, string sRequete)
        {
            try
            {
                List<string> lsttable = new List<string>();
                Dictionary<string, string> dicoAlias = new Dictionary<string, string>();
                
                AnalyseRequete(sRequete, lsttable, dicoAlias);
                
                foreach (DataColumn dc in dt.Columns)
                {
                    // The index is taken on the same text it is used on below, so the character
                    // read at iPos - 1 is the one that precedes the column name.
                    int iPos = sRequete.IndexOf(dc.ColumnName);
                    if (iPos == -1)
                    {
                        AffecteTables(dc, lsttable);
                        continue;
                    }
                    char c = sRequete[iPos - 1];
                    if (c == '.')
                    {
                        // Walks back from the character before the dot, prepending characters
                        // until a space, comma, '(', tab, CR or LF; for "SELECT a.NOM" and column
                        // NOM it reads 'a', stops at the space and gives "a".
                        int k = 2;
                        c = sRequete[iPos - k];
                        
                        string stable = "";
                        while ((c != ' ') && ((c != ',') && ((c != '(') && ((c != '\t') && ((c != '\r') && (c != '\n'))))))
                        {
                            stable = (c).ToString() + stable;
                            k++;
                            
                            c = sRequete[iPos - k];
                        }
                        
                        if (stable != "")
                        {
                            string stableAlias = "";
                            // A registered qualifier gives the column one property naming the
                            // aliased table in place of the numbered list.
                            if (dicoAlias.TryGetValue(stable, out stableAlias))
                            {
                                dc.ExtendedProperties.Add(q.rw(39889), stableAlias);
                                continue;
                            }
                        }
                        // An empty qualifier, or one not registered as an alias, falls back to
                        // every table.
                        AffecteTables(dc, lsttable);
                    }
                    else
                    {
                        AffecteTables(dc, lsttable);
                    }
                }
            }
            catch {
            }
        }

        public static void AnalyseRequete(string sRequete, List<string> lsttable, Dictionary<string, string> dicoAlias)
        {
            string sb;

            // Upper-casing lets "FROM" and the codes match in any case; tabs become spaces so Trim
            // and the search treat them alike.
            sb = sRequete.ToUpperInvariant();

            sb = sb.Replace('\t', ' ');

            int iLenCode = 0;
            int j = 0;

            string sa = "";
            // Each pass drops the text through the next FROM; a FROM at index 0 is not counted, so
            // remaining text that starts with it ends the loop.
            while (sb.IndexOf("FROM") > 0)
            {
                sb = sb.Substring(sb.IndexOf("FROM") + 4).Trim();
                // A return of 9999 means no separator is left; iLenCode then holds the clause end
                // position, or 9999 if there is none, not a length.
                j = PositionSeparateur(sb, ref iLenCode);

                while (j < 9999)
                {
                    sa = ExtraitTable(sb.Substring(0, j), dicoAlias).Trim();
                    if (!lsttable.Contains(sa))
                    {
                        lsttable.Add(sa);
                    }

                    while (j < 9999 && (sb.Substring(j, iLenCode) == q.rw(39592) || sb.Substring(j, iLenCode) == q.rw(39591)))
                    {
                        sb = sb.Substring(j + iLenCode).Trim();
                        j = PositionSeparateur(sb, ref iLenCode);
                    }

                    if (j < 9999)
                    {
                        // When the separator is this code, parsing jumps past the next FROM.
                        if (sb.Substring(j, iLenCode) == q.rw(41446))
                        {
                            sb = sb.Substring(sb.IndexOf("FROM") + 4).Trim();
                            j = PositionSeparateur(sb, ref iLenCode);
                        }

                        if (j < 9999)
                        {
                            sb = sb.Substring(j + iLenCode).Trim();
                            j = PositionSeparateur(sb, ref iLenCode);
                        }

                        if (j < 9999)
                        {
                            if (sb.Substring(j, iLenCode) == q.rw(41446))
                            {
                                sb = sb.Substring(sb.IndexOf("FROM") + 4).Trim();
                                j = PositionSeparateur(sb, ref iLenCode);
                            }
                        }
                    }
                }
                // The last piece is the whole remainder when no end code was found, otherwise the
                // text before the end position held in iLenCode.
                if (iLenCode == 9999)
                {
                    sa = ExtraitTable(sb, dicoAlias).Trim();
                }
                else
                {
                    sa = ExtraitTable(sb.Substring(0, iLenCode), dicoAlias).Trim();
                }
                if (sa != "")
                {
                    if (!lsttable.Contains(sa))
                    {
                        lsttable.Add(sa);
                    }
                }
            }
        }

        private static void AffecteTables(DataColumn dc, List<string> lsttable)
        {
            int p=1;
            while (p <= lsttable.Count)
            {
                // Keys share one prefix plus a 1-based index, so two tables give keys ending in 1
                // and 2.
                dc.ExtendedProperties.Add(q.rw(41373) + p.ToString(), lsttable[p - 1]);
                p++;
            }
        }

        private static string ExtraitTable(string s, Dictionary<string, string> dicoAlias)
        {
            string sAlias, stable;
            
            string sRenamed = s.Trim();
            int iPos = sRenamed.IndexOf(q.rw(41321));
            // Only a code found after the first character splits the text; the alias runs from the
            // code onward, trimmed, and the table part is returned.
            if (iPos > 0)
            {
                stable = s.Substring(0, iPos).Trim();
                sAlias = s.Substring(iPos).Trim();

                // Each alias is registered once, so every alias of a table resolves; a reused
                // alias keeps the table it was first registered with.
                if (!dicoAlias.ContainsKey(sAlias))
                {
                    dicoAlias.Add(sAlias, stable);
                }
                return stable;
            }
            return s;
        }

        private static int PositionSeparateur(string sb, ref int iLenCode)
        {
            // 9999 marks no separator; each PositionCode call keeps the earliest positive match
            // and its length, and rt keeps the raw index of q.rw(45418).
            int j = 9999;

            PositionCode(q.rw(45403), sb, ref j, ref iLenCode);
            PositionCode(q.rw(45412), sb, ref j, ref iLenCode);
            PositionCode(q.rw(42667), sb, ref j, ref iLenCode);
            PositionCode(q.rw(41010), sb, ref j, ref iLenCode);
            PositionCode(q.rw(42628), sb, ref j, ref iLenCode);
            PositionCode(q.rw(44824), sb, ref j, ref iLenCode);
            PositionCode(q.rw(44545), sb, ref j, ref iLenCode);
            PositionCode(q.rw(45387), sb, ref j, ref iLenCode);
            PositionCode(q.rw(42668), sb, ref j, ref iLenCode);
            int rt = PositionCode(q.rw(45418), sb, ref j, ref iLenCode);
            PositionCode(q.rw(44841), sb, ref j, ref iLenCode);

            // An earliest match other than the q.rw(45418) code is returned at once with its own
            // length.
            if (j != 9999 && rt != j)
            {
                return j;
            }

            iLenCode = 9999;
            PositionFin(q.rw(44849), sb, ref iLenCode);
            PositionFin(q.rw(45547), sb, ref iLenCode);
            PositionFin(q.rw(42614), sb, ref iLenCode);
            PositionFin(q.rw(44833), sb, ref iLenCode);

            // Getting here with rt different from j means j is still 9999, so 9999 is returned
            // with the end position in iLenCode.
            if (rt != j)
            {
                return j;
            }
            // An earliest q.rw(45418) match counts only before the end position, and then as a
            // one-character separator.
            if (rt >= iLenCode)
            {
                return 9999;
            }
            iLenCode = 1;
            return j;
        }

        private static void PositionFin(string sCode, string sb, ref int iPosFin)
        {
            int rt = sb.IndexOf(sCode);
            if (rt > 0 && rt < iPosFin)
            {
                iPosFin = rt;
            }
        }

        private static int PositionCode(string sCode, string sb, ref int j, ref int iLenCode)
        {
            int rt = sb.IndexOf(sCode);
            if (rt > 0 && rt < j)
            {
                // A match on this code sets j to -1 and leaves iLenCode unchanged; no later call
                // replaces -1, since only indexes below j are taken.
                if (sCode == q.rw(45185))
                {
                    j = -1;
                }
                else
                {
                    j = rt;
                    iLenCode = sCode.Length;
                }
            }
            return rt;
        }
    }
}
