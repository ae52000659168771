/*
 * Builds SQL text by appending fragments returned by lm.iwe, most followed by a line break, and
 * runs it through ConnexionManager.PlmMain. HasToolings, HasScribings and HasMarkings share one
 * shape: an optional filter clause and its parameter are added together only when the optional
 * argument is above -1, a single row is read, and the result is true when a named column converts
 * to a number above zero. GetAllAssemblyNames fills a table for one id, while
 * FixVerifyAssemblySubBar and GetAssemblyIdFromName each return a single scalar.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        /// <summary>
        /// Returns true when the query for assId and toolingType yields a first row whose named
        /// column converts to a value above zero, and false on no row or a zero or negative value.
        /// For example, a column value of 3 gives true and 0 gives false. Passing toolingOrigin as
        /// -1, the default, or any lower value leaves the origin filter out entirely, while 0 and
        /// above keep it.
        /// </summary>
        public static bool HasToolings(int assId, int toolingType, int toolingOrigin = -1)
        {
            var sql = string.Empty;
            DbCommand cmd = null;
            DbDataReader dr;
            var ret = false;

            // Fragment order is the statement text, so moving or removing one of these lines
            // changes the SQL. The conditional fragment must stay between the two lines around it.
            sql += lm.iwe(834503) + Environment.NewLine;
            sql += lm.iwe(833681) + Environment.NewLine;
            sql += lm.iwe(833794) + Environment.NewLine;
            sql += lm.iwe(833565) + Environment.NewLine;
            sql += lm.iwe(833912) + Environment.NewLine;
            sql += lm.iwe(833909) + Environment.NewLine;
            sql += lm.iwe(833185) + Environment.NewLine;
            sql += lm.iwe(834472) + Environment.NewLine;
            // This test must match the one guarding the third parameter below. Appending the
            // clause without binding its parameter, or the reverse, leaves the command text and
            // parameter list out of step.
            if (toolingOrigin > -1)
                sql += lm.iwe(834487) + Environment.NewLine;
            sql += lm.iwe(834393) + Environment.NewLine;
            sql += lm.iwe(873347) + Environment.NewLine;
            sql += lm.iwe(834997);

            // Parameters are bound by the names lm.iwe returns. Each name has to match a
            // placeholder in the text built above.
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(835382), DbType.Int32, assId);
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(835389), DbType.Int32, toolingType);
            // Same threshold as the clause test above: with toolingOrigin at -1 neither the clause
            // nor this parameter is added.
            if (toolingOrigin > -1)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(873373), DbType.Int32, toolingOrigin);
            }

            // The reader is opened before the try block, so a failure here leaves nothing to
            // close.
            dr = ConnexionManager.PlmMain.GetReader(cmd);
            try
            {
                // Only the first row is looked at. When no row comes back, ret stays false.
                if (dr.Read())
                {
                    // The value is converted with the ToInt32 extension, passing 0 as its
                    // argument, and only a result strictly greater than zero counts.
                    ret = dr.HasRows && dr[lm.iwe(873112)].ToInt32(0) > 0;
                }
            }
            finally
            {
                // Closing in finally releases the reader even when Read or the conversion throws.
                dr.Close();
            }
            return ret;
        }

        /// <summary>
        /// Works like HasToolings with a single optional filter: assId is always bound, and type is
        /// used only when it is 0 or more. It returns true only if the first row's named column
        /// converts to a value above zero. A missing row or a value of 0 gives false.
        /// </summary>
        public static bool HasScribings(int assId, int type = -1)
        {
            #region Fields
            var sql = string.Empty;
            DbCommand cmd = null;
            DbDataReader dr;
            var ret = false;
            #endregion

            #region Sql statements
            sql += lm.iwe(877780) + Environment.NewLine;
            sql += lm.iwe(876593) + Environment.NewLine;
            sql += lm.iwe(877762) + Environment.NewLine;
            sql += lm.iwe(877805) + Environment.NewLine;
            sql += lm.iwe(877840) + Environment.NewLine;
            sql += lm.iwe(876657) + Environment.NewLine;
            sql += lm.iwe(877947) + Environment.NewLine;
            sql += lm.iwe(876666) + Environment.NewLine;
            sql += lm.iwe(876837) + Environment.NewLine;
            // The clause and the matching parameter further down are gated by the same type > -1
            // test. Keep the two tests identical.
            if (type > -1)
                sql += lm.iwe(877733) + Environment.NewLine;
            sql += lm.iwe(877701) + Environment.NewLine;
            sql += lm.iwe(877727);
            #endregion

            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(878421), DbType.Int32, assId);
            // With type at its default of -1, only the assId parameter is bound.
            if (type > -1)
                ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(878381), DbType.Int32, type);

            dr = ConnexionManager.PlmMain.GetReader(cmd);
            try
            {
                // Only the first row is read, and ret keeps false when the query returns nothing.
                if (dr.Read())
                {
                    ret = dr.HasRows && dr[lm.iwe(878375)].ToInt32(0) > 0;
                }
            }
            finally
            {
                dr.Close();
            }
            return ret;
        }

        /// <summary>
        /// Same pattern as HasScribings with its own fragments and parameter names. With type = -1
        /// the query is filtered by assId alone. With type = 2, the extra clause and a second
        /// parameter holding 2 are both added.
        /// </summary>
        public static bool HasMarkings(int assId, int type = -1)
        {
            #region Fields
            var sql = string.Empty;
            DbCommand cmd = null;
            DbDataReader dr;
            var ret = false;
            #endregion

            #region Sql statements
            sql += lm.iwe(878658) + Environment.NewLine;
            sql += lm.iwe(878772) + Environment.NewLine;
            sql += lm.iwe(878675) + Environment.NewLine;
            sql += lm.iwe(879986) + Environment.NewLine;
            sql += lm.iwe(879982) + Environment.NewLine;
            sql += lm.iwe(880046) + Environment.NewLine;
            sql += lm.iwe(879113) + Environment.NewLine;
            sql += lm.iwe(879995) + Environment.NewLine;
            sql += lm.iwe(879150) + Environment.NewLine;
            // Guard shared with the parameter binding below. Both must use the same threshold so
            // the text and its parameters agree.
            if (type > -1)
                sql += lm.iwe(879958) + Environment.NewLine;
            sql += lm.iwe(879823) + Environment.NewLine;
            sql += lm.iwe(880556);
            #endregion

            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(880596), DbType.Int32, assId);
            if (type > -1)
                ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(880523), DbType.Int32, type);

            dr = ConnexionManager.PlmMain.GetReader(cmd);
            try
            {
                // A first row whose named column converts to 1 or more yields true. Anything else,
                // including an empty result, yields false.
                if (dr.Read())
                {
                    ret = dr.HasRows && dr[lm.iwe(880475)].ToInt32(0) > 0;
                }
            }
            finally
            {
                dr.Close();
            }
            return ret;
        }

        /// <summary>
        /// Returns the table filled by GetSPTableEtDataAdapter for the statement built here, with
        /// cpyId as its only parameter.
        /// </summary>
        public static DataTable GetAllAssemblyNames(int cpyId)
        {
            #region Fields
            var sql = string.Empty;
            SP_DataTable dtr;
            DbCommand cmd;
            #endregion

            #region Sql statements
            // Unlike the Has methods, every fragment here, the last one included, is followed by a
            // line break.
            sql += lm.iwe(880649) + Environment.NewLine;
            sql += lm.iwe(880748) + Environment.NewLine;
            sql += lm.iwe(881628) + Environment.NewLine;
            sql += lm.iwe(881541) + Environment.NewLine;
            sql += lm.iwe(880676) + Environment.NewLine;
            sql += lm.iwe(880699) + Environment.NewLine;
            sql += lm.iwe(880871) + Environment.NewLine;
            sql += lm.iwe(881549) + Environment.NewLine;
            sql += lm.iwe(880896) + Environment.NewLine;
            sql += lm.iwe(881591) + Environment.NewLine;
            sql += lm.iwe(880992) + Environment.NewLine;
            #endregion

            // dtr starts as null and is handed over by ref, so whatever GetSPTableEtDataAdapter
            // assigns is what the method returns.
            dtr = null;
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            // The company id is bound through AddIntParameter rather than the typed AddParameter
            // used elsewhere in this class.
            ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(880879), cpyId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtr, false);

            return dtr;
        }

        /// <summary>
        /// Runs a long statement with no parameters and returns its scalar result as an untyped
        /// object for the caller to interpret. The text is built purely from fixed fragments, some
        /// passed through cfv, so the same SQL is sent on every call.
        /// </summary>
        public static object FixVerifyAssemblySubBar()
        {
            var sql = "";
            sql += lm.iwe(863602) + Environment.NewLine;
            sql += lm.iwe(863566) + Environment.NewLine;
            sql += lm.iwe(864975) + Environment.NewLine;
            sql += lm.iwe(862011) + Environment.NewLine;
            sql += lm.iwe(864853) + Environment.NewLine;
            sql += lm.iwe(852915) + Environment.NewLine;
            sql += lm.iwe(852842) + Environment.NewLine;
            sql += lm.iwe(852782) + Environment.NewLine;
            sql += lm.iwe(852752) + Environment.NewLine;
            sql += lm.iwe(852907) + Environment.NewLine;
            sql += lm.iwe(862152) + Environment.NewLine;
            sql += lm.iwe(862011) + Environment.NewLine;
            sql += lm.iwe(862159) + Environment.NewLine;
            sql += lm.iwe(862003) + Environment.NewLine;
            sql += lm.iwe(862049) + Environment.NewLine;
            sql += lm.iwe(862308) + Environment.NewLine;
            sql += lm.iwe(862278) + Environment.NewLine;
            sql += lm.iwe(862303) + Environment.NewLine;
            sql += lm.iwe(862263) + Environment.NewLine;
            sql += lm.iwe(863155) + Environment.NewLine;
            sql += lm.iwe(907929) + Environment.NewLine;
            sql += lm.iwe(907848) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(908299) + Environment.NewLine;
            sql += lm.iwe(909280) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(909303) + Environment.NewLine;
            sql += lm.iwe(862049) + Environment.NewLine;
            sql += lm.iwe(909203) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(852673) + Environment.NewLine;
            sql += lm.iwe(861626) + Environment.NewLine;
            sql += lm.iwe(861312) + Environment.NewLine;
            sql += lm.iwe(861187) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            // From here the statement alternates between the same separator fragment and a value
            // wrapped by cfv. The cfv results are appended without a trailing line break, so each
            // separator line starts directly after them.
            sql += cfv(lm.iwe(866295));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(866198));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(866172));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(909127));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(908813));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(865408));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(865384));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(865341));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(881257));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(881304));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(901896));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(901834));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(903119));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(903100));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(903002));
            sql += lm.iwe(881294) + Environment.NewLine;
            // This fragment and the ones around it are appended as they are, without cfv, so their
            // order relative to the cfv pieces shapes the final text.
            sql += lm.iwe(864798) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(865699));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += cfv(lm.iwe(865672));
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(902123) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(901984) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(863078) + Environment.NewLine;
            sql += lm.iwe(862905) + Environment.NewLine;
            sql += lm.iwe(862711) + Environment.NewLine;
            sql += lm.iwe(862824) + Environment.NewLine;
            sql += lm.iwe(863649) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(861908) + Environment.NewLine;
            sql += lm.iwe(861725) + Environment.NewLine;
            sql += lm.iwe(862711) + Environment.NewLine;
            sql += lm.iwe(862659) + Environment.NewLine;
            sql += lm.iwe(866843) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(901195) + Environment.NewLine;
            sql += lm.iwe(901161) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(862476) + Environment.NewLine;
            sql += lm.iwe(862443) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(862383) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            sql += lm.iwe(851975) + Environment.NewLine;
            sql += lm.iwe(852970) + Environment.NewLine;
            sql += lm.iwe(852907) + Environment.NewLine;
            sql += lm.iwe(852897) + Environment.NewLine;
            sql += lm.iwe(852922) + Environment.NewLine;
            sql += lm.iwe(865682) + Environment.NewLine;
            sql += lm.iwe(865660) + Environment.NewLine;
            sql += lm.iwe(865618) + Environment.NewLine;
            sql += lm.iwe(865446) + Environment.NewLine;
            sql += lm.iwe(881294) + Environment.NewLine;
            // The statement carries no parameters, so the command is built straight from the
            // assembled text.
            var cmd = ConnexionManager.PlmMain.GetCommand(sql);
            // The scalar is returned uncast, so its type depends on what the statement selects.
            return ConnexionManager.PlmMain.ExecDbCommandScalar(cmd, false);
        }

        /// <summary>
        /// Looks up an id by comId and assName with a single fragment as the whole statement. The
        /// scalar is converted with ToInt32, passing 0 as its argument.
        /// </summary>
        public static int GetAssemblyIdFromName(int comId, string assName)
        {
            var cmd = ConnexionManager.PlmMain.GetCommand(lm.iwe(911551));
            // assName is bound as a string parameter, not concatenated into the SQL text.
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(911444), DbType.String, assName);
            ConnexionManager.PlmMain.AddParameter(cmd, lm.iwe(911405), DbType.Int32, comId);
            // ExecuteScalar is called on the command directly, not through a ConnexionManager
            // helper as the other methods do.
            return cmd.ExecuteScalar().ToInt32(0);
        }
    }
}
