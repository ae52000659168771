/*
 * Loads, counts, deletes and saves booking rows through connection objects. Each public method
 * takes the given connection, or the default one when null. It builds query text from
 * StopwatchHelper fragments, binds parameters and usually wraps the filled SP_DataTable in a
 * Booking_Table. Most query methods store their adapter in the shared static dataAdapter, either
 * by passing it by ref or by assigning the result of GetSPTableEtDataAdapter; Save later writes a
 * table back through whichever adapter was stored last. Methods that bind id lists need a
 * ConnectionMsSqlBase and otherwise throw ArgumentOutOfRangeException, which the loaders among
 * them catch, log and turn into null. Several loaders assemble their text through
 * BuildExpandedQuery, which adds column and join sections per BookingExpandMode flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin.Base.Extensions;
using ZalneBex.Enums.Stock;

namespace NormeLin.Base.Booking
{
    /// <summary>Factory qui effectue les actions sur les données de type Booking.</summary>
    public static class Booking_Factory
    {

        #region Attributes
        // Contient les specifications pour mettre à jour la DB après modification des rows dans Table.
        static DbDataAdapter dataAdapter;
        #endregion
        // _____________________________________________________________________________________________
        #region Getter
        /// <summary>Charge toutes les données de la table associée.</summary>
        /// <param name="cnxObject">Objet Connection</param>
        /// <returns>Data Historiqise de la table Booking</returns>
        public static Booking_Table GetAll( ConnectionFlavorBase cnxObject = null )
        {
            // A null connection falls back to ConnexionManager.Default; every public method here
            // starts with this same rule.
            if ( cnxObject == null ) cnxObject = ConnexionManager.Default;

            // GetSPAll receives the shared adapter by ref, so whatever adapter it leaves there is
            // what a later Save uses for this table.
            return new Booking_Table( cnxObject.GetSPAll( StopwatchHelper.bwQI(), ref dataAdapter ) );
        }
        /// <summary>Charge une Booking par son Id unique.</summary>
        /// <param name="idBooking">Identifiant unique de la Booking.</param>
        /// <param name="cnxObject">Objet Connection</param>
        /// <returns>Une Booking suivant le critère spécifié.</returns>
        public static Booking_Table GetById( int idBooking, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null ) cnxObject = ConnexionManager.Default;

            // The id is bound under the parameter name O_ID against the text from bwQJ. There is
            // no exception handling here, so connection or query errors reach the caller instead
            // of becoming null.
            return new Booking_Table( cnxObject.GetSPById( StopwatchHelper.bwQJ(), "O_ID", idBooking, ref dataAdapter ) );
        }
        /// <summary>Récupère une table vide.</summary>
        /// <param name="cnxObject">Objet Connection</param>
        /// <returns>une nouvelle table.</returns>
        public static Booking_Table GetEmptyTable( ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null ) cnxObject = ConnexionManager.Default;

            // Gives callers the table shape with no rows, so they can add rows and push them
            // through Save with the adapter passed by ref here.
            return new Booking_Table( cnxObject.GetEmptyDataTable( StopwatchHelper.bwQK(), ref dataAdapter ) );
        }
        /// <summary>Charge les Bookings par leurs Ids uniques.</summary>
        /// <param name="booIds">Identifiants unique des BAPs à charger.</param>
        /// <param name="cnxObject">Objet Connection</param>
        /// <returns>Les Bookings suivant le critère spécifié.</returns>
        public static Booking_Table GetByIds( HashSet<int> booIds, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null ) cnxObject = ConnexionManager.Default;
            SP_DataTable tblBooking = null;
            try
            {
                string qry = StopwatchHelper.bwQL();
                DbCommand m_cmd = cnxObject.GetCommand( qry );

                if ( cnxObject is ConnectionMsSqlBase )
                {
                    ConnectionMsSqlBase oCnxMssql = ( ConnectionMsSqlBase )cnxObject;
                    // The whole set becomes one list parameter named by bwQM, and only
                    // ConnectionMsSqlBase offers AddIdListParameter to bind it.
                    oCnxMssql.AddIdListParameter( m_cmd, booIds, StopwatchHelper.bwQM() );
                }
                else
                {
                    // Thrown inside the try, so for any other connection type the caller receives
                    // null after the exception is logged, not the exception itself.
                    throw new ArgumentOutOfRangeException( StopwatchHelper.bwQN() );
                }

                // Assigning the returned adapter to the shared field ties the next Save to this
                // query's table.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );

                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                // Every failure, including the unsupported-connection case, is logged and reported
                // as null, so callers must test the result before using it.
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }
        /// <summary>Charge une ficher Booking plus liens équivalent via nesting Id et Booking Ids.</summary>
        /// <param name="nestingId">Identifiant unique du nesting associé.</param>
        /// <param name="booIds">Identifiants unique des BAPs à charger.</param>
        /// <param name="cnxObject">Objet Connection</param>
        /// <returns>Les Bookings suivant le critère spécifié.</returns>
        public static Booking_Table GetBookingsAndEquivalentsByNestingId( int nestingId, HashSet<int> booIds, ConnectionFlavorBase cnxObject )
        {
            DbCommand m_cmd = null;
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            SP_DataTable tblBooking = null;
            try
            {
                string qry = StopwatchHelper.bwQO();

                m_cmd = cnxObject.GetCommand( qry );
                // The nesting id is bound before the id list. Both become parameters of the single
                // command built from bwQO; the list still needs an MSSQL connection below, or the
                // method ends with null.
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwQP(), nestingId );

                if ( cnxObject is ConnectionMsSqlBase )
                {
                    ConnectionMsSqlBase oCnxMssql = ( ConnectionMsSqlBase )cnxObject;
                    oCnxMssql.AddIdListParameter( m_cmd, booIds, StopwatchHelper.bwQQ() );
                }
                else
                {
                    throw new ArgumentOutOfRangeException( StopwatchHelper.bwQR() );
                }

                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );

                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }
        #endregion
        // _____________________________________________________________________________________________
        /// <summary>Charge une Booking par son Id unique.</summary>
        /// <param name="bookingId">Identifiant unique de la Booking.</param>
        /// <param name="expandMode">Flags permettant d'expand certaines data.</param>
        /// <param name="cnxObject">Objet Connection</param>
        /// <returns>Une Booking suivant le critère spécifié.</returns>
        public static Booking_Table GetBooking( int bookingId, BookingExpandMode expandMode = BookingExpandMode.Stock, ConnectionFlavorBase cnxObject = null )
        {
            DbCommand m_cmd = null;
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            SP_DataTable tblBooking = null;
            try
            {
                string qry = StopwatchHelper.bwQS();

                // The line break after the base text puts each optional fragment on its own line.
                qry += System.Environment.NewLine;
                // Only the Projects and Products flags change this text. The default Stock flag
                // adds nothing here, so GetBooking(5) runs the base text from bwQS alone with id 5
                // bound.
                if ( expandMode.HasFlag( BookingExpandMode.Projects ) ) qry += StopwatchHelper.bwQT() + System.Environment.NewLine;
                // Products appends three fragments. The last has no trailing line break, so when
                // Products is set the text ends directly on bwQW.
                if ( expandMode.HasFlag( BookingExpandMode.Products ) ) qry += StopwatchHelper.bwQU() + System.Environment.NewLine + StopwatchHelper.bwQV() + System.Environment.NewLine + StopwatchHelper.bwQW();

                m_cmd = cnxObject.GetCommand( qry );

                // The booking id is bound once the text is complete. Its parameter name from bwQX
                // is the same whatever flags were chosen.
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwQX(), bookingId );

                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );

                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }
        /// <summary>Liste des Bookings correspondant.</summary>
        /// <param name="cpyId">Id du magasin</param>
        /// <param name="cntId">Id du contrat</param>
        /// <param name="comId">Id de la commande article stock</param>
        /// <param name="nesId">Id du nesting</param>
        /// <param name="staId">Id du stock article/plate/offcut.</param>
        /// <param name="len">Longueur</param>
        /// <param name="wdt">Largeur</param>
        /// <param name="ploId">Id de la ligne de commande article stock</param>
        /// <param name="trkId">Id du tracking</param>
        /// <param name="locId">id de la localisation</param>
        /// <param name="bookingStatusFilter">Filtre sur le status bookings.</param>
        /// <param name="expandMode">ExpandMode.</param>
        /// <param name="cnxObject">Objet Connection</param>
        /// <returns>Bookings.</returns>
        public static Booking_Table GetBookings( int cpyId, int cntId, int comId, int nesId, int staId, double len, double wdt, int ploId, int trkId, int locId, BookingStatus bookingStatusFilter = (BookingStatus)(-1), BookingExpandMode expandMode = BookingExpandMode.Stock | BookingExpandMode.Projects | BookingExpandMode.Products | BookingExpandMode.Locked, ConnectionFlavorBase cnxObject = null )
        {
            DbCommand m_cmd = null;
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            SP_DataTable tblBooking = null;
            try
            {
                // Each filter argument adds its clause only when positive, so zero or negative ids
                // (and a zero or negative width) mean no filter on that column.
                string qry = StopwatchHelper.bwQY();
                qry += System.Environment.NewLine;
                if ( cpyId > 0 ) qry += StopwatchHelper.bwQZ() + System.Environment.NewLine;
                if ( cntId > 0 ) qry += StopwatchHelper.bwRA() + System.Environment.NewLine;
                if ( comId > 0 ) qry += StopwatchHelper.bwRB() + System.Environment.NewLine;
                if ( nesId > 0 ) qry += StopwatchHelper.bwRC() + System.Environment.NewLine;
                if ( staId > 0 ) qry += StopwatchHelper.bwRD() + System.Environment.NewLine;
                if ( wdt > 0 ) qry += StopwatchHelper.bwRE() + System.Environment.NewLine;
                if ( ploId > 0 ) qry += StopwatchHelper.bwRF() + System.Environment.NewLine;
                if ( trkId > 0 ) qry += StopwatchHelper.bwRG() + System.Environment.NewLine;
                if ( locId > 0 ) qry += StopwatchHelper.bwRH() + System.Environment.NewLine;
                // (BookingStatus)(-1), the default of bookingStatusFilter, means no status filter.
                // Any other value, including 0, adds the clause and is bound below as an int.
                if ( bookingStatusFilter != (BookingStatus)(-1) )
                {
                    qry += StopwatchHelper.bwRI() + System.Environment.NewLine;
                }


                // The filtered text is passed as the extraWhere argument of BuildExpandedQuery, so
                // it lands after the bwVQ fragment, with the expand columns and joins before it.
                // The default expandMode sets Stock, Projects, Products and Locked.
                string qryExp = BuildExpandedQuery( expandMode, null, null, qry );

                m_cmd = cnxObject.GetCommand( qryExp );

                // The parameters repeat the exact conditions used for the clauses above, and the
                // two blocks must change together so every clause finds its parameter. For
                // example, cpyId = 3 with every other filter at 0 and the default status adds only
                // the bwQZ clause and only the bwRJ parameter.
                if ( cpyId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRJ(), cpyId );
                if ( cntId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRK(), cntId );
                if ( comId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRL(), comId );
                if ( nesId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRM(), nesId );
                if ( staId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRN(), staId );
                if ( wdt > 0 ) cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwRO(), wdt );
                if ( ploId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRP(), ploId );
                if ( trkId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRQ(), trkId );
                if ( locId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRR(), locId );
                if ( bookingStatusFilter != (BookingStatus)(-1) )
                    cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwRS(), (int)bookingStatusFilter );

                // The adapter of this filtered query becomes the shared one, so a following Save
                // writes through it.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );
                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }
        // _____________________________________________________________________________________________
        #region GetStockArticleBookings / GetBookedQuantity / GetByStockArt / DeleteAll / Save and DetetById
        /// <summary>Charge la table en fonction du critére stocksArticle.</summary>
        /// <param name="dateTime">date</param>
        /// <param name="profileId">profile</param>
        /// <param name="materialId">matterial Id</param>
        /// <param name="treatmentId">Treatment</param>
        /// <param name="productId">Produit Id.</param>
        /// <param name="trackingId">Barre avec trou</param>
        /// <param name="nestingId">nesting Id</param>
        /// <param name="storageId">Storage Id</param>
        /// <param name="locationId">Id Locatoin</param>
        /// <param name="length">Length</param>
        /// <param name="width">width</param>
        /// <param name="contractId">contract Id</param>
        /// <param name="projectId">proj id</param>
        /// <param name="plateOffcutId">plate offcut Id</param>
        /// <param name="cnxObject">cnx Objet</param>
        /// <returns>return les booking du stock article</returns>
        public static Booking_Table GetStockArticleBookings( DateTime dateTime, int profileId, int materialId, int treatmentId, int productId, int trackingId, int nestingId,
                                                              int storageId, int locationId, double length, double width = 0, int contractId = -1, int projectId = -1,
                                                              int plateOffcutId = -1, ConnectionFlavorBase cnxObject = null )
        {
            DbCommand m_cmd = null;
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            SP_DataTable tblBooking = null;
            try
            {

                // Only this first fragment is always present. Every other clause depends on
                // profileId being positive, so with profileId = 0 the material, treatment,
                // product, nesting, width, contract, project and offcut arguments are all ignored.
                string qry = StopwatchHelper.bwRT() + System.Environment.NewLine;
                if ( profileId > 0 )
                {
                    qry += StopwatchHelper.bwRU() + System.Environment.NewLine;
                    if ( materialId > 0 ) qry += StopwatchHelper.bwRV() + System.Environment.NewLine;
                    // Treatment, nesting and plate offcut each add one of two clauses when
                    // profileId is positive. The else branch covers zero and negative values and
                    // binds no parameter; for example, treatmentId = 0 adds bwRX and no treatment
                    // parameter.
                    if ( treatmentId > 0 ) qry += StopwatchHelper.bwRW() + System.Environment.NewLine;
                    else if ( treatmentId <= 0 ) qry += StopwatchHelper.bwRX() + System.Environment.NewLine;
                    if ( productId > 0 ) qry += StopwatchHelper.bwRY() + System.Environment.NewLine;
                    if ( nestingId > 0 ) qry += StopwatchHelper.bwRZ() + System.Environment.NewLine;
                    else if ( nestingId <= 0 ) qry += StopwatchHelper.bwSA() + System.Environment.NewLine;
                    // Width, contract and project add a clause only when positive and have no
                    // alternative clause, so the -1 defaults simply leave those filters out.
                    if ( width > 0 ) qry += StopwatchHelper.bwSB() + System.Environment.NewLine;
                    if ( contractId > 0 ) qry += StopwatchHelper.bwSC() + System.Environment.NewLine;
                    if ( projectId > 0 ) qry += StopwatchHelper.bwSD() + System.Environment.NewLine;
                    if ( plateOffcutId > 0 ) qry += StopwatchHelper.bwSE() + System.Environment.NewLine;
                    else if ( plateOffcutId <= 0 ) qry += StopwatchHelper.bwSF() + System.Environment.NewLine;
                }

                m_cmd = cnxObject.GetCommand( qry );

                // The date and tracking id are bound on every call, even when trackingId is zero
                // or negative, so the base fragment may refer to both.
                cnxObject.AddDateTimeParameter( m_cmd, StopwatchHelper.bwSG(), dateTime );
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSH(), trackingId );
                // This block mirrors the clause block above: only positive values get a parameter,
                // matching exactly the clauses that reference them.
                if ( profileId > 0 )
                {
                    cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSI(), profileId );
                    if ( materialId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSJ(), materialId );
                    if ( treatmentId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSK(), treatmentId );
                    if ( productId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSL(), productId );

                    if ( nestingId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSM(), nestingId );
                    if ( width > 0 ) cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwSN(), width );
                    if ( contractId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSO(), contractId );
                    if ( projectId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSP(), projectId );
                    if ( plateOffcutId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSQ(), plateOffcutId );
                }

                // Length, storage and location are likewise bound whatever their values, so
                // callers passing 0 or negative values send them as they are.
                cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwSR(), length );

                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSS(), storageId );
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwST(), locationId );

                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );
                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                // Logged with the extra empty strings and false before returning null; no
                // exception reaches the caller.
                ValvoNia.Base.Log.WriteLog( ex, "", "", false );

                return null;
            }
        }
        /// <summary>Options de lignes ne contenant pas de booking sur un article stock</summary>
        /// <param name="dateTime">Date Filtre.</param>
        /// <param name="companyId">Magasin.</param>
        /// <param name="stockArticleId"> Stock Article/Plaque/Chute.</param>
        /// <param name="length">Longueur.</param>
        /// <param name="width">Largeur.</param>
        /// <param name="contractId">Contract id</param>
        /// <param name="projectId">Projet id.</param>
        /// <param name="storageId">Storage Id.</param>
        /// <param name="locationId">Location id</param>
        /// <param name="cnxObject">Cnx.</param>
        /// <returns>Data.</returns>
        public static Booking_Table GetStockArticleOptions( DateTime dateTime, int companyId, int stockArticleId, double length, double width, int contractId = -1, int projectId = -1,
                                                             int storageId = -1, int locationId = -1, ConnectionFlavorBase cnxObject = null )
        {
            DbCommand m_cmd = null;
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            SP_DataTable tblBooking = null;

            try
            {
                // The bwSY text is a format string whose two placeholders receive the bwSZ and
                // bwTA fragments through the If extension, chosen by contractId > 0 and projectId
                // > 0. The matching parameters below are bound under the same two conditions.
                string qryExp = string.Format( StopwatchHelper.bwSY()
                                  , StopwatchHelper.bwSZ().If( contractId > 0 )
                                  , StopwatchHelper.bwTA().If( projectId > 0 )
                                  );


                m_cmd = cnxObject.GetCommand( qryExp );

                // A constant 1 is bound under the bwSX name on every call, independent of the
                // arguments.
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwSX(), 1 );

                cnxObject.AddDateTimeParameter( m_cmd, StopwatchHelper.bwTB(), dateTime );
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwTC(), companyId );
                if ( contractId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwTD(), contractId );
                if ( projectId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwTE(), projectId );
                // Length, width, stock article, storage and location are bound unconditionally, so
                // the -1 defaults of storageId and locationId are sent to the query as they are.
                cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwTF(), length );

                cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwTG(), width );

                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwTH(), stockArticleId );
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwTI(), storageId );
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwTJ(), locationId );

                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );

                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }
        /// <summary>Retourne la quantité réserver.</summary>
        /// <param name="dateTime">the Date.</param>
        /// <param name="profileId">the profile.</param>
        /// <param name="materialId">the matterial.</param>
        /// <param name="treatmentId">the treatment.</param>
        /// <param name="trackingId">barre trou</param>
        /// <param name="nestingId">Nesting Id.</param>
        /// <param name="storageId">Storage Id.</param>
        /// <param name="locationId">Id Location</param>
        /// <param name="length">Length Stock Article</param>
        /// <param name="width">Width for Sheet</param>
        /// <param name="contractId">the contract.</param>
        /// <param name="projectId">the projet.</param>
        /// <param name="plateOffcutId">The Plate OffCut Id.</param>
        /// <param name="productId">The Product ID.</param>
        /// <param name="cnxObject">Cnx Objet.</param>
        /// <returns>Quantité en réservation.</returns>
        public static int GetBookedQuantity( DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int nestingId,
                                              int storageId, int locationId, double length, double width = 0, int contractId = -1, int projectId = -1, int plateOffcutId = -1, int productId = -1,
                                              ConnectionFlavorBase cnxObject = null )
        {
            DbCommand m_cmd = null;
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            // Unlike the table loaders, this method has no try/catch, so command and conversion
            // errors reach the caller, and it does not touch the shared adapter.
            string qry = StopwatchHelper.bwTL();

            m_cmd = cnxObject.GetCommand( qry );

            // Every argument is bound unconditionally, including the -1 defaults of contractId,
            // projectId, plateOffcutId and productId, which are passed to the query as given. The
            // constant 0 under bwWc is bound on every call.
            cnxObject.AddDateTimeParameter( m_cmd, StopwatchHelper.bwTZ(), dateTime );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwWc(), 0 );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUB(), profileId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUC(), materialId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUD(), treatmentId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUE(), productId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUA(), trackingId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUF(), nestingId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUL(), storageId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUM(), locationId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUH(), contractId );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUI(), projectId );
            cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwUK(), length );
            cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwUG(), width );
            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUJ(), plateOffcutId );

            // ExecuteScalar returns the first column of the first row of the result, which the
            // ToInt32 extension converts to the returned quantity.
            return m_cmd.ExecuteScalar().ToInt32();
        }
        /// <summary>Récupère les bookings en fonction d'un article stock.</summary>
        /// <param name="idStockArticle">Id d'un StockArticle, plaque ou offcut</param>
        /// <param name="cnxObject">Cnx</param>
        /// <returns>Return les Bookings en fonction de l'id du stock article.</returns>
        public static Booking_Table GetByStockArt( int idStockArticle, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            // The format fills its placeholder with 0 before the text is handed to GetSP.
            string qry = string.Format( StopwatchHelper.bwUN(), 0 );
            // The object array pairs the parameter name from bwUO with idStockArticle. As in
            // GetAll, dataAdapter goes by ref, so this table becomes the one Save targets.
            return new Booking_Table( cnxObject.GetSP( ref dataAdapter, qry, new object[] { StopwatchHelper.bwUO(), idStockArticle } ) );
        }
        /// <summary>Récupère les bookings en fonction d'un nesting et d'une liste d'ids.</summary>
        /// <param name="nestingId">Id du nesting</param>
        /// <param name="booIds">Booking ids.</param>
        /// <param name="cnxObject">Cnx</param>
        /// <returns>Return les Bookings du nesting parmi les ids donnés.</returns>
        public static Booking_Table GetByNestingIdAndIds( int nestingId, HashSet<int> booIds, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            SP_DataTable tblBooking = null;
            try
            {
                string qry = StopwatchHelper.bwUP();
                DbCommand m_cmd = cnxObject.GetCommand( qry );

                if ( cnxObject is ConnectionMsSqlBase )
                {
                    ConnectionMsSqlBase oCnxMssql = ( ConnectionMsSqlBase )cnxObject;
                    // Here the id list is bound before the nesting id.
                    // GetBookingsAndEquivalentsByNestingId binds the same two kinds of value in
                    // the reverse order.
                    oCnxMssql.AddIdListParameter( m_cmd, booIds, StopwatchHelper.bwUQ() );
                }
                else
                {
                    throw new ArgumentOutOfRangeException( StopwatchHelper.bwUR() );
                }

                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUS(), nestingId );

                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );

                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }

        /// <summary>
        /// Des Tracking IDs
        /// </summary>
        /// <param name="trkIds">Ids des trackings.</param>
        /// <param name="expandMode">ExpandMode.</param>
        /// <param name="cnxObject">Cnx.</param>
        /// <returns>Bookings.</returns>
        public static Booking_Table GetByTrackingIds( HashSet<int> trkIds, BookingExpandMode expandMode = BookingExpandMode.None, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            SP_DataTable tblBooking = null;
            try
            {
                var whe = StopwatchHelper.bwUT();
                string join = null;
                // With the default BookingExpandMode.None no extra join is added and
                // BuildExpandedQuery adds no expand sections, so the query keeps only its base
                // fragments and the tracking-id filter.
                if ( expandMode != BookingExpandMode.None ) join = StopwatchHelper.bwUU();
                // The arguments are positional: the extra columns are null, join fills the
                // extraJoins slot and whe fills the extraWhere slot.
                string qry = BuildExpandedQuery( expandMode, null, join, whe );

                DbCommand m_cmd = cnxObject.GetCommand( qry );
                // The constant 0 under bwUV is bound only when the join was added, which keeps
                // this parameter and the join text together.
                if ( expandMode != BookingExpandMode.None ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwUV(), 0 );

                // Casting with as and testing for null is the same type check that other methods
                // do with is and a cast.
                ConnectionMsSqlBase oCnxMssql = cnxObject as ConnectionMsSqlBase;
                if ( oCnxMssql != null )
                {
                    oCnxMssql.AddIdListParameter( m_cmd, trkIds, StopwatchHelper.bwUW() );
                }
                else
                {
                    throw new ArgumentOutOfRangeException( StopwatchHelper.bwUX() );
                }

                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );

                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }

        /// <summary>
        /// Builds one query text in fixed sections: start fragment, expand columns, extraColumns,
        /// the bwVI fragment, expand joins, extraJoins, the bwVQ fragment, extraWhere and finally
        /// bwWg.
        /// </summary>
        static string BuildExpandedQuery( BookingExpandMode expandMode, string extraColumns = null, string extraJoins = null, string extraWhere = null )
        {
            // Each flag gates both its column fragments and its join fragments, so those two
            // halves stay consistent. Other flags, such as Locked, do not change the text built
            // here.
            bool withStock = expandMode.HasFlag( BookingExpandMode.Stock );
            bool withProjects = expandMode.HasFlag( BookingExpandMode.Projects );
            bool withProducts = expandMode.HasFlag( BookingExpandMode.Products );
            string qry = StopwatchHelper.bwUY() + System.Environment.NewLine;

            if ( withStock )
            {
                qry += StopwatchHelper.bwUZ() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVA() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVB() + System.Environment.NewLine;
            }
            if ( withProjects )
            {
                qry += StopwatchHelper.bwVC() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVD() + System.Environment.NewLine;
            }
            if ( withProducts )
            {
                qry += StopwatchHelper.bwVE() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVF() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVG() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVH() + System.Environment.NewLine;
            }
            // Null or empty extras are skipped, so callers pass null for sections they do not
            // need.
            if ( !string.IsNullOrEmpty( extraColumns ) ) qry += extraColumns + System.Environment.NewLine;
            qry += StopwatchHelper.bwVI() + System.Environment.NewLine;

            if ( withStock )
            {
                qry += StopwatchHelper.bwVJ() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVK() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVL() + System.Environment.NewLine;
            }
            if ( withProjects )
            {
                qry += StopwatchHelper.bwVM() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVN() + System.Environment.NewLine;
                qry += StopwatchHelper.bwVO() + System.Environment.NewLine;
            }
            if ( withProducts )
            {
                qry += StopwatchHelper.bwVP() + System.Environment.NewLine;
                qry += StopwatchHelper.bwWd() + System.Environment.NewLine;
                qry += StopwatchHelper.bwWe() + System.Environment.NewLine;
                qry += StopwatchHelper.bwWf() + System.Environment.NewLine;
            }
            if ( !string.IsNullOrEmpty( extraJoins ) ) qry += extraJoins + System.Environment.NewLine;

            // With only Stock set and no extras, the text is bwUY, bwUZ, bwVA, bwVB, bwVI, bwVJ,
            // bwVK, bwVL, bwVQ and bwWg, each but the last followed by a line break.
            qry += StopwatchHelper.bwVQ() + Environment.NewLine;
            if ( !string.IsNullOrEmpty( extraWhere ) ) qry += extraWhere + System.Environment.NewLine;

            // The closing fragment gets no trailing line break.
            qry += StopwatchHelper.bwWg();

            return qry;
        }

        #endregion
        // _____________________________________________________________________________________________
        #region GetTrackingBookingsForStockToTerm
        /// <summary>
        /// GetTrackingBookingsForStockToTerm
        /// </summary>
        /// <param name="cpyId">Id du magasin.</param>
        /// <param name="staIds">Ids des articles stock.</param>
        /// <param name="startDate">Date de début.</param>
        /// <param name="endDate">Date de fin.</param>
        /// <param name="length">Longueur.</param>
        /// <param name="width">Largeur.</param>
        /// <param name="cnxObject">Cnx.</param>
        /// <returns>Bookings.</returns>
        public static Booking_Table GetBookingsForStockToTerm( int cpyId, HashSet<int> staIds, DateTime startDate, DateTime endDate, double length, double width, ConnectionFlavorBase cnxObject = null )
        {
            DbCommand m_cmd = null;
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            ConnectionMsSqlBase oCnxMssql = null;
            SP_DataTable tblBooking = null;

            // The text is built before the try block, so a null staIds throws here without being
            // caught or logged. The If extension picks the list fragment for more than one id and
            // the single-id fragment for exactly one; an empty set selects neither and binds no
            // stock-article parameter.
            string qry = string.Format(
                  StopwatchHelper.bwVR()
                , StopwatchHelper.bwVS().If( staIds.Count > 1 )
                , StopwatchHelper.bwVT().If( staIds.Count == 1 ) );

            try
            {
                m_cmd = cnxObject.GetCommand( qry );
                // With exactly one id, its only element is bound as a plain int; with several, the
                // list parameter is bound further down.
                if ( staIds.Count == 1 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwVU(), staIds.First() );
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwVV(), cpyId );
                // Both bounds go through AddDateParameter, whereas GetStockArticleBookings binds
                // its date with AddDateTimeParameter.
                cnxObject.AddDateParameter( m_cmd, StopwatchHelper.bwVW(), startDate );
                cnxObject.AddDateParameter( m_cmd, StopwatchHelper.bwVX(), endDate );

                oCnxMssql = cnxObject as ConnectionMsSqlBase;

                if ( oCnxMssql != null )
                {
                    // Length, the optional id list and width are bound only inside the MSSQL
                    // branch, after the company and date parameters.
                    cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwVY(), length );
                    if ( staIds.Count > 1 )
                    {
                        oCnxMssql.AddIdListParameter( m_cmd, staIds, StopwatchHelper.bwVZ() );
                    }
                    cnxObject.AddDoubleParameter( m_cmd, StopwatchHelper.bwVa(), width );
                }
                else
                {
                    // Thrown after several parameters were already added; it is caught below,
                    // logged and turned into null.
                    throw new ArgumentOutOfRangeException( StopwatchHelper.bwVb() );
                }



                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );

                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }

        #endregion
        // _____________________________________________________________________________________________
        #region Méthodes sur données
        // _________________________________________________________
        /// <summary>supprime toutes les données de la table.</summary>
        /// <param name="cnxObject">Objet Connection</param>
        public static void DeleteAll( ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            // Delegates to the connection's DeleteAll with the text from bwVc; the shared adapter
            // is not touched.
            cnxObject.DeleteAll( StopwatchHelper.bwVc() );
        }
        // _________________________________________________________
        /// <summary>Retourne le nombre d'enregistrements dans la table Booking.</summary>
        /// <param name="cnxObject">Objet Connection</param>
        /// <returns>le nombre d'enregistrements dans la <see cref="Booking_Table" />.</returns>
        public static int NbEnregistrement( ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            // The count comes straight from the connection's GetRowCount; the shared adapter is
            // not involved.
            return cnxObject.GetRowCount( StopwatchHelper.bwVd() );
        }

        // _________________________________________________________
        /// <summary>Sauvegarde un table.</summary>
        /// <param name="tblBooking">table <see cref="Booking_Table" />.</param>
        /// <param name="cnxObject">Objet Connection</param>
        public static void Save( Booking_Table tblBooking, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            // Writes tblBooking through the shared dataAdapter, that is, the adapter of the last
            // query run through this class, not one kept with tblBooking. Loading another table
            // between the load and this call changes the adapter used, and before any query has
            // run the field is still null.
            cnxObject.SaveTable( dataAdapter, tblBooking );
        }
        /// <summary>Delete by ids.</summary>
        /// <param name="booIds">ids to delete.</param>
        /// <param name="cnxObject">Cnx.</param>
        /// <returns>rows deleted.</returns>
        public static int DeleteByIds( HashSet<int> booIds, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            // There is no try/catch. A null booIds fails in ToArray, and a non-MSSQL connection
            // throws, both straight to the caller. The returned count comes from the connection's
            // DeleteByIds.
            ConnectionMsSqlBase sqlcm = cnxObject as ConnectionMsSqlBase;
            if ( sqlcm != null )
                return sqlcm.DeleteByIds( StopwatchHelper.bwVe(), StopwatchHelper.bwVf(), booIds.ToArray() );
            else
                throw new ArgumentOutOfRangeException( StopwatchHelper.bwVg() );
        }
        /// <summary>Command to delete by ids.</summary>
        /// <param name="booIds">ids to delete.</param>
        /// <param name="cnxObject">Cnx.</param>
        /// <returns>the delete command.</returns>
        public static DbCommand GetDeleteByIdsCommand( HashSet<int> booIds, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            // Builds the delete command from the same kind of arguments as DeleteByIds but returns
            // it unexecuted, leaving execution to the caller.
            ConnectionMsSqlBase sqlcm = cnxObject as ConnectionMsSqlBase;
            if ( sqlcm != null )
                return sqlcm.GetDeleteByIdsCommand( StopwatchHelper.bwVh(), StopwatchHelper.bwVi(), booIds.ToArray() );
            else
                throw new ArgumentOutOfRangeException( StopwatchHelper.bwVj() );
        }
        #endregion
        // _____________________________________________________________________________________________
        #region Statique spécifique
        /// <summary>Method to release booking via duplication.</summary>
        /// <param name="bookingIdList">Booking id uneeded</param>
        /// <param name="cnxObject">Cnx.</param>
        public static void ReleaseBookingByIds( HashSet<int> bookingIdList, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            try
            {
                // Two fragments are joined with a line break into one text that is run with a
                // single list parameter.
                string qry = StopwatchHelper.bwVk();

                qry += System.Environment.NewLine;
                qry += StopwatchHelper.bwVl();

                DbCommand m_cmd = cnxObject.GetCommand( qry );

                if ( cnxObject is ConnectionMsSqlBase )
                {
                    ConnectionMsSqlBase oCnxMssql = ( ConnectionMsSqlBase )cnxObject;
                    oCnxMssql.AddIdListParameter( m_cmd, bookingIdList, StopwatchHelper.bwVm() );
                }
                else
                {
                    throw new ArgumentOutOfRangeException( StopwatchHelper.bwVn() );
                }

                SP_DataTable tblBooking = null;
                // The filled table is discarded; the call only runs the text. The shared adapter
                // is still replaced, so a Save after this call no longer uses the adapter of an
                // earlier load.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                // Unlike the loaders, the exception is rethrown after logging, so callers see
                // every failure, including the unsupported-connection case.
                throw;
            }
        }

        /// <summary>
        /// Return the reset sql Cmd for adapter Booking Filling
        /// </summary>
        /// <param name="mefId">Id de la mise en fabrication.</param>
        /// <param name="mefProdDate">Date de production.</param>
        /// <param name="cnxObject">Cnx.</param>
        /// <returns>la commande.</returns>
        public static DbCommand GetCommandUpdateDate( int mefId, DateTime mefProdDate, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            string qry = StopwatchHelper.bwVo();

            // GetCommandOnProgressConnection is used rather than GetCommand. The command is
            // returned unexecuted with the id and production date bound.
            DbCommand m_cmd = cnxObject.GetCommandOnProgressConnection( qry );

            cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwVp(), mefId );
            cnxObject.AddDateTimeParameter( m_cmd, StopwatchHelper.bwWh(), mefProdDate );

            return m_cmd;
        }
        /// <summary>Récupère les stastiques de booking.</summary>
        /// <param name="cpyId">magasin</param>
        /// <param name="cnxObject">Cnx</param>
        /// <returns>Datatable</returns>

        public static System.Data.DataTable GetBookingStats( int cpyId, ConnectionFlavorBase cnxObject = null )
        {
            DbCommand m_cmd = null;
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            // Both placeholders of the bwVq format are filled only when cpyId is positive, and the
            // company parameter is bound under the same condition; cpyId = 0 gives the unfiltered
            // text.
            string qry = string.Format( StopwatchHelper.bwVq()
                                        , StopwatchHelper.bwVr().If( cpyId > 0 )
                                        , StopwatchHelper.bwVs().If( cpyId > 0 ) );

            m_cmd = cnxObject.GetCommand( qry );
            if ( cpyId > 0 ) cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwVt(), cpyId );

            SP_DataTable tblBooking = null;
            // This call passes false as an extra argument, unlike the other loaders. Its table is
            // returned as a plain DataTable, not wrapped in Booking_Table, and the shared adapter
            // is still replaced.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking, false );

            return tblBooking;
        }

        #endregion
        // _____________________________________________________________________________________________
        #region Booking Level Management
        /// <summary>
        /// Get the Booking from list of Ids Contract
        /// </summary>
        /// <returns>Bookings.</returns>
        public static Booking_Table GetByContractOrProjectIds( HashSet<int> idsList, StockLevelManagement level = StockLevelManagement.BookingArticle, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;

            SP_DataTable tblBooking = null;
            try
            {

                // The join is the bwVu fragment followed by a fragment chosen by level: bwVv for
                // the default StockLevelManagement.BookingArticle and bwVw for any other level.
                // The same id list parameter is bound either way.
                string join = string.Concat(StopwatchHelper.bwVu(), level == StockLevelManagement.BookingArticle ? StopwatchHelper.bwVv(): StopwatchHelper.bwVw());
                string where = null;

                // WHERE :

                // Filter state.
                where = StopwatchHelper.bwVx() + System.Environment.NewLine;

                // BookingExpandMode.All is passed, so every flag it contains is expanded. The join
                // built above and the state filter fill the extraJoins and extraWhere sections.
                string qry = BuildExpandedQuery( BookingExpandMode.All, null, join, where );

                // After the command is created, a constant 0 is bound under bwVz on every call,
                // before the id list.
                DbCommand m_cmd = cnxObject.GetCommand( qry );

                // Parameters : 
                cnxObject.AddIntParameter( m_cmd, StopwatchHelper.bwVz(), 0 );


                ConnectionMsSqlBase oCnxMssql = cnxObject as ConnectionMsSqlBase;
                if ( oCnxMssql != null )
                {
                    // idsList is passed to AddIdListParameter unchanged, whatever its size; any
                    // failure there is caught below and returns null.
                    oCnxMssql.AddIdListParameter( m_cmd, idsList, StopwatchHelper.bwWa() );
                }
                else
                {
                    throw new ArgumentOutOfRangeException( StopwatchHelper.bwWb() );
                }

                dataAdapter = cnxObject.GetSPTableEtDataAdapter( m_cmd, ref tblBooking );

                return new Booking_Table( tblBooking );
            }
            catch ( Exception ex )
            {
                ValvoNia.Base.Log.WriteLog( ex );
                return null;
            }
        }
        #endregion
        // _____________________________________________________________________________________________
    }
}
