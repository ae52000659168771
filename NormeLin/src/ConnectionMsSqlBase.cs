/*
 * Adapts the shared connection base to SQL Server. The NewInstanceOf* overrides give the base
 * class SqlClient command, builder, connection and adapter objects, and the other members build
 * SQL text and parameters that run through GetCommand and the execute helpers. Lists of values
 * reach the server as table-valued parameters: each typed Add…ListParameter turns its sequence
 * into SqlDataRecord rows and passes them, with a table type name, to AddTableParameter.
 * GetInClause, GetDeleteByIdsCommand and GetSPByIds write SQL that reads those parameters as
 * tables, so the name in the SQL text and the name of the bound parameter must match.
 * ConstruitChaineConnexion builds the login string and also stores the credentials in the userName
 * and password members, and the nested Types classes hold table type and column names as
 * constants.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using JetBrains.Annotations;
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

#endregion

namespace NormeLin
{
    /// <summary>
    ///     Classe de connexion à Sql Server.
    /// </summary>
    public abstract class ConnectionMsSqlBase : ConnectionFlavorBase
    {
        /// <summary>
        ///     Gets the version of the Sql Server DbServer.
        /// </summary>
        public MsSqlVersion Version
        {
            // MsSqlVersion.FromVersion parses ConnectionVersionInternal. When it reports failure,
            // the property yields null rather than a partly filled value, so callers must check
            // for null before they compare versions.
            get
            {
                var sqlVersion = (MsSqlVersion) null;
                return !MsSqlVersion.FromVersion(ConnectionVersionInternal, out sqlVersion)
                    ? null
                    : sqlVersion;
            }
        }

        /// <summary>
        ///     Sets the context info.
        /// </summary>
        /// <param name="iVal"> signed integer value. </param>
        public override void SetContextInfo(int iVal)
        {
            //[Variants.SetContextInfo]
            var s = "SET CONTEXT_INFO " + iVal.ToString();
            // The integer is written straight into the statement text, so 42 gives "SET
            // CONTEXT_INFO 42". SQL Server keeps it as the session's context info for the
            // statements that follow on that session.
            GetCommand(s).ExecuteNonQuery();
        }

        /// <summary>
        /// Each NewInstanceOf* override supplies the SqlClient type behind an ADO.NET base type.
        /// Commands built this way are SqlCommand instances, which the casts in AddTableParameter
        /// depend on.
        /// </summary>
        protected override DbCommand NewInstanceOfFlavorCommand(string commandText)
        {
            //[Variants.NewInstanceOfFlavorCommand]
            return new SqlCommand(commandText);
        }

        /// <summary>
        /// The builder has no adapter attached, so it cannot generate update statements until one
        /// is assigned.
        /// </summary>
        protected override DbCommandBuilder NewInstanceOfFlavorCommandBuilder()
        {
            //[Variants.NewInstanceOfFlavorCommandBuilder]
            return new SqlCommandBuilder();
        }

        /// <summary>
        /// The connection is created closed from the given string; opening it is left to the
        /// caller.
        /// </summary>
        protected override DbConnection NewInstanceOfFlavorConnection(string cnxString)
        {
            //[Variants.NewInstanceOfFlavorConnection]
            return new SqlConnection(cnxString);
        }

        /// <summary>
        /// The adapter starts with no select command, and one must be set before it can fill a
        /// table.
        /// </summary>
        protected override DbDataAdapter NewInstanceOfFlavorDataAdapter()
        {

            //[Variants.NewInstanceOfFlavorDataAdapter]

            return new SqlDataAdapter();
        }

        /// <summary>
        /// Runs only for a SqlClient connection. The type test is false for null, so a missing
        /// connection or one of another provider is left untouched.
        /// </summary>
        public override void AdditionalConnectionCleanup()
        {
            if (connexion != null && connexion is SqlConnection)
            {
                // ClearPool drops the pooled physical connections that share this connection's
                // connection string, so later opens log in afresh instead of reusing one of them.
                SqlConnection.ClearPool(connexion as SqlConnection);
            }
        }

        #region method

        /// <summary>
        ///     Constructs the connection string (for the ADO.Net driver).
        /// </summary>
        /// <param name="userId"> User identifier. </param>
        /// <param name="pwd"> The PWD. </param>
        /// <param name="dbName"> Name of the database. </param>
        /// <param name="serverName"> Name of the server. </param>
        /// <returns> The connection string. </returns>
        [CanBeNull]
        protected string ConstruitChaineConnexion( string userId,
                                                           string pwd,
                                                           string dbName,
                                                           string serverName )
        {
            //[Variants.ConstruitChaineConnexion]

            var builder = new StringBuilder();
            // Each AppendFormat places its argument into the format it receives, in the order
            // server, database, a fixed part, user, then password. Nothing is added between the
            // pieces, so every format must carry its own delimiters.
            builder.AppendFormat( q.rw( 32888 ), serverName );
            builder.AppendFormat( q.rw( 32909 ), dbName );
            // This call passes no argument, so its text can hold no format item such as {0};
            // otherwise AppendFormat throws FormatException.
            builder.AppendFormat( q.rw( 33013 ) );
            builder.AppendFormat( q.rw( 32936 ), userId );
            builder.AppendFormat( q.rw( 32927 ), pwd );

            // GetEntryAssembly returns null when the process was not started from a managed
            // executable, and the else branch then supplies fixed text in place of the assembly
            // name.
            var o = Assembly.GetEntryAssembly();
            if ( o != null )
            {
                builder.AppendFormat( q.rw( 32875 ), o.GetName()
                                                      .Name );
            }
            else
            {
                builder.AppendFormat( q.rw( 32875 ), q.rw( 32854 ) );
            }

            // The credentials are recorded as a side effect, so every call overwrites userName and
            // password, even when the returned string is never used.
            userName = userId;
            password = pwd;

            return builder.ToString();
        }

        #region sql parameter

        public void AddTableParameter( DbCommand dc,
                                               string ParameterName,
                                               List<SqlDataRecord> table,
                                               string tableTypeName = ""
                                       )
        {
            //[Variants.AddTableParameter]
            var p = ( (SqlCommand) dc ).CreateParameter();
            // Structured marks a table-valued parameter. Such parameters are read-only on the
            // server, which is why the direction is always Input.
            p.ParameterName = ParameterName;
            p.Direction = ParameterDirection.Input;
            p.SqlDbType = SqlDbType.Structured;
            // ADO.NET rejects a SqlDataRecord sequence with no records, so an empty or null list
            // is sent as null instead, and the server sees a table with no rows.
            if ( table != null && table.Count > 0 )
            {
                p.SqlValue = table; //[V2.1.12]
            }
            else
            {
                p.SqlValue = null;
            }

            // TypeName names the server-side table type. It is required when the command is plain
            // SQL text, and an empty tableTypeName leaves it unset.
            if ( tableTypeName.Length > 0 )
            {
                p.TypeName = tableTypeName;
            }

            ( (SqlCommand) dc ).Parameters.Add( p );
        }

        /// <summary>
        /// A List&lt;SqlDataRecord&gt; argument binds to the overload above, which is more
        /// specific, while any other SqlDataRecord sequence lands here.
        /// </summary>
        public void AddTableParameter( DbCommand dc,
                                               string ParameterName,
                                               IEnumerable<SqlDataRecord> table,
                                               string tableTypeName = ""
                                       )
        {
            //[Variants.AddTableParameter]
            var p = ( (SqlCommand) dc ).CreateParameter();
            // The sequence is passed as is and is only enumerated when the command executes, so a
            // lazy query runs at that moment. A sequence that yields no records makes execution
            // fail, so callers must pass null for an empty table.
            p.SqlValue = table; //[V2.1.12] Modif pour utiliser IEnumerable
            p.ParameterName = ParameterName;
            p.Direction = ParameterDirection.Input;
            p.SqlDbType = SqlDbType.Structured;
            if ( tableTypeName.Length > 0 )
            {
                p.TypeName = tableTypeName;
            }

            ( (SqlCommand) dc ).Parameters.Add( p );
        }
        #region Int

        #region Id

        /// <summary>
        /// The IN filter that reads the id list bound under parameterName as a table parameter (AddIntListParameter with the
        /// same name, as NormeLin.Plm's NestBar_Factory pairs them); the values themselves travel in that parameter.
        /// </summary>
        public string GetInClause<T>(string parameterName, IEnumerable<T> values)
        {
            // Only the name reaches the SQL. For parameterName "@Ids" the result is "IN (SELECT *
            // FROM @Ids)", which works only when a table parameter of that exact name is bound to
            // the same command and its type has a single column.
            return "IN (SELECT * FROM " + parameterName + ")";
        }

        /// <summary>The same IN filter under the name NormeLin.Plm's ShipmentStatus factory calls it by.</summary>
        public string CreateIntInListParameter<T>(string parameterName, IEnumerable<T> values) => GetInClause(parameterName, values);

        /// <summary>The open main connection, under the name NormeLin.Plm's Part_Factory reads it by.</summary>
        public DbConnection Connection => GetOpenConnection();

        /// <summary>
        /// Whether schema.table has the column, so that one query can run against databases with or without it
        /// (NormeLin.Plm's Part_Factory adds a join only when the column is there). The answer is in RetValue.
        /// </summary>
        public static ColumnExistsResult ColumnExists(DbConnection connection, string schema, string table, string column)
        {
            // The connection must already be open, because ExecuteScalar is called on it directly.
            // The using block disposes the command with its parameters.
            using (DbCommand command = connection.CreateCommand())
            {
                // Whether names match regardless of letter case depends on the database collation,
                // since the comparison runs on the server.
                command.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = @schema AND TABLE_NAME = @table AND COLUMN_NAME = @column";
                // The three values are bound as parameters instead of being pasted into the text,
                // so schema, table and column names containing quotes still match literally.
                foreach (var (name, value) in new[] { ("@schema", schema), ("@table", table), ("@column", column) })
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = name;
                    parameter.Value = value;
                    command.Parameters.Add(parameter);
                }
                // COUNT(*) comes back as a boxed integer, and Convert.ToInt32 turns it into an
                // int. Any count above zero, for example 1 for an existing column, sets RetValue
                // to true.
                return new ColumnExistsResult { RetValue = Convert.ToInt32(command.ExecuteScalar()) > 0 };
            }
        }

        /// <summary>The answer of ColumnExists.</summary>
        public sealed class ColumnExistsResult
        {
            /// <summary>
            /// The internal setter lets only this assembly fill in the answer, and callers can only
            /// read it.
            /// </summary>
            public bool RetValue { get; internal set; }
        }

        /// <summary>
        /// The ints become SqlDataRecord rows and are bound under the given table type name, with
        /// no removal of duplicates, so {3, 3} sends two rows.
        /// </summary>
        public void AddIntListParameter( DbCommand dc, string parameterName, IEnumerable<int> intList )
        {
            //[Variants.AddIdListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: intList.ToSqlDataRecordList( q.rw( 32816 ) ),
                               tableTypeName: q.rw( 32810 ) );
        }

        public void AddIdListParameter( DbCommand dc, HashSet<int> idList, string parameterName = "@IDS" )
        {
            //[Variants.AddIdListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: idList.ToSqlDataRecordList( q.rw( 32772 ) ),
                               tableTypeName: q.rw( 32771 ) );
        }

        #endregion

        #region Int3

        /// <summary>
        /// Each element is one row, built by the list extension for this interface, and it is bound
        /// under its own table type name.
        /// </summary>
        public void AddIntIntIntFloatListParameter(
                DbCommand dc,
                string parameterName,
                IEnumerable<ITabGenericIntIntIntFloat> list
        )
        {
            //[Variants.AddIntIntIntFloatListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 33775 ) );
        }

        #endregion

        #endregion

        # region Strings

        /// <summary>
        /// Each tuple becomes one row holding the string and the float, bound under its own table
        /// type name.
        /// </summary>
        public void AddStringFloatListParameter(
                DbCommand dc,
                string parameterName,
                IEnumerable<Tuple<string, float>> list
        )
        {
            //[Variants.AddStringFloatListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 33741 ) );
        }

        #endregion

        # region Int2

        #region IntDateTime

        /// <summary>
        /// Rows come from the elements' two ints and date. The table type differs from the
        /// three-int variant below, so the two are not interchangeable.
        /// </summary>
        public void AddIntIntDatetimeListParameter(
                DbCommand dc,
                string parameterName,
                IEnumerable<ITabGenericIntIntDatetime> list
        )
        {
            //[Variants.AddIntIntDatetimeListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 33709 ) );
        }

        #endregion

        #region Int3DateTime

        /// <summary>
        /// Same flow as the two-int variant, with a third int column and a separate table type
        /// name.
        /// </summary>
        public void AddIntIntIntDatetimeListParameter(
                DbCommand dc,
                string parameterName,
                IEnumerable<ITabGenericIntIntIntDatetime> list
        )
        {
            //[Variants.AddIntIntDatetimeListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 33650 ) );
        }

        #endregion

        #region Int2

        /// <summary>
        /// Each tuple gives one row of two ints, in Item1, Item2 order.
        /// </summary>
        public void AddIntIntListParameter(
                DbCommand dc,
                string parameterName,
                IEnumerable<Tuple<int, int>> list
        )
        {
            //[Variants.AddIntIntListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 33503 ) );
        }

        #endregion

        #endregion

        #region Strings

        /// <summary>
        /// Each string becomes one row. The column name and table type are passed separately, as
        /// for the int list.
        /// </summary>
        public void AddStringListParameter( DbCommand dc, string parameterName, IEnumerable<string> stringList )
        {
            //[Variants.AddStringListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: stringList.ToSqlDataRecordList( q.rw( 33459 ) ),
                               tableTypeName: q.rw( 33412 ) );
        }

        #endregion

        #region TAB_NAME_AND_COL_ID

        /// <summary>
        /// Rows come from the ITabNameAndColId elements and are bound under their own table type
        /// name.
        /// </summary>
        public void AddTabNameAndColIdListParameter(
                DbCommand dc, string parameterName, IEnumerable<ITabNameAndColId> list
        )
        {
            //[Variants.AddTabNameAndColIdListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 33376 ) );
        }

        #endregion

        #region TAB_GENERIC

        /// <summary>
        /// The three AddGenericListParameter overloads are chosen at compile time by the element
        /// interface of the list, and each binds a different table type name.
        /// </summary>
        public void AddGenericListParameter(
                DbCommand dc,
                string parameterName,
                IEnumerable<ITabGenericString> list
        )
        {
            //[Variants.AddGenericListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 33344 ) );
        }

        /// <summary>
        /// Used for two-string rows. A sequence typed as one of the other interfaces picks its
        /// matching overload instead.
        /// </summary>
        public void AddGenericListParameter(
                DbCommand dc,
                string parameterName,
                IEnumerable<ITabGenericStringString> list
        )
        {
            //[Variants.AddGenericStrListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 33301 ) );
        }

        /// <summary>
        /// Used for three-string rows, with its own table type name.
        /// </summary>
        public void AddGenericListParameter(
                DbCommand dc,
                string parameterName,
                IEnumerable<ITabGenericStringStringString> list
        )
        {
            //[Variants.AddGenericStrListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 34296 ) );
        }

        #endregion

        #region TAB_DOC_LINK

        /// <summary>
        /// Rows come from the ITabDocLinkKeys elements and are bound under their own table type
        /// name.
        /// </summary>
        public void AddTabDocLinkKeysParameter(
                DbCommand dc, string parameterName, IEnumerable<ITabDocLinkKeys> list
        )
        {
            //[Variants.AddTabNameAndColIdListParameter]

            AddTableParameter( dc: dc,
                               ParameterName: parameterName,
                               table: list.ToSqlDataRecordList(),
                               tableTypeName: q.rw( 34267 ) );
        }

        #endregion

        #endregion

        #region DeleteByIds
        /// <summary>
        /// Supprime une liste d'ids de cette table via un DbCommand créé avec ADO.NET.
        /// </summary>
        /// <param name="sNomTable">nom de la table</param>
        /// <param name="sChampId">colonne id</param>
        /// <param name="iIds">la liste des clés à supprimer</param>
        /// <returns>le nombre de records supprimés.</returns>
        public int DeleteByIds( string sNomTable, string sChampId, int[] iIds )
        {
            //[Variants.DeleteByIds]
            using ( var dc = GetDeleteByIdsCommand( sNomTable: sNomTable, sChampId: sChampId, iIds: iIds ) )
            {
                // The result is the number of rows the DELETE removed, which is zero when no id
                // matched.
                return ExecDbCommandNonQuery( dc );
            }
        }
        /// <summary>
        /// Crée la commande qui supprime une liste d'ids de cette table.
        /// </summary>
        /// <param name="sNomTable">nom de la table</param>
        /// <param name="sChampId">colonne id</param>
        /// <param name="iIds">la liste des entiers à supprimer</param>
        /// <returns>la commande de suppression.</returns>
        public DbCommand GetDeleteByIdsCommand( string sNomTable, string sChampId, int[] iIds )
        {
            //[Variants.DeleteByIds]

            //Création de la requête et des tables dérivées "temporaires".
            var dc = GetCommand( "DELETE " + sNomTable + " FROM " + sNomTable +
                        " JOIN @TabId T ON T.ID = " + sNomTable + "." + sChampId );
            // For sNomTable "PART" and sChampId "PRT_ID", the text is "DELETE PART FROM PART JOIN
            // @TabId T ON T.ID = PART.PRT_ID". The ids are bound as the table parameter @TabId,
            // whose type must expose a column named ID for the join to compile.
            AddIntListParameter( dc: dc, parameterName: "@TabId", intList: iIds );
            // The caller owns the returned command and must dispose it, as DeleteByIds does with
            // its using block.
            return dc;
        }
        #endregion
        /// <summary>
        /// Gets the connection GUID - This is a unique identifier for the
        /// connection. NOT FOR THE VERSION - USE UNIQUE ID for this.
        /// </summary>
        /// <returns>
        /// The connection GUID.
        /// </returns>
        public string GetConnectionGuid( )
        {
        //[Variants.GetConnectionGuid]
            var dc = GetCommand( "Select DatabaseGuid from Sp_Database;" );
            // The using block disposes the command even when ExecuteScalar throws.
            using ( dc )
            {
                // ExecuteScalar reads the first column of the first row. If Sp_Database has no
                // rows it returns null, and the ToString call then throws NullReferenceException.
                return dc.ExecuteScalar()
                         .ToString();
            }
        }
        /// <summary>
        /// Method to retrieve a DataTable off an SP, with dataadapter specified.
        /// </summary>
        public SP_DataTable GetSPByIds(
                string sNomTable, 
                string sChampId, 
                HashSet<int> ids, 
                ref DbDataAdapter da,
            string orderBy = "")
        {
            //[Variants.GetSPParIds]
            //[Variants.GetSPParIdsAvecDBAdapter]   
            Log.WriteLog( LogEventType.Verbose, "SP " + sNomTable + "." + sChampId + "  GetSPByIds", "", "" );
            // Only DbException is translated below. Any other exception, including one raised
            // while building the SQL, propagates unchanged.
            try
            {
                //Table à retourner, à remplir par DataAdapter.
                if ( ids != null && ids.Any() )
                {
                    // unId holds the single id when the set has exactly one element and is null
                    // otherwise. This picks between a scalar parameter and a table parameter, so a
                    // one-element set never needs a table type.
                    int? unId = ids.Count == 1 ? ( (int?) ids.First() ) : null;
                    // A non-blank orderBy is given its keyword and a new line, so "NAME" becomes
                    // "\n\t\tORDER BY NAME" and is appended after the WHERE or join part. Blank
                    // text adds nothing.
                    if ( string.IsNullOrWhiteSpace( orderBy ) == false )
                    {
                        orderBy = "\n\t\tORDER BY " + orderBy;
                    }

                    string sql;
                    // With several ids, the SQL is formatted from a template that receives the
                    // table name twice, the column and the ORDER BY text.
                    if ( unId == null )
                    {
                        sql = string.Format( q.rw( 34502 ),
                                             sNomTable,
                                             sNomTable,
                                             ( q.rw( 34397 ) + sNomTable + q.rw( 34335 ) + sChampId ).If( ids.Count != 1 ),
                                             ( q.rw( 34329 ) + sNomTable + q.rw( 34335 ) + sChampId + q.rw( 34326 ) ).If( ids.Count == 1 ),
                                             orderBy );
                    }
                    else
                    {
                        // With one id, the SQL is built by concatenation: the table name, the id
                        // column, a comparison with the scalar parameter, then the ORDER BY text.
                        sql = q.rw( 35323 ) + sNomTable + q.rw( 35267 ) + sChampId + q.rw( 35259 ) + orderBy;
                    }

                    var dc = GetCommand( sql );
                    // The parameter bound here must carry the same name the SQL text uses in the
                    // branch chosen above. Changing one text means changing its partner.
                    if ( unId != null )
                    {
                        AddIntParameter( dc, q.rw( 35254 ), unId.Value ); //[V1.1.52]
                    }
                    else
                    {
                        AddIdListParameter( dc: dc, idList: ids, parameterName: q.rw( 35250 ) ); //[V1.1.52]
                    }

                    // GetSPTableEtDataAdapter fills sp_table through the ref argument and returns
                    // the adapter, which is handed back to the caller through da.
                    var sp_table = default( SP_DataTable ); //[V1.1.1.38]
                    da = GetSPTableEtDataAdapter( dc, ref sp_table );
                    Log.WriteLog( LogEventType.Verbose, q.rw( 35241 ), "", "" );
                    return sp_table;
                }

                // A null or empty id set returns null without touching the database, and da keeps
                // whatever the caller passed in.
                return null;
            }
            catch ( DbException ex )
            {
                //[Variants.DbException]
                throw new SP_SQLDatabaseException( ex );
            }
        }

        #endregion

        // ReSharper disable once ClassNeverInstantiated.Global

        #region Types
        [UsedImplicitly]
        public static class Types
        {
            #region TAB_DOC_LINK

            /// <summary>
            /// Each nested class pairs a Name with a Columns class listing that table type's column
            /// names.
            /// </summary>
            public static class TAB_DOC_LINK
            {
                #region Fields

                /// <summary>
                /// These are const, so their values are copied into the code that uses them, and
                /// any change requires rebuilding that code.
                /// </summary>
                public const string
                        Name = "TAB_DOC_LINK";

                #endregion

                #region Sub Types

                /// <summary>
                /// Columns of the document link table type, starting with CPY_ID.
                /// </summary>
                public static class Columns
                {
                    #region Fields

                    public const string
                            CPY_ID = "CPY_ID",
                            DOC_NUM = "DOC_NUM",
                            DOC_REV_START = "DOC_REV_START",
                            DOC_REV_END = "DOC_REV_END";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_DOC_LINK_KEYS

            /// <summary>
            /// Five key columns plus a table name column let one row point at a record whose key
            /// has up to five parts.
            /// </summary>
            public static class TAB_DOC_LINK_KEYS
            {
                #region Fields

                public const string
                        Name = "TAB_DOC_LINK_KEYS";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            DLK_TBL_NAM = "DLK_TBL_NAM",
                            DLK_KEY1 = "DLK_KEY1",
                            DLK_KEY2 = "DLK_KEY2",
                            DLK_KEY3 = "DLK_KEY3",
                            DLK_KEY4 = "DLK_KEY4",
                            DLK_KEY5 = "DLK_KEY5";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_GENERIC_INT

            /// <summary>
            /// The table type with a single int column, INT1.
            /// </summary>
            public static class TAB_GENERIC_INT
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_INT";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            INT1 = "INT1";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_GENERIC_INT_IDX
            /// <summary>
            /// A single-column int table type whose column is named ID rather than INT1.
            /// </summary>
            public static class TAB_GENERIC_INT_IDX
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_INT_IDX";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            ID = "ID";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_GENERIC_INT_INT_DATETIME

            /// <summary>
            /// Two ints and a date per row.
            /// </summary>
            public static class TAB_GENERIC_INT_INT_DATETIME
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_INT_INT_DATETIME";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            INT1 = "INT1",
                            INT2 = "INT2",
                            DATETIME1 = "DATETIME1";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_GENERIC_INT_INT_INT_DATETIME

            /// <summary>
            /// Three ints and a date per row.
            /// </summary>
            public static class TAB_GENERIC_INT_INT_INT_DATETIME
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_INT_INT_INT_DATETIME";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            INT1 = "INT1",
                            INT2 = "INT2",
                            INT3 = "INT3",
                            DATETIME1 = "DATETIME1";

                    #endregion
                }

                #endregion
            }

            #endregion
            #region TAB_GENERIC_INT_INT_INT_FLOAT
            /// <summary>
            /// Three ints and a float per row.
            /// </summary>
            public static class TAB_GENERIC_INT_INT_INT_FLOAT
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_INT_INT_INT_FLOAT";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            INT1 = "INT1",
                            INT2 = "INT2",
                            INT3 = "INT3",
                            FLOAT1 = "FLOAT1";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_GENERIC_STRING
            /// <summary>
            /// One string column per row.
            /// </summary>
            public static class TAB_GENERIC_STRING
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_STRING";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            STRING1 = "STRING1";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_GENERIC_STRING_FLOAT

            /// <summary>
            /// A string and a float per row.
            /// </summary>
            public static class TAB_GENERIC_STRING_FLOAT
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_STRING_FLOAT";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            STRING1 = "STRING1",
                            FLOAT1 = "FLOAT1";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_GENERIC_STRING_STRING

            /// <summary>
            /// Two string columns per row.
            /// </summary>
            public static class TAB_GENERIC_STRING_STRING
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_STRING_STRING";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            STRING1 = "STRING1",
                            STRING2 = "STRING2";

                    #endregion
                }

                #endregion
            }

            #endregion

            #region TAB_GENERIC_STRING_STRING_STRING
            /// <summary>
            /// Three string columns per row.
            /// </summary>
            public static class TAB_GENERIC_STRING_STRING_STRING
            {
                #region Fields

                public const string
                        Name = "TAB_GENERIC_STRING_STRING_STRING";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            STRING1 = "STRING1",
                            STRING2 = "STRING2",
                            STRING3 = "STRING3";

                    #endregion
                }

                #endregion
            }

            #endregion
            #region TAB_NAME_AND_COL_ID

            /// <summary>
            /// Pairs a NAME column with a COL_ID column.
            /// </summary>
            public static class TAB_NAME_AND_COL_ID
            {
                #region Fields

                public const string
                        Name = "TAB_NAME_AND_COL_ID";

                #endregion

                #region Sub Types

                public static class Columns
                {
                    #region Fields

                    public const string
                            NAME = "NAME",
                            COL_ID = "COL_ID";

                    #endregion
                }

                #endregion
            }

            #endregion
        }

        #endregion
    }
}
