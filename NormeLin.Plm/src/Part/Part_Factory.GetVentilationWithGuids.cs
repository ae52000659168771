/*
 * Reads hull part data from the PLM main database, or from a connection passed in, into
 * SP_DataTable results built from parameterised SQL. Each method builds its query text, binds
 * parameters on a command from the connection, and fills a table through the connection's adapter
 * helper. The adapter lands in the class-wide _da field, so each call replaces the adapter left by
 * the previous one. The import-based overload of GetPartInfoForElementList first collects the ids
 * of type-4 parts for an import, then hands them to the level-based overload, which assembles its
 * SQL according to the level, the sub-assembly flag and Param.GestionGuid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// fonctions communes arround Hull's Part 
    /// </summary>
    public static partial class Part_Factory
    {

        /// <summary>
        /// retourne la ventilation pour un navire sous forme de classe générique SP
        /// </summary>
        public static DataTable GetVentilationWithGuids(int cpyId)
        {
            // Ventilation rows are filtered on one ship company, whose id is bound as
            // @ID_SHIPCOMPANY once the command exists.
            const string query = @"SELECT ADG_ID, PREFORM, RUBRIC_1, RUBRIC_2, RUBRIC_3, RUBRIC_4, VENTIL_GROUP, ADG_C FROM SP_VENTIL WHERE ID_SHIPCOMPANY = @ID_SHIPCOMPANY";
            SP_DataTable dataTable = null;
            var command = ConnexionManager.PlmMain.GetCommand(query);
            // CommandTimeout is in seconds, so this query may run for up to five minutes before
            // the command gives up.
            command.CommandTimeout = 300;
            dataTable = null;

            ConnexionManager.PlmMain.AddIntParameter(command, "ID_SHIPCOMPANY", cpyId);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable, false, false);
            // Clears the read-only flag on ADG_ID after the fill so callers can assign new values
            // to that column in the returned table.
            dataTable.Columns["ADG_ID"].ReadOnly = false;
            return dataTable;
        }

        #region calcul Xarete et Yarete 
        /// <summary>
        /// retourne les informations necessaire pour calculer les X et Y 
        /// </summary>
        public static DataTable GetBasicInfoByIdList(IEnumerable<int> pceIds, ConnectionMsSql connection = null)
        {
            // A null connection falls back to ConnexionManager.PlmMain, the same default the other
            // methods use.
            if (connection == null)
                connection = ConnexionManager.PlmMain;
            if (pceIds == null)
                throw new ArgumentNullException("GetPartInfoForElementList((int)Level.Part, pceIds, false)");

            // @IdList is read as a table (SELECT * FROM @IdList), so only parts whose ID_PART
            // appears in the passed id list come back.
            const string query = @"SELECT
                                    ID_PART , PART_NAME
                                   ,ID_FATHER , PART_TYPE , MAT_ID , SYM3D , PART_FK
                                   ,PIECE_FK , PIECE_UP , FLIP_OVER 
                                   ,TOP_DECK
                                   ,SIDE
                                    FROM SP_PART 
    WHERE ID_PART IN (SELECT	* FROM	@IdList)";

            SP_DataTable dataTable = null;
            var command = connection.GetCommand(query);
            connection.AddIntListParameter(command, "IdList", pceIds);

            // Uses the helper's default flags, while the other fills in this class pass false,
            // false explicitly.
            _da = connection.GetSPTableEtDataAdapter(command, ref dataTable);
            return dataTable;
        }
        #endregion

        #region Hull Element
        /// <summary>
        /// retourne les informations de partMaster pour la liste plateForm 
        /// </summary>
        public static DataTable GetPartInfoForElementList(int idImport, ConnectionMsSql connection = null)
        {
            List<int> pcesIds = new List<int>();
            System.Data.DataTable idsTable = GetPartIdFOrElementList(idImport, connection);
            // A null or empty id table leaves pcesIds empty, and the level-based overload is still
            // called with that empty list.
            if (idsTable != null && idsTable.Rows.Count > 0)
                foreach (System.Data.DataRow row in idsTable.Rows)
                    pcesIds.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["ID_PART"], 0));

            // Always asks for part-level dimensions from SP_PART_VISU, without the sub-assembly
            // FROM and join block.
            return GetPartInfoForElementList(Level.Part, pcesIds, withSubAssembly: false, connection: connection);
        }

        public static SP_DataTable GetPartIdFOrElementList(int idImport, ConnectionMsSql connection = null)
        {
            // Keeps only rows of PART_TYPE 4 that belong to the given import.
            const string query = @"SELECT
                                      ID_PART
                                      FROM SP_PART
                                      WHERE PART_TYPE = 4 AND ID_IMPORT = @ID_IMPORT
                                      ;";

            // GetSP receives _da by reference and runs on ConnexionManager.PlmMain, binding
            // idImport to @ID_IMPORT.
            return ConnexionManager.PlmMain.GetSP(ref _da, query, "ID_IMPORT", idImport);
        }
        #endregion

        /// <summary>
        /// retourne les informations de PART_MASTER pour d'autres systemes 
        /// </summary>
        public static DataTable GetPartInfoForElementList(Level level, IEnumerable<int> idList, bool withSubAssembly = false, ConnectionMsSql connection = null)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;
            if (idList == null)
                throw new ArgumentNullException("GetPartInfoForElementList((int)Level.Part, pceIds, false)");

            string query = "";
            // With GestionGuid on, the first column is ID_GGUID. It takes SP_GUID_DATA.GUID when
            // that is not null, else SP_PART.ID_GGUID.
            if (!ValvoNia.Base.Param.GestionGuid)
                query =  "SELECT\n";
            else
                query = @"SELECT
		ISNULL(SP_GUID_DATA.GUID,SP_PART.ID_GGUID)  AS ID_GGUID ";
            query += @"
	,SP_PART.ID_PART
	,SP_PART.PART_NAME 
	,SP_PART.ID_FATHER 
	,SP_PART.PART_TYPE 
	,SP_PART.PART_FK 
	,SP_PART.PIECE_FK 
	,SP_PART.PIECE_UP 
	,SP_PART.FLIP_OVER 
	,SP_PART.SYM3D
	,SP_PART.SIDE
	,SP_PART.TOP_DECK";
            // The level picks which table supplies the dimension columns: Assy reads SP_PART_ASSY,
            // Part reads SP_PART_VISU, PartSs reads SP_PART_VISU_SS, and PartSsAss reads
            // SP_PART_ASSY_SS. Any other level throws ArgumentOutOfRangeException.
            if (level == Level.Assy)
                query += @"
	,SP_PART_ASSY.LENGHT
	,SP_PART_ASSY.THIKNESS 
	,SP_PART_ASSY.RADIUS 
	,SP_PART_ASSY.WIDTH 
	,SP_PART_ASSY.HEIGHT 
	,SP_PART_ASSY.LENGHT_E 
	,SP_PART_ASSY.WIDTH_E 
	,SP_PART_ASSY.HOLE_PARAM_0 
	,SP_PART_ASSY.HOLE_PARAM_1";
            else if (level == Level.Part)
            {
                query += @"
	,SP_PART_VISU.LENGHT
	,SP_PART_VISU.THIKNESS 
	,SP_PART_VISU.RADIUS 
	,SP_PART_VISU.WIDTH 
	,SP_PART_VISU.HEIGHT 
	,SP_PART_VISU.LENGHT_E 
	,SP_PART_VISU.WIDTH_E 
	,SP_PART_VISU.HOLE_PARAM_0 
	,SP_PART_VISU.HOLE_PARAM_1";
                // The FROM SP_PART clause and the LEFT JOIN to the visual table are appended only
                // when withSubAssembly is true.
                if (withSubAssembly)
                {
                    query += @" 
FROM SP_PART" + Environment.NewLine;
                    query += @"	LEFT JOIN SP_PART_VISU ON SP_PART.ID_PART = SP_PART_VISU.ID_PART";
                }
            }
            else if (level == Level.PartSs)
            {
                query += @"
	,SP_PART_VISU_SS.LENGHT
	,SP_PART_VISU_SS.THIKNESS
	,SP_PART_VISU_SS.RADIUS
	,SP_PART_VISU_SS.WIDTH
	,SP_PART_VISU_SS.HEIGHT
	,SP_PART_VISU_SS.LENGHT_E
	,SP_PART_VISU_SS.WIDTH_E
	,SP_PART_VISU_SS.HOLE_PARAM_0
	,SP_PART_VISU_SS.HOLE_PARAM_1";
                if (withSubAssembly)
                {
                    query += @" 
FROM SP_PART" + Environment.NewLine;
                    query += @"	LEFT JOIN SP_PART_VISU_SS ON SP_PART.ID_PART = SP_PART_VISU_SS.ID_PART";
                }
            }
            else if (level == Level.PartSsAss)
            {
                // For PartSsAss the dimension columns and FROM SP_PART are added only with
                // withSubAssembly, but the three joins after this block are appended either way.
                if (withSubAssembly)
                {
                    query += @"
	,SP_PART_ASSY_SS.LENGHT
	,SP_PART_ASSY_SS.THIKNESS
	,SP_PART_ASSY_SS.RADIUS
	,SP_PART_ASSY_SS.WIDTH
	,SP_PART_ASSY_SS.HEIGHT
	,SP_PART_ASSY_SS.LENGHT_E
	,SP_PART_ASSY_SS.WIDTH_E
	,SP_PART_ASSY_SS.HOLE_PARAM_0
	,SP_PART_ASSY_SS.HOLE_PARAM_1";
                    query += @" 
FROM SP_PART" + Environment.NewLine;
                }
                // SP_PART_VISU is joined on ID_FATHER here, so the visual row is the parent part's
                // and not the sub-assembly part's own.
                query += @"	LEFT JOIN SP_PART_ASSY_SS ON SP_PART.ID_PART = SP_PART_ASSY_SS.ID_PARTSSMASTER
							LEFT JOIN SP_PART_VISU ON SP_PART.ID_FATHER = SP_PART_VISU.ID_PART
							LEFT JOIN SP_PART_ASSY_SS_LINK ON SP_PART_ASSY_SS.ID_PARTSSMASTER = SP_PART_ASSY_SS_LINK.ID_PARTSSMASTER" + Environment.NewLine;
            }
            else
                throw new ArgumentOutOfRangeException("GetPartInfoForElementList");
            // This join supplies the SP_GUID_DATA.GUID used by the ISNULL column and by the WHERE
            // filter, matching ID_PART to ID_GUIDDATA.
            if (Param.GestionGuid)
                query += @"
	LEFT JOIN SP_GUID_DATA ON SP_PART.ID_PART = SP_GUID_DATA.ID_GUIDDATA";
            query += Environment.NewLine;
            SP_DataTable dataTable = null;

            // pour recupéré les parts master al'envers
            query += GetQueryMasterPartTableForPartList("TPART_MASTERF","ID_PART") + Environment.NewLine;

            // pour faire le lien avec la plateforme 
            query += GetQueryFinishedPartTableForPartList("TPART_MASTERF","ID_PART") + Environment.NewLine;

            //la condition 
            query += @"
UNPIVOT 
(
pcenum
FOR 
ID_PART
IN (ID_PART_FROM, ID_PART_TO, ID_GSTR)
)
AS incoming 

JOIN SP_PART 
ON SP_PART.ID_PART = incoming.pcenum
                           		
where 
" + (Param.GestionGuid ? @"
ISNULL(SP_GUID_DATA.GUID," + Environment.NewLine + "SP_PART.ID_GGUID)" : "") + @"
    IN ( SELECT * FROM @CopyGuid2 )" + (Param.GestionGuid ? @"
    AND SP_GUID_DATA.GUID IS NOT NULL" : "") + @"
" + Environment.NewLine;

            // The id list is bound as @CopyGuid2. With GestionGuid on, rows must also have a
            // non-null SP_GUID_DATA.GUID, so the ISNULL fallback to ID_GGUID never admits a row in
            // the filter.
            var command = connection.GetCommand(query);
            connection.AddIntListParameter(command, "CopyGuid2", idList);

            _da = connection.GetSPTableEtDataAdapter(command, ref dataTable, false, false);
            // ID_PART becomes the primary key so callers can use Rows.Find. Setting the key throws
            // if the result holds duplicate ID_PART values.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["ID_PART"] };
            return dataTable;
        }

        /// <summary>
        /// retourne les informations necessaire pour calculer les X-Yrete
        /// </summary>
        public static DataTable GetDrillingXForPart(int pceId, ConnectionMsSql connection = null)
        {
            string query;
            if (connection == null)
                connection = ConnexionManager.PlmMain;
            SP_DataTable dataTable = null;

            // Selects difference rows whose target part matches pceId in one of two ways. Either
            // pceId is the target's PIECE_FK or PIECE_UP and its GMADIR is -1, or it equals
            // PIECE_TO or PIECE_RADIATE. PIECE_TO is returned under the name ID_PART.
            query = @"SELECT
	DIF_TYPE
	,PIECE_TO AS ID_PART
	,X_POS
	,TXA
	,TYA
	,TLA
	,LA
	,RA
	,ALGO_EXE
FROM SP_DIFFERENCE
	INNER JOIN SP_PART ON SP_DIFFERENCE.PART_TO = SP_PART.ID_PART
WHERE
	((@pceId IN (PIECE_FK,PIECE_UP)AND SP_PART.GMADIR = -1) OR PIECE_TO = @pceId  OR PIECE_RADIATE = @pceId)
";
            var command = connection.GetCommand(query);
            // The single @pceId parameter serves all four comparisons in the WHERE clause.
            connection.AddIntParameter(command, "pceId", pceId);
            _da = connection.GetSPTableEtDataAdapter(command, ref dataTable, false, false);
            return dataTable;
        }

    }
}
