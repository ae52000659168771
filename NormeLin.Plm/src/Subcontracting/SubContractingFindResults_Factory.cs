/*
 * Builds an SQL command text from decoded fragments, binds a company id, a LIKE pattern and its
 * escape character, and loads the rows into a typed results table. When byPart is true, extra
 * fragments are added at four points, so the two query forms share the common middle lines. The
 * adapter from the load is kept in a static field, and any failure returns null instead of
 * throwing.
 */
using System;

namespace NormeLin.Plm.Subcontracting
{
    public static class SubContractingFindResults_Factory
    {
        /// <summary>
        /// Holds the adapter from the latest call that reached the load step; each such call
        /// overwrites it, and all callers share it.
        /// </summary>
        private static System.Data.Common.DbDataAdapter myAdapter;

        /// <summary>
        /// Every SQL fragment and parameter name below comes from this numeric-id lookup.
        /// </summary>
        private static string Text(int id) => global::StringDecoder.Decode(id);

        /// <summary>
        /// Adds a newline so that each fragment becomes its own line of the command text.
        /// </summary>
        private static string Line(int id) => Text(id) + Environment.NewLine;

        /// <summary>
        /// Returns the matches for the company and pattern, or null when building, binding or
        /// loading fails; likeEscapeChar defaults to '!'.
        /// </summary>
        public static global::NormeLin.Plm.Subcontracting.SubContractingFindResults_Table
          FindByAssPartNam(
            int CPY_ID,
            string likePattern,
            bool byPart = false,
            char likeEscapeChar = '!')
        {
            SP_DataTable objtab = (SP_DataTable)null;
            global::NormeLin.Plm.Subcontracting.SubContractingFindResults_Table byAssPartNam;
            try
            {
                string str2 = "";
                str2 += Line(506794);
                // All four byPart checks test the same flag, so one call never mixes fragments
                // from the two query forms.
                if (byPart)
                {
                    str2 += Line(506763);
                    str2 += Line(506730);
                    str2 += Line(507559);
                    str2 += Line(507630);
                    str2 += Line(506700);
                    str2 += Line(507643);
                    str2 += Line(507598);
                    str2 += Line(507761);
                    str2 += Line(506745);
                    str2 += Line(507703);
                    // This line wraps a word passed through TradWord, so the command text depends
                    // on the current translation of that word.
                    str2 += Text(507715) + ValvoNia.Base.Traduction.TradWord(Text(507680)) + Text(507705) + Environment.NewLine;
                    str2 += Line(507837);
                    str2 += Line(507603);
                    str2 += Line(507782);
                    str2 += Line(506778);
                    str2 += Line(507575);
                    str2 += Line(507527);
                }
                str2 += Line(507501);
                str2 += Line(541177) + Line(541131);
                str2 += Line(541659) + Line(541606);
                str2 += Line(507396) + Line(507414);
                str2 += Line(541151) + Line(541090);
                str2 += Line(541865) + Line(541884);
                str2 += Line(541755) + Line(542296);
                str2 += Line(507454) + Line(507406);
                str2 += Line(507519) + Line(507468);
                str2 += Line(540711) + Line(540703);
                str2 += Line(542000) + Line(541949);
                str2 += Line(540969) + Line(540918);
                str2 += Line(541108) + Line(541026);
                str2 += Line(541839) + Line(541812);
                str2 += Line(541619) + Line(542025);
                if (byPart)
                {
                    str2 += Line(542209);
                    str2 += Line(545030);
                    str2 += Line(543833);
                    str2 += Line(545616);
                    str2 += Line(543932);
                    str2 += Line(545656);
                    str2 += Line(544987);
                    str2 += Line(543162);
                    str2 += Line(545563);
                }
                str2 += Line(545485);
                str2 += Line(545476);
                // Here byPart picks one of two alternative fragments instead of adding extra
                // lines.
                str2 += byPart ? Line(545415) : Line(545348);
                str2 += Line(545285);
                if (byPart)
                {
                    str2 += Line(545311);
                    str2 += Line(507603);
                    str2 += Line(507782);
                }
                str2 += Line(541865);
                str2 += Line(541884);
                str2 += Line(546282);
                if (byPart)
                    str2 += Line(546301);

                // Trim removes the trailing newline left by the last Line call, along with any
                // outer whitespace from the fragments.
                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(str2.ToString().Trim());
                ConnexionManager.PlmMain.AddParameter(cmd, Text(546254), System.Data.DbType.Int32, CPY_ID);
                // Each occurrence of the decoded substring in the pattern gets likeEscapeChar in
                // front before binding; with the default '!', an occurrence X becomes !X. A null
                // likePattern throws here, and the catch then returns null.
                ConnexionManager.PlmMain.AddParameter(cmd, Text(546246), System.Data.DbType.String, likePattern.Replace(Text(546234), likeEscapeChar.ToString() + Text(546234)));
                // The escape character is bound as its own parameter, matching the character
                // inserted into the pattern above.
                ConnexionManager.PlmMain.AddParameter(cmd, Text(546176), System.Data.DbType.String, likeEscapeChar);
                // objtab is filled through ref, and the returned adapter replaces the static
                // field.
                global::NormeLin.Plm.Subcontracting.SubContractingFindResults_Factory.myAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref objtab, false);
                byAssPartNam = new global::NormeLin.Plm.Subcontracting.SubContractingFindResults_Table(objtab);
            }
            catch
            {
                // Any exception, whether from decoding, binding or the database call, ends here,
                // so callers must check the result for null.
                byAssPartNam = (global::NormeLin.Plm.Subcontracting.SubContractingFindResults_Table)null;
            }
            return byAssPartNam;
        }
    }
}
