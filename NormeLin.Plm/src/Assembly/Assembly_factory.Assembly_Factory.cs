/*
 * Builds database command text for four assembly queries, runs each query and returns the result
 * rows as a DataTable. Each method adds its pieces to the text one at a time, each piece followed
 * by Environment.NewLine, and gets a command from a connection object. That object then fills a
 * table passed by ref and returns an adapter. Every method writes that adapter into the same
 * static dataAdapter member, so after several calls it holds only the latest one.
 * GetCompositionAllAssemblies and GetMultiAssembliesByProjectId log exceptions and return null,
 * while GetItemQuantityError and GetWrongMasterPart let them reach the caller.
 */
namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        /// <summary>
        /// Returns one table for a whole set of assembly ids, which are bound as a single list
        /// parameter rather than written into the text. The query depends on
        /// ValvoNia.Base.Param.GestionNormeEN1090, which is read three times while the text is
        /// built. With the flag off the text has 16 pieces. With it on there are 37: 19 pieces in a
        /// leading block, two blank lines around that block, and one extra piece at each of two
        /// later points.
        /// </summary>
        public static System.Data.DataTable GetCompositionAllAssemblies(System.Collections.Generic.IEnumerable<int> assIds, NormeLin.ConnectionMsSql cnxObject = null)
        {
            // Both locals start as null. If building the command or filling the table fails,
            // result is still set to null explicitly in the catch.
            System.Data.Common.DbCommand command = default(System.Data.Common.DbCommand);
            System.Data.DataTable result = default(System.Data.DataTable);
            // A null cnxObject means the caller accepts the default connection. Any connection
            // passed in is used as given for the command, the parameter and the fill, so all three
            // steps go through one object.
            if(cnxObject == null)
            {
                cnxObject = NormeLin.ConnexionManager.PlmMain;
            }
            string sql = string.Empty;
            // The block is added only when the flag is on. When it is, a blank line is written
            // before its second piece and another after the block, so it stays on separate lines
            // from the pieces that follow.
            if(ValvoNia.Base.Param.GestionNormeEN1090)
            {
                sql = string.Concat(sql, lm.iwe(720674), System.Environment.NewLine);
                sql += System.Environment.NewLine;
                sql = string.Concat(sql, lm.iwe(720629), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(720559), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688457), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(689112), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688549), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688269), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688459), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688259), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(720527), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688323), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(720471), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688514), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688220), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688233), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688135), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688597), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(720415), System.Environment.NewLine);
                sql = string.Concat(sql, lm.iwe(688574), System.Environment.NewLine);
                sql += System.Environment.NewLine;
            }
            // These pieces are always added, whatever the flag. The two conditional pieces below
            // slot in between them, so the order of these lines must stay as it is.
            sql = string.Concat(sql, lm.iwe(688976), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(688922), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(688936), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(688843), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(688823), System.Environment.NewLine);
            // The flag is read again here rather than cached. A change to the setting between the
            // three reads would give a mix of flagged and unflagged pieces.
            if(ValvoNia.Base.Param.GestionNormeEN1090)
            {
                sql = string.Concat(sql, lm.iwe(689369), System.Environment.NewLine);
            }
            sql = string.Concat(sql, lm.iwe(689340), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(693070), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(693558), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(692972), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(692966), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(692904), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(690922), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(693579), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(693700), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(689197), System.Environment.NewLine);
            // This is the third and last flag check. The piece goes in just before the final
            // common piece, so with the flag on the text ends with two pieces instead of one.
            if(ValvoNia.Base.Param.GestionNormeEN1090)
            {
                sql = string.Concat(sql, lm.iwe(693516), System.Environment.NewLine);
            }
            sql = string.Concat(sql, lm.iwe(693455), System.Environment.NewLine);
            SP_DataTable table = null;
            try
            {
                table = null;
                // The command is created on the same connection object that later fills the table.
                command = cnxObject.GetCommand(sql);
                // assIds is passed through unchanged as one list-valued parameter. Its name comes
                // from lm.iwe, so it must match the name used in the text above.
                cnxObject.AddIntListParameter(command, lm.iwe(693390), assIds);
                // The table is filled through the ref argument and the returned adapter replaces
                // whatever dataAdapter held before. The meaning of the final false argument is
                // defined by GetSPTableEtDataAdapter.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref table, false);
                // result is only set once the fill returns normally. An exception in any of the
                // three steps above skips this line and goes to the catch.
                result = table;
            }
            catch(System.Exception ex)
            {
                // Every exception is logged and then swallowed. A null result is the only
                // sign of failure, so callers must check for null before reading the table.
                ValvoNia.Base.Log.WriteLog(ex, nameof(GetCompositionAllAssemblies), "", false);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Runs a fixed query for one cpyId against ConnexionManager.Default and returns the table
        /// it fills. There is no try/catch, so any exception from building the command or filling
        /// the table reaches the caller instead of giving null.
        /// </summary>
        public static System.Data.DataTable GetItemQuantityError(int cpyId)
        {
            string sql;
            SP_DataTable table = null;
            sql = "";
            // The text is built from a long run of fixed pieces. Some of them appear twice, from
            // 694803, 695703 and 700893, so check where each copy sits before removing or moving a
            // line.
            sql = string.Concat(sql, lm.iwe(700792), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(699412), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700918), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(694803), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701339), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701240), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(695703), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700685), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700676), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(695552), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(695523), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701198), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701162), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700942), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700948), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700700), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700615), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701021), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700961), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700893), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701177), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701283), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701277), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(693252), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(694246), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700591), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700529), System.Environment.NewLine);
            // cpyId is written into the text as digits, not bound as a parameter. For cpyId 42
            // this line adds the piece from 701377, then "42", then a newline.
            sql = string.Concat(sql, lm.iwe(701377), cpyId.ToString(), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701372), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700893), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700811), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701143), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701005), System.Environment.NewLine);
            // cpyId is written into the text a second time here. Both places must stay in step if
            // the id handling is changed.
            sql = string.Concat(sql, lm.iwe(700509), cpyId.ToString(), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700476), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700785), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700730), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(694199), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(695153), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(700426), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701430), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(694803), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(695703), System.Environment.NewLine);
            // This method always uses ConnexionManager.Default. It takes no connection argument,
            // so callers cannot choose another connection.
            System.Data.Common.DbCommand command = ConnexionManager.Default.GetCommand(sql);
            // The fill sets table by ref and overwrites the shared dataAdapter member. The method
            // returns that table even if the fill leaves it unchanged from null.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref table);
            return table;
        }

        /// <summary>
        /// Runs a fixed query for one cpyId against ConnexionManager.Default. Like
        /// GetItemQuantityError, it lets exceptions propagate rather than returning null.
        /// </summary>
        public static System.Data.DataTable GetWrongMasterPart(int cpyId)
        {
            string sql = null;
            System.Data.Common.DbCommand command = null;
            SP_DataTable table = null;
            sql = "";
            // The text before the id is made of twelve fixed pieces. The piece from 701481 is used
            // again after the id.
            sql = string.Concat(sql, lm.iwe(701809), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(704039), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701481), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701495), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(704128), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701510), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(704096), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701488), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701671), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(702231), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(702115), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701637), System.Environment.NewLine);
            // This is the only line where cpyId enters the text. The array overload of
            // string.Concat joins the text so far, the piece from 701777, the id digits, the piece
            // from 701754 and a newline. For cpyId 7 the digits "7" sit directly between those two
            // pieces, with no space added.
            sql = string.Concat(new string[]
            {
                sql,
                lm.iwe(701777),
                cpyId.ToString(),
                lm.iwe(701754),
                System.Environment.NewLine
            });
            sql = string.Concat(sql, lm.iwe(704013), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701481), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(701567), System.Environment.NewLine);
            // The command is built with no parameters, because the only variable value is already
            // in the text.
            command = ConnexionManager.Default.GetCommand(sql);
            // Overwrites the shared dataAdapter member and returns the table filled through the
            // ref argument.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref table);
            return table;
        }

        /// <summary>
        /// Returns the table for one project id, with comId bound as an Int32 parameter rather than
        /// written into the text. The text always has the same 78 pieces, with no flag checks.
        /// Several pieces appear more than once, for example 739275, 739177 and 740690, so these
        /// lines must keep their order.
        /// </summary>
        public static System.Data.DataTable GetMultiAssembliesByProjectId(int comId)
        {
            string sql;
            SP_DataTable table = null;
            System.Data.Common.DbCommand command = null;
            System.Data.DataTable result;
            sql = "";
            sql = string.Concat(sql, lm.iwe(739806), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739760), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(741769), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(741668), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(741576), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(741566), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740438), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740385), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740430), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740421), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739157), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739127), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739048), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738421), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739275), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(741805), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739177), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739188), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739071), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738944), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738960), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738888), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739275), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739284), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739177), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739188), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739071), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(741864), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738944), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738960), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(741530), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(743696), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(743614), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(743537), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740506), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740430), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740421), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740441), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(743481), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744344), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739048), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744305), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738495), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738421), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738434), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738412), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739177), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739810), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738305), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739838), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740690), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740645), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740622), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738908), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738381), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738361), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738305), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738326), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740690), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740645), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740622), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740545), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738908), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738381), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738848), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(738864), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744258), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744246), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744190), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744156), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739690), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(739654), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740718), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(740698), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744069), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744035), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744006), System.Environment.NewLine);
            sql = string.Concat(sql, lm.iwe(744017), System.Environment.NewLine);
            try
            {
                // The command comes from ConnexionManager.Plm(false). That method is called again
                // for the fill, so both steps depend on it returning a connection that can serve
                // this command.
                command = NormeLin.ConnexionManager.Plm(false).GetCommand(sql);
                // The parameter is added through ConnexionManager.PlmMain, not through the
                // Plm(false) object that made the command. Its name comes from lm.iwe and must
                // match the text.
                NormeLin.ConnexionManager.PlmMain.AddParameter(command, lm.iwe(743993), System.Data.DbType.Int32, comId);
                // Fills the table by ref and overwrites the shared dataAdapter member, as the
                // other three methods do.
                dataAdapter = NormeLin.ConnexionManager.Plm(false).GetSPTableEtDataAdapter(command, ref table);
                result = table;
            }
            catch(System.Exception ex)
            {
                // The log label passed here comes from lm.iwe rather than nameof. After logging,
                // the method returns null, so callers must check for null as with
                // GetCompositionAllAssemblies.
                ValvoNia.Base.Log.WriteLog(ex, lm.iwe(743985), "", false);
                result = null;
            }
            return result;
        }
    }
}
