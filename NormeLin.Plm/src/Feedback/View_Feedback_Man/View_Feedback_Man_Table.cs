/*
 * Saves manual feedback rows of the View_Feedback_Man view as updates only: building an insert or
 * delete command throws, and BuildUpdateCommand turns a changed row into one SQL batch. Before
 * writing the text, it fills the row's missing values in place (piece time, end time, dates,
 * SF_S). It then picks the shape of the batch from INPUT_QTY and the cncMode and cncFeedbackAuto
 * flags. Most values reach the batch as named parameters whose names must match the placeholders
 * written into the text, including numbered ones for each processing-monitor detail. After the
 * adapter runs the batch, TableRowUpdated copies output parameters that carry a source column,
 * such as the FBA_ID result, back into the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Security;
using System.Xml.Serialization;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public partial class View_Feedback_Man_Table:Table<View_Feedback_Man_Row>
    {
        #region Attributs

        /// <summary>
        /// Hides the base delegate of the same name; per OnValidateTrackingId's contract, a handler
        /// returning false means the validation failed.
        /// </summary>
        public new delegate bool ValidateTrackingIdEventHandler( object sender , ValidateTrackingIdEventArgs e );

        private bool ppcMode;
        /// <summary>
        /// When true, BuildUpdateCommand writes the CNC argument list and binds the stock-record
        /// parameters, and the feedback branch then has no bar tracking, processing-monitor calls
        /// or WsParam update.
        /// </summary>
        private bool cncMode;
        private bool unitaryQuantity;
        private bool partialPreviousQuantity;

        /// <summary>
        /// Read by BuildUpdateCommand only inside the cncMode branch, where it adds the guid count,
        /// auto-control and key id arguments to the feedback call.
        /// </summary>
        private bool cncFeedbackAuto;
        private WSPARAM.WSPARAM_Table wsParamTable;
        private PreparationDegree defaultPreparationDegree;
        private string showError;

        #endregion

        #region Events

        public event ValidateTrackingIdEventHandler ValidateTrackingId;

        /// <summary>
        /// Appelle les evenement de modification du Numéro de suivi
        /// </summary>
        /// <param name="e">Evenement</param>
        /// <returns>TRUE si succès sinon FALSE</returns>
        public new bool OnValidateTrackingId( ValidateTrackingIdEventArgs e )
        {
            // With no subscriber the result is true, so validation passes by default; with several
            // subscribers the multicast invocation returns only the last handler's result.
            return ( this.ValidateTrackingId == null || this.ValidateTrackingId( this , e ) );
        }
        #endregion

        public PreparationDegree DefaultPreparationDegree
        {
            get
            {
                return this.defaultPreparationDegree;
            }
            set
            {
                this.defaultPreparationDegree = value;
            }
        }

        public bool PpcMode
        {
            get
            {
                return this.ppcMode;
            }
            set
            {
                this.ppcMode = value;
            }
        }

        public bool CncMode
        {
            get
            {
                return this.cncMode;
            }
            set
            {
                this.cncMode = value;
            }
        }

        public bool CncFeedbackAuto
        {
            get
            {
                return this.cncFeedbackAuto;
            }
            set
            {
                this.cncFeedbackAuto = value;
            }
        }

        public WSPARAM.WSPARAM_Table WsParamTable
        {
            get
            {
                return this.wsParamTable;
            }
            set
            {
                this.wsParamTable = value;
            }
        }

        public bool UnitaryQuantity
        {
            get
            {
                return this.unitaryQuantity;
            }
            set
            {
                this.unitaryQuantity = value;
            }
        }

        public bool PartialPreviousQuantity
        {
            get
            {
                return this.partialPreviousQuantity;
            }
            set
            {
                this.partialPreviousQuantity = value;
            }
        }

        
        /// <summary>
        /// Wraps an existing SP_DataTable through the base constructor.
        /// </summary>
        public View_Feedback_Man_Table ( SP_DataTable dt )
                : base ( dt )
        {
        }

        public View_Feedback_Man_Table ()
        {
        }

        /// <summary>
        /// Rows of this table can only be updated; building a delete command always throws.
        /// </summary>
        protected override DbCommand BuildDeleteCommand ( SP_DataRow row )
        {
            throw new InvalidOperationException ( "Delete Row not allowed" );
        }

        /// <summary>
        /// Building an insert command always throws, for the same reason as deletes.
        /// </summary>
        protected override DbCommand BuildInsertCommand ( SP_DataRow row )
        {
            throw new InvalidOperationException ( "Insert Row not allowed" );
        }

        #region Overrides of Table

        /// <summary>
        /// Fills defaults into the row, then builds a batch of SQL text plus its parameters on the
        /// PlmMain connection; the placeholders written into the text and the parameters added
        /// further down must stay paired by name.
        /// </summary>
        protected override DbCommand BuildUpdateCommand ( SP_DataRow row )
        {
            View_Feedback_Man_Row dataRow = row.ToSpRow<View_Feedback_Man_Row> ( );

            // Stays null unless processing-monitor details exist; each tuple carries the index
            // string, start, end and type of one detail from the text-building step to the
            // parameter-binding step.
            List<Tuple<string , DateTime , DateTime , string>> processingTimings = null;

            // Null means no @barTracking argument was written into the query; it becomes a string
            // exactly when that argument is added, and the later null check binds
            // @PPC_FBA_OBSERVATION only then.
            string barTrackingXml = null;

            if ( row[ "Feedback_Pcs_Time" ].IsNullOrDbNull ( ) )
            {
                row[ "Feedback_Pcs_Time" ] = Math.Min ( Math.Abs ( dataRow.PCS_TIM.ToDouble ( 0 ) ) , 1E6 );
            }

            row[ "Feedback_Pcs_Time" ] = Math.Abs ( row[ "Feedback_Pcs_Time" ].ToDouble ( 0 ) );
            // Feedback_Pcs_Time is kept as a non-negative value capped at 1E6. A null value first
            // defaults to |PCS_TIM| or 1E6, whichever is smaller. For example, PCS_TIM = -250
            // gives min(250, 1E6) = 250.
            if ( row[ "Feedback_Pcs_Time" ].ToDouble ( 0 ) > 1E6 )
            {
                row[ "Feedback_Pcs_Time" ] = 1E6;
            }

            // si open nesting ca valeur a 1M il faut le passer a 1 car on ne sait pas combien on aura à tout fin
            if ( row[ "Feedback_Pcs_Time" ].ToDouble ( 0 ) == 1E6
                    && row[ "Open_Nesting" ].ToInt32 ( 0 ) > 0
                    && row[ "ModifOn" ].ToInt32 ( 0 ) > 0 )
            {
                // Because the cap runs first, any original value of 1E6 or more can land here; for
                // example 3E6 with Open_Nesting 2 and ModifOn 1 becomes 1E6 and then 1.
                row[ "Feedback_Pcs_Time" ] = 1;
            }

            if ( row[ "FXE_END_TIME" ].IsNullOrDbNull ( ) )
            {
                // The end time defaults to the local clock at the moment the command is built.
                row[ "FXE_END_TIME" ] = DateTime.Now;
            }

            if ( row[ "FP_DATE" ].IsNullOrDbNull ( ) )
            {
                // FP_DATE falls back to the DefaultFeedbackDate column of the same row.
                row[ "FP_DATE" ] = row[ "DefaultFeedbackDate" ];
            }

            if ( row[ "FXE_DAT_BEG" ].IsNullOrDbNull ( ) || string.IsNullOrWhiteSpace ( row[ "FXE_DAT_BEG" ].ToStringValue ( ) ) )
            {
                // Begin and end both fall back to FXE_DAT when null, empty or whitespace, so a row
                // holding only FXE_DAT gets identical begin and end values.
                row[ "FXE_DAT_BEG" ] = row[ "FXE_DAT" ];
            }

            if ( row[ "FXE_DAT_END" ].IsNullOrDbNull ( ) || string.IsNullOrWhiteSpace ( row[ "FXE_DAT_END" ].ToStringValue ( ) ) )
            {
                row[ "FXE_DAT_END" ] = row[ "FXE_DAT" ];
            }


            if ( row[ "SF_S" ].IsNullOrDbNull ( ) || string.IsNullOrWhiteSpace ( row[ "SF_S" ].ToStringValue ( ) ) )
            {
                // SF_S falls back to SF_C when blank; the result is what gets sent as @SfS.
                row[ "SF_S" ] = row[ "SF_C" ];
            }

            // Each branch below appends to this text; when INPUT_QTY is zero or less it ends up
            // holding only the WsParam update.
            var processQuery = string.Empty;

            if ( dataRow.INPUT_QTY.ToInt32 ( 0 ) > 0 )
            {
                // The procedure name and @jobId open every feedback call, and every following
                // argument line begins with a comma, so arguments can only be added or removed
                // after the @jobId line.
                processQuery += "EXECUTE [dbo].[Sp_WsActivity_AddFeedback]" + Environment.NewLine;

                processQuery += "    @jobId = @JobId" + Environment.NewLine;

                if ( this.cncMode )
                {
                    processQuery += "    ,@EMPID = @EMPID" + Environment.NewLine;
                    processQuery += "    ,@PMBId = @PMBId" + Environment.NewLine;
                    processQuery += "    ,@cdeCtl = @cdeCtl" + Environment.NewLine;
                    // The dimension arguments are written only when StockInfo is set; the same
                    // condition guards the stock-record parameters bound further down.
                    if ( dataRow.StockInfo != null )
                    {
                        processQuery += "    ,@DimX = @Dimx" + Environment.NewLine;
                        processQuery += "    ,@DimY = @Dimy" + Environment.NewLine;
                    }
                    if ( this.cncFeedbackAuto )
                    {
                        // These four arguments are written only when both cncMode and
                        // cncFeedbackAuto are true.
                        processQuery += "    ,@GuidCount = @guidCount" + Environment.NewLine;
                        processQuery += "    ,@AutoCtl = @AUTO_CTL" + Environment.NewLine;
                        processQuery += "    ,@KeyDiId = @KeyDiId" + Environment.NewLine;
                        processQuery += "    ,@KeyRiId = @KeyRiId" + Environment.NewLine;
                    }
                }
                else
                {
                    processQuery += "    ,@EMPID = @EMPID" + Environment.NewLine;
                    processQuery += "    ,@PMBId = @PMBId" + Environment.NewLine;
                    processQuery += "    ,@KeyDiId = @KeyDiId" + Environment.NewLine;
                    processQuery += "    ,@KeyRiId = @KeyRiId" + Environment.NewLine;

                    // si la trackablité des barres est demandée
                    bool listTraceability = dataRow.ListTraceability != null && dataRow.ListTraceability.Count > 0;
                    bool guidList = dataRow.GuidList != null && dataRow.GuidList.Count > 0;

                    // sinon si pas de feedback on traque un item dans la table GUID_L avec le nb DE PIECES DEJA FAITES
                    if ( !guidList && dataRow.PART_KEYDI_ID.ToInt32 ( 0 ) > 0 && dataRow.PART_KEYRI_ID.ToInt32 ( 0 ) > 0 )
                    {
                        // When GuidList is empty but both part keys are positive, a one-item list
                        // is built from PART_KEYDI_ID, PART_KEYRI_ID and PART_PREASSI_ID, so Guid
                        // elements are still produced. Because the list is stored on the row, a
                        // later build of the same row finds it already filled.
                        GuidInfo guid = new GuidInfo ( )
                        {
                            KeyDiId = dataRow.PART_KEYDI_ID.ToInt32 ( 0 ) ,
                            KeyRiId = dataRow.PART_KEYRI_ID.ToInt32 ( 0 ) ,
                            SubAssId = dataRow.PART_PREASSI_ID.ToInt32 ( 0 )
                        };

                        dataRow.GuidList = new List<IGuidInfo>{
                            guid
                        };

                        guidList = true;
                    }

                    // The @barTracking argument and its XML are produced together. Track elements
                    // come before Guid elements, and the result is a run of sibling elements with
                    // no enclosing root.
                    if ( listTraceability || guidList )
                    {
                        processQuery += "    ,@barTracking = @PPC_FBA_OBSERVATION" + Environment.NewLine;
                        barTrackingXml = string.Empty;

                        // on tag donc on passe en revue la liste où on va aller chercher soit les numéros de suivi
                        if ( listTraceability )
                        {
                            // Values are trimmed before the quote replacement, so a tracking
                            // number ' 12"3 ' is written as N="12_3".
                            foreach ( AssemblyTrackingInfo assemblyTracking in dataRow.ListTraceability )
                            {
                                // Double quotes in the tracking number and supplier become "_" so
                                // they cannot close the attribute early. Other XML-special
                                // characters such as & and < are escaped.
                                barTrackingXml += $"<Track N=\"{SecurityElement.Escape ( assemblyTracking.TrackingNumber.Trim ( ).Replace ( "\"" , "_" ) )}\" M=\"{SecurityElement.Escape ( assemblyTracking.Supplier.Trim ( ).Replace ( "\"" , "_" ) )}\"/>";
                            }
                        }

                        if ( guidList )
                        {
                            foreach ( IGuidInfo guid in dataRow.GuidList )
                            {
                                // When a guid has no positive AssId, the attribute holds the
                                // literal text (@EMPID + @Ord) instead of a number; it is part of
                                // the parameter's string value, not a SQL expression of this
                                // batch.
                                string assId = "(@EMPID + @Ord)";

                                if ( guid.AssId > 0 )
                                {
                                    assId = guid.AssId.ToString ( );
                                }

                                // WS_IS_ASSEMBLY is tested first, so it wins when both flags are
                                // true. The sub-assembly form writes the row's part keys as
                                // KeyDiId and KeyRiId, and moves the guid's own keys and SubAssId
                                // to the PreAss_ attributes.
                                if ( dataRow.WS_IS_ASSEMBLY.ToBoolean ( false ) )
                                {
                                    barTrackingXml += string.Format ( "<Guid AssId=\"{0}\" Ord = \"{1}\" KeyDiId = \"{2}\" KeyRiId = \"{3}\"/>" ,
                                            assId ,
                                            guid.Ord ,
                                            guid.KeyDiId ,
                                            guid.KeyRiId );
                                }
                                else if ( dataRow.WS_IS_SUBASSEMBLY.ToBoolean ( false ) )
                                {
                                    // sous ensemnle, on renvoi tout pour retrouver l'information si on est sur un niveau 3
                                    // il faut que le niveau 2 soit déclaré
                                    barTrackingXml += string.Format ( "<Guid AssId=\"{0}\" Ord = \"{1}\" KeyDiId = \"{2}\" KeyRiId = \"{3}\" PreAss_AssId = \"{4}\" PreAss_KeyDiId = \"{5}\" PreAss_KeyRiId = \"{6}\" />" ,
                                            assId ,
                                            guid.Ord ,
                                            dataRow.PART_KEYDI_ID.ToInt32 ( 0 ) ,
                                            dataRow.PART_KEYRI_ID.ToInt32 ( 0 ) ,
                                            guid.SubAssId ,
                                            guid.KeyDiId ,
                                            guid.KeyRiId
                                    );
                                }
                                else
                                {
                                    // Plain parts write the guid's own keys, with SubAssId as
                                    // PreAss_AssId.
                                    barTrackingXml += string.Format ( "<Guid AssId=\"{0}\" Ord = \"{1}\" KeyDiId = \"{2}\" KeyRiId = \"{3}\" PreAss_AssId = \"{4}\" />" ,
                                            assId ,
                                            guid.Ord ,
                                            guid.KeyDiId ,
                                            guid.KeyRiId ,
                                            guid.SubAssId
                                    );
                                }
                            }
                        }
                    }

                    var processingMonitorQuery = string.Empty;

                    // temps de processing
                    if ( dataRow.ProcessingMonitorManDetailTable != null && dataRow.ProcessingMonitorManDetailTable.Count > 0 )
                    {
                        processingTimings = new List<Tuple<string , DateTime , DateTime , string>> ( );

                        // on liste les éléments de monitoring pour passer les paramètres de date qui ont des noms différents
                        int i = 0;
                        // The index i ties each EXECUTE to its @PmpTyp, @DateStart and @DateEnd
                        // parameters. For example, CHJ_ID 12, EMP_ID 5, PMP_DUR 30 and FBR_ID 0
                        // give detail 0 the text EXECUTE [dbo].[Sp_ProcessingMonitorMan_Add] 12,
                        // 5, 30, @PmpTyp0, NULL, @DateStart0, @DateEnd0; because these values are
                        // written into the text and not bound.
                        foreach ( ProcessingMonitorManDetail_Row pmpRow in dataRow.ProcessingMonitorManDetailTable )
                        {
                            var iStr = i.ToString ( );


                            // This EXECUTE is collected separately and appended once the
                            // Sp_WsActivity_AddFeedback argument list is complete.
                            processingMonitorQuery += "EXECUTE [dbo].[Sp_ProcessingMonitorMan_Add] "
                                            + dataRow.CHJ_ID.ToString ( )
                                            + ", " + pmpRow.EMP_ID.ToString ( )
                                            + ", " + pmpRow.PMP_DUR.ToString ( )
                                            + ", @PmpTyp" + iStr
                                            + ", " + ( pmpRow.FBR_ID.ToInt32 ( 0 ) > 0 ? pmpRow.FBR_ID.ToString ( ) : "NULL" )
                                            + ", @DateStart" + iStr
                                            + ", @DateEnd" + iStr
                                            + ";";

                            // The tuple keeps the same index string, so the parameters bound later
                            // get names matching the placeholders above.
                            processingTimings.Add ( new Tuple<string , DateTime , DateTime , string> ( iStr ,
                                    pmpRow.PMP_DAT_STA.ToDateTime ( true ) ,
                                    pmpRow.PMP_DAT_END.ToDateTime ( true ) ,
                                    pmpRow.PMP_TYP.ToString ( ) ) );
                            ++i;
                        }
                    }

                    // @Ord receives the CNC_END value. @result and @newfxeid are declared OUTPUT
                    // so the procedure can return values; @result is bound to FBA_ID further down
                    // when that column exists.
                    processQuery += "    ,@Feedback = @Feedback" + Environment.NewLine;

                    processQuery += "    ,@PromisedDate = @PromisedDate" + Environment.NewLine;
                    processQuery += "    ,@Ord = @CNC_END" + Environment.NewLine;

                    processQuery += "    ,@result = @result OUTPUT" + Environment.NewLine;

                    processQuery += "    ,@newfxeid = @newfxeid OUTPUT" + Environment.NewLine;

                    // Appending the monitor calls here closes the feedback EXECUTE first, so they
                    // run after the feedback procedure in the same batch.
                    processQuery += processingMonitorQuery + Environment.NewLine;

                    // The WsParam update runs last and targets the row by WS_PPID, the key
                    // declared in SetDescription.
                    processQuery += "UPDATE [dbo].[WsParam]" + Environment.NewLine;
                    processQuery += "SET" + Environment.NewLine;

                    processQuery += "[WS_PPVALUE] = @InputBarLen" + Environment.NewLine;

                    // on 's'assure que la date chaine soit correcte
                    processQuery += ",[WS_BDATED_Format] = IIF(ISNULL(@WS_BDATED, '') <> '', FORMAT(ISNULL(@WS_BDATED, ''), 'yyyyMMdd hh:mm'), @WS_BDATED_Format)" + Environment.NewLine;
                    // When the date parameter is null or empty the column receives the matching
                    // _Format value sent from the row; otherwise it stores the date formatted by
                    // FORMAT with the given pattern.
                    processQuery += ",[WS_BDATEF_Format] = IIF(ISNULL(@WS_BDATEF, '') <> '', FORMAT(ISNULL(@WS_BDATEF, ''), 'yyyyMMdd hh:mm'), @WS_BDATEF_Format)" + Environment.NewLine;

                    // In this branch WS_BOUTR receives the job id, not the row's own WS_BOUTR
                    // column.
                    processQuery += ",[WS_BOUTR] = @JobId" + Environment.NewLine;

                    processQuery += ",[FXS_DAT] = @FxsDat" + Environment.NewLine;

                    // FXS_DAT and FXS_ORD receive the entry timestamp and schedule order bound
                    // below as @FxsDat and @ScheduleRev.
                    processQuery += ",[FXS_ORD] = @ScheduleRev" + Environment.NewLine;

                    processQuery += "WHERE [WS_PPID] = @PPID" + Environment.NewLine;
                }
            }
            else
            {
                // Without a positive INPUT_QTY no feedback is recorded; only the bar length is
                // stored.
                processQuery += "UPDATE [dbo].[WsParam] SET [WS_PPVALUE] = @InputBarLen WHERE [WS_PPID] = @PPID" + Environment.NewLine;
            }

            // Most parameters below are added whichever branch built the text. Only bar tracking,
            // the FBA_ID result, the stock record and the monitor timings are conditional.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand ( processQuery );

            connectionObject.AddInputParameter ( cmd , "@PPID" , "WS_PPID" , GetColumnValue ( row , "WS_PPID" ) );
            connectionObject.AddInputParameter ( cmd , "@FpDate" , "FP_DATE" , GetColumnValue ( row , "FP_DATE" ) );
            connectionObject.AddInputParameter ( cmd , "@WS_BDATED" , "WS_BDATED" , GetColumnValue ( row , "WS_BDATED" ) );
            connectionObject.AddInputParameter ( cmd , "@FxeEndTime" , "FXE_END_TIME" , GetColumnValue ( row , "FXE_END_TIME" ) );
            connectionObject.AddInputParameter ( cmd , "@FeedbackPcsTime" , "Feedback_Pcs_Time" , GetColumnValue ( row , "Feedback_Pcs_Time" ) );
            connectionObject.AddInputParameter ( cmd , "@WS_BDATEF" , "WS_BDATEF" , GetColumnValue ( row , "WS_BDATEF" ) );
            connectionObject.AddInputParameter ( cmd , "@Asp_Type" , "WS_GUIDMANU" , GetColumnValue ( row , "WS_GUIDMANU" ) );
            connectionObject.AddInputParameter ( cmd , "@FxeDatBeg" , "FXE_DAT_BEG" , GetColumnValue ( row , "FXE_DAT_BEG" ) );
            connectionObject.AddInputParameter ( cmd , "@Asp_Factor" , "WS_PPVALUE" ,
                        GetColumnValue ( row , "WS_PPVALUE" ) );
            connectionObject.AddInputParameter ( cmd , "@InputBarLen" , "INPUT_BAR_LEN" , dataRow.INPUT_BAR_LEN );
            // @cdeCtl carries INPUT_BAR_CHU from the typed row, not a column of the same name.
            connectionObject.AddInputParameter ( cmd , "@cdeCtl" , "cdeCtl" , dataRow.INPUT_BAR_CHU );
            connectionObject.AddInputParameter ( cmd , "@AUTO_CTL" , "AUTO_CTL" , dataRow.AUTO_CTL );

            if ( barTrackingXml != null )
            {
                // Bound exactly when the @barTracking argument was written into the text.
                connectionObject.AddStringParameter ( cmd , "@PPC_FBA_OBSERVATION" , barTrackingXml );
            }

            // test de la valeur à 0 permet de tester si c'est un negatif (retour pce client, pli) ou un 0
            connectionObject.AddInputParameter ( cmd , "@PpQuality" , "WS_PPQUALITY" ,
                                                 GetColumnValue ( row , "WS_PPQUALITY" ) );
            connectionObject.AddInputParameter ( cmd , "@PreviousPartialQuantity" , "WS_PARTIEL" ,
                                              GetColumnValue ( row , "WS_PARTIEL" ) );
            connectionObject.AddInputParameter ( cmd , "@WsBoutr" , "WS_BOUTR" , GetColumnValue ( row , "WS_BOUTR" ) );
            connectionObject.AddInputParameter ( cmd , "@FxeDatEnd" , "FXE_DAT_END" , GetColumnValue ( row , "FXE_DAT_END" ) );
            connectionObject.AddInputParameter ( cmd , "@WS_BDATED_Format" , "WS_BDATED_Format" , GetColumnValue ( row , "WS_BDATED_Format" ) );
            connectionObject.AddInputParameter ( cmd , "@WS_BDATEF_Format" , "WS_BDATEF_Format" , GetColumnValue ( row , "WS_BDATEF_Format" ) );
            connectionObject.AddInputParameter ( cmd , "@WsSignature" , "WS_SIGNATURE" , GetColumnValue ( row , "WS_SIGNATURE" ) );
            connectionObject.AddInputParameter ( cmd , "@SfS" , "SF_S" , GetColumnValue ( row , "SF_S" ) );
            connectionObject.AddInputParameter ( cmd , "@WsPpmc" , "WS_PPMC" , GetColumnValue ( row , "WS_PPMC" ) );
            connectionObject.AddInputParameter ( cmd , "@ModifOn" , "ModifOn" , GetColumnValue ( row , "ModifOn" ) );

            // procédure de feedback
            connectionObject.AddIntParameter ( cmd , "@JobId" , dataRow.CHJ_ID.ToInt32Nullable ( ) );
            connectionObject.AddIntParameter ( cmd , "@PMBId" , dataRow.PMB_ID.ToInt32Nullable ( ) );

            var dateFinScheduleRevDate = dataRow.SCHEDULE_DATE.ToDateTime ( true );
            if ( dateFinScheduleRevDate == DateTime.MinValue )
            {
                // The SQL Server datetime type cannot hold DateTime.MinValue, whose year is 1, so
                // that value is replaced with the lowest date the type accepts to keep the
                // parameter in range.
                dateFinScheduleRevDate = new DateTime ( 1753 , 1 , 1 );
            }

            connectionObject.AddDateParameter ( cmd , "@ScheduleRevDate" , dateFinScheduleRevDate );

            connectionObject.AddIntParameter ( cmd , "@ScheduleRev" , dataRow.SCHEDULE_ORD.ToInt32 ( 0 ) );

            // The output parameter is created only when the row's table has an FBA_ID column. Its
            // source column is FBA_ID, so TableRowUpdated writes the procedure's @result back
            // there.
            if ( dataRow.Table.GetTable ( ).Columns.IndexOf ( "FBA_ID" ) >= 0 )
            {
                // Résultat du feedback!
                base.ConnectionObject.AddOutputParameter ( cmd , "@result" , DbType.Int32 , "FBA_ID" );
            }

            if ( this.cncMode )
            {
                // set if exists a stock info item
                if ( dataRow.StockInfo != null )
                {
                    connectionObject.AddStringParameter ( cmd , "@RecordProfile" , dataRow.StockInfo.Profile );
                    connectionObject.AddStringParameter ( cmd , "@RecordMaterial" , dataRow.StockInfo.Material );
                    connectionObject.AddIntParameter ( cmd , "@RecordQuantity" , dataRow.StockInfo.Quantity );
                    // Length, expected remnant length and width are cast to double before binding.
                    connectionObject.AddDoubleParameter ( cmd , "@RecordLength" , (double) dataRow.StockInfo.Length );
                    connectionObject.AddDoubleParameter ( cmd , "@RecordExpectedRemnantLength" ,
                                             (double) dataRow.StockInfo.ExpectedRemnantLength );
                    connectionObject.AddDoubleParameter ( cmd , "@RecordWidth" , (double) dataRow.StockInfo.Width );
                    connectionObject.AddStringParameter ( cmd , "@RecordJob" , dataRow.StockInfo.Job );
                    connectionObject.AddStringParameter ( cmd , "@RecordStockPieceId1" , dataRow.StockInfo.StockPieceId1 );
                    connectionObject.AddStringParameter ( cmd , "@RecordStockPieceId2" , dataRow.StockInfo.StockPieceId2 );
                    connectionObject.AddStringParameter ( cmd , "@RecordComment1" , dataRow.StockInfo.Comment1 );
                    connectionObject.AddStringParameter ( cmd , "@RecordComment2" , dataRow.StockInfo.Comment2 );
                    connectionObject.AddStringParameter ( cmd , "@RecordComment3" , dataRow.StockInfo.Comment3 );
                    connectionObject.AddStringParameter ( cmd , "@RecordStockBarCode" , dataRow.StockInfo.StockBarCode );
                }
            }

            #region Barres ProcessingMonitorManDetailTable

            if ( processingTimings != null && processingTimings.Count > 0 )
            {
                // Names reuse the index string from the EXECUTE text; the date parameters are
                // typed DateTime and read the Current row version.
                foreach ( var actStatInfo in processingTimings )
                {
                    // on renomme en fonction de notre jeu
                    connectionObject.AddInputParameter ( cmd , "DateStart" + actStatInfo.Item1 , "PMP_DAT_STA" , actStatInfo.Item2 , DataRowVersion.Current ,
                                                         DbType.DateTime );
                    connectionObject.AddInputParameter ( cmd , "DateEnd" + actStatInfo.Item1 , "PMP_DAT_END" , actStatInfo.Item3 ,
                                                         DataRowVersion.Current , DbType.DateTime );
                    connectionObject.AddStringParameter ( cmd , "@PmpTyp" + actStatInfo.Item1 , actStatInfo.Item4 );
                }
            }
            #endregion

            // The entry timestamp @FxsDat is PlmMain.dtDateModif when it has been set, otherwise
            // the local clock.
            DateTime dateBeginScheduleRevDate = DateTime.Now;
            if ( ConnexionManager.PlmMain.dtDateModif != DateTime.MinValue )
            {
                dateBeginScheduleRevDate = ConnexionManager.PlmMain.dtDateModif;
            }

            object currentRessourceId = DBNull.Value;
            // An ID of 0 is kept; only a negative ID sends DBNull as @empId.
            if ( CurrentUser.ID >= 0 )
            {
                currentRessourceId = CurrentUser.ID;
            }

            connectionObject.AddParameter ( cmd , "@FxsDat" , DbType.DateTime ,
                               dateBeginScheduleRevDate ); // Date/Heure de saisie du feedback

            connectionObject.AddParameter ( cmd , "@empId" , DbType.Int32 , currentRessourceId );

            return cmd;
        }

        #endregion

        /// <summary>
        /// Runs for each row the adapter has processed. The base handler runs first, and rows whose
        /// status is not Continue, such as errors or skipped rows, are left untouched.
        /// </summary>
        public override void TableRowUpdated ( object sender , RowUpdatedEventArgs e )
        {
            base.TableRowUpdated ( sender , e );

            if ( e.Status != UpdateStatus.Continue )
            {
                return;
            }

            // sous sql server on ne sait pas récupere les variables de sortie, il faut les donner directement en colonne de la table
            SqlCommand sqlCommand = (SqlCommand)e.Command;

            #region Status update

            // Only update statements are handled, since this table never builds insert or delete
            // commands.
            if ( e.StatementType == StatementType.Update )
            {
                // remplacer les paremètres qui sont dans la base de données
                foreach ( SqlParameter parameter in e.Command.Parameters )
                {
                    // on met à jour si c'est un paramètre de retour
                    if ( parameter.Direction != ParameterDirection.Output )
                    {
                        // Parameters whose direction is InputOutput or ReturnValue are skipped as
                        // well; only pure Output parameters are copied.
                        continue;
                    }

                    // An output parameter without a source column has no place to go in the row.
                    if ( string.IsNullOrEmpty ( parameter.SourceColumn ) )
                    {
                        continue;
                    }

                    // Skipping absent columns matches the FBA_ID check in BuildUpdateCommand,
                    // where @result is only created when that column exists.
                    if ( !e.Row.Table.Columns.Contains ( parameter.SourceColumn ) )
                    {
                        continue;
                    }

                    // The value is written as returned, so a DBNull output becomes DBNull in the
                    // row.
                    e.Row[ parameter.SourceColumn ] = parameter.Value;
                }
            }

            #endregion
        }

        protected override void SetDescription ( )
        {
            nomTable = "View_Feedback_Man";
            sChampId = "";
            CreateColumn ( "WS_PPID" , "PPID" ,
                                              "WS_PPGT" , "PPGT" ,
                                              "SNST_ID" ,
                                              "WS_PPMC" ,
                                              "PPWSID" ,
                                              "PPPPMID" ,
                                              "WS_WSDIRECT" ,
                                              "SF_S" ,
                                              "WS_BOUTR" ,
                                              "WS_SIGNATURE" ,
                                              "PART_KEY" ,
                                              "PART_KEY1" ,
                                              "PART_KEY2" ,
                                              "PART_KEY3" ,
                                              "PART_KEY4" ,
                                              "PART_PREASS_TAG" ,
                                              "PART_PREASS" ,
                                              "WS_PPPC" ,
                                              "WS_PPDLC" ,
                                              "WS_DATEF" ,
                                              "WS_PPQUALITY" ,
                                              "WS_PARTIEL" ,
                                              "WS_PPVALUE" );
            CreateKey ( "WS_PPID" );
            CreateStandardColumn ( "CHJ_ID" , "WS_PPCHJOB" );
        }

        protected override void GoFactorySave ( )
        {
            // Saving is delegated to View_Feedback_Man_Factory with this table and a null second
            // argument.
            View_Feedback_Man_Factory.Save ( this , null );
        }

        public string PropertyShowError
        {
            get
            {
                return this.showError;
            }
            set
            {
                this.showError = value;
            }
        }
    }
}
