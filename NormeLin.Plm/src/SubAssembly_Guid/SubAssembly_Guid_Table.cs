/*
 * Defines the table of sub-assembly GUID rows and a static factory that loads and saves it.
 * SetDescription declares the table name, one column, a key and the standard columns. The insert
 * and delete commands start from the base commands and add extra SQL text around them, and the
 * insert also adds a six-character output parameter bound to a row column. Every factory load
 * fills an SP_DataTable and stores its data adapter in one static field. Save reuses that field,
 * so a save goes through the adapter of the most recent load.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using NormeLin;
using Jalvavel.Logic.Objects;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.SubAssembly_Guid
    {
    #region Table

    public class SubAssembly_Guid_Table : Table<SubAssembly_Guid_Row> 
        {
        public SubAssembly_Guid_Table( SP_DataTable dt ) : base( dt )
            {
            }

        public SubAssembly_Guid_Table()
            : base()
            {
            }

        /// <summary>
        /// Overrides the base description hook with the table name, one column, a key and the
        /// standard columns, all taken from lm.iwe values; sChampId is left empty.
        /// </summary>
        protected override void SetDescription()
			{
            nomTable = lm.iwe(662994);
            sChampId = "";

            CreateColumn( lm.iwe(662925), lm.iwe(662942), lm.iwe(662895) );

            CreateKey( lm.iwe(662907), lm.iwe(662664), lm.iwe(662683) );

            CreateStandardColumn( lm.iwe(662947), lm.iwe(662968), lm.iwe(662973), lm.iwe(662965));
			}

        /// <summary>
        /// Passes the table to SubAssembly_Guid_Factory.Save, which writes through the adapter kept
        /// from the latest factory load, not necessarily the one that built this table.
        /// </summary>
        protected override void GoFactorySave()
            {
            SubAssembly_Guid_Factory.Save( this );
            }

        /// <summary>
        /// Takes the base insert command and rebuilds its text as a blank line, the base SQL,
        /// another blank line, and then ten lm.iwe lines, with the 664303 value used twice.
        /// </summary>
        protected override System.Data.Common.DbCommand BuildInsertCommand(SP_DataRow row)            
            {
            // Lancement de l'objet commande et insertion de la requête SQL 
            System.Data.Common.DbCommand dbCommand = base.BuildInsertCommand(row);

            StringBuilder strb = new StringBuilder();

            System.Data.SqlClient.SqlParameter param;

            strb.AppendLine( string.Empty );
            // The base insert comes first, so the lines appended after it run once the row is
            // inserted, within the same command text.
            strb.AppendLine( dbCommand.CommandText );
            strb.AppendLine( string.Empty );

            strb.AppendLine( lm.iwe(664250) );
            strb.AppendLine( lm.iwe(664461) );
            strb.AppendLine( lm.iwe(664201) );
            strb.AppendLine( lm.iwe(664192) );
            strb.AppendLine( lm.iwe(664226) );
            strb.AppendLine( lm.iwe(664383) );
            strb.AppendLine( lm.iwe(664303) );
            strb.AppendLine( lm.iwe(664310) );
            strb.AppendLine( lm.iwe(664303) );
            strb.AppendLine( lm.iwe(664395) );

			// The cast requires a SqlCommand, and any other DbCommand type throws
			// InvalidCastException. The output parameter is Char of size 6, and SourceColumn with
			// the Current version lets the adapter copy the returned value into that row column
			// after the insert.
			param = ( ( System.Data.SqlClient.SqlCommand )dbCommand ).CreateParameter();
			param.SqlDbType 	= System.Data.SqlDbType.Char;
			param.Size = 6;
			param.ParameterName = lm.iwe(664499);
			param.Direction 	= System.Data.ParameterDirection.Output;
			param.SourceColumn 	= lm.iwe(664293);
            param.SourceVersion = System.Data.DataRowVersion.Current;
            dbCommand.Parameters.Add(param);

            // The text is replaced only after the parameter is added; parameters live on the
            // command, so those set by the base stay in place.
            dbCommand.CommandText = strb.ToString();                        

            // Retour de la commande
            
            return dbCommand;
            }

        /// <summary>
        /// Puts optional SQL blocks in front of the base delete text, so they run before the row is
        /// removed. One block is added when the AnyNesting module is present and one when revision
        /// management is on, and the base statement always comes last.
        /// </summary>
        protected override System.Data.Common.DbCommand BuildDeleteCommand(SP_DataRow row)            
            {
            // Lancement de l'objet commande et insertion de la requête SQL 
            System.Data.Common.DbCommand dbCommand = base.BuildDeleteCommand( row );

            StringBuilder strb = new StringBuilder();

            if( ValvoNia.Base.Module.ModuleManager.Manager.HaveModule( ValvoNia.Base.Features.AnyNesting ) )
                {
                strb.AppendLine( string.Empty );
                // 2.ToString() appends the literal "2" directly after the lm.iwe text, with no
                // space between them.
                strb.AppendLine( lm.iwe(665077) + 2.ToString() );
                strb.AppendLine( lm.iwe(664943) );
                strb.AppendLine( lm.iwe(664908) );
                strb.AppendLine( lm.iwe(664919) );
                }

            // The revision block is eleven pairs of lm.iwe lines; the parameters it needs are
            // added in the same branch, so the text and its parameters are present together or not
            // at all.
            if( ValvoNia.Base.Param.GestionRevision )
                {
                strb.AppendLine( string.Empty );

                strb.AppendLine( lm.iwe(664582) );
                strb.AppendLine( lm.iwe(665471) );

                strb.AppendLine( lm.iwe(664770) );
                strb.AppendLine( lm.iwe(664736) );

                strb.AppendLine( lm.iwe(665416) );
                strb.AppendLine( lm.iwe(665384) );

                strb.AppendLine( lm.iwe(664886) );
                strb.AppendLine( lm.iwe(664812) );

                strb.AppendLine( lm.iwe(706657) );
                strb.AppendLine( lm.iwe(706655) );

                strb.AppendLine( lm.iwe(706743) );
                strb.AppendLine( lm.iwe(706713) );

                strb.AppendLine( lm.iwe(706790) );
                strb.AppendLine( lm.iwe(706765) );

                strb.AppendLine( lm.iwe(664684) );
                strb.AppendLine( lm.iwe(664688) );

                strb.AppendLine( lm.iwe(707007) );
                strb.AppendLine( lm.iwe(706870) );

                strb.AppendLine( lm.iwe(706756) );
                strb.AppendLine( lm.iwe(706780) );

                strb.AppendLine( lm.iwe(706593) );
                strb.AppendLine( lm.iwe(706599) );

                // Four input parameters are bound to the Original row version: two take
                // dtDateModif as their value and two take the current user's ID.
                ConnexionManager.PlmMain.AddInputParameter( dbCommand, lm.iwe(664718), lm.iwe(664732), ConnexionManager.PlmMain.dtDateModif, System.Data.DataRowVersion.Original );
                ConnexionManager.PlmMain.AddInputParameter( dbCommand, lm.iwe(664721), lm.iwe(664727), ConnexionManager.PlmMain.dtDateModif, System.Data.DataRowVersion.Original );

                ConnexionManager.PlmMain.AddInputParameter( dbCommand, lm.iwe(707565), lm.iwe(707558), ValvoNia.Base.CurrentUser.ID, System.Data.DataRowVersion.Original );
                ConnexionManager.PlmMain.AddInputParameter( dbCommand, lm.iwe(707582), lm.iwe(707575), ValvoNia.Base.CurrentUser.ID, System.Data.DataRowVersion.Original );
                }

            // With both flags off, the final text is a blank line followed by the base delete
            // text; otherwise it is each enabled block followed by a blank line and the base text.
            strb.AppendLine( string.Empty );
            strb.AppendLine( dbCommand.CommandText );

            dbCommand.CommandText = strb.ToString();

            // Retour de la commande
            return dbCommand;
            }

        #endregion
        }
    #region Factory

    public static class SubAssembly_Guid_Factory
        {
        /// <summary>
        /// Shared by every load method and by Save. Each load overwrites it, so Save uses the
        /// adapter from the last load whichever table is passed in.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;

        public static SubAssembly_Guid_Table GetAll()
            {
            // Loads all rows and replaces the shared adapter, so a later Save goes through this
            // adapter.
            return new SubAssembly_Guid_Table( ConnexionManager.PlmMain.GetSPAll( lm.iwe(707271), ref dataAdapter ) );
            }

        public static SubAssembly_Guid_Table GetEmptyTable()
            {
            // Returns a table with no rows, and still replaces the shared adapter like the other
            // loads.
            return new SubAssembly_Guid_Table( ConnexionManager.PlmMain.GetEmptyDataTable( lm.iwe(707255), ref dataAdapter ) );
            }

        /// <summary>
        /// Builds the query text line by line from lm.iwe values and literal ids, then loads it
        /// through the chosen connection. When no connection object is passed, fromArchive picks
        /// one through ConnexionManager.Plm.
        /// </summary>
        public static SubAssembly_Guid_Table GetForPartView( 
                                                            int comId, 
                                                            int dwgId, int assId, int pceId,
                                                            ValvoNia.Base.ProjectGuid assGuid, 
                                                            bool fromArchive = false, 
                                                            ConnectionFlavorBase cnxObject = null  )
            {
            #region Apply Connection Object
            // Init connection object
            if( cnxObject == null )
                {
                // fromArchive used to select connect type
                // if false use base plm
                // if true use archive_PLM
                cnxObject = ConnexionManager.Plm( fromArchive );
                }
            #endregion

            #region Local Variable
            // dataTable starts as null and is filled through the ref argument of
            // GetSPTableEtDataAdapter.
            SP_DataTable dataTable = null;
            string sqlCommandStr = "";
            #endregion
            #region Items SQL Command

            sqlCommandStr += lm.iwe(707188) + Environment.NewLine;
            sqlCommandStr += lm.iwe(707129) + Environment.NewLine;
            sqlCommandStr += lm.iwe(707134) + Environment.NewLine;
            // Only one filter branch runs, and -1 means the id is not given. pceId wins first,
            // then assId, then dwgId, and comId is used last. For example, pceId -1, assId 12 and
            // dwgId 5 takes the assembly branch, which also adds the drawing lines.
            if( pceId != -1 )
                {
                sqlCommandStr += lm.iwe(707122) + Environment.NewLine;

                sqlCommandStr += lm.iwe(710301) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710256) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710333) + Environment.NewLine;
                sqlCommandStr += lm.iwe(708013) + Environment.NewLine;
                sqlCommandStr += lm.iwe(708004) + Environment.NewLine;
                sqlCommandStr += lm.iwe(707083) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710309) + Environment.NewLine;
                // The id is written into the text as a decimal number, so pceId 42 appends "42"
                // right after the lm.iwe value.
                sqlCommandStr += lm.iwe(710225) + pceId.ToString() + Environment.NewLine;
                }
            else if( assId != -1 )
                {
                sqlCommandStr += lm.iwe(707122) + Environment.NewLine;

                sqlCommandStr += lm.iwe(710301) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710256) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710333) + Environment.NewLine;
                sqlCommandStr += lm.iwe(708013) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712108) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712034) + Environment.NewLine;
                sqlCommandStr += lm.iwe(711257) + Environment.NewLine;
                sqlCommandStr += lm.iwe(711199) + Environment.NewLine;
                // When dwgId is also set, the assembly branch adds text in two places: one line
                // before the shared 710309 line and a filter pair at the end.
                if( dwgId != -1 )
                    {
                    sqlCommandStr += lm.iwe(711879) + Environment.NewLine;
                    }

                sqlCommandStr += lm.iwe(710309) + Environment.NewLine;
                sqlCommandStr += lm.iwe(711837) + assId.ToInt32() + Environment.NewLine;
                // A ProjectGuid.Null value skips the GUID filter; any other GUID is placed between
                // two lm.iwe values in its ToHexa form.
                if( assGuid != ValvoNia.Base.ProjectGuid.Null )
                    {
                    sqlCommandStr += lm.iwe(711800) + Environment.NewLine;

                    sqlCommandStr += lm.iwe(711806) + assGuid.ToHexa() + lm.iwe(711762) + Environment.NewLine;
                    }
                if( dwgId != -1 )
                    {
                    sqlCommandStr += lm.iwe(711800) + Environment.NewLine;
                    sqlCommandStr += lm.iwe(711765) + dwgId.ToString() + Environment.NewLine;
                    }
                }
            else if( dwgId != -1 )
                {
                // This branch runs when there is no piece or assembly id but dwgId is set; it uses
                // its own 712642 and 712612 lines and filters on dwgId alone.
                sqlCommandStr += lm.iwe(707122) + Environment.NewLine;
                // Case of no assembly but drawing Id it's for predefined PreAss with Pce level
                sqlCommandStr += lm.iwe(710301) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710256) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710333) + Environment.NewLine;
                sqlCommandStr += lm.iwe(708013) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712642) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712612) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710309) + Environment.NewLine;

                sqlCommandStr += lm.iwe(711765) + dwgId.ToString() + Environment.NewLine;
                }
            else
                {
                // This is the fallback when pceId, assId and dwgId are all -1; it filters on comId
                // alone, whatever value comId holds, including -1.
                sqlCommandStr += lm.iwe(707122) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712369) + Environment.NewLine;

                sqlCommandStr += lm.iwe(712468) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712409) + Environment.NewLine;
                sqlCommandStr += lm.iwe(708013) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712505) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712239) + Environment.NewLine;
                sqlCommandStr += lm.iwe(712612) + Environment.NewLine;
                sqlCommandStr += lm.iwe(710309) + Environment.NewLine;

                sqlCommandStr += lm.iwe(712819) + comId.ToString() + Environment.NewLine;
                }

            // The lines from here on are the same for every branch, but two blocks depend on
            // GestionRevision, so the final text also changes with that setting.
            sqlCommandStr += lm.iwe(712794) + Environment.NewLine;

            sqlCommandStr += lm.iwe(707122) + Environment.NewLine;
            sqlCommandStr += lm.iwe(712798) + Environment.NewLine;

            if( ValvoNia.Base.Param.GestionRevision )
                {
                sqlCommandStr += lm.iwe(712743) + Environment.NewLine;
                }

            sqlCommandStr += lm.iwe(708013) + Environment.NewLine;
            sqlCommandStr += lm.iwe(713392) + Environment.NewLine;
            sqlCommandStr += lm.iwe(713351) + Environment.NewLine;

            if( ValvoNia.Base.Param.GestionRevision )
                {
                sqlCommandStr += lm.iwe(714181) + Environment.NewLine;
                sqlCommandStr += lm.iwe(714128) + Environment.NewLine;
                sqlCommandStr += lm.iwe(714074) + Environment.NewLine;
                }
            #endregion

            // Launch command
            System.Data.Common.DbCommand cmd = cnxObject.GetCommand( sqlCommandStr );

            // get data from db
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable);

            // call table constructor
            return new SubAssembly_Guid_Table( dataTable );
            }


        /// <summary>
        /// Runs one command with three Int32 parameters. On success it replaces the shared adapter
        /// like the other loads. Any exception is logged and the method returns null, so callers
        /// must check for null before using the table.
        /// </summary>
        public static SubAssembly_Guid_Table GetByPreAssIdKeyRiIdAndKeyDiId(int preAssId, int keyRiId, int keyDiId)
            {
            try
                {
                #region Create & execute Command

                string sCommandText = lm.iwe(713876);

                System.Data.Common.DbCommand myCommand = ConnexionManager.PlmMain.GetCommand(sCommandText);

                ConnexionManager.PlmMain.AddParameter(myCommand, lm.iwe(714835), DbType.Int32, preAssId);
                ConnexionManager.PlmMain.AddParameter(myCommand, lm.iwe(714841), DbType.Int32, keyRiId);
                ConnexionManager.PlmMain.AddParameter(myCommand, lm.iwe(714799), DbType.Int32, keyDiId);

                SP_DataTable dataTable = null;
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref dataTable);
                #endregion
                return new SubAssembly_Guid_Table(dataTable);
                }
            catch (Exception ex)
                {
                ValvoNia.Base.Log.WriteLog(ex, lm.iwe(714809), "", false);

                return null;
                }
            }
        /// <summary>
        /// Writes the table's changes through the shared adapter. If no load has run yet,
        /// dataAdapter is still null when it is passed to SaveTable.
        /// </summary>
        public static void Save( SubAssembly_Guid_Table tblKeyAssGuid )
            {
            ConnexionManager.PlmMain.SaveTable( dataAdapter, tblKeyAssGuid );
            }
        }
    #endregion
    }
