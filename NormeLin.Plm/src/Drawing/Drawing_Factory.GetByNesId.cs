/*
 * Reads drawing rows from the database into Drawing_Table objects, with one static lookup per way
 * of selecting them: by cutting program, by project and name, by current company, with priorities,
 * from a template project, or by sets of nesting or project ids. Each method assembles its command
 * text from pieces, gets a command from a connection, binds inputs as parameters or appends them
 * to the text, fills an SP_DataTable through GetSPTableEtDataAdapter and wraps it. Six of the
 * eight lookups log any exception and return null, while the two template lookups let exceptions
 * reach the caller. Every method uses ConnexionManager.PlmMain except the name lookup by nesting
 * ids, which defaults to ConnexionManager.Default.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using Jalvavel.Processes.Base.Nesting;

namespace NormeLin.Plm.Drawing
{
    public static partial class Drawing_Factory
    {
        /// <summary>
        /// plusieurs dessins associés à un programme de découpe
        /// </summary>
		public static Drawing_Table GetByNesId (int nesId)
		{
			// Any failure while building or running the query is logged and gives null, so callers
			// must treat null as an error, not as "no drawings".
			try {
				var DbC = default(System.Data.Common.DbCommand);

				SP_DataTable SPDT = null;
				string cs = "";

                cs += global::lm.iwe(167973) + System.Environment.NewLine;
                cs += global::lm.iwe(168611) + System.Environment.NewLine;
                cs += global::lm.iwe(172708) + System.Environment.NewLine;
                cs += global::lm.iwe(172753) + System.Environment.NewLine;
                cs += global::lm.iwe(168959) + System.Environment.NewLine;
                cs += global::lm.iwe(169665) + System.Environment.NewLine;
                cs += global::lm.iwe(168052) + System.Environment.NewLine;
                cs += global::lm.iwe(172783) + System.Environment.NewLine;
                cs += global::lm.iwe(169713) + System.Environment.NewLine;
                // nesId is appended straight into the command text rather than bound as a
                // parameter, and this last piece gets no trailing newline.
                cs += global::lm.iwe(168573) + nesId;

                ConnectionFlavorBase cnx = ConnexionManager.PlmMain;
                DbC = cnx.GetCommand(cs);
                // SPDT is passed by ref and filled by this call; the Drawing_Table built next
                // wraps whatever it was set to.
                dataAdapter = cnx.GetSPTableEtDataAdapter(DbC,ref SPDT);

				return new Drawing_Table (SPDT);
			} catch (System.Exception e) {
				Log.WriteLog(e);
				return null;
			}
		}

		public static Drawing_Table GetByProjectIdAndDrawingName (int comId, string drawingName)
		{
			try {
				var DbC = default(System.Data.Common.DbCommand);

				SP_DataTable SPDT = null;
				string cs = global::lm.iwe(172687);

                ConnectionFlavorBase cnx = ConnexionManager.PlmMain;
                DbC = cnx.GetCommand(cs);
				// Both inputs are bound as named parameters, "comid" and "draw", so the command
				// text stays fixed whatever the values.
				cnx.AddIntParameter (DbC, "comid", comId);
				cnx.AddStringParameter (DbC, "draw", drawingName);

				dataAdapter = cnx.GetSPTableEtDataAdapter(DbC,ref SPDT);

				return new Drawing_Table (SPDT);
			} catch (System.Exception e) {
				Log.WriteLog(e);
				return null;
			}
		}

        public static Drawing_Table GetDrawingBarre ()
		{
			try {
                var DbC = default(System.Data.Common.DbCommand);
				SP_DataTable SPDT = null;
                string cs = "";
                cs += global::lm.iwe(173763) + System.Environment.NewLine;
                cs += global::lm.iwe(173845) + System.Environment.NewLine;
                // CurrentCompany.ID is read at call time and appended to the text, so the rows
                // depend on the company current when the method runs.
                cs += global::lm.iwe(173716) + CurrentCompany.ID;
                cs += global::lm.iwe(173818);
                ConnectionFlavorBase cnx = ConnexionManager.PlmMain;
                DbC = cnx.GetCommand(cs);
				dataAdapter = cnx.GetSPTableEtDataAdapter(DbC,ref SPDT);

				return new Drawing_Table (SPDT);
			} catch (System.Exception e) {
				Log.WriteLog(e);
				return null;
			}
		}

		public static Drawing_Table GetDrawingWithPri (int cpyId)
		{
            try
            {
                var DbC = default(System.Data.Common.DbCommand);
                SP_DataTable SPDT = null;
                string cs = "";
                cs += global::lm.iwe(174311) + System.Environment.NewLine;
                cs += global::lm.iwe(173688) + System.Environment.NewLine;
                cs += global::lm.iwe(174457) + System.Environment.NewLine;
                cs += global::lm.iwe(174234) + System.Environment.NewLine;
                cs += global::lm.iwe(174395) + System.Environment.NewLine;
                cs += global::lm.iwe(174145) + System.Environment.NewLine;

                // When Param.DrawingStatus is on, two extra fragments are added around the
                // literals 20 and 60; otherwise the command holds only the fixed pieces.
                if (Param.DrawingStatus)
                {
                    cs += global::lm.iwe(174095) + 20 + global::lm.iwe(175083);
                    cs += global::lm.iwe(174095) + 60 + global::lm.iwe(175083);
                }
                cs += global::lm.iwe(175085) + System.Environment.NewLine;

                ConnectionFlavorBase cnx = ConnexionManager.PlmMain;
                DbC = cnx.GetCommand(cs);
				// cpyId is bound as an Int32 parameter named "comid".
				cnx.AddParameter (DbC, "comid", DbType.Int32, cpyId);
                dataAdapter = cnx.GetSPTableEtDataAdapter(DbC,ref SPDT);

				// This is the only lookup in the class that marks its table with
				// CanEditPriorities.
				return new Drawing_Table (SPDT) { CanEditPriorities =true};
			} catch (System.Exception e) {
				Log.WriteLog(e);
				return null;
			}
		}

        /// <summary>
        /// idem GetDrawingListWithTemplateProject mais avec une liste d'id en input au lieu d'un nom de projet modèle
        /// </summary>
        /// <param name="templateDrawingsRenamed">Nom original des dessins modèles et le nom qu'on leur donne lors de la transition du modèle</param>
        public static Drawing_Table GetTemplatedDrawings(string templateProject, HashSet<int> templateDwgIds, HashSet<ProjectEntity>templateDrawingsRenamed = null, bool checkNameExist = false)
        {
            // Both checks run before any connection is used; an empty but non-null id set also
            // raises ArgumentNullException.
            if (string.IsNullOrWhiteSpace(templateProject)) throw new System.ArgumentNullException(global::lm.iwe(176217));
            if (templateDwgIds == null || templateDwgIds.Count <=0) throw new System.ArgumentNullException(global::lm.iwe(176167));


            var DbC = default(System.Data.Common.DbCommand);
            Drawing_Table Item = null;
            SP_DataTable SPDT = null;
            string cs = "";

            // The prefix fragment is added only when renames are given, matching the table
            // parameter bound further down under the same condition.
            if (templateDrawingsRenamed != null)
            {
                cs += global::lm.iwe(176143) + System.Environment.NewLine;
            }
            // Each format slot is driven by one flag: checkNameExist picks slots 0 and 3, the
            // presence of renames picks slots 1 and 2, and slot 2 switches between IDS.NEWNAME and
            // D.DRAW_NAME.
            cs += string.Format(global::lm.iwe(179535),
                                new object[] {
                                    StringExtensions.If (global::lm.iwe(180002), checkNameExist),
                                    StringExtensions.If ("NEWNAME", templateDrawingsRenamed != null),
                                    StringExtensions.If ("IDS.NEWNAME", templateDrawingsRenamed != null) .Else("D.DRAW_NAME"),
                                    StringExtensions.If ("DRAW_NAME", checkNameExist) });

            ConnectionFlavorBase cnx = ConnexionManager.PlmMain;
            DbC = cnx.GetCommand(cs);

            // The template project name is bound under the parameter name "drawingOldNames".
            cnx.AddStringParameter(DbC, "drawingOldNames", templateProject);
            ((ConnectionMsSqlBase)cnx).AddIdListParameter(DbC, templateDwgIds, global::lm.iwe(213493));

            if (templateDrawingsRenamed != null)
            {
                // Each ProjectEntity becomes a string pair of its DrawingId and DrawingName, so an
                // entity with id 42 and name "A1" gives ("42", "A1").
                var drawingIdsAndNewNames = new List<TabGenericStringString>();
                foreach (var drawing in templateDrawingsRenamed)
                {
                    drawingIdsAndNewNames.Add(new TabGenericStringString(drawing.DrawingId.ToString(), drawing.DrawingName));
                }
                ((ConnectionMsSqlBase)cnx).AddGenericListParameter(DbC, "drawingIdsAndNewNames", drawingIdsAndNewNames);
            }

            // Unlike the other lookups, the return value is ignored here and dataAdapter is not
            // assigned.
            cnx.GetSPTableEtDataAdapter(DbC, ref SPDT, false, false);

            Item = new Drawing_Table(SPDT);
            // The key is DRAW_NAME plus ASSBL_ID, so the returned rows must be unique on that
            // pair.
            Item.SetPrimaryKey(new string[] { "DRAW_NAME", "ASSBL_ID" });

            return Item;
        }

        /// <summary>
        /// liste des dessins créés de zéros et renommés avec les noms de pièces dans newDrawingNames dans le projet cible 
        /// </summary>
        public static Drawing_Table GetTemplatedNewDrawings(int cpyId,string templateProjectName, string[] newDrawingNames)
        {
            // There is no try/catch here, so any failure, including the ConnectionMsSqlBase cast,
            // goes to the caller instead of being logged.
            var DbC = default(System.Data.Common.DbCommand);

            Drawing_Table Item = null;
            SP_DataTable SPDT = null;
            string cs = "";

            cs += global::lm.iwe(213303) + System.Environment.NewLine;

            ConnectionFlavorBase cnx = ConnexionManager.PlmMain;
            DbC = cnx.GetCommand(cs);

            cnx.AddIntParameter(DbC, "cpyId", cpyId);
            cnx.AddStringParameter(DbC, "templateProjectName", templateProjectName);
            ((ConnectionMsSqlBase)cnx).AddStringListParameter(DbC, "newDrawingNames", newDrawingNames);

                dataAdapter = cnx.GetSPTableEtDataAdapter(DbC, ref SPDT, false,false);

				Item = new Drawing_Table (SPDT);
				// The key is DRAW_NAME plus COM_ID, so each new name may appear once per project
				// id.
				Item.SetPrimaryKey (new string[] { "DRAW_NAME", "COM_ID" });

				return Item;
        }
        /// <summary>
        /// original dessin name
        /// </summary>
        public static Drawing_Table GetDrawingNameByNesId(HashSet<int> nestingIds, ConnectionFlavorBase cnxObject = null)
        {
            // The fallback is ConnexionManager.Default rather than PlmMain, so callers pass
            // cnxObject to read another database.
            if(cnxObject == null)
                cnxObject = ConnexionManager.Default;
            SP_DataTable SPDT = null;
            try 
            {
                // A null or empty set returns null without running any query, the same value as a
                // failure.
                if (nestingIds != null)
                {
                    if (nestingIds.Any())
                    {
                        // With {7} nestingId is 7 and a single int parameter "nesId" is bound;
                        // with {7, 8} it is null and the whole set is bound as the id list "Ids".
                        int? nestingId = nestingIds != null && nestingIds.Count == 1 ? (int?)nestingIds.First() : null;

                        string cs = global::lm.iwe(213585);
                        if (nestingId != null)
                            cs += global::lm.iwe(214361);
                        else
                            cs += global::lm.iwe(214514);
                        DbCommand dbCom = cnxObject.GetCommand(cs);
                        if (nestingId != null)
                            cnxObject.AddIntParameter(dbCom, "nesId", nestingId.Value);
                        else
                        {
                            // Only a ConnectionMsSqlBase can bind the id list; any other
                            // connection throws here, and the catch below logs it and returns
                            // null.
                            var cnxTmp = cnxObject as ConnectionMsSqlBase;
                            if (cnxTmp != null)
                                cnxTmp.AddIdListParameter(dbCom, nestingIds, "Ids");
                            else
                                throw new System.ArgumentOutOfRangeException(global::lm.iwe(214225));
                        }
                        dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCom, ref SPDT);
                        return new Drawing_Table(SPDT);
                    }
                }
                return null;
            }
            catch (System.Exception e)
            {
                // The exception is logged before returning null.
                Log.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// liste de dessins à partir des projets
        /// </summary>
        public static Drawing_Table GetByProjectIds(HashSet<int> comIds)
        {
            try
            {
                var DbC = default(System.Data.Common.DbCommand);

                SP_DataTable SPDT = null;
                string cs = "";

                // All pieces are fixed text; the project ids reach the command only through the
                // list parameter bound below.
                cs += global::lm.iwe(214176) + System.Environment.NewLine;
                cs += global::lm.iwe(214691) + System.Environment.NewLine;
                cs += global::lm.iwe(214120) + System.Environment.NewLine;
                cs += global::lm.iwe(214741) + System.Environment.NewLine;
                cs += global::lm.iwe(214727) + System.Environment.NewLine;
                cs += global::lm.iwe(214201) + System.Environment.NewLine;
                cs += global::lm.iwe(214966) + System.Environment.NewLine;
                ConnectionFlavorBase cnx = ConnexionManager.PlmMain;
                DbC = cnx.GetCommand(cs);
                ((ConnectionMsSqlBase)cnx).AddIdListParameter(DbC, comIds, "ids");

                // A connection that is not a ConnectionMsSqlBase fails at the cast above with
                // InvalidCastException, which the catch logs before returning null.
                dataAdapter = cnx.GetSPTableEtDataAdapter(DbC, ref SPDT);

                return new Drawing_Table(SPDT);
            }
            catch (System.Exception e)
            {
                Log.WriteLog(e);
                return null;
            }
        }
    }
}
