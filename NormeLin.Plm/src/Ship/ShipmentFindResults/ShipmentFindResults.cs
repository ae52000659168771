/*
 * Runs four company-scoped pattern searches against ConnexionManager.PlmMain and wraps each filled
 * SP_DataTable in a ShipmentFindResults_Table. Each Find method builds command text from lm.iwe
 * values and binds three parameters: the company id, the pattern with one piece of text escaped,
 * and the escape character. It then fills the table through GetSPTableEtDataAdapter. Any exception
 * along the way, including a null pattern, makes the method return null instead of a table. Every
 * search that reaches the fill step overwrites the shared static dataAdapter field, and a separate
 * row type exposes result columns as read-only object properties.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Resources;
using NormeLin.Plm;
using Jalvavel.Processes;

namespace NormeLin.Plm.Ship.ShipmentFindResults
{
    /// <summary>
    /// Apart from the dataAdapter field, each Find method is self-contained, so the methods can be
    /// called in any order.
    /// </summary>
    public static class ShipmentFindResults_Factory
    {
        /// <summary>
        /// Assigned by the GetSPTableEtDataAdapter call in each of the four Find methods, so after
        /// two searches it refers to the second one's adapter. It keeps its previous value when a
        /// search throws before that call.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;
        /// <summary>
        /// Searches within company CPY_ID using likePattern, escaped with likeEscapeChar. Returns
        /// the wrapped table, or null if any step throws.
        /// </summary>
        public static ShipmentFindResults_Table FindByAssNam(int CPY_ID, string likePattern, char likeEscapeChar = '!')
        {
            System.Data.Common.DbCommand cmd;
            ShipmentFindResults_Table dt = default(ShipmentFindResults_Table);
            NormeLin.SP_DataTable spDt = null;
               try
            {
            
            // Here the whole command text comes from a single lm.iwe value, whereas the other
            // three methods join many values line by line.
            StringBuilder sb = new StringBuilder(lm.iwe(716287));
            
            // Trim strips leading and trailing white space from the text before the command is
            // created.
            cmd = ConnexionManager.PlmMain.GetCommand(sb.ToString().Trim());
            
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(718832), System.Data.DbType.Int32, CPY_ID);
            // Every occurrence of the lm.iwe(718846) text in the pattern gets likeEscapeChar
            // placed in front of it, so with the default '!' each match is preceded by '!'. A null
            // likePattern throws here and ends in the catch below.
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(717652), System.Data.DbType.String, likePattern.Replace(lm.iwe(718846), likeEscapeChar + lm.iwe(718846)));
            
            // The escape character is passed separately, so the command receives the same
            // character that was used for escaping just above.
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(701869), System.Data.DbType.String, likeEscapeChar);
            
            // GetSPTableEtDataAdapter fills spDt through the ref argument and returns the adapter,
            // which replaces whatever the shared field held before.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spDt);
            
            dt = new ShipmentFindResults_Table(spDt);
            
            }
            catch
            {
                // Every exception, whether from escaping, command creation, parameter binding or
                // filling, reaches the caller only as a null result.
                dt = null;
                }
            return dt;
        }
        /// <summary>
        /// Follows the same flow as FindByAssNam, except that the command text is assembled from
        /// many lm.iwe values, one per line, and the parameter names and escaped text come from
        /// different lm.iwe keys.
        /// </summary>
        public static ShipmentFindResults_Table FindByPceNam(int CPY_ID, string likePattern, char likeEscapeChar = '!')
        {
            System.Data.Common.DbCommand cmd;
            NormeLin.SP_DataTable spDt = null;
               string sqlQry;
               ShipmentFindResults_Table dt;
            try
            {
            // Each piece is appended followed by Environment.NewLine, giving one piece per line.
            // Some keys appear more than once and are appended again at each use.
            sqlQry = "";
            
            sqlQry += lm.iwe(704308) + System.Environment.NewLine;
            sqlQry += lm.iwe(704269) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(701887) + System.Environment.NewLine;
            sqlQry += lm.iwe(703750) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(701770) + System.Environment.NewLine;
            sqlQry += lm.iwe(703767) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(703806) + System.Environment.NewLine;
            sqlQry += lm.iwe(703549) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(703875) + System.Environment.NewLine;
            sqlQry += lm.iwe(703895) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(704424) + System.Environment.NewLine;
            sqlQry += lm.iwe(704446) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(704275) + System.Environment.NewLine;
            sqlQry += lm.iwe(738111) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(703620) + System.Environment.NewLine;
            sqlQry += lm.iwe(703607) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(703736) + System.Environment.NewLine;
            sqlQry += lm.iwe(703701) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(703864) + System.Environment.NewLine;
            sqlQry += lm.iwe(703839) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(704399) + System.Environment.NewLine;
            sqlQry += lm.iwe(704367) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(703502) + System.Environment.NewLine;
            sqlQry += lm.iwe(704501) + System.Environment.NewLine;
            
            // Writing sqlQry = sqlQry + ... has the same effect as +=, and the final text keeps
            // the order of the appends.
            sqlQry = sqlQry + lm.iwe(701887) + System.Environment.NewLine;
            sqlQry = sqlQry + lm.iwe(701770) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(703806) + System.Environment.NewLine;
            sqlQry += lm.iwe(703875) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(703831) + System.Environment.NewLine;
            
            
            // sqlQry is already a string, so ToString returns it unchanged, and Trim drops the
            // NewLine left after the last piece; for example, text ending in "abc" followed by a
            // newline is sent ending in "abc".
            cmd = ConnexionManager.PlmMain.GetCommand(sqlQry.ToString().Trim());
            
            // All four methods bind their parameters in the same order: company id, escaped
            // pattern, then escape character.
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(704448), System.Data.DbType.Int32, CPY_ID);
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(704472), System.Data.DbType.String, likePattern.Replace(lm.iwe(704470), likeEscapeChar + lm.iwe(704470)));
            
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(704290), System.Data.DbType.String, likeEscapeChar);
            
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spDt);
            
            dt = new ShipmentFindResults_Table(spDt);
            
            }
            catch
            {
                // As in the other methods, a failure anywhere above yields null rather than an
                // exception.
                dt = null;
                }
            return dt;
        }
        /// <summary>
        /// This third search uses the same build, bind, fill and wrap steps as FindByPceNam, with
        /// its own set of lm.iwe keys for the text pieces and parameter names.
        /// </summary>
        public static ShipmentFindResults_Table FindPkg(int CPY_ID, string likePattern, char likeEscapeChar = '!')
        {
            System.Data.Common.DbCommand cmd;
            ShipmentFindResults_Table dt = default(ShipmentFindResults_Table);
            NormeLin.SP_DataTable spDt = null;
               try
            {
            string sqlQry = "";
            
            sqlQry = sqlQry + lm.iwe(741277) + System.Environment.NewLine;
            sqlQry += lm.iwe(741269) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(738774) + System.Environment.NewLine;
            sqlQry += lm.iwe(741368) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(738567) + System.Environment.NewLine;
            sqlQry += lm.iwe(739474) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(738593) + System.Environment.NewLine;
            sqlQry += lm.iwe(738613) + System.Environment.NewLine;
            
            sqlQry = sqlQry + lm.iwe(738655) + System.Environment.NewLine;
            sqlQry += lm.iwe(738603) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(741119) + System.Environment.NewLine;
            sqlQry += lm.iwe(741065) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(741050) + System.Environment.NewLine;
            sqlQry += lm.iwe(740974) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(739419) + System.Environment.NewLine;
            sqlQry += lm.iwe(739333) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(739405) + System.Environment.NewLine;
            sqlQry += lm.iwe(739396) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(741223) + System.Environment.NewLine;
            sqlQry += lm.iwe(741179) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(740956) + System.Environment.NewLine;
            sqlQry += lm.iwe(740893) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(741339) + System.Environment.NewLine;
            sqlQry += lm.iwe(741251) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(738774) + System.Environment.NewLine;
            sqlQry += lm.iwe(738637) + System.Environment.NewLine;
            
            cmd = ConnexionManager.PlmMain.GetCommand(sqlQry.ToString().Trim());
            
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(739445), System.Data.DbType.Int32, CPY_ID);
            
            // Escaping works as in FindByAssNam: each occurrence of the lm.iwe(740294) text gains
            // likeEscapeChar in front of it.
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(740296), System.Data.DbType.String, likePattern.Replace(lm.iwe(740294), likeEscapeChar + lm.iwe(740294)));
            
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(740312), System.Data.DbType.String, likeEscapeChar);
            
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spDt);
            
            dt = new ShipmentFindResults_Table(spDt);
            
            }
            catch
            {
                // If any step above throws, the method returns null.
                dt = null;
                }
            return dt;
        }
        /// <summary>
        /// This fourth search uses the same build, bind, fill and wrap steps, and only the lm.iwe
        /// keys differ.
        /// </summary>
        public static ShipmentFindResults_Table FindShp(int CPY_ID, string likePattern, char likeEscapeChar = '!')
        {
            System.Data.Common.DbCommand cmd;
            ShipmentFindResults_Table dt = default(ShipmentFindResults_Table);
            NormeLin.SP_DataTable spDt = null;
               try
            {
            string sqlQry = "";
            
            sqlQry = sqlQry + lm.iwe(742334) + System.Environment.NewLine;
            sqlQry += lm.iwe(742296) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(742166) + System.Environment.NewLine;
            sqlQry += lm.iwe(742881) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(741461) + System.Environment.NewLine;
            sqlQry += lm.iwe(741908) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(741560) + System.Environment.NewLine;
            sqlQry += lm.iwe(741515) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(742008) + System.Environment.NewLine;
            sqlQry += lm.iwe(741930) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(742078) + System.Environment.NewLine;
            sqlQry += lm.iwe(741985) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(741510) + System.Environment.NewLine;
            sqlQry += lm.iwe(741526) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(742137) + System.Environment.NewLine;
            sqlQry += lm.iwe(742129) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(742257) + System.Environment.NewLine;
            sqlQry += lm.iwe(742166) + System.Environment.NewLine;
            
            sqlQry += lm.iwe(741461) + System.Environment.NewLine;
            sqlQry += lm.iwe(741433) + System.Environment.NewLine;
            
            
            cmd = ConnexionManager.PlmMain.GetCommand(sqlQry.ToString().Trim());
            
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(742054), System.Data.DbType.Int32, CPY_ID);
            
            // Each occurrence of the lm.iwe(741402) text gets likeEscapeChar in front; a null
            // likePattern throws here and leads to a null result.
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(741388), System.Data.DbType.String, likePattern.Replace(lm.iwe(741402), likeEscapeChar + lm.iwe(741402)));
            
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(742376), System.Data.DbType.String, likeEscapeChar);
            
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spDt);
            
            dt = new ShipmentFindResults_Table(spDt);
            
            }
            catch
            {
                // Any failure in the search above yields null.
                dt = null;
                }
            return dt;
        }
    }
    /// <summary>
    /// Provides a read-only view over one result row. Every property returns an object from the
    /// inherited indexer or a fallback, while IsReadOnlyProperty and CanDeleteObject report that
    /// nothing may be edited or deleted.
    /// </summary>
    public class ShipmentFindResults_Row : NormeLin.Plm.Ship.Package.Package_Row, ValvoNia.Base.Data.IReadOnlyPropertyObject
        
    {
        /// <summary>
        /// The first ten properties read their key unconditionally through the inherited indexer,
        /// and only the later ones check ContainProperty first, so the behaviour on a missing key
        /// here depends on that indexer.
        /// </summary>
        public object DWG_ID {
        get {
            return this[lm.iwe(743785)];
        }
    }
    public object DWG_NAM {
        get {
            return this[lm.iwe(743792)];
        }
    }
    public object ASS_ID {
        get {
            return this[lm.iwe(744321)];
        }
    }
    public object ASS_NAM {
        get {
            return this[lm.iwe(753228)];
        }
    }
    public object PCE_ID {
        get {
            return this[lm.iwe(753220)];
        }
    }
    public object PCE_NAM {
        get {
            return this[lm.iwe(753243)];
        }
    }
    public object SHP_ID {
        get {
            return this[lm.iwe(753235)];
        }
    }
    public object SHP_NAM {
        get {
            return this[lm.iwe(753194)];
        }
    }
    public object CAR_ID {
        get {
            return this[lm.iwe(753186)];
        }
    }
    public object CAR_NAM {
        get {
            return this[lm.iwe(753209)];
        }
    }
    /// <summary>
    /// Falls back to a boxed int 0 rather than DBNull when the key is absent, so callers see a
    /// quantity of zero instead of a null value.
    /// </summary>
    public object SHP_DET_QTY {
        get {
            return ContainProperty(lm.iwe(753201)) ? this[lm.iwe(753201)] : 0;
        }
    }
    public object SHP_TYP {
        get {
            return ContainProperty(lm.iwe(753165)) ? this[lm.iwe(753165)] : System.DBNull.Value;
        }
    }
    /// <summary>
    /// Tries two keys in order: the first if present, otherwise the second, otherwise DBNull.
    /// SHP_NET_WGT uses the same two-step lookup with its own keys.
    /// </summary>
    public object SHP_GRS_WGT {
        get {
            return ContainProperty(lm.iwe(753157)) ? this[lm.iwe(753157)] : ContainProperty(lm.iwe(753169)) ? this[lm.iwe(753169)] : System.DBNull.Value;
        }
    }
    public object SHP_NET_WGT {
        get {
            return ContainProperty(lm.iwe(721389)) ? this[lm.iwe(721389)] : ContainProperty(lm.iwe(721282)) ? this[lm.iwe(721282)] : System.DBNull.Value;
        }
    }
    /// <summary>
    /// Returns DBNull.Value when ContainProperty reports the key as absent.
    /// </summary>
    public object CAR_STA {
        get {
            return ContainProperty(lm.iwe(721310)) ? this[lm.iwe(721310)] : System.DBNull.Value;
        }
    }
    public object SHP_STA {
        get {
            return ContainProperty(lm.iwe(720981)) ? this[lm.iwe(720981)] : System.DBNull.Value;
        }
    }
    public object SHP_DOC_FLG {
        get {
            return ContainProperty(lm.iwe(721893)) ? this[lm.iwe(721893)] : System.DBNull.Value;
        }
    }
        /// <summary>
        /// Both constructors only pass their argument on to the Package_Row base and set up no
        /// state of their own.
        /// </summary>
        public ShipmentFindResults_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }
        public ShipmentFindResults_Row(System.Data.DataTable dt) : base(dt)
        {
        }
        /// <summary>
        /// Reports every property name as read-only, whatever string is passed, including null.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return true;
        }
            
        /// <summary>
        /// Refuses deletion of this object in every case.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
    }
}
