/*
 * Builds SQL text for nest bars and loads the matching rows into NestBar_Table objects.
 * GetExportStateBar, GetExportStateBundle and GetQueryByNesId only return query strings for a
 * caller to run. Every other method runs its query: it takes a connection (PlmMain unless one is
 * passed, or Default in GetById), builds a command, binds an int parameter and fills an
 * SP_DataTable through GetSPTableEtDataAdapter. Each loading method overwrites the class-wide
 * dataAdapter field, so that adapter always belongs to the most recent load. Some loaders then
 * change ReadOnly and AllowDBNull on the filled columns so that callers can edit the rows in
 * memory.
 */
using ValvoNia.Base;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.NestBar
{
    public static partial class NestBar_Factory
    {
        /// <summary>
        /// Returns the export query for bars and does not run it. The caller must supply a
        /// single-column table named tableName that holds nest bar ids, because the query reads it
        /// with SELECT *. A row is kept when its id is in that table or when its parent bar id is
        /// in it, so the sub-bars of each selected bar come back with it.
        /// </summary>
        public static string GetExportStateBar( string tableName = "@SELECTED_BARS" )
        {
            // A null nest name is replaced by 'NstId=' followed by the id, so id 42 with no name
            // is exported as NstId=42.
            string tt = "" +
                "SELECT\r\n" +
                "	 nest." + NestColDef.NestId + "     " + "AS " + NestColNames.NestId + "\r\n" +
                "	,COALESCE( nest." + NestColDef.NestName + ", " + "CONCAT( 'NstId=', nest." + NestColDef.NestId + ") ) " + "\r\n" +
                "                        AS " + NestColNames.NestName + "\r\n" +
                "	,nest." + NestColDef.NestChuckingWay + "  " + "AS " + NestColNames.NestChuckingWay + "\r\n" +
                "	,nest." + NestColDef.NestBarLenght + "    " + "AS " + NestColNames.NestBarLenght + "\r\n" +
                "	,nest." + NestColDef.SolrozoMatId + "        " + "AS " + NestColNames.SolrozoMatId + "\r\n" +
                "	,nest." + NestColDef.OpenKey + "          " + "AS " + NestColNames.OpenKey + "\r\n" +
                "	,nest." + NestColDef.CuttingKitId + "     " + "AS " + NestColNames.CuttingKitId + "\r\n" +
                "	,nest." + NestColDef.WorkshopId + "       " + "AS " + NestColNames.WorkshopId + "\r\n" +
                "FROM " + NestTable.TableName + " nest\r\n" +
                "WHERE nest." + NestColDef.NestId + " IN ( SELECT * FROM " + tableName + " )\r\n" +
                "   OR nest." + NestColNames.ParentBarId + " IN ( SELECT * FROM " + tableName + " )\r\n";
            return tt;
        }

        /// <summary>
        /// Builds the same column list as GetExportStateBar but filters only on the nest id. Rows
        /// that are merely children of a selected id are not included.
        /// </summary>
        public static string GetExportStateBundle( string tableName = "@SELECTED_BUNDLES" )
        {
            string tt = "" +
                "SELECT\r\n" +
                "	 nest." + NestColDef.NestId + "     " + "AS " + NestColNames.NestId + "\r\n" +
                "	,COALESCE( nest." + NestColDef.NestName + ", " + "CONCAT( 'NstId=', nest." + NestColDef.NestId + ") ) " + "\r\n" +
                "                        AS " + NestColNames.NestName + "\r\n" +
                "	,nest." + NestColDef.NestChuckingWay + "  " + "AS " + NestColNames.NestChuckingWay + "\r\n" +
                "	,nest." + NestColDef.NestBarLenght + "    " + "AS " + NestColNames.NestBarLenght + "\r\n" +
                "	,nest." + NestColDef.SolrozoMatId + "        " + "AS " + NestColNames.SolrozoMatId + "\r\n" +
                "	,nest." + NestColDef.OpenKey + "          " + "AS " + NestColNames.OpenKey + "\r\n" +
                "	,nest." + NestColDef.CuttingKitId + "     " + "AS " + NestColNames.CuttingKitId + "\r\n" +
                "	,nest." + NestColDef.WorkshopId + "       " + "AS " + NestColNames.WorkshopId + "\r\n" +
                "FROM " + NestTable.TableName + " nest\r\n" +
                "WHERE nest." + NestColDef.NestId + " IN ( SELECT * FROM " + tableName + " )\r\n";
            return tt;
        }

        /// <summary>
        /// Gets all records from [Coupe].[Nest]
        /// </summary>
        public static NestBar_Table GetAll()
        {
            // Runs the NestSPDef.Select procedure on PlmMain and stores its adapter in the shared
            // dataAdapter field.
            return new NestBar_Table(
                    ConnexionManager.PlmMain.GetSPAll(
                        NestSPDef.Select,
                        out dataAdapter));
        }

        /// <summary>
        /// Gets the record from [Coupe].[Nest] based on its id.
        /// </summary>
        /// <param name="barId"></param>
        /// <param name="connection">Connexion à utiliser.</param>
        public static NestBar_Table GetById( int barId
                                           , bool getType = false
                                           , ConnectionFlavorBase connection = null )
        {
            // With no connection given this method falls back to ConnexionManager.Default, while
            // the other loaders fall back to PlmMain.
            string rqSql = string.Empty;
            DbCommand myDbCommand;
            if( connection == null )
            {
                connection = ConnexionManager.Default;
            }
            // With getType false the rows come from the TypeBarDef.SpNestTypById procedure, and
            // the method returns before the ad hoc query below is built.
            if ( getType == false )
            {
                return new NestBar_Table(
                        connection.GetSPById(TypeBarDef.SpNestTypById
                                            , TypeBarDef.SelId
                                            , barId
                                            , out dataAdapter
                                            , ""));
            }
            // With getType true the method reads the view named by NestSPDef.ViewAllProperties. It
            // filters the NestColDef.NestId column with barId.
            SP_DataTable myDataTable = null;
            rqSql = string.Empty;
            rqSql += "SELECT *" + Environment.NewLine;
            rqSql += "FROM" + Environment.NewLine;
            rqSql += "	" + NestSPDef.ViewAllProperties + Environment.NewLine;
            rqSql += "WHERE" + Environment.NewLine;
            rqSql += "	 " + NestColDef.NestId + " = @NstBarId" + Environment.NewLine;
            myDbCommand = connection.GetCommand(rqSql);
            // The parameter name held in NestSPDef.NestBarId has to match the @NstBarId
            // placeholder written into the SQL above, or the command fails when it runs.
            connection.AddIntParameter(myDbCommand, NestSPDef.NestBarId, barId);
            dataAdapter = connection.GetSPTableEtDataAdapter(myDbCommand, out myDataTable);
            return new NestBar_Table(myDataTable);
        }

        /// <summary>
        /// Use in deletion.
        /// </summary>
        /// <param name="barIds">Array for the select statemnts.</param>
        public static NestBar_Table GetByIdList( int[] barIds
                                               , ConnectionFlavorBase cnxObject = null )
        {
            // The ids go to the server as one table-valued parameter rather than as text in the
            // SQL string, so the length of the array does not change the query text.
            if(cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            string rqSql = string.Empty;
            DbCommand myDbCommand;
            ConnectionMsSqlBase myMsConnexion;
            SP_DataTable myDataTable = null;

            rqSql = "";
            rqSql += "SELECT *" + Environment.NewLine;
            rqSql += "FROM " + NestTable.TableName + Environment.NewLine;
            // The nest bar rows are filtered on the bar ids that AddIntListParameter puts in the
            // table-valued parameter.
            rqSql += "WHERE NstBarId IN ( SELECT * FROM @NEST_BAR_IDS )" + Environment.NewLine;
            myDbCommand = cnxObject.GetCommand( rqSql );
            // Only a ConnectionMsSqlBase offers AddIntListParameter. For any other connection
            // flavor the method throws before the command runs.
            myMsConnexion = cnxObject as ConnectionMsSqlBase;
            if( myMsConnexion == null )
            {
                throw new ArgumentOutOfRangeException("Liste des ids trop grande.");
            }
            myMsConnexion.AddIntListParameter( myDbCommand
                                             , "@NEST_BAR_IDS"
                                             , barIds );
            // Fills the table and replaces the shared dataAdapter with the one for this id list.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter( myDbCommand, out myDataTable );
            return new NestBar_Table(  myDataTable );
        }

        /// <summary>
        /// Loads every nest bar row of one nest from NestTable.TableName. Unlike GetByNesId, it
        /// applies no priority, transfer or sub-bar filter.
        /// </summary>
        public static NestBar_Table GetByIdNesId( int nesId
                                                , ConnectionFlavorBase connection = null )
        {
            string rqSql = string.Empty;
            DbCommand myDbCommand;
            if( connection == null )
            {
                connection = ConnexionManager.PlmMain;
            }
            SP_DataTable myDataTable = null;
            rqSql = "";
            rqSql += "SELECT *" + Environment.NewLine;
            rqSql += "FROM " + NestTable.TableName + Environment.NewLine;
            rqSql += "WHERE " + NestColDef.NestId + " = @NstNesId";
            myDbCommand = connection.GetCommand(rqSql);
            // NestSPDef.NestId must name the @NstNesId placeholder used in the WHERE clause.
            connection.AddIntParameter(myDbCommand, NestSPDef.NestId, nesId);
            dataAdapter = connection.GetSPTableEtDataAdapter(myDbCommand, out myDataTable);
            return new NestBar_Table(myDataTable);
        }

        /// <summary>
        /// Get everything related to a [NstBar] where id = barId Or
        /// where pBarId = barId.
        /// </summary>
        /// <param name="barId"></param>
        public static NestBar_Table GetBarAndSubbarsById(int barId)
        {
            // Reads the view of all properties for the bar itself and for every row whose parent
            // is that bar. The longest bar comes first because the query sorts on BarLenght
            // descending.
            DbCommand myDbCommand;
            SP_DataTable myDataTable = null;
            try
            {
                string rqSql = string.Empty;
                rqSql += "SELECT" + Environment.NewLine;
                rqSql += "	*" + Environment.NewLine;
                rqSql += "FROM" + Environment.NewLine;
                rqSql += "	" + NestSPDef.ViewAllProperties + Environment.NewLine;
                rqSql += "WHERE" + Environment.NewLine;
                rqSql += "	 " + NestColNames.NestId + " = @NstBarId" + Environment.NewLine;
                rqSql += "	OR " + NestColNames.ParentBarId + " = @NstBarId" + Environment.NewLine;
                rqSql += "ORDER BY " + NestColNames.BarLenght + " DESC" + Environment.NewLine;
                myDbCommand = ConnexionManager.PlmMain.GetCommand( rqSql );
                // Both conditions in the WHERE clause use the same @NstBarId placeholder, so
                // binding the parameter once covers both.
                ConnexionManager.PlmMain.AddParameter( myDbCommand
                                            , NestSPDef.NestBarId
                                            , System.Data.DbType.Int32
                                            , barId );
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter( myDbCommand, out myDataTable );
                return new NestBar_Table( myDataTable );
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Query of the simulation network of a nest.
        /// </summary>
        /// <param name="nesId"></param>
        public static string GetQueryByNesId(int nesId)
        {
            // Returns the process or possibility id for each element of the nest's simulation
            // network. The network JSON of the RunPoss row whose send and receive commands are
            // AskFo and GetFo is split by dbo.Json2Table on '$.Data[*]'. nesId is written straight
            // into the text rather than bound as a parameter. The LEFT OUTER JOIN keeps bars that
            // have no such RunPoss row, and OUTER APPLY keeps bars whose network yields no
            // elements.
            string rtn = "" +
                "SELECT" + Environment.NewLine +
                "	 networkk.ProcIdOrPossId" + Environment.NewLine +
                "	,networkj.Json $JSON_SIMULATION$" + Environment.NewLine +
                "FROM Coupe.NstBar nest" + Environment.NewLine +
                "LEFT OUTER JOIN Coupe.RunPoss networkj" +
                " ON nest.NstBarId = networkj.NstBarId" +
                " AND networkj.JsonModelSendCommand = 'AskFo'" +
                " AND networkj.JsonModelReceiveResponse = 'GetFo'" + Environment.NewLine +
                "OUTER APPLY dbo.Json2Table( networkj.Network, '$.Data[*]', '{\"property\" : [" +
                    "{ \"alias\" : [\"displ\", \"$.displ\"] }," +
                    "{ \"alias\" : [\"Elements\", \"$.Elements\"] }," +
                    "{ \"alias\" : [\"NodeByExMem\", \"$.NodeByExMem\"] }," +
                    "{ \"alias\" : [\"NodeByInMem\", \"$.NodeByInMem\"] }," +
                    "{ \"alias\" : [\"posAbsMem\", \"$.posAbsMem\"] }," +
                    "{ \"alias\" : [\"posAbsNode\", \"$.posAbsNode\"] }," +
                    "{ \"alias\" : [\"posRelNode\", \"$.posRelNode\"] }," +
                    "{ \"alias\" : [\"TypeElement\", \"$.TypeElement\"] }," +
                    "{ \"alias\" : [\"NodesByLevel\", \"$.NodesByLevel\"] }," +
                    "{ \"alias\" : [\"AbsTimesNode\", \"$.AbsTimesNode\"] }," +
                    "{ \"alias\" : [\"TargetTimesMem\", \"$.TargetTimesMem\"] }," +
                    "{ \"alias\" : [\"DistMem\", \"$.DistMem\"] }," +
                    "{ \"alias\" : [\"ProcIdOrPossId\", \"$.ProcIdOrPossId\"] }," +
                    "{ \"alias\" : [\"ZoneType\", \"$.ZoneType\"] }," +
                    "{ \"alias\" : [\"LineIndex\", \"$.LineIndex\"] }," +
                    "{ \"alias\" : [\"SYMMETRIC\", \"$.SYMMETRIC\"] }," +
                    "{ \"alias\" : [\"InvSYMMETRIC\", \"$.InvSYMMETRIC\"] }," +
                    "{ \"alias\" : [\"OptTargetTimesMem\", \"$.OptTargetTimesMem\"] }," +
                    "{ \"alias\" : [\"MinTargetTimesMem\", \"$.MinTargetTimesMem\"] }," +
                    "{ \"alias\" : [\"MaxTargetTimesMem\", \"$.MaxTargetTimesMem\"] }] }' ) networkk" + Environment.NewLine +
                "WHERE nest.NestId = " + nesId.ToString() + Environment.NewLine;
            return rtn;
        }

        /// <summary>
        /// Récupère la nappe complète.
        /// </summary>
        /// <param name="nesId"></param>
        /// <param name="gestStorage">True = Télécharge une la photo
        /// du stock tel qu’il est au moment du fetch.
        /// Pas les modifs eventuelles.
        /// Ne lock pas avec le stockage.</param>
        /// <param name="getSubbars">False = les sous-barres ne sont pas récupérées.</param>
        public static NestBar_Table GetByNesId( int nesId
                                              , bool gestStorage = false
                                              , bool getSubbars = true )
        {
            // Returns the bars of one nest together with computed columns: material name, a stock
            // lock flag, a simulation flag and the simulation process id. With gestStorage,
            // dimension columns are also filled from the current stock rows.
            DbCommand myDbCommand;
            NestBar_Table rtable;
            SP_DataTable myDataTable = null;
            try
            {
                string rqSql = string.Empty;
                rqSql += "SELECT" + Environment.NewLine;
                rqSql += "	 nest.*" + Environment.NewLine;
                // CASE WHEN 1 = 0 is never true, so these columns are always NULL. They still take
                // the type of BarLenght and SolrozoMatId, which keeps the column set the same as
                // in the gestStorage branch.
                if ( gestStorage == false )
                {
                    rqSql += "	,CASE WHEN 1 = 0 THEN nest.BarLenght END " + NestColNames.NesMasXLength +
                             " ,CASE WHEN 1 = 0 THEN nest.SolrozoMatId END " + NestColNames.NesMasY + Environment.NewLine;
                }
                else
                {
                    rqSql += "	,netdim.NesMasXLength " + NestColNames.NesMasXLength +
                             " ,netdim.NesMasY " + NestColNames.NesMasY + Environment.NewLine;
                }
                // HasSimulation is 0 when JsonSimulation is NULL or an empty string, and 1
                // otherwise. OrderLocksBar becomes 0 through COALESCE when the sto lookup finds no
                // row.
                rqSql += "	,simulation.ProcIdOrPossId " + NestColNames.ProcIdOrPossId +
                         " ,(case when typ.SolrozoMatName IS NULL then null else CAST(typ.SolrozoMatName as nvarchar(255))  end) " + NestColNames.SolrozoMatName +
                         " ,CONVERT( BIT, COALESCE(sto.SttOffer, 0) ) " + NestColNames.OrderLocksBar +
                         " ,(CASE WHEN coalesce( nest.JsonSimulation, '') = '' THEN 0 else 1 end) " + NestColNames.HasSimulation +
                         " ,CONVERT( BIT, 0 ) " + NestColNames.ModifiedManuallyFkstock + Environment.NewLine;
                rqSql += "FROM " + NestTable.TableName + "	nest" + Environment.NewLine;
                rqSql += "LEFT OUTER JOIN Fab.SolrozoMat typ ON typ.SolrozoMatId = nest.SolrozoMatId" + Environment.NewLine;
                // sto takes the first over-stock row with SttOffer set for this bar. It finds none
                // when the nest's TransferRefType equals NestConst.sfTransSplit, and a missing
                // TransferRefType counts as 0.
                rqSql += "OUTER APPLY ( SELECT TOP 1 StockOver.NstBarId, StockOver.SttOffer FROM " + StockTakeNstTable.TableNameOver + " StockOver" +
                         " WHERE CONVERT( BIT, StockOver.SttOffer ) = 1 AND StockOver.NstBarId = nest.NstBarId" +
                         " AND COALESCE( nest.TransferRefType, 0 ) <> " + NestConst.sfTransSplit + " ) sto" + Environment.NewLine;
                if ( gestStorage == true )
                {
                    // netdim groups the nest's bars by SolrozoMatId and keeps the greatest BarLenght
                    // per material. It reuses @NestId, so it needs no parameter of its own.
                    // Example: bars of 6000 and 4500 on one material give a single row with
                    // NesMasXLength 6000.
                    rqSql += "LEFT OUTER JOIN ( SELECT MAX(yy.BarLenght) NesMasXLength, MAX(yy.SolrozoMatId) NesMasY, yy.SolrozoMatId" +
                             " FROM Coupe.NstBar yy WHERE yy.NestId = @NestId GROUP BY yy.SolrozoMatId ) netdim" + Environment.NewLine;
                    // Because the join also requires BarLenght to equal the maximum, only the
                    // longest bar of each material gets values. In the 6000 and 4500 example, the
                    // 4500 row keeps NULL in NesMasXLength and NesMasY.
                    rqSql += "    ON nest.SolrozoMatId = netdim.SolrozoMatId AND nest.BarLenght = netdim.NesMasXLength" + Environment.NewLine;
                }
                // Bars without an AskFo/GetFo RunPoss row are kept, and their ProcIdOrPossId
                // column is NULL.
                rqSql += "LEFT OUTER JOIN Coupe.RunPoss simulation ON nest.NstBarId = simulation.NstBarId" +
                         " AND simulation.JsonModelSendCommand = 'AskFo' AND simulation.JsonModelReceiveResponse = 'GetFo'" + Environment.NewLine;
                rqSql += "WHERE nest.NestId = @NestId" + Environment.NewLine;
                // A NULL MefPriority counts as the default priority, so those bars pass the
                // filter. If the default were 5, a NULL priority becomes 5 and is kept, while a
                // priority of 3 is dropped.
                rqSql += string.Format( "	AND COALESCE( nest.MefPriority, {0} ) >= {1}"
                                      , ValvoNia.Base.Param.MefDefaultPriority
                                      , ValvoNia.Base.Param.MefDefaultPriority ) + Environment.NewLine;
                // Keeps bars that were never transferred, and transferred bars only while
                // IsCompleted is 0.
                rqSql += "	AND ( nest.TransferRefType IS NULL" + Environment.NewLine;
                rqSql += "	 OR nest.IsCompleted = 0 )" + Environment.NewLine;
                // With getSubbars false, only bars without a parent bar (PrntBarNstMasId IS NULL)
                // are returned.
                if ( getSubbars == false )
                {
                    rqSql += "	AND nest.PrntBarNstMasId IS NULL" + Environment.NewLine;
                }
                myDbCommand = ConnexionManager.PlmMain.GetCommand( rqSql );
                // NestSPDef.ParNestId must name @NestId. That one placeholder is used by the outer
                // WHERE clause and, with gestStorage, by the netdim subquery.
                ConnexionManager.PlmMain.AddParameter( myDbCommand
                                            , NestSPDef.ParNestId
                                            , System.Data.DbType.Int32
                                            , nesId );
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter( myDbCommand, out myDataTable );

                // These statements unlock the computed columns so that callers can write to the
                // rows. HasSimulation is unlocked and then locked again, so it ends read-only.
                // NesMasY is unlocked twice.
                myDataTable
                    .Columns[NestColNames.NesMasY]
                    .ReadOnly = false;
                myDataTable.Columns[NestColNames.ProcIdOrPossId].ReadOnly = false;
                myDataTable.Columns[NestColNames.HasSimulation].ReadOnly = false;
                // ProcIdOrPossId, NesMasY and SolrozoMatId must accept DBNull, because the outer
                // joins and the never-true CASE produce NULL in them.
                myDataTable.Columns[NestColNames.ProcIdOrPossId].AllowDBNull = true;
                myDataTable.Columns[NestColNames.NesMasY].AllowDBNull = true;
                myDataTable.Columns[NestColNames.SolrozoMatId].AllowDBNull = true;
                myDataTable.Columns[NestColNames.HasSimulation].ReadOnly = true;
                myDataTable.Columns[ NestColNames.OvalKey ].ReadOnly = false;
                myDataTable.Columns[NestColNames.SolrozoMatName].ReadOnly = false;
                myDataTable.Columns[NestColNames.NesMasXLength].ReadOnly = false;
                myDataTable.Columns[NestColNames.OrderLocksBar].ReadOnly = false;
                myDataTable.Columns[NestColNames.NesMasY].ReadOnly = false;
                myDataTable.Columns[NestColNames.SolrozoMatId].ReadOnly = false;
                rtable = new NestBar_Table( myDataTable );
                return rtable;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  Les chutes fk.
        /// </summary>
        public static NestBar_Table GetByMefIdBundle( int mefId, bool gestStorage = false )
        {
            // Loads the single bar whose NstBarId equals mefId. The nest's chucking way, material
            // and priority come from the net subquery on Coupe.Nest, matched through the bar's
            // NestId.
            DbCommand myDbCommand;
            NestBar_Table rtable;
            SP_DataTable myDataTable = null;
            try
            {
                string rqSql = string.Empty;
                rqSql += "SELECT" + Environment.NewLine;
                rqSql += "	 nat.NstBarId		nstbarid, nat.BarLenght		barlenght" + Environment.NewLine;
                if ( gestStorage == false )
                {
                    // Without storage data, both dimension columns are typed NULLs, so the result
                    // keeps the same column set as the gestStorage branch.
                    rqSql += "	,CAST( NULL AS decimal(3,1) )		NesMasY, CAST( NULL AS decimal(5,2) )	NesMasXLength" + Environment.NewLine;
                }
                else
                {
                    // Here NesMasY is filled from netdim, which takes MAX(SolrozoMatId). It is a
                    // material id, not a dimension.
                    rqSql += "	,netdim.NesMasY		NesMasY, netdim.NesMasXLength	NesMasXLength" + Environment.NewLine;
                }
                // SolrozoMatId is read from the nest through net, not from the bar itself. It is
                // NULL when no nest row matches.
                rqSql += "	,(case when net.SolrozoMatId IS NULL then null else CAST(net.SolrozoMatId as int)  end) SolrozoMatId" + Environment.NewLine;
                rqSql += "	,(case when nat.OpenKey IS NULL then null else CAST(nat.OpenKey as nvarchar(255))  end) OpenKey";
                rqSql += "	,(case when nat.OvalKey IS NULL then null else CAST(nat.OvalKey as nvarchar(255))  end) OvalKey" + Environment.NewLine;
                rqSql += "	,(case when typ.SolrozoMatName IS NULL then null else CAST(typ.SolrozoMatName as nvarchar(255))  end) SolrozoMatName" + Environment.NewLine;
                // Fk_PrntBarNstMasId is a VARBINARY 1 when the bar has a parent bar and 0
                // otherwise. The bar's own columns follow through nat.* after the computed ones.
                rqSql += "	,net." + NestColDef.NestChuckingWay + " " + NestColNames.NestChuckingWay +
                         " ,CONVERT(BIT, 0) " + NestColNames.ModifiedManuallyFkstock +
                         " ,(case when nat.PrntBarNstMasId IS NULL then CONVERT(VARBINARY,0) else CONVERT(VARBINARY,1) end) Fk_PrntBarNstMasId" +
                         " ,nat.* " + Environment.NewLine;
                rqSql += "FROM " + NestTable.TableName + "	nat" +
                         " LEFT OUTER JOIN Fab.SolrozoMat typ ON typ.SolrozoMatId = nat.SolrozoMatId" + Environment.NewLine;
                if ( gestStorage == true )
                {
                    // Unlike GetByNesId, netdim here is filtered by @MefId, so it groups only the
                    // one selected bar. That bar always matches its own maximum length.
                    rqSql += "	LEFT OUTER JOIN ( SELECT MAX(yy.BarLenght) NesMasXLength, MAX(yy.SolrozoMatId) NesMasY, yy.SolrozoMatId" +
                             " FROM Coupe.NstBar yy WHERE yy.NstBarId = @MefId GROUP BY yy.SolrozoMatId )	netdim" + Environment.NewLine;
                    rqSql += "		ON ( nat.SolrozoMatId = netdim.SolrozoMatId AND nat.BarLenght = netdim.NesMasXLength )" + Environment.NewLine;
                }
                // A NULL MefPriority on the nest is replaced by the default priority in this
                // subquery, but the outer query does not filter on it.
                rqSql += "LEFT OUTER JOIN ( SELECT z.NstBarId  NstDoublure, COALESCE( z.MefPriority, " + ValvoNia.Base.Param.MefDefaultPriority + " ) MefPriority" + Environment.NewLine;
                rqSql += "        ," + NestColDef.NestChuckingWay +
                         ", " + NestColDef.SolrozoMatId +
                         ", " + NestColDef.SolrozoMatName +
                         ", " + NestColDef.OpenKey + Environment.NewLine;
                rqSql += "    FROM Coupe.Nest z" + Environment.NewLine;
                rqSql += ")	net ON net.NstDoublure = nat.NestId " + Environment.NewLine;
                rqSql += "WHERE nat.NstBarId = @MefId" + Environment.NewLine;
                rqSql += "ORDER BY" + Environment.NewLine;
                // The order is by nest id and then longest bar first. With one NstBarId, this
                // gives at most one row unless the joins repeat it.
                rqSql += "		[" + NestColNames.NestId + "] ASC, [" + NestColNames.BarLenght + "] DESC" + Environment.NewLine;
                myDbCommand = ConnexionManager.PlmMain.GetCommand( rqSql );
                // The name "@MefId" is given literally here and must match both placeholders in
                // the SQL.
                ConnexionManager.PlmMain.AddParameter( myDbCommand
                                            , "@MefId"
                                            , System.Data.DbType.Int32
                                            , mefId );
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter( myDbCommand, out myDataTable );
                // Unlocks the key, material and chucking-way columns and the computed flag columns
                // so that callers can edit them. OpenKey, OvalKey, NesMasXLength and
                // SolrozoMatName are allowed to hold DBNull, since the joins can leave them empty.
                myDataTable.Columns[NestColNames.OpenKey].ReadOnly = false;
                myDataTable.Columns[NestColNames.OvalKey].ReadOnly = false;
                myDataTable.Columns[NestColNames.SolrozoMatId].ReadOnly = false;

                myDataTable.Columns[NestColNames.OvalKey].AllowDBNull = true;
                myDataTable.Columns[NestColNames.OpenKey].AllowDBNull = true;
                myDataTable.Columns[NestColNames.NesMasXLength].AllowDBNull = true;
                // SolrozoMatId is made editable three lines above and locked again here. The final
                // state is read-only.
                myDataTable.Columns[NestColNames.SolrozoMatId].ReadOnly = true;

                myDataTable.Columns[NestColNames.NestChuckingWay].ReadOnly = false;
                myDataTable
                    .Columns[NestColNames.NesMasY]
                    .ReadOnly = false;
                myDataTable.Columns[NestColNames.ModifiedManuallyFkstock].ReadOnly = false;
                myDataTable.Columns["Fk_PrntBarNstMasId"].ReadOnly = false;
                myDataTable.Columns[NestColNames.SolrozoMatName].AllowDBNull = true;
                myDataTable.Columns[NestColNames.OpenKey].ReadOnly = false;
                myDataTable.Columns[NestColNames.NesMasXLength].ReadOnly = false;
                // The adjusted SP_DataTable is wrapped in a NestBar_Table, and dataAdapter keeps
                // the adapter of this query.
                rtable = new NestBar_Table( myDataTable );
                return rtable;
            }
            catch
            {
                throw;
            }
        }
    }
}
