/*
 * Loads standard-tooling rows for a company into ToolStd_Table objects, writes edits back, and
 * builds and runs the batches that apply or remove standard machining on a named table. Command
 * texts are built from numbered lm.iwe fragments joined with ids, the language code or the current
 * user and company ids, and all of them run through ConnexionManager.PlmMain. Every method that
 * fills a ToolStd_Table also stores its data adapter in the shared static daToolStd, which Save
 * then uses. The apply and remove paths both append the follow-up batch from
 * GetRequeteForSaveAffect, and add a parameterised id-list prelude when pre-assembly is on.
 */
using NormeLin.Base.Treatment_Tooling;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
namespace NormeLin.Plm.ToolStd
{
	public static class ToolStd_Factory
	{
        /// <summary>
        /// Shared adapter that Save writes through. It is null until one of the table-filling Get
        /// methods has run, and each such call replaces it, so Save uses whichever Get ran last,
        /// not necessarily the one that produced the table passed in.
        /// </summary>
        private static DbDataAdapter daToolStd;

        /// <summary>
        /// Pure text builder: it runs nothing and touches no shared state. It is public so the same
        /// text can be reused by callers other than GetAllToolStdDetailleForCompany.
        /// </summary>
        public static string sReqAllToolStdDetailleForCompany(Int32 iIdCompany)
        {//M2023_03_level3
            string sReq = "";
            sReq +=
                lm.iwe(172181) +
                lm.iwe(172937);
            // The numeric value of Variables.Langue is spliced in four times in all. Every
            // occurrence must follow a fragment that expects a bare integer.
            sReq += lm.iwe(172957)
                + ((Int32)Variables.Langue).ToString()
                + lm.iwe(173538);
            sReq +=
                lm.iwe(173515)
                + ((Int32)Variables.Langue).ToString()
                + lm.iwe(173417)
                + lm.iwe(173435)
                + ((Int32)Variables.Langue).ToString()
                + lm.iwe(173949)
                + lm.iwe(175788)
                + ((Int32)Variables.Langue).ToString()
                + lm.iwe(175705)
                + lm.iwe(175673)
                + lm.iwe(175642)
                + lm.iwe(176617)
                + lm.iwe(176605)
                + lm.iwe(176532)
                + lm.iwe(176472)
                + lm.iwe(176399)
                + lm.iwe(176336);
            // The company id is appended as the very last token with no closing fragment. For
            // example, with iIdCompany 42 the text simply ends in "42", so the final fragment must
            // end exactly where a number is expected.
            sReq += iIdCompany.ToString();

            return sReq;
        }
        /// <summary>
        /// Unlike GetById, GetAll and GetForCompany, this method catches every exception, logs it
        /// and returns null, so callers must check for null.
        /// </summary>
        public static ToolStd_Table GetAllToolStdDetailleForCompany(Int32 cntId)
        {//M2023_03_level3
            DbCommand cmd;
            ToolStd_Table tblToolStd;
            SP_DataTable dtbl = null;
            String requete;

            try
            {
                
                requete = sReqAllToolStdDetailleForCompany(cntId);
                cmd = ConnexionManager.PlmMain.GetCommand(requete);

                // daToolStd is reassigned only if GetCommand and this call succeed. If either
                // throws, the adapter from an earlier Get stays in place.
                daToolStd = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtbl);
                tblToolStd = new ToolStd_Table(dtbl);
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc, lm.iwe(176313));
                tblToolStd = null;
            }

            return tblToolStd;
        }
		public static ToolStd_Table GetById(Int32 tosId)
		{//M2021_10_level4
			// The fragment pair and the id go to GetSPById, which fills the table and hands the
			// adapter back through ref into daToolStd. Any exception propagates to the caller.
			return new ToolStd_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(176250), lm.iwe(176242), tosId, ref daToolStd));
		}
		public static ToolStd_Table GetAll()
		{//M2021_10_level4
			// Same pattern as GetById, but without a key, and it also replaces daToolStd.
			return new ToolStd_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(176201), ref daToolStd));
		}

		public static ToolStd_Table GetForCompany(Int32 iIdCompany)
		{//M2023_03_level3
            // Reuses GetSPById with the company id as the key value, so the lookup is keyed on the
            // company rather than on a tooling id.
            return new ToolStd_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(176193), lm.iwe(176169), iIdCompany, ref daToolStd));
		}

		public static ToolStd_Table GetForCompanyWithName(Int32 cpyId)
        {//M2021_10_level4
            String sRequete;
            DbCommand dbcmd;
			SP_DataTable dtbl = null;
			sRequete = "";
			// Each fragment is followed by Environment.NewLine, so fragment boundaries never run
			// together. The company id is bound as a parameter below rather than concatenated into
			// the text.
			sRequete += lm.iwe(176160) + Environment.NewLine;
			sRequete += lm.iwe(176182) + Environment.NewLine;
			sRequete += lm.iwe(176984) + Environment.NewLine;
			sRequete += lm.iwe(176910) + Environment.NewLine;

			sRequete += lm.iwe(176924) + Environment.NewLine;
			sRequete += lm.iwe(176874) + Environment.NewLine;
			sRequete += lm.iwe(176866) + Environment.NewLine;
			sRequete += lm.iwe(176883) + Environment.NewLine;
			sRequete += lm.iwe(177010) + Environment.NewLine;
			sRequete += lm.iwe(176848) + Environment.NewLine;

			dbcmd = ConnexionManager.PlmMain.GetCommand(sRequete);
			// The parameter name given here must match the placeholder used in the fragments
			// above, or the command fails at execution.
			ConnexionManager.PlmMain.AddParameter(dbcmd, lm.iwe(176844), DbType.Int32, cpyId);
			// The two false flags are passed through unchanged to GetSPTableEtDataAdapter, and
			// this call also replaces the shared adapter.
			daToolStd = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbcmd, ref dtbl, false, false);
			return new ToolStd_Table(dtbl);
		}
        /// <summary>
        /// retour une table sans le nom de la machine
        /// M2021_08_level2
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
		public static ToolStd_Table GetForCompanyWithoutShema(Int32 cpyId)
		{//M2021_08_level2
			String sRequete;
			DbCommand dbcmd;
			SP_DataTable dtbl = null;
			sRequete = "";
            sRequete += lm.iwe(177483) + Environment.NewLine;
			sRequete += lm.iwe(177549) + Environment.NewLine;
			sRequete += lm.iwe(177540) + Environment.NewLine;
			sRequete += lm.iwe(177564) + Environment.NewLine;
			sRequete += lm.iwe(177598) + Environment.NewLine;
			sRequete += lm.iwe(177389) + Environment.NewLine;

			dbcmd = ConnexionManager.PlmMain.GetCommand(sRequete);
			// cpyId is bound as a DbType.Int32 parameter, the same way as in
			// GetForCompanyWithName.
			ConnexionManager.PlmMain.AddParameter(dbcmd, lm.iwe(178172), DbType.Int32, cpyId);
			daToolStd = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbcmd, ref dtbl, false, false);
			// Setting Unique adds a unique constraint, which throws if the filled rows already
			// hold duplicate values in that column.
			dtbl.Columns[lm.iwe(176737)].Unique = true;
			// The column is turned into a local counter starting at seed 1, and ReadOnly then
			// blocks edits to it once a row exists. Only the DataTable is changed, not the
			// database.
			dtbl.Columns[lm.iwe(176737)].AutoIncrement = true;
			dtbl.Columns[lm.iwe(176737)].AutoIncrementSeed = 1;
			dtbl.Columns[lm.iwe(176737)].ReadOnly = true;

			return new ToolStd_Table(dtbl);

		}

        public static DbDataReader drDistinctToolStdTyp(Int32 iIdCompany)
        {
            // The company id is bound as a parameter rather than concatenated.
            DbCommand dbc = ConnexionManager.PlmMain.GetCommand(lm.iwe(178106));
            ConnexionManager.PlmMain.AddParameter(dbc, lm.iwe(177927), DbType.Int32, iIdCompany);
            // The reader is handed back open with no using block here, so the caller owns it and
            // must dispose it to release the connection.
            return ConnexionManager.PlmMain.GetReader(dbc);
        }

        /// <summary>
        /// Builds the follow-up SQL that records an assignment or a removal. tableAlias defaults to
        /// table. sDelete picks the removal branch, which embeds the current user id twice. A null
        /// bradavan drops the row filter so the statement covers every row. bradavan is enumerated several
        /// times, so it must be re-enumerable and return the same items each time.
        /// </summary>
        private static String GetRequeteForSaveAffect(string table, string column, IEnumerable<int> bradavan, bool sDelete, string tableAlias = null, string setCol = null)
        {
            // The alias must be resolved first because both the filter and the setCol-dependent
            // fragments embed it.
            if (tableAlias == null) { tableAlias = table; }
            
            StringBuilder sb = new StringBuilder();
            // Both user-id insertions come from CurrentUser.ID at build time, so the text is tied
            // to the user who builds it. GetCommandAffecteUsinageStandard calls this with true,
            // and DeleteUsinageStandard calls it with false.
            if (sDelete)
                sb.AppendLine(lm.iwe(178776) 
                    + ValvoNia.Base.CurrentUser.ID.ToString()
                    + lm.iwe(179622)
                    + ValvoNia.Base.CurrentUser.ID.ToString());
            else
                sb.AppendLine(lm.iwe(179640));
            sb.AppendLine(lm.iwe(179610) + table + lm.iwe(179600) + tableAlias + lm.iwe(179552));
            sb.AppendLine(lm.iwe(215847));
            // M2019_04_level2
            if (setCol != null)
            {
                sb.AppendLine(lm.iwe(215770) + setCol + lm.iwe(215765) + table + lm.iwe(215735));
            }
            // M2019_04_level2
            sb.AppendLine(lm.iwe(215695));
            sb.AppendLine(lm.iwe(215646));
            // M2019_03_level2
            if (ValvoNia.Base.Param.GestionGuid)
            {
                // These eight fragments are included only when Param.GestionGuid is on, and they
                // are always added together.
                sb.AppendLine(lm.iwe(216561));
                sb.AppendLine(lm.iwe(216538));
                sb.AppendLine(lm.iwe(216357));
                sb.AppendLine(lm.iwe(216398));
                sb.AppendLine(lm.iwe(216407));
                sb.AppendLine(lm.iwe(216444));
                sb.AppendLine(lm.iwe(216483));
                sb.AppendLine(lm.iwe(216335));
            }
            // M2019_03_level2
            sb.AppendLine(lm.iwe(216344));
            sb.AppendLine(lm.iwe(217085));
            sb.AppendLine(lm.iwe(216111) + StringExtensions.If(lm.iwe(216116), setCol != null).Else(lm.iwe(216094)) + tableAlias + lm.iwe(216080));
            // The current company id is embedded as a literal at build time, not bound as a
            // parameter.
            sb.AppendLine(lm.iwe(216265) + ValvoNia.Base.CurrentCompany.ID.ToString() + lm.iwe(216234));
            sb.AppendLine(lm.iwe(216236));
            sb.AppendLine(lm.iwe(216164));
            if (sDelete)
            {
                sb.AppendLine(lm.iwe(217144));
            }
            if (bradavan != null)
            {
                // With one item the id is placed after its own fragment. With several, for example
                // {3,5,9}, they are joined using the same fragment that separates the two user
                // ids, giving 3, sep, 5, sep, 9, followed by a closing fragment. A non-null empty
                // sequence takes the joined branch with nothing between the fragments.
                if (bradavan.Count() == 1)
                    sb.AppendLine(lm.iwe(218051) + tableAlias + lm.iwe(218074) + column + lm.iwe(218076) + bradavan.First().ToString());
                else
                    sb.Append(lm.iwe(218051) + tableAlias + lm.iwe(218074) + column + lm.iwe(218064) + string.Join(lm.iwe(179622), bradavan) + lm.iwe(216234));
            }
            // In delete mode a different extra fragment is appended depending on whether a row
            // filter was written above.
            if (bradavan != null)
            {
                if (sDelete)
                {
                    sb.AppendLine(lm.iwe(218030));
                }
            }
            else
            {
                if (sDelete)
                {
                    sb.AppendLine(lm.iwe(217898));
                }
            }
            sb.AppendLine(lm.iwe(217866));
            sb.AppendLine(lm.iwe(220473));
            sb.AppendLine(lm.iwe(220594));
            sb.AppendLine(lm.iwe(219566));
            sb.AppendLine(lm.iwe(217777));
            sb.AppendLine(lm.iwe(217772));
            sb.AppendLine(lm.iwe(220415) + StringExtensions.If(lm.iwe(218373), setCol != null).Else(lm.iwe(216094)) + lm.iwe(218740));
            sb.AppendLine(lm.iwe(217659) + StringExtensions.If(lm.iwe(218373), setCol != null).Else(lm.iwe(216094)) + lm.iwe(218740));
            sb.AppendLine(lm.iwe(218686));
            sb.AppendLine(lm.iwe(216234));
            if (sDelete)
            {
                sb.AppendLine(lm.iwe(217777));
                sb.AppendLine(lm.iwe(220998));
                sb.AppendLine(lm.iwe(220990));
                sb.AppendLine(lm.iwe(220920));
                sb.AppendLine(lm.iwe(216234));
            }

            if (sDelete)
                sb.AppendLine(lm.iwe(220853));
            else
                sb.AppendLine(lm.iwe(220709));

            return sb.ToString();
        }

        public static void Save(ToolStd_Table tblToolStd)
        {//M2021_10_level4
            // Requires a prior table-filling Get. The table is paired with whatever daToolStd
            // currently holds, so no other such Get may run in between.
            ConnexionManager.PlmMain.SaveTable(daToolStd, tblToolStd);
        }
        public static void AffecteUsinageStandard(string table, string column, IEnumerable<int> bradavan,
             string tableAlias = null, HashSet<int> mefIdList = null)
        {
            // Builds and executes the command in one step. Callers that need the command without
            // running it use GetCommandAffecteUsinageStandard directly.
            DbCommand dbcA = GetCommandAffecteUsinageStandard(table, column, bradavan, tableAlias, mefIdList);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbcA);
        }
        /// <summary>
        /// Builds, without running it, the command that applies standard machining. A null bradavan
        /// applies it to every row of the table.
        /// </summary>
        public static DbCommand GetCommandAffecteUsinageStandard(string table, string column, IEnumerable<int> bradavan,
             string tableAlias = null, HashSet<int> mefIdList = null)
        {
            // sRequete starts as null, and C# string concatenation treats null as empty, so +=
            // works whether or not the prelude is added.
            String sRequete = null;

            String sMefIdParam = null;
            String nameColForMef = null;
            // The mef prelude is built only when bPreAssemblage is on, mefIdList is non-null, and
            // the table matches one specific fragment. Only then do sMefIdParam and nameColForMef
            // become non-null.
            if (ValvoNia.Base.Param.bPreAssemblage)
            {
                if (mefIdList != null)
                {
                    if (table == lm.iwe(221645))
                    {
                        sMefIdParam = lm.iwe(221720);
                        nameColForMef = lm.iwe(221713);
                        sRequete += Treatment_Tooling_Factory.SetRequeteRatPartForMef(sMefIdParam, nameColForMef);
                    }
                }
            }

            sRequete += lm.iwe(222699) + Environment.NewLine;
            // Here the raw column name is used without an alias. Only GetRequeteForSaveAffect
            // applies the tableAlias default.
            sRequete += lm.iwe(222651) + table + Environment.NewLine;
            sRequete += lm.iwe(222673) + Environment.NewLine;
            if (bradavan != null)
            {
                if (bradavan.Count() == 1)
                    sRequete += lm.iwe(222562) + column + lm.iwe(222584) + bradavan.First().ToString() + Environment.NewLine;
                else
                    sRequete += lm.iwe(222562) + column + lm.iwe(222588) + string.Join(lm.iwe(222578), bradavan) + lm.iwe(222580) + Environment.NewLine;
            }
            sRequete += lm.iwe(222582) + Environment.NewLine;
            // The follow-up is built in delete mode (true) and receives nameColForMef as setCol,
            // so the mef path also switches the setCol branches there.
            var dbc = ConnexionManager.PlmMain.GetCommand(sRequete + GetRequeteForSaveAffect(table, column, bradavan, true, tableAlias, nameColForMef));
            if (sMefIdParam != null)
            {
                // The id list is bound as a parameter under the same name that the prelude text
                // uses. If the prelude was not built, sMefIdParam is null and no parameter is
                // added.
                ConnexionManager.PlmMain.AddIdListParameter(dbc, mefIdList, sMefIdParam);
            }
            return dbc;
        }
        /// <summary>
        /// Removes standard machining from the listed rows and records the removal. bradavan must not be
        /// null because Count() is called on it directly. The filter is written twice, so both
        /// copies must stay identical.
        /// </summary>
        public static void DeleteUsinageStandard(string table, string column, IEnumerable<int> bradavan, 
            string tableAlias = null, HashSet<int> mefIdList = null)
        {
            // The default must be applied here because the alias is used directly in both filters
            // below, not only inside GetRequeteForSaveAffect.
            if (tableAlias == null) { tableAlias = table; }
            var sRequete = new StringBuilder();
            String sMefIdParam = null;
            String nameColForMef = null;
            if (ValvoNia.Base.Param.bPreAssemblage)
            {
                if (mefIdList != null)
                {
                    if (table == lm.iwe(222368))
                    {
                        sMefIdParam = lm.iwe(223430);
                        nameColForMef = lm.iwe(223455);
                        sRequete.AppendLine(Treatment_Tooling_Factory.SetRequeteRatPartForMef(sMefIdParam, nameColForMef));
                    }
                }
            }

            sRequete.AppendLine(lm.iwe(223401));
            sRequete.AppendLine(lm.iwe(223391) + table);
            if (bradavan.Count() == 1)
            {
                sRequete.AppendLine(lm.iwe(223302) + tableAlias + lm.iwe(223326) + column + lm.iwe(223268) + bradavan.First().ToString());
            }
            else
                sRequete.Append(lm.iwe(223302) + tableAlias + lm.iwe(223326) + column + lm.iwe(223280) + string.Join(lm.iwe(223246), bradavan) + lm.iwe(223252));
            sRequete.AppendLine(lm.iwe(223254));
            sRequete.AppendLine(lm.iwe(224655));
            sRequete.AppendLine(lm.iwe(224136));
            sRequete.AppendLine(lm.iwe(225664));
            sRequete.AppendLine(lm.iwe(224828));
            sRequete.AppendLine(lm.iwe(224136));
            sRequete.AppendLine(lm.iwe(225664));
            sRequete.AppendLine(lm.iwe(225193) + tableAlias + lm.iwe(225208));
            // The table and its alias are both written here, so a caller-supplied tableAlias must
            // be a valid alias for table in this text.
            sRequete.AppendLine(lm.iwe(224136) + table + lm.iwe(224287) + tableAlias + lm.iwe(225272));
            if (bradavan.Count() == 1)
            {
                sRequete.AppendLine(lm.iwe(224125) + tableAlias + lm.iwe(223326) + column + lm.iwe(223268) + bradavan.First().ToString());
            }
            else
                sRequete.Append(lm.iwe(224125) + tableAlias + lm.iwe(223326) + column + lm.iwe(223280) + string.Join(lm.iwe(223246), bradavan) + lm.iwe(223252));
            sRequete.AppendLine(lm.iwe(225666));
            sRequete.AppendLine(lm.iwe(225645));
            sRequete.AppendLine(lm.iwe(225659));
            sRequete.AppendLine(lm.iwe(225664));
            // The follow-up is built in its non-delete mode and without setCol, even on the mef
            // path. Here nameColForMef only feeds SetRequeteRatPartForMef.
            sRequete.AppendLine(GetRequeteForSaveAffect(table, column, bradavan, false, tableAlias));
            sRequete.AppendLine(lm.iwe(225636));
            sRequete.AppendLine(lm.iwe(225392));
            sRequete.AppendLine(lm.iwe(225653));
            sRequete.AppendLine(lm.iwe(225568));

            var dbc = ConnexionManager.PlmMain.GetCommand(sRequete.ToString());
            if (sMefIdParam != null)
            {
                ConnexionManager.PlmMain.AddIdListParameter(dbc, mefIdList, sMefIdParam);
            }
            // Unlike GetCommandAffecteUsinageStandard, this method executes immediately and never
            // exposes the command.
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbc);
        }

        /// <summary>
        /// Reports only whether the query returned at least one row and reads no values. The using
        /// block disposes the reader before the result is returned.
        /// </summary>
        public static bool HasRow(Int32 iIdCompany)
        {
            DbCommand cmdHasMachineUsinage = ConnexionManager.PlmMain.GetCommand(lm.iwe(226125));
            ConnexionManager.PlmMain.AddParameter(cmdHasMachineUsinage,
                lm.iwe(226056), DbType.Int32, iIdCompany);
            using (System.Data.Common.DbDataReader dr =
                ConnexionManager.PlmMain.GetReader(cmdHasMachineUsinage))
            {
                return dr.HasRows;
            }
        }
        /// <summary>
        /// Same pattern as HasRow with a different command fragment and parameter name. It likewise
        /// returns true on the first row found.
        /// </summary>
        public static bool HasRowByTooling(Int32 iIdCompany)
        {
            DbCommand cmdHasMachineTooling = ConnexionManager.PlmMain.GetCommand(lm.iwe(226077));
            ConnexionManager.PlmMain.AddParameter(cmdHasMachineTooling,
                lm.iwe(227495), DbType.Int32, iIdCompany);
            using (System.Data.Common.DbDataReader dr =
                ConnexionManager.PlmMain.GetReader(cmdHasMachineTooling))
            {
                return dr.HasRows;
            }
        }
    }
}
