/*
 * Builds workstation queries by concatenating SQL text, binds the company id parameters, fills a
 * data table through the connection manager and wraps the result in a Ws_Table. Every method
 * stores the adapter it gets back in the shared static field aav, so after any call that field
 * holds only the adapter of the most recent query. GetByCpyIdAndType and GetByCpyId then relax
 * ReadOnly and MaxLength on several name, sub-type and line columns so callers can edit those
 * values. GetOnlyUsed is the only method that catches errors; the others let exceptions reach the
 * caller.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Linq;
using WorkstationType = ValvoNia.Base.WorkstationType;

namespace NormeLin.Plm.Ws
{
    public static partial class Ws_Factory
    {
        /// <summary>
        /// Shared by all four methods and overwritten on each call, so a second query, including
        /// one on another thread, replaces the adapter of the first.
        /// </summary>
        static System.Data.Common.DbDataAdapter aav;

        /// <summary>
        /// A null or empty type array returns null rather than an empty table, so callers must
        /// check for null.
        /// </summary>
        static public Ws_Table GetByCpyIdAndType( int cpyId, WorkstationType.WsType[] wsTypes )
        {
            if( wsTypes == null || wsTypes.Length == 0 )
                return null;

            System.Data.Common.DbCommand cmd;
            string cmdText = "";
            cmdText += "SELECT" + System.Environment.NewLine;
            cmdText += "     ws.* " + System.Environment.NewLine;
            cmdText += "    ,. AS NextProcessus " + System.Environment.NewLine;
            cmdText += "FROM pws WS" + System.Environment.NewLine;
            cmdText += " " + System.Environment.NewLine;
            cmdText += ") " + System.Environment.NewLine;
            // Only the company id is a bound parameter; the type filter that follows is written
            // into the text as integer literals.
            cmdText += "Where ws.CpyId = @CpyId1 AND (" + System.Environment.NewLine;

            // The flag keeps the first term free of a leading OR, so the types {2, 5} produce
            // "WsType=2" and then "OR WsType=5", closed by the parenthesis added after the loop.
            bool first = true;
            foreach( var wsType in wsTypes )
            {
                if( first == false )
                    cmdText += "OR ";

                // The enum is cast to its integer value, so the SQL compares against the numeric
                // code and not the enum name.
                cmdText += "WsType=" + ( int )wsType + System.Environment.NewLine;
                first = false;
            }

            cmdText += ") Order by FolderPath" + System.Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand( cmdText );
            ConnexionManager.PlmMain.AddParameter( cmd, "@CpyId1", System.Data.DbType.Int32, cpyId );
            SP_DataTable table = null;
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter( cmd, ref table );
            // Columns are addressed both with and without the "WS." prefix, and each name used
            // here has to exist in the filled table.
            table.Columns[ "WS.ITPsName" ].ReadOnly = false;
            table.Columns[ "WS.SubType" ].MaxLength = 50;
            table.Columns[ "WS.SubType" ].ReadOnly = false;
            table.Columns[ "WS.LineId" ].MaxLength = 50;
            table.Columns[ "WS.LineId" ].MaxLength = 50;
            table.Columns[ "WS.ITPsName" ].ReadOnly = false;
            table.Columns[ "ITPsName" ].ReadOnly = false;
            table.Columns[ "SubType" ].ReadOnly = false;
            table.Columns[ "LineId" ].ReadOnly = false;
            table.Columns[ "ITPsName" ].MaxLength = 50;
            table.Columns[ "SubType" ].MaxLength = 50;

            return new Ws_Table( table );
        }

        /// <summary>
        /// A null connection falls back to the default one, and any connection that is not a
        /// ConnectionMsSqlBase throws, because the multi-id branch needs AddIdListParameter from
        /// that type.
        /// </summary>
        static public Ws_Table GetByCpyIds( HashSet<int> cpyIds, ConnectionFlavorBase connection = null )
        {
            if( connection == null )
                connection = ConnexionManager.Default;

            if( connection is ConnectionMsSqlBase == false )
                throw new InvalidOperationException();

            System.Data.Common.DbCommand cmd;
            // Starting from null works because C# treats a null string as empty when
            // concatenating.
            string cmdText = null;

            cmdText += "SELECT " + System.Environment.NewLine;
            cmdText += "     ws.ITPsName " + System.Environment.NewLine;
            cmdText += "    ,ws.PercentUsed " + System.Environment.NewLine;
            cmdText += "    ,ws.Puid " + System.Environment.NewLine;
            cmdText += "    ,ws.SubType " + System.Environment.NewLine;
            cmdText += "    ,ws.LineId " + System.Environment.NewLine;
            cmdText += "    ,ws.Location  " + System.Environment.NewLine;
            cmdText += "    FROM myPWS AS ws " + System.Environment.NewLine;
            cmdText += "    INNER JOIN fhi EnfantFhi " + System.Environment.NewLine;
            // The two If calls carry complementary conditions, count != 1 and count == 1, so the
            // join tests an IN list for zero or several ids and an equality on @CpyId1 for exactly
            // one, matching the parameter bound below.
            cmdText += $"         ON  ({StringExtensions.If( "enfantFhi.PhiFk_CpyTree IN (@CpyIds) ", cpyIds.Count != 1 )}{StringExtensions.If( "enfantFhi.PhiFk_CpyTree = @CpyId1 ", cpyIds.Count == 1 )})" + System.Environment.NewLine;
            cmdText += "        AND  enfantFhi.PhiFk_CpyItem = ws.CpyId   " + System.Environment.NewLine;
            cmdText += "    INNER JOIN fhi ChapitreFhi  " + System.Environment.NewLine;
            cmdText += "        ON  ChapitreFhi.PhiId = enfantFhi.PhiFk_Pere " + System.Environment.NewLine;
            cmdText += "    WHERE (ws.CpyFk_CpySubType = @iSubType OR ws.CpyFk_CpySubType IS NULL) " + System.Environment.NewLine;

            // With one id its only element is bound as an int; an empty set takes the list branch,
            // so @CpyIds is given an empty list.
            if( cpyIds.Count == 1 )
            {
                cmd = connection.GetCommand( cmdText );
                connection.AddIntParameter( cmd, "@CpyId1", cpyIds.FirstOrDefault() );
            }
            else
            {
                cmd = connection.GetCommand( cmdText );
                ( connection as ConnectionMsSqlBase ).AddIdListParameter( cmd, cpyIds, "@CpyIds" );
            }

            SP_DataTable table = null;
            // Unlike the other methods, this one does not change any column settings after
            // filling.
            aav = connection.GetSPTableEtDataAdapter( cmd, ref table );
            return new Ws_Table( table );
        }


        /// <summary>
        /// The first query part returns workstations whose folder tree is a child of cpyId (via the
        /// subquery), with AlwaysWorking 0; the UNION adds every AutoEnd workstation, with
        /// AlwaysWorking 1, when the company itself has an AutoEnd row. UNION also removes
        /// duplicate rows across both parts.
        /// </summary>
        static public Ws_Table GetByCpyId(int cpyId, bool onlyUsedWs = false, bool withoutAutoEnd = false, bool withBanchInfo = false, bool orderByFeedbackType = false )
        {
            string cmdText = "";
            cmdText += "SELECT " + System.Environment.NewLine;
            cmdText += "     ws.* " + System.Environment.NewLine;
            cmdText += "    ,0 AS AlwaysWorking" + System.Environment.NewLine;
            cmdText += "    FROM myPWS AS ws " + System.Environment.NewLine;
            cmdText += "    INNER JOIN fhi EnfantFhi " + System.Environment.NewLine;
            cmdText += "        ON  (enfantFhi.PhiFk_CpyTree IN  " + System.Environment.NewLine;
            cmdText += "            (SELECT PhiFk_CpyItem FROM fhi WHERE PhiFk_CpyTree = @CpyId1) " + System.Environment.NewLine;

            // withBanchInfo widens the join to workstations directly under cpyId as well as under
            // its children, and later adds a Puid filter on workstation types.
            if( withBanchInfo )
            {
                cmdText += "        OR  enfantFhi.PhiFk_CpyTree = @CpyId1 " + System.Environment.NewLine;
            }

            cmdText += "        ) AND  enfantFhi.PhiFk_CpyItem = ws.CpyId " + System.Environment.NewLine;
            cmdText += "    INNER JOIN fhi ChapitreFhi " + System.Environment.NewLine;
            cmdText += "        ON  ChapitreFhi.PhiId = enfantFhi.PhiFk_Pere " + System.Environment.NewLine;
            cmdText += "    WHERE (ws.CpyFk_CpySubType = @iSubType OR ws.CpyFk_CpySubType IS NULL) " + System.Environment.NewLine;

            // onlyUsedWs keeps only working workstations whose StateStart is one of the six listed
            // codes.
            if(onlyUsedWs) 
            { 
                cmdText += "   AND ws.WsWorking = 1 " + System.Environment.NewLine;
                cmdText += "   AND (ws.StateStart = 4 OR ws.StateStart = 7 OR ws.StateStart = 8 OR ws.StateStart = 9 OR ws.StateStart = 11 OR ws.StateStart = 12) " + System.Environment.NewLine;
            }

            if(withBanchInfo)
            { 
            cmdText += "   AND ws.Puid IN (SELECT wst.Fk_Ws  FROM pwst wst WHERE wst.WsType != @MonitoringWithoutProd AND EnfantFhi.PhiId  = ws.FolderPath_Hierarchy_Fk) " + System.Environment.NewLine;
            }

            cmdText += "   Union " + System.Environment.NewLine;
            cmdText += "   Select  Distinct " + System.Environment.NewLine;
            cmdText += "             AE.* " + System.Environment.NewLine;
            cmdText += "     , 1 AS AlwaysWorking " + System.Environment.NewLine;
            cmdText += "   From pWS Min INNER JOIN pWS AE ON Min.AutoEnd = 1 And AE.AutoEnd = 1" + System.Environment.NewLine;
            cmdText += "   WHERE Min.CpyId = @CpyId1" + System.Environment.NewLine;

            // The join above already requires Min.AutoEnd = 1, so adding Min.AutoEnd = 0 makes the
            // second part return no rows and leaves only the first part.
            if(withoutAutoEnd)
            { 
            cmdText += "   AND Min.AutoEnd = 0 " + System.Environment.NewLine;
            }

            // This ORDER BY applies to the whole UNION result; without the flag, row order is not
            // specified.
            if( orderByFeedbackType )
            { 
            cmdText += "    ORDER BY FolderPath " + System.Environment.NewLine;
            }

            var cmd = ConnexionManager.PlmMain.GetCommand( cmdText );

            ConnexionManager.PlmMain.AddParameter( cmd, "@CpyId1", System.Data.DbType.Int32, cpyId );
            SP_DataTable table = null;
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter( cmd, ref table );
            // The column changes run after the fill because the columns only exist once the table
            // has its schema.
            table.Columns[ "numberOfGrouped" ].ReadOnly = false;
            table.Columns[ "LineId" ].MaxLength = 50;
            table.Columns[ "SubType" ].MaxLength = 50;
            table.Columns[ "SubType" ].ReadOnly = false;
            table.Columns[ "ITPsName" ].ReadOnly = false;
            table.Columns[ "ITPsName" ].MaxLength = 50;
            table.Columns[ "WS.ITPsName" ].ReadOnly = false;
            table.Columns[ "WS.SubType" ].MaxLength = 50;
            table.Columns[ "WS.SubType" ].ReadOnly = false;
            table.Columns[ "WS.LineId" ].MaxLength = 50;
            table.Columns[ "WS.ITPsName" ].ReadOnly = false;

            Ws_Table workstationTable = new Ws_Table( table );

            return workstationTable;
        }

        /// <summary>
        /// Returns workstations whose folder tree is exactly cpyId, with no child-level subquery
        /// and no working or state filter, sorted by FolderPath.
        /// </summary>
        static public Ws_Table GetOnlyUsed( int cpyId )
        {
            System.Data.Common.DbCommand cmd;
            Ws_Table workstationTable = null;

            try
            { 
            string cmdText = "";
            cmdText += "SELECT " + System.Environment.NewLine;
            cmdText += "     ws.* " + System.Environment.NewLine;
            cmdText += "    FROM myPWS AS ws " + System.Environment.NewLine;
            cmdText += "    INNER JOIN fhi EnfantFhi " + System.Environment.NewLine;
            cmdText += "        ON  enfantFhi.PhiFk_CpyTree = @CpyId1 " + System.Environment.NewLine;
            cmdText += "        AND  enfantFhi.PhiFk_CpyItem = ws.CpyId " + System.Environment.NewLine;
            cmdText += "    INNER JOIN fhi ChapitreFhi " + System.Environment.NewLine;
            cmdText += "        ON  ChapitreFhi.PhiId = enfantFhi.PhiFk_Pere " + System.Environment.NewLine;
            cmdText += "    WHERE (ws.CpyFk_CpySubType = @iSubType OR ws.CpyFk_CpySubType IS NULL) " + System.Environment.NewLine;
            cmdText += "    ORDER BY ws.FolderPath ASC " + System.Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand( cmdText );
            ConnexionManager.PlmMain.AddParameter( cmd, "@CpyId1", System.Data.DbType.Int32, cpyId );
            SP_DataTable table = null;
            aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter( cmd, ref table );
            workstationTable = new Ws_Table( table );
            }
            catch( Exception e )
            {
                // Any failure, whether in building the command or in filling the table, is logged
                // and turned into null, so callers cannot tell an error from having no table.
                Log.WriteLog( e, "", "", false );
                return null;
            }

            return workstationTable;
        }
    }
}
