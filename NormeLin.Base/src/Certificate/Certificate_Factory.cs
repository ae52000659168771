/*
 * Loads, counts, deletes and saves certificate records through a connection object, wrapping each
 * loaded SP_DataTable in a Certificate_Table. Every method falls back to ConnexionManager.Default
 * when no connection is given. Each loading method stores its data adapter in the shared static
 * m_adapter, and Save writes back through whatever adapter is stored there. The list-based queries
 * and DeleteByIds work only with a ConnectionMsSqlBase connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Certificate
    {
        public static class Certificate_Factory
            {
                /// <summary>
                /// Shared by all callers and overwritten by every load. Save must therefore follow
                /// the load that produced its table; a second load in between leaves Save using the
                /// newer query's adapter.
                /// </summary>
                static DbDataAdapter m_adapter;
                
                /// <summary>
                /// No try/catch here, in GetById or in GetEmptyTable, so connection or query errors
                /// reach the caller instead of producing a null result.
                /// </summary>
                public static Certificate_Table GetAll(global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;
                // Passing m_adapter by ref lets GetSPAll replace the shared adapter that Save
                // later uses.
                return new Certificate_Table ( cnxObject.GetSPAll( ed.azm( 400293), ref m_adapter));
                    }

                public static Certificate_Table GetById(int idCertificate, global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;
                        return new Certificate_Table(cnxObject.GetSPById(ed.azm(400313), ed.azm(400269), idCertificate, ref m_adapter, ""));
                    }

                /// <summary>
                /// Gives a table with the certificate structure, built through the same adapter
                /// path, so rows added to it can be written with Save.
                /// </summary>
                public static Certificate_Table GetEmptyTable(global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;
                return new Certificate_Table ( cnxObject.GetEmptyDataTable( ed.azm( 400276), ref m_adapter));
                    }

                /// <summary>
                /// On any failure the error is logged and null is returned, so callers must check
                /// for null.
                /// </summary>
                public static Certificate_Table GetCertificates(int cpyId, int supId, global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject )cnxObject = ConnexionManager.Default;

                SP_DataTable dtbCertificate = null;

                Certificate_Table tblCertificate;
                try
                    {
                var _selectCommand = cnxObject.GetCommand( ed.azm(400185));

                cnxObject.AddIntParameter( _selectCommand, ed.azm(403024), cpyId);
                cnxObject.AddIntParameter( _selectCommand, ed.azm(403016), supId);
                // The returned adapter replaces m_adapter, tying the next Save to this query.
                m_adapter = cnxObject.GetSPTableEtDataAdapter(_selectCommand, ref dtbCertificate);
                tblCertificate = new Certificate_Table(dtbCertificate);
                    }
                catch ( Exception ex )
                    {
                ValvoNia.Base.Log.WriteLog( ex, "", "", false);
                tblCertificate = null;
                    }

                return tblCertificate;
                    }

                /// <summary>
                /// Parameters are added in the order ordId, supId, staId, trkId, which differs from
                /// the signature order. The -1 defaults are passed unchanged to the command.
                /// </summary>
                public static Certificate_Table GetByOrderId(int ordId, int supId = -1, int trkId = -1, int staId = -1, global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;

                SP_DataTable dtbCertificate = null;
                Certificate_Table tblCertificate;
                try
                    {
                var _selectCommand = cnxObject.GetCommand( ed.azm( 402976));

                cnxObject.AddIntParameter( _selectCommand, ed.azm( 404404), ordId);
                cnxObject.AddIntParameter( _selectCommand, ed.azm( 401708), supId);
                cnxObject.AddIntParameter( _selectCommand, ed.azm( 404412), staId);
                cnxObject.AddIntParameter( _selectCommand, ed.azm( 404396), trkId);
                m_adapter = cnxObject.GetSPTableEtDataAdapter(_selectCommand, ref dtbCertificate);
                tblCertificate = new Certificate_Table(dtbCertificate);
                    }
                catch ( Exception ex )
                    {
                ValvoNia.Base.Log.WriteLog( ex, "", "", false);
                tblCertificate = null;
                    }

                return tblCertificate;
                    }

                /// <summary>
                /// Like GetByOrderId, failures are logged and give null; all three filters default
                /// to -1.
                /// </summary>
                public static Certificate_Table GetByTrackingId( int trkId = -1, int supId = -1, int staId = -1, global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;

                SP_DataTable dtbCertificate = null;
                Certificate_Table tblCertificate;
                try
                    {
                var _selectCommand = cnxObject.GetCommand( ed.azm( 404356));
                cnxObject.AddIntParameter( _selectCommand, ed.azm( 406650), trkId);
                cnxObject.AddIntParameter( _selectCommand, ed.azm( 412856), supId);
                cnxObject.AddIntParameter( _selectCommand, ed.azm( 406642), staId);
                m_adapter = cnxObject.GetSPTableEtDataAdapter(_selectCommand, ref dtbCertificate);
                tblCertificate = new Certificate_Table(dtbCertificate);
                    }
                catch ( Exception ex )
                    {
                ValvoNia.Base.Log.WriteLog( ex, "", "", false);
                tblCertificate = null;
                    }

                return tblCertificate;
                    }

                /// <summary>
                /// The id set is sent as a single list parameter, which needs an MS SQL connection.
                /// </summary>
                public static Certificate_Table GetByIds( HashSet<int> crtIds, global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;

                var dtbCertificate = default( SP_DataTable );
                Certificate_Table tblCertificate;
                try
                    {
                var _selectCommand = cnxObject.GetCommand( ed.azm( 412798));
                ConnectionMsSqlBase cnx = cnxObject as ConnectionMsSqlBase;
                        // This exception is raised inside the try block, so it is caught below: a
                        // non-MS SQL connection yields a logged error and a null table rather than
                        // an exception.
                        if ( cnx == null )
                            throw new ArgumentOutOfRangeException(ed.azm(412409));
                cnx.AddIdListParameter( _selectCommand, crtIds, ed.azm( 412404));
                m_adapter = cnxObject.GetSPTableEtDataAdapter(_selectCommand, ref dtbCertificate);
                tblCertificate = new Certificate_Table(dtbCertificate);
                // A primary key is set only here and in GetByNumberAndSupplierId, so only tables
                // from these two queries support lookups by key.
                tblCertificate.SetPrimaryKey( new[] {ed.azm( 412359)});
                    }
                catch ( Exception ex )
                    {
                ValvoNia.Base.Log.WriteLog( ex, "", "", false);
                tblCertificate = null;
                    }

                return tblCertificate;
                    }

                /// <summary>
                /// The HashSet removes duplicate (number, supId) pairs before they are sent; a null
                /// set makes Select throw inside the try, so the result is null.
                /// </summary>
                public static Certificate_Table GetByNumberAndSupplierId( HashSet<(string number, int supId)> numbers, global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;

                SP_DataTable dtbCertificate = null;
                Certificate_Table tblCertificate;
                try
                    {
                var _selectCommand = cnxObject.GetCommand( ed.azm( 412380));
                ConnectionMsSqlBase cnx = cnxObject as ConnectionMsSqlBase;
                        if ( cnx == null )
                            throw new ArgumentOutOfRangeException(ed.azm(413747));
                // Each pair becomes a string/string item, with the supplier id as text. For
                // example, ("A12", 7) becomes ("A12", "7"). ToList builds the list once before the
                // parameter is added.
                IEnumerable<TabGenericStringString> bradavan =
                    numbers.Select( x => new TabGenericStringString( x.number, x.supId.ToString())).ToList();
                cnx.AddGenericListParameter( _selectCommand, ed.azm( 413742), bradavan);
                m_adapter = cnxObject.GetSPTableEtDataAdapter(_selectCommand, ref dtbCertificate);
                tblCertificate = new Certificate_Table(dtbCertificate);
                tblCertificate.SetPrimaryKey( new[] {ed.azm( 413753)});
                    }
                catch ( Exception ex )
                    {
                ValvoNia.Base.Log.WriteLog( ex, "", "", false);
                tblCertificate = null;
                    }

                return tblCertificate;
                    }

                /// <summary>
                /// Takes the certificate ids as an int list parameter; note that
                /// AddIntListParameter takes the name before the ids, unlike AddIdListParameter. No
                /// primary key is set on the result.
                /// </summary>
                public static Certificate_Table GetWithNbTrackings(HashSet<int> crtIds, global::NormeLin.ConnectionFlavorBase cnxObject = null )
                    {

                        if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;

                var _dtbCertificate = default( SP_DataTable );
                Certificate_Table tblCertificate;
                try
                    {
                var _selectCommand = cnxObject.GetCommand( ed.azm( 414132));
                ConnectionMsSqlBase cnx = cnxObject as ConnectionMsSqlBase;
                        if ( cnx == null )
                            throw new ArgumentOutOfRangeException(ed.azm(417523));
                cnx.AddIntListParameter( _selectCommand, ed.azm( 417518), crtIds);
                        m_adapter = cnxObject.GetSPTableEtDataAdapter(_selectCommand, ref _dtbCertificate);
                tblCertificate = new Certificate_Table(_dtbCertificate);
                    }
                catch ( Exception ex )
                    {
                ValvoNia.Base.Log.WriteLog( ex, "", "", false);
                tblCertificate = null;
                    }
                return tblCertificate;
                    }

                /// <summary>
                /// Unlike the table loaders, there is no try/catch and m_adapter is left untouched,
                /// so errors propagate.
                /// </summary>
                public static int GetCertificateCpyId(int crtId, ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = ConnexionManager.Default;

                var _selectCommand = cnxObject.GetCommand( ed.azm( 417473));
                cnxObject.AddIntParameter( _selectCommand, ed.azm( 416826), crtId);
                // The scalar result is converted by ObjectExtensions.ToInt32 with 0 as its second
                // argument.
                return ObjectExtensions.ToInt32( _selectCommand.ExecuteScalar(), 0);
                    }


                /// <summary>
                /// Removes every record in a single call to the connection; nothing here asks for
                /// confirmation or limits the scope.
                /// </summary>
                public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = ConnexionManager.Default;
                cnxObject.DeleteAll( ed.azm( 416770));
                    }


                /// <summary>
                /// The count comes straight from GetRowCount on the connection; no table is loaded
                /// and m_adapter is unchanged.
                /// </summary>
                public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject = ConnexionManager.Default;
                return cnxObject.GetRowCount( ed.azm( 419063));
                    }


                /// <summary>
                /// Writes the table's changes through the current m_adapter, not through an adapter
                /// tied to this particular table.
                /// </summary>
                public static void Save(Certificate_Table tblCertificate, global::NormeLin.ConnectionFlavorBase cnxObject = null)
                {

                    if ( null == cnxObject ) cnxObject = NormeLin.ConnexionManager.Default;
                    cnxObject.SaveTable( m_adapter, tblCertificate );
                }
                /// <summary>
                /// The ArgumentOutOfRangeException below and any error from cnx.DeleteByIds are not
                /// caught here. A null set makes ToArray throw ArgumentNullException.
                /// </summary>
                public static int DeleteByIds(HashSet<int> crtIds, global::NormeLin.ConnectionFlavorBase cnxObject = null)
                    {

                        if ( null == cnxObject ) cnxObject =  ConnexionManager.Default;

                        ConnectionMsSqlBase cnx = cnxObject as ConnectionMsSqlBase;
                        if ( cnx == null )
                            throw new ArgumentOutOfRangeException(ed.azm(418992));
                        // The int result from cnx.DeleteByIds is returned as is.
                        return cnx.DeleteByIds(ed.azm(419037), ed.azm(418985), crtIds.ToArray());
                    }
            }
    }
