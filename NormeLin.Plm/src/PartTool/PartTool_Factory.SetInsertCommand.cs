/*
 * Builds the parameterized PostgreSQL commands that insert, update and delete rows of
 * plmuser.part_tool, and saves a PartTool_Table through the shared dataAdapter. Each of the three
 * commands targets a row by an lstid that is passed as text and cast to integer in SQL. When
 * Param.GestionRevision is set, the update and delete commands put a first statement before the
 * main one, and the insert writes three revision columns. Most parameters name a source column and
 * a row version, while @lstid_ref gets a fixed value when the command is built. A separate pair of
 * methods maps a CamHoleType to a machining kind: it counts the hole type into a type-by-subtype
 * matrix, then scans that matrix.
 */
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.PartTool
{

    public static partial class PartTool_Factory
    {

        /// <summary>
        /// Builds an INSERT ... SELECT whose values come from parameters, with two exceptions:
        /// AccesOutil is copied from the row whose lstid matches BradavanId, and lastupdate is
        /// computed on the server. The column list and the SELECT list are built in parallel steps
        /// and must keep the same order, so a new column needs its value at the same position in
        /// both lists.
        /// </summary>
        internal static DbCommand SetInsertCommand(PartTool_Row parttoolRow, string BradavanId)
        {
            DbCommand cmd = null;
            string req = System.String.Empty;
            req += "INSERT INTO plmuser.part_tool(" + System.Environment.NewLine;
            req += "outilscond, " + System.Environment.NewLine;
            req += "typeoutil, " + System.Environment.NewLine;
            req += "dimvx, " + System.Environment.NewLine;
            req += "dimvy, " + System.Environment.NewLine;
            req += "dimvz, " + System.Environment.NewLine;
            req += "Action, " + System.Environment.NewLine;
            req += "numero, " + System.Environment.NewLine;
            req += "code, " + System.Environment.NewLine;
            req += "reference, " + System.Environment.NewLine;
            req += "nbdents, " + System.Environment.NewLine;
            req += "debcampagne, " + System.Environment.NewLine;
            req += "finvalidite, " + System.Environment.NewLine;
            // Both branches end with lastupdate, so the timestamp expression below lines up in
            // either mode. The revision branch puts its three columns first, in the same order as
            // the three revision values added by the second GestionRevision check.
            if (!Param.GestionRevision)
            {
                req += "lastupdate, " + System.Environment.NewLine;
            }
            else
            {
                req += "ref_revision, next_rev, idpreviousrev_parttool, lastupdate, " + System.Environment.NewLine;
            }
            req += "AccesOutil ) SELECT " + System.Environment.NewLine;
            req += "@outilscond, @typeoutil, " + System.Environment.NewLine;
            req += "@dimvx, @dimvy, @dimvz, " + System.Environment.NewLine;
            req += "@Action, @numero, @code, " + System.Environment.NewLine;
            req += "@reference, @nbdents, " + System.Environment.NewLine;
            req += "@debcampagne, @finvalidite, " + System.Environment.NewLine;
            if (Param.GestionRevision)
            {
                req += "@ref_revision, @next_rev, @idpreviousrev_parttool, " + System.Environment.NewLine;
            }
            // now()::timestamp(0) without time zone drops the time zone and rounds to whole
            // seconds. The second value, AccesOutil, is read from the source row rather than from
            // a parameter.
            req += "timestamp(now()::timestamp(0) without time zone), AccesOutil " + System.Environment.NewLine;
            // INSERT ... SELECT takes its values from the row whose lstid equals BradavanId. If no such
            // row exists, nothing is inserted and no error is raised.
            req += "FROM plmuser.part_tool WHERE lstid=CAST(@lstid_ref AS integer)" + System.Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(req);
            AddBradavanIdParameter(cmd, BradavanId);

            // Each value parameter names a source column and the Current row version, rather than
            // carrying a fixed value like @lstid_ref.
            ConnexionManager.PlmMain.AddParameter(cmd, "@outilscond", System.Data.DbType.Int32, "outilscond", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@typeoutil", System.Data.DbType.String, "typeoutil", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@dimvx", System.Data.DbType.Double, "dimvx", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@dimvy", System.Data.DbType.Double, "dimvy", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@dimvz", System.Data.DbType.Double, "dimvz", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@Action", System.Data.DbType.Double, "Action", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@numero", System.Data.DbType.Int32, "numero", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@code", System.Data.DbType.Int32, "code", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@reference", System.Data.DbType.Double, "reference", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@nbdents", System.Data.DbType.Int32, "nbdents", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@debcampagne", System.Data.DbType.DateTime, "debcampagne", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@finvalidite", System.Data.DbType.DateTime, "finvalidite", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ref_revision", System.Data.DbType.Int32, "ref_revision", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@next_rev", System.Data.DbType.Int32, "next_rev", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@idpreviousrev_parttool", System.Data.DbType.Int32, "idpreviousrev_parttool", System.Data.DataRowVersion.Current);

            return cmd;
        }

        /// <summary>
        /// Builds one UPDATE, or two in revision mode, and the statements share one set of
        /// parameters. Both statements filter on coalesce(disable_parttool,0)=0. The first
        /// statement does not set disable_parttool, so the second still matches the same row
        /// afterwards and can set Disable_PartTool itself.
        /// </summary>
        internal static DbCommand SetUpdateCommand(PartTool_Row parttoolRow, string BradavanId)
        {
            DbCommand cmd = null;
            string req = System.String.Empty;

            if (Param.GestionRevision)
            {
                // This statement stamps next_rev, the disable user and the disable date only when
                // the stored ref_revision and Status_Validation equal the values being sent;
                // otherwise it changes nothing and raises no error.
                req += "UPDATE PLMUSER.PART_TOOL SET " + System.Environment.NewLine;
                req += "next_rev=@next_rev" + System.Environment.NewLine;
                req += ",Id_User_Disable=@Id_User_Disable" + System.Environment.NewLine;
                req += ",Date_Disable=@Date_Disable" + System.Environment.NewLine;
                req += ",LastUpdate=timestamp(now()::timestamp(0) without time zone)" + System.Environment.NewLine;
                req += " where lstid=CAST(@lstid_ref AS integer)" + System.Environment.NewLine;
                req += "and coalesce(disable_parttool,0)=0" + System.Environment.NewLine;
                req += "and ref_revision=@ref_revision" + System.Environment.NewLine;
                req += "and Status_Validation=@Status_Validation" + System.Environment.NewLine;
                req += "; " + System.Environment.NewLine;
            }

            // topoVide is true only when the row has a typetopocn property whose value prints as
            // empty, for example DBNull, whose ToString() is empty. In that case outilscond
            // through numero, and typetopocn, are neither set nor bound, so their stored values
            // stay. A row without the property counts as not empty, and all of those columns are
            // updated.
            bool topoVide = parttoolRow.ContainProperty("typetopocn") && parttoolRow.DataRow["typetopocn"].ToString() == "";

            req += "update plmuser.part_tool set" + System.Environment.NewLine;
            req += "Status_Validation=@Status_Validation" + System.Environment.NewLine;
            req += ",Date_Validation=@Date_Validation" + System.Environment.NewLine;
            if (!topoVide)
            {
                req += ",outilscond=@outilscond" + System.Environment.NewLine;
                req += ",typeoutil=@typeoutil" + System.Environment.NewLine;
                req += ",dimvx=@dimvx" + System.Environment.NewLine;
                req += ",dimvy=@dimvy" + System.Environment.NewLine;
                req += ",dimvz=@dimvz" + System.Environment.NewLine;
                req += ",Action=@Action" + System.Environment.NewLine;
                req += ",numero=@numero" + System.Environment.NewLine;
            }
            req += ",ref_revision=@ref_revision" + System.Environment.NewLine;
            if (!topoVide)
            {
                req += ",typetopocn=@typetopocn" + System.Environment.NewLine;
            }
            req += ",next_rev=@next_rev" + System.Environment.NewLine;
            req += ",Id_User_Disable=@Id_User_Disable" + System.Environment.NewLine;
            req += ",Date_Disable=@Date_Disable" + System.Environment.NewLine;
            req += ",Disable_PartTool=@disable_parttool" + System.Environment.NewLine;
            req += ",LastUpdate=timestamp(now()::timestamp(0) without time zone)" + System.Environment.NewLine;
            // Rows that are already disabled are skipped; if no enabled row has this lstid, the
            // statement updates nothing.
            req += " where lstid=CAST(@lstid_ref AS integer)" + System.Environment.NewLine;
            req += "and coalesce(disable_parttool,0)=0" + System.Environment.NewLine;
            req += "; " + System.Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(req);
            // @lstid_ref is bound once, and every statement in the text uses it.
            AddBradavanIdParameter(cmd, BradavanId);

            if (!topoVide)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@outilscond", System.Data.DbType.Int32, "outilscond", System.Data.DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "@typeoutil", System.Data.DbType.String, "typeoutil", System.Data.DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "@dimvx", System.Data.DbType.Double, "dimvx", System.Data.DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "@dimvy", System.Data.DbType.Double, "dimvy", System.Data.DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "@dimvz", System.Data.DbType.Double, "dimvz", System.Data.DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "@Action", System.Data.DbType.Double, "Action", System.Data.DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "@numero", System.Data.DbType.Int32, "numero", System.Data.DataRowVersion.Current);
            }
            ConnexionManager.PlmMain.AddParameter(cmd, "@Status_Validation", System.Data.DbType.Int32, "Status_Validation", System.Data.DataRowVersion.Current);
            if (!topoVide)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@typetopocn", System.Data.DbType.Int32, "typetopocn", System.Data.DataRowVersion.Current);
            }
            ConnexionManager.PlmMain.AddParameter(cmd, "@Id_User_Disable", System.Data.DbType.Int32, "Id_User_Disable", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@Date_Validation", System.Data.DbType.DateTime, "Date_Validation", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@Date_Disable", System.Data.DbType.DateTime, "Date_Disable", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@next_rev", System.Data.DbType.Int32, "next_rev", System.Data.DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ref_revision", System.Data.DbType.Int32, "ref_revision", System.Data.DataRowVersion.Current);

            // The value is read from the row's Current version, so it holds any edit made since
            // the row was loaded.
            if (cmd != null)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@disable_parttool", System.Data.DbType.Int32, "disable_parttool", System.Data.DataRowVersion.Current);
                return cmd;
            }
            else
            {
                return cmd;
            }
        }

        /// <summary>
        /// In revision mode the command first soft-deletes the row by setting Disable_PartTool to 1
        /// and recording the current user and server time. It then runs the same DELETE that plain
        /// mode uses. That DELETE removes only enabled rows whose Status_Validation is 0 or null,
        /// so it never removes validated rows.
        /// </summary>
        internal static DbCommand SetDeleteCommand(PartTool_Row parttoolRow, string BradavanId)
        {
            DbCommand cmd;
            string req = System.String.Empty;

            if (Param.GestionRevision)
            {
                req += "UPDATE PLMUSER.PART_TOOL SET " + System.Environment.NewLine;
                req += "Date_Disable=timestamp(now()::timestamp(0) without time zone)," + System.Environment.NewLine;
                req += "Id_User_Disable=" + System.Environment.NewLine;
                // CurrentUser.ID is written into the SQL text itself rather than bound as a
                // parameter, and it fills both Id_User_Disable and Id_User_Update.
                req += ValvoNia.Base.CurrentUser.ID + ", Id_User_Update=" + ValvoNia.Base.CurrentUser.ID + System.Environment.NewLine;
                req += ",Disable_PartTool=1" + System.Environment.NewLine;
                req += "WHERE coalesce(disable_parttool,0)=0 " + System.Environment.NewLine;
                req += "AND lstid=CAST(@lstid_ref AS integer)" + System.Environment.NewLine;
                req += "; " + System.Environment.NewLine;
                req += System.Environment.NewLine;
            }
            // The statements run in order. In revision mode, the row just disabled above no longer
            // passes the coalesce(disable_parttool,0)=0 test, so the DELETE keeps it. The DELETE
            // can then only remove the row matched by the Original lstid, and only if that row is
            // different and still enabled.
            req += "DELETE FROM plmuser.part_tool " + System.Environment.NewLine;
            req += "WHERE coalesce(disable_parttool,0)=0 " + System.Environment.NewLine;
            req += "AND coalesce(Status_Validation,0)=0 " + System.Environment.NewLine;
            req += "AND lstid IN ( " + System.Environment.NewLine;
            req += "SELECT lstid FROM plmuser.part_tool WHERE lstid=CAST(@lstid_ref AS integer)" + System.Environment.NewLine;
            // The UNION also covers the row's Original lstid, so a row whose lstid differs from
            // BradavanId is deleted too.
            req += "UNION SELECT lstid FROM plmuser.part_tool WHERE lstid=@lstid " + System.Environment.NewLine;
            req += "); " + System.Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(req);
            AddBradavanIdParameter(cmd, BradavanId);

            ConnexionManager.PlmMain.AddParameter(cmd, "@lstid", System.Data.DbType.Int32, "lstid", System.Data.DataRowVersion.Original);

            return cmd;
        }

        /// <summary>
        /// BradavanId is sent as a string and cast to integer on the server. Text that is not an integer
        /// makes the statement fail there, not here.
        /// </summary>
        private static void AddBradavanIdParameter(DbCommand cmd, string BradavanId)
        {
            // Unlike the column-bound parameters, this one carries a fixed Value and no source
            // column, so every execution of the command uses the same BradavanId unless the value
            // is changed later.
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@lstid_ref";
            param.DbType = System.Data.DbType.String;
            param.Value = BradavanId;
            cmd.Parameters.Add(param);
        }

        public static void Save(PartTool_Table tblPartTool)
        {
            // dataAdapter is passed through unchanged; tblPartTool holds the rows that SaveTable writes.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblPartTool);
        }

        /// <summary>
        /// Obtient le type d'usinage associé au type du perçage.
        /// </summary>
        /// <param name="holeType">Type du perçage.</param>
        public static ValvoNia.Base.Enums.Usinage? GetUsiForHoles(ValvoNia.Cad.Cam.Blocs.CamHoleType holeType)
        {
            // Holds counts indexed by machining type and then subtype, all starting at zero; the
            // call below can only increment cells in the Percage row.
            int[,] usinageUsedByPartsTools = new int[ValvoNia.Base.Usinage.iCstMaxUsi, ValvoNia.Base.Usinage.iCstMaxSousUsi];

            // The overload fills the array in place and increments at most one cell.
            GetUsiForHoles(holeType, ref usinageUsedByPartsTools);

            // Type 0 is skipped. Within each type, subtypes are scanned from last to first, so the
            // highest-index subtype with a non-zero count wins. This assumes no lib_soususi[i] is
            // longer than iCstMaxSousUsi.
            for (int i = 1; i < ValvoNia.Base.Usinage.iCstMaxUsi; i++)
            {
                for (int j = ValvoNia.Base.Usinage.lib_soususi[i].Length - 1; j >= 0; j--)
                {
                    // Example: if the Percage subtypes have the codes, say, 4, 0 and 9, a holeType
                    // of 9 sets cell 2, and the scan returns entry 2's Correspondance. An unknown
                    // holeType falls back to the Code 0 entry at index 1.
                    if (usinageUsedByPartsTools[i, j] > 0)
                    {
                        // The count itself does not matter, only whether it is non-zero. The
                        // subtype's Correspondance is cast to the Usinage enum as it stands.
                        return (ValvoNia.Base.Enums.Usinage)ValvoNia.Base.Usinage.lib_soususi[i][j].Correspondance;
                    }
                }
            }
            // Reached when no cell is set, that is, when holeType matched no Percage subtype and
            // no Percage subtype has Code 0.
            return null;
        }

        /// <summary>
        /// Comptabilise le sous-type de perçage correspondant au type du perçage.
        /// </summary>
        /// <param name="holeType">Type du perçage.</param>
        private static void GetUsiForHoles(ValvoNia.Cad.Cam.Blocs.CamHoleType holeType, ref int[,] usinageUsedByPartsTools)
        {
            // Only the first subtype whose Code equals holeType gets the count, so when codes are
            // duplicated the lowest index wins.
            int i = 0;
            for (i = 0; i < ValvoNia.Base.Usinage.lib_soususi[(int)ValvoNia.Base.Enums.Usinage.Percage].Length; i++)
            {
                if (ValvoNia.Base.Usinage.lib_soususi[(int)ValvoNia.Base.Enums.Usinage.Percage][i].Code == (int) holeType)
                {
                    // The cell is indexed by the subtype's position in lib_soususi, not by its
                    // code, which is how the public overload reads the matrix back.
                    usinageUsedByPartsTools[(int)ValvoNia.Base.Enums.Usinage.Percage, i] += 1;
                    return;
                }
            }

			// Type inconnu.
			for (i = 0; i < ValvoNia.Base.Usinage.lib_soususi[(int)ValvoNia.Base.Enums.Usinage.Percage].Length; i++)
			{
				// An unmatched hole type is counted against the first subtype with Code 0; if no
				// such subtype exists, the matrix is left unchanged.
				if (ValvoNia.Base.Usinage.lib_soususi[(int)ValvoNia.Base.Enums.Usinage.Percage][i].Code == 0)
				{
					usinageUsedByPartsTools[(int)ValvoNia.Base.Enums.Usinage.Percage, i] += 1;
					return;
				}
			}
		}
	}
}
