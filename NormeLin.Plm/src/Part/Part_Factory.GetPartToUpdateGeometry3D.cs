/*
 * Builds and runs read-only SQL queries on the part table that fetch each part's id, bounding-box
 * sizes, volume and barcode for 3D geometry work. Every method follows the same path: it
 * concatenates a query string, asks the connection manager for a command, binds parameters, fills
 * an SP_DataTable through GetSPTableEtDataAdapter and wraps it in a Part_Table. The filters
 * differ: an optional batch of 25 ids above a given id, a media link, an inline list of integer
 * ids, a list of drawing ids, or a table-valued parameter of rows. Every call overwrites the
 * shared static _da field with the adapter of the query it just ran.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using NormeLin;
using NormeLin.Plm.Production;

using Microsoft.SqlServer.Server;
namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Classe d'ingénierie du produit PLM Table PART (entité Part)
    /// </summary>
    public static partial class Part_Factory
    {
        /// <summary>
        /// Returns the geometry columns plus mesh vertex and triangle counts, certification status
        /// and the planning extra quantity. With a lastId of -1 or lower the whole table comes
        /// back; otherwise only a batch of at most 25 parts whose id is above lastId.
        /// </summary>
        public static Part_Table GetPartToUpdateGeometry3D(int iIdCompany, int lastId)
        {
            try
            {
                string request = string.Empty;
                // Each fragment ends with Environment.NewLine so the clauses stay separate tokens
                // once concatenated; dropping one would glue, for example, the last column name
                // onto FROM.
                request += "SELECT " + Environment.NewLine;
                request += "	PRT_ID_PART" + Environment.NewLine;
                request += "	,PRT_NB_XSIZE" + Environment.NewLine;
                request += "	,PRT_NB_YSIZE" + Environment.NewLine;
                request += "	,PRT_NB_ZSIZE" + Environment.NewLine;
                request += "	,PRT_CD_VOLUME" + Environment.NewLine;
                request += "	,PRT_CD_BARCODE" + Environment.NewLine;
                request += "	,PRT_NB_MESHVERTEXNB" + Environment.NewLine;
                request += "	,PRT_NB_MESHTRIANGLENB" + Environment.NewLine;
                request += "	,PRT_NB_CERTIFICATION_STATUS" + Environment.NewLine;
                request += "	,PRT_NB_MATERIALREQUIREMENTPLANNING_EXTRA_QTE" + Environment.NewLine;
                request += "FROM " + Environment.NewLine;
                request += "	T_PLM_PRT_PART AS Part" + Environment.NewLine;

                // The join is added only for a non-negative lastId. For lastId 100 the subquery
                // picks up to 25 PRT_ID_PART values greater than 100, and the inner join keeps
                // just those rows. This test must match the one guarding the @lastId parameter
                // below, so the text and the bound parameters stay in step.
                if (lastId > -1)
                {
                    request += "INNER JOIN " + Environment.NewLine;
                    request += "(" + Environment.NewLine;
                    request += "	SELECT" + Environment.NewLine;
                    request += "		TOP 25" + Environment.NewLine;
                    request += "		PRT_ID_PART" + Environment.NewLine;
                    request += "	FROM" + Environment.NewLine;
                    request += "		T_PLM_PRT_PART" + Environment.NewLine;
                    request += "	WHERE" + Environment.NewLine;
                    request += "		PRT_ID_PART > @lastId" + Environment.NewLine;
                    request += ") AS MaxPrt" + Environment.NewLine;
                    request += "ON Part.PRT_ID_PART = MaxPrt.PRT_ID_PART" + Environment.NewLine;
                }

                request += ";";
                // GetCommand receives the finished text and parameters are attached afterwards, so
                // every placeholder in the text must be bound before GetSPTableEtDataAdapter runs.
                DbCommand cmd = ConnexionManager.Default.GetCommand(request);
                ConnexionManager.Default.AddParameter(cmd, "@IdCompany", DbType.Int32, iIdCompany);

                // Binds @lastId only when the SQL text above contains it, using the same condition
                // as the join.
                if (lastId > -1)
                    ConnexionManager.Default.AddParameter(cmd, "@lastId", DbType.Int32, lastId);

                // CommandTimeout is in seconds, so this query may run for up to five minutes; the
                // other methods in this class do not set it.
                cmd.CommandTimeout = 300;
                // Starts as null and is passed by ref so GetSPTableEtDataAdapter can hand back the
                // filled table alongside the adapter it returns.
                SP_DataTable dt = null;
                // The adapter goes into the shared static _da and replaces whatever an earlier
                // query in this class left there.
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Part_Table(dt);
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack intact, so callers
                // see the same failure as without the try/catch; the same holds for the other
                // methods that use this pattern.
                throw;
            }
        }

        /// <summary>
        /// Returns the parts linked to the given media id through a drawing; bridadorId is compared with
        /// the media id, not with a link row id.
        /// </summary>
        public static Part_Table GetPartImportedToUpdateGeometry3D(int bridadorId)
        {
            try
            {
                // Selects only the id, sizes, volume and barcode, without the mesh and status
                // columns of GetPartToUpdateGeometry3D.
                string request = string.Empty;
                request += "SELECT" + Environment.NewLine;
                request += "    PRT_ID_PART," + Environment.NewLine;
                request += "	PRT_NB_XSIZE," + Environment.NewLine;
                request += "	PRT_NB_YSIZE," + Environment.NewLine;
                request += "	PRT_NB_ZSIZE," + Environment.NewLine;
                request += "	PRT_CD_VOLUME," + Environment.NewLine;
                request += "	PRT_CD_BARCODE" + Environment.NewLine;
                request += "FROM" + Environment.NewLine;
                request += "	T_PLM_PRT_PART Prt" + Environment.NewLine;
                request += "WHERE" + Environment.NewLine;
                request += "    EXISTS" + Environment.NewLine;
                request += "    (" + Environment.NewLine;
                request += "        SELECT" + Environment.NewLine;
                request += "            1" + Environment.NewLine;
                request += "            FROM" + Environment.NewLine;
                // The link table ties a media row to a drawing. The inner joins require the
                // drawing, the media row and the drawing's part to exist, so a link whose drawing
                // or media row is missing contributes nothing.
                request += "	            T_MED_BRIDADOR_LINK_DRAWING_DWG Bridador" + Environment.NewLine;
                request += "            INNER JOIN" + Environment.NewLine;
                request += "                T_PLM_DWG_DRAWING_DWG Dwg" + Environment.NewLine;
                request += "            ON" + Environment.NewLine;
                request += "                Bridador.DWG_ID_DRAWING = Dwg.DWG_ID_DRAWING" + Environment.NewLine;
                request += "            INNER JOIN" + Environment.NewLine;
                request += "                T_MED_MEDIAS_MDA Mda" + Environment.NewLine;
                request += "            ON" + Environment.NewLine;
                request += "                Bridador.MDA_ID_MEDIA = Mda.MDA_ID_MEDIA" + Environment.NewLine;
                request += "            INNER JOIN" + Environment.NewLine;
                request += "	            T_PLM_PRT_PART Prt" + Environment.NewLine;
                request += "            ON" + Environment.NewLine;
                request += "                 Dwg.PRT_ID_PART= Prt.PRT_ID_PART" + Environment.NewLine;
                request += "            WHERE" + Environment.NewLine;
                request += "                Mda.MDA_ID_MEDIA  = @Lndid " + Environment.NewLine;

                request += "    )";
                request += ";";
                DbCommand cmd = ConnexionManager.Default.GetCommand(request);
                // bridadorId is bound as @Lndid, the only placeholder in this statement.
                ConnexionManager.Default.AddParameter(cmd, "@Lndid", DbType.Int32, bridadorId);

                SP_DataTable dt = null;
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Part_Table(dt);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Filters on PRT_ID_PART directly, so the values in ids are compared with part ids. Each
        /// id is written into the SQL text rather than bound as a parameter.
        /// </summary>
        public static Part_Table GetPartToUpdateGeometry3DFromProjects(int iIdCompany, int[] ids)
        {
            try
            {
                string request = string.Empty;
                request += "SELECT " + Environment.NewLine;
                request += "	PRT_ID_PART" + Environment.NewLine;
                request += "	,PRT_NB_XSIZE" + Environment.NewLine;
                request += "	,PRT_NB_YSIZE" + Environment.NewLine;
                request += "	,PRT_NB_ZSIZE" + Environment.NewLine;
                request += "	,PRT_CD_VOLUME" + Environment.NewLine;
                request += "	,PRT_CD_BARCODE" + Environment.NewLine;
                request += "FROM " + Environment.NewLine;
                request += "	T_PLM_PRT_PART AS Part" + Environment.NewLine;
                request += "WHERE " + Environment.NewLine;
                request += "	PRT_ID_PART IN (";
                // Builds a comma-separated list: for ids {4, 7, 9} the clause becomes "PRT_ID_PART
                // IN (4,7,9)". An empty array leaves "IN ()", which SQL Server rejects, so the
                // call throws. A null array fails at ids.Length before any query runs. Duplicate
                // ids still return each part once, because IN matches rows, not list entries.
                for (var i = 0; i < ids.Length; i++)
                {
                    if (i > 0)
                        request += ",";
                    request += ids[i].ToString();
                }
                // Closes the IN list opened on the same line as the column name.
                request += ")" + Environment.NewLine;
                request += ";";
                DbCommand cmd = ConnexionManager.Default.GetCommand(request);
                ConnexionManager.Default.AddParameter(cmd, "@IdCompany", DbType.Int32, iIdCompany);
                SP_DataTable dt = null;
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Part_Table(dt);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns parts that have at least one drawing whose id is in ids. A part with several
        /// matching drawings still appears once, because EXISTS only tests whether a match exists.
        /// </summary>
        public static Part_Table GetPartToUpdateGeometry3DFromDrawings(int iIdCompany, int[] ids)
        {
            try
            {
                string request = string.Empty;
                request += "SELECT" + Environment.NewLine;
                request += "    PRT_ID_PART," + Environment.NewLine;
                request += "	PRT_NB_XSIZE," + Environment.NewLine;
                request += "	PRT_NB_YSIZE," + Environment.NewLine;
                request += "	PRT_NB_ZSIZE," + Environment.NewLine;
                request += "	PRT_CD_VOLUME," + Environment.NewLine;
                request += "	PRT_CD_BARCODE" + Environment.NewLine;
                request += "FROM" + Environment.NewLine;
                request += "	T_PLM_PRT_PART Prt" + Environment.NewLine;
                request += "WHERE" + Environment.NewLine;
                request += "    EXISTS" + Environment.NewLine;
                request += "    (" + Environment.NewLine;
                request += "        SELECT" + Environment.NewLine;
                // This is an SQL line comment that ends at the NewLine, so the following "1" is
                // still parsed as the selected value and no row limit applies.
                request += "            --TOP 25" + Environment.NewLine;
                request += "            1" + Environment.NewLine;
                request += "        FROM" + Environment.NewLine;
                request += "            T_PLM_DWG_DRAWING_DWG Dwg" + Environment.NewLine;
                request += "        WHERE" + Environment.NewLine;
                request += "             Dwg.PRT_ID_PART = Prt.PRT_ID_PART" + Environment.NewLine;
                // The drawing ids are spliced in the same way as the part-id lists. For ids {12,
                // 15} the clause becomes "DWG_ID_DRAWING IN (12,15)", and an empty array produces
                // "IN ()", which SQL Server rejects.
                request += "             AND Dwg.DWG_ID_DRAWING IN (";
                for (var i = 0; i < ids.Length; i++)
                {
                    if (i > 0)
                        request += ",";
                    request += ids[i].ToString();
                }
                // The first parenthesis closes the IN list and the next line closes the EXISTS
                // subquery; both are needed before the terminator.
                request += ")" + Environment.NewLine;
                request += "    )";
                request += ";";

            DbCommand cmd = ConnexionManager.Default.GetCommand(request);
                ConnexionManager.Default.AddParameter(cmd, "@IdCompany", DbType.Int32, iIdCompany);
                SP_DataTable dt = null;
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Part_Table(dt);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the same query and filter as GetPartToUpdateGeometry3DFromProjects, with the ids
        /// matched against PRT_ID_PART.
        /// </summary>
        public static Part_Table GetPartToUpdateGeometry3DFromAssemblies(int iIdCompany, int[] ids)
        {
            try
            {
                string request = string.Empty;
                request += "SELECT " + Environment.NewLine;
                request += "	PRT_ID_PART" + Environment.NewLine;
                request += "	,PRT_NB_XSIZE" + Environment.NewLine;
                request += "	,PRT_NB_YSIZE" + Environment.NewLine;
                request += "	,PRT_NB_ZSIZE" + Environment.NewLine;
                request += "	,PRT_CD_VOLUME" + Environment.NewLine;
                request += "	,PRT_CD_BARCODE" + Environment.NewLine;
                request += "FROM " + Environment.NewLine;
                request += "	T_PLM_PRT_PART AS Part" + Environment.NewLine;
                request += "WHERE " + Environment.NewLine;
                request += "	PRT_ID_PART IN (";
                for (var i = 0; i < ids.Length; i++)
                {
                    if (i > 0)
                        request += ",";
                    request += ids[i].ToString();
                }
                request += ")" + Environment.NewLine;
                request += ";";
                DbCommand cmd = ConnexionManager.Default.GetCommand(request);
                ConnexionManager.Default.AddParameter(cmd, "@IdCompany", DbType.Int32, iIdCompany);
                SP_DataTable dt = null;
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Part_Table(dt);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same PRT_ID_PART filter again; only the layout of the column list differs from
        /// the other part-id methods.
        /// </summary>
        public static Part_Table GetPartToUpdateGeometry3DFromParts(int iIdCompany, int[] ids)
        {
            try
            {
                string request = string.Empty;
                request += "SELECT" + Environment.NewLine;
                request += "	PRT_ID_PART," + Environment.NewLine;
                request += "	PRT_NB_XSIZE," + Environment.NewLine;
                request += "	PRT_NB_YSIZE," + Environment.NewLine;
                request += "	PRT_NB_ZSIZE," + Environment.NewLine;
                request += "	PRT_CD_VOLUME," + Environment.NewLine;
                request += "	PRT_CD_BARCODE" + Environment.NewLine;
                request += "FROM" + Environment.NewLine;
                request += "	T_PLM_PRT_PART As Part" + Environment.NewLine;
                request += "WHERE" + Environment.NewLine;
                request += "	PRT_ID_PART In (";
                for (var i = 0; i < ids.Length; i++)
                {
                    if (i > 0)
                        request += ",";
                    request += ids[i].ToString();
                }
                request += ")" + Environment.NewLine;
                request += ";";
                DbCommand cmd = ConnexionManager.Default.GetCommand(request);
                ConnexionManager.Default.AddParameter(cmd, "@IdCompany", DbType.Int32, iIdCompany);
                SP_DataTable dt = null;
                _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Part_Table(dt);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike most methods here, this one has no try/catch and goes through
        /// ConnexionManager.PlmMain rather than ConnexionManager.Default, casting it to two
        /// connection base classes. An object of neither type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static Part_Table GetPartsForCam3DImportChecking(List<SqlDataRecord> partList)
        {
            string request = string.Empty;

            request += "SELECT" + Environment.NewLine;
            request += "    PRT_ID_PART," + Environment.NewLine;
            request += "	PRT_NB_XSIZE," + Environment.NewLine;
            request += "	PRT_NB_YSIZE," + Environment.NewLine;
            request += "	PRT_NB_ZSIZE," + Environment.NewLine;
            request += "	PRT_CD_VOLUME," + Environment.NewLine;
            request += "	PRT_CD_BARCODE" + Environment.NewLine;
            // PLI_NB_INDICE comes from the left-joined table, so it is null for a part that has no
            // row there for the view's index type.
            request += " ,A.PLI_NB_INDICE AS PLI_NB_INDICE" + Environment.NewLine;
            request += "FROM" + Environment.NewLine;
            request += "	T_PLM_PRT_PART Prt" + Environment.NewLine;
            // This inner join has no condition on Prt, so it pairs each part with the view row of
            // the fixed id. If that row is absent, no part is returned.
            request += " INNER JOIN T_CORE_VIEW_CVW MainView" + Environment.NewLine;
            request += " ON MainView.CVW_ID_VIEW = 70 -- ID DE LA VUE PART" + Environment.NewLine;
            // The left join matches on the view, on the part id stored in PLI_NB_INDICE and on the
            // view's index type. If several rows match, the part is returned once per row.
            request += " LEFT OUTER JOIN T_CORE_ATV_ADDITmainView_ATV A" + Environment.NewLine;
            request += " ON    ( A.CVW_ID_VIEW = MainView.CVW_ID_VIEW )" + Environment.NewLine;
            request += "    AND( A.PLI_NB_INDICE = Prt.PRT_ID_PART )" + Environment.NewLine;
            request += "    AND( A.PTY_ID_PLINDEXTYPE = MainView.PTY_ID_PLINDEXTYPE )" + Environment.NewLine;
            request += "WHERE" + Environment.NewLine;
            // Limits the result to parts whose id appears in the PLI_NB_INDICE column of the table
            // parameter. Duplicate entries in partList do not duplicate parts, because EXISTS only
            // tests for presence.
            request += " EXISTS (SELECT" + Environment.NewLine;
            request += "            MyPlIndice.PLI_NB_INDICE" + Environment.NewLine;
            request += "        FROM " + Environment.NewLine;
            request += "            @MyPlIndice AS MyPlIndice" + Environment.NewLine;
            request += "        WHERE " + Environment.NewLine;
            request += "            Prt.PRT_ID_PART  = MyPlIndice.PLI_NB_INDICE" + Environment.NewLine;
            request += ")";

            // The list of SqlDataRecord rows is then bound as @MyPlIndice, the table the EXISTS
            // filter reads. Each record must therefore supply a PLI_NB_INDICE value for any part
            // to match.
            DbCommand cmd = ((ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetCommand(request);

            ((ConnectionMsSqlBase)NormeLin.ConnexionManager.PlmMain).AddTableParameter(cmd, "@MyPlIndice", partList, "MyPlIndice");

            SP_DataTable dt = null;

            // Fills the table through the same PlmMain connection and again replaces the shared
            // _da.
            _da = ((ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref dt);

            return new Part_Table(dt);
        }

        /// <summary>
        /// Returns the X size, id, reference and barcode, without the Y size, Z size or volume, for
        /// parts whose id is among the PLI_NB_INDICE values in partList. The column order differs
        /// from the other queries, with PRT_NB_XSIZE first.
        /// </summary>
        public static Part_Table GetPartsForRefresh3D(List<SqlDataRecord> partList)
        {
            try
            {
                string request = string.Empty;

                request += "SELECT" + Environment.NewLine;
                request += "	PRT_NB_XSIZE," + Environment.NewLine;
                request += "    PRT_ID_PART," + Environment.NewLine;
                request += "	PRT_CD_REFERENCE," + Environment.NewLine;
                request += "	PRT_CD_BARCODE" + Environment.NewLine;
                request += "FROM" + Environment.NewLine;
                request += "	T_PLM_PRT_PART Prt" + Environment.NewLine;
                request += "WHERE" + Environment.NewLine;
                request += "EXISTS ( SELECT" + Environment.NewLine;
                request += "	                MyPlIndice.PLI_NB_INDICE" + Environment.NewLine;
                request += "				FROM " + Environment.NewLine;
                request += "	                @MyPlIndice AS MyPlIndice" + Environment.NewLine;
                request += "				WHERE " + Environment.NewLine;
                request += "                	Prt.PRT_ID_PART  = MyPlIndice.PLI_NB_INDICE" + Environment.NewLine;
                request += ");";

                // Binds partList the same way as GetPartsForCam3DImportChecking, through PlmMain
                // and the @MyPlIndice table parameter.
                DbCommand cmd = ((ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetCommand(request);

                ((ConnectionMsSqlBase)NormeLin.ConnexionManager.PlmMain).AddTableParameter(cmd, "@MyPlIndice", partList, "MyPlIndice");

                SP_DataTable dt = null;
                // The filled table comes back through dt, and _da is overwritten as in the other
                // methods.
                _da = ((ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref dt);
                return new Part_Table(dt);
            }
            catch
            {
                // Rethrows unchanged, so a failed cast, bind or fill reaches the caller as it was
                // raised.
                throw;
            }
        }
    }
}
