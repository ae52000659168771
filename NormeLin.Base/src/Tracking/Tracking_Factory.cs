/*
 * Reads, counts, deletes and saves rows of the Tracking table. Each method takes an optional
 * connection and uses ConnexionManager.Default when it is null. Reads run either a stored
 * procedure or SQL text built here, bind values as parameters, and wrap the resulting SP_DataTable
 * in a Tracking_Table. Each table read stores its data adapter in the shared static field dta, and
 * Save writes through whatever adapter that field holds, so a save depends on the most recent read
 * being the one that loaded the table. Lookups by a set of values need a ConnectionMsSqlBase;
 * other connections get an ArgumentOutOfRangeException, which some methods log and turn into null.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Tracking
{
    public static class Tracking_Factory
    {
        /// <summary>
        /// Adapter from the latest table read, shared by every caller of this class. Any later read
        /// replaces it, and Save uses it as it stands at the time of the call.
        /// </summary>
        static DbDataAdapter dta;

        /// <summary>
        /// The adapter is passed by reference so that this read leaves its adapter in dta for a
        /// later Save.
        /// </summary>
        public static Tracking_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Tracking_Table(cnxObject.GetSPAll("sp_Tracking_All", ref dta));
        }

        /// <summary>
        /// Récupère un enregistrement à partir de sa clé primaire
        /// </summary>
        public static Tracking_Table GetById(Int32 idTracking, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The key column name from Tracking_Table.Description is sent with the id, so the
            // lookup is bound to TRK_ID.
            return new Tracking_Table(cnxObject.GetSPById("sp_Tracking_GetById", Tracking_Table.Description.Fields.TRK_ID, idTracking, ref dta));
        }

        public static Tracking_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Gives a Tracking_Table with the Tracking columns and no rows, and sets dta. New rows
            // added to it can then be written with Save, provided no other read runs in between.
            return new Tracking_Table(cnxObject.GetEmptyDataTable(Tracking_Table.Description.Name, ref dta));
        }

        public static Tracking_Table GetByIds(HashSet<int> trkIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tb = null;
            try
            {
                string req = "sp_Tracking_GetByIds";
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(req);
                // A set of ids can only be sent as a list parameter on a SQL Server connection.
                // Any other connection throws here; the catch below logs it and returns null.
                if (cnxObject is ConnectionMsSqlBase)
                {
                    ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, trkIds, "@TrackingIds");
                }
                else throw new ArgumentOutOfRangeException("Seul SqlClient est géré pour la liste de trk ids");
                dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
                return new Tracking_Table(tb);
            }
            catch (Exception ex)
            {
                // Every failure, including a connection of the wrong kind, ends here. The caller
                // gets null rather than an exception and cannot tell which case happened.
                Log.WriteLog(ex);
                return null;
            }
        }

        public static Tracking_Table GetByNumbers(int cpyId, HashSet<string> trkNumbers, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tb = null;
            try
            {
                string req = "sp_Tracking_GetByNumbers";
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(req);
                if (cnxObject is ConnectionMsSqlBase)
                {
                    // Both parameters are bound only on the SQL Server branch, because the string
                    // list parameter exists only on ConnectionMsSqlBase.
                    cnxObject.AddIntParameter(cmd, "@CpyId", cpyId);
                    ((ConnectionMsSqlBase)cnxObject).AddStringListParameter(cmd, "@TrackingNumbers", trkNumbers);

                }
                else throw new ArgumentOutOfRangeException("Seul SqlClient est géré pour la liste de trk numbers");
                dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
                return new Tracking_Table(tb);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        public static Tracking_Table GetByDeliveryId(int dlvId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            SP_DataTable tb = null;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            string cmdText = "sp_Tracking_GetByDeliveryId";

            // There is no try block here, so database errors reach the caller instead of being
            // logged.
            cmd = cnxObject.GetCommand(cmdText);
            cnxObject.AddIntParameter(cmd, "@DlvId", dlvId);
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
            return new Tracking_Table(tb);
        }

        public static Tracking_Table GetByCompanyId(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            SP_DataTable tb = null;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Plain SQL text rather than a procedure name. The company id is still bound as
            // @CpyId, not concatenated into the text.
            string strCmd = "SELECT *" + System.Environment.NewLine;
            strCmd += "FROM Tracking" + System.Environment.NewLine;
            strCmd += "WHERE CPY_ID = @CpyId";

            cmd = cnxObject.GetCommand(strCmd);
            cnxObject.AddIntParameter(cmd, "@CpyId", cpyId);
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
            return new Tracking_Table(tb);
        }

        public static Tracking_Table GetByCertificateIds(HashSet<int> crtIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tb = null;
            try
            {
                // A null or empty set returns null without touching the database, the same result
                // as a failed read.
                if (crtIds != null && crtIds.Any())
                {
                    // One id selects the single-id procedure. For {7}, crtId is 7 and the name
                    // becomes sp_Tracking_Select_List_By_Certificate_Id with @CrtId = 7. For {7,
                    // 9}, crtId is null and the name becomes
                    // sp_Tracking_Select_List_By_Certificates_Ids.
                    int? crtId = crtIds != null && crtIds.Count == 1 ? crtIds.First() : (int?)null;
                    string strCmd = "sp_Tracking_Select_List";
                    if (crtId != null)
                    { strCmd += "_By_Certificate_Id"; }
                    else
                    {
                        strCmd += "_By_Certificates_Ids";
                    }

                    System.Data.Common.DbCommand cmd = cnxObject.GetCommand(strCmd);
                    if (crtId != null)
                    {
                        cnxObject.AddIntParameter(cmd, "@CrtId", crtId.Value);
                    }
                    else
                    {
                        // The SQL Server check only applies to the multi-id branch. A single id
                        // goes through AddIntParameter and works with any connection.
                        if (cnxObject is ConnectionMsSqlBase sqlCnx)
                        {
                            sqlCnx.AddIdListParameter(cmd, crtIds, "@CrtIds");
                        }
                        else throw new ArgumentOutOfRangeException("Seul SqlClient est géré pour la liste de crt ids");
                    }

                    dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
                    return new Tracking_Table(tb);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }

        }

        public static Tracking_Table GetByFilters(int cpyId, int prfId, int matId, int trtId, int prdId, double length, double width, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            SP_DataTable tb = null;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            // Only the conditions whose filter is above zero are added, and each one ends in AND.
            // The text always closes with 1 = 1, so with every filter zero all rows match.
            string cmdText = string.Format(@"SELECT *
                FROM Tracking
                WHERE {0}{1}{2}{3}{4}{5}{6}1 = 1", (prfId > 0 ? "PRF_ID = @PrfId AND" + System.Environment.NewLine : ""),
                        (matId > 0 ? "MAT_ID = @MatId AND" + System.Environment.NewLine : ""),
                        (trtId > 0 ? "TRT_ID = @TrtId AND" + System.Environment.NewLine : ""),
                        (prdId > 0 ? "PRD_ID = @PrdId AND" + System.Environment.NewLine : ""),
                        (cpyId > 0 ? "CPY_ID = @CpyId AND" + System.Environment.NewLine : ""),
                        (length > 0 ? "TRK_LENGTH = @Length AND" + System.Environment.NewLine : ""),
                        (width > 0 ? "TRK_WIDTH = @Width AND" + System.Environment.NewLine : ""));

            // All seven parameters are bound even when their condition was left out of the text.
            // For example, with prfId = 3 and every other filter 0, the text is WHERE PRF_ID =
            // @PrfId AND 1 = 1, and only @PrfId takes part in the match.
            cmd = cnxObject.GetCommand(cmdText);
            cnxObject.AddIntParameter(cmd, "@CpyId", cpyId);
            cnxObject.AddIntParameter(cmd, "@PrfId", prfId);
            cnxObject.AddIntParameter(cmd, "@MatId", matId);
            cnxObject.AddIntParameter(cmd, "@TrtId", trtId);
            cnxObject.AddIntParameter(cmd, "@PrdId", prdId);
            cnxObject.AddDoubleParameter(cmd, "@Length", length);
            cnxObject.AddDoubleParameter(cmd, "@Width", width);

            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
            return new Tracking_Table(tb);
        }

        public static Tracking_Table GetAvailableTrackings(Jalvavel.Logic.Objects.Stock.ITrackingListFilter trackingListFilter, ConnectionFlavorBase cnxObject = null)
        {
            // A null filter fails at once, before any connection is resolved or any command is
            // built.
            if (trackingListFilter == null) throw new ArgumentNullException("Le filtre des trackings ne doit pas être null.");

            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            string strDimensionCond = "";

            // With StrictlyEqual, only rows whose width equals @Width qualify. With any other
            // comparison, wider rows qualify too: for @Width = 50, a row of width 60 passes the >=
            // form but not the = form.
            if (trackingListFilter.DimensionComparison == ZalneBex.Enums.Stock.DimensionComparison.StrictlyEqual)
                strDimensionCond = "TRK_WIDTH = @Width AND" + Environment.NewLine;
            else strDimensionCond = "TRK_WIDTH >= @Width AND" + Environment.NewLine;

            // Rows must be at least @Length long, meet the width rule, sit at @LocationId and have
            // no NomenclatureTrackingDetail row. When WithPlateOffcutDetail is false, rows that
            // appear in PlateOffcutDetail are excluded as well.
            string strCmd = $@"SELECT 
	                                [TRK_ID],[TRK_NUMBER],[CPY_ID],[LOC_ID_CURRENT],[PRD_ID],[TRT_ID],[PRF_ID],[MAT_ID],
	                                [TRK_NB_QUANTITY],[TRK_LENGTH],[TRK_WIDTH],[TRK_WEIGHT],[TRK_DATETIME],[TRK_INDEX_ORIGIN],[TRK_IS_VISIBLE],
	                                [TRK_REFERENCE],[TRK_IN_STOCK],[C_USER],[C_CREATION] ,[U_USER],[U_UPDATE]
                                FROM Tracking trk"
                                + Environment.NewLine
                                + $@"WHERE (trk.TRK_LENGTH >= @Length AND {strDimensionCond}"
                                + $@"trk.LOC_ID_CURRENT = @LocationId)"
                                + $@"{Environment.NewLine}AND NOT EXISTS sp_Tracking_CheckIfTrackingAlreadyInAMG(TRK_ID)"
                                + $@"{Environment.NewLine}AND NOT EXISTS (SELECT TOP 1 * FROM NomenclatureTrackingDetail WHERE TRK_ID = trk.TRK_ID) "
                                + $@"{(trackingListFilter.WithPlateOffcutDetail ? "" : "AND NOT EXISTS (SELECT * FROM PlateOffcutDetail WHERE TRK_ID = trk.TRK_ID)")}";

            DbCommand cmd = cnxObject.GetCommand(strCmd);
            cnxObject.AddIntParameter(cmd, "@CompanyId", trackingListFilter.CompanyId);
            cnxObject.AddDateTimeParameter(cmd, "@DateTime", trackingListFilter.DateTime);
            cnxObject.AddIntParameter(cmd, "@ProfileId", trackingListFilter.ProfileId);
            cnxObject.AddIntParameter(cmd, "@MaterialId", trackingListFilter.MaterialId);
            cnxObject.AddIntParameter(cmd, "@TreatmentId", trackingListFilter.TreatmentId);
            cnxObject.AddIntParameter(cmd, "@ProductId", trackingListFilter.ProductId);
            cnxObject.AddIntParameter(cmd, "@StorageId", trackingListFilter.StorageId);
            cnxObject.AddIntParameter(cmd, "@LocationId", trackingListFilter.LocationId);

            cnxObject.AddDoubleParameter(cmd, "@Length", trackingListFilter.Length);
            cnxObject.AddDoubleParameter(cmd, "@Width", trackingListFilter.Width);

            // A missing PlateOffcutId is bound as 0, because the parameter is always added.
            cnxObject.AddIntParameter(cmd, "@PlateOffcutId", trackingListFilter.PlateOffcutId ?? 0);
            SP_DataTable tb = null;
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb, false, false);

            return new Tracking_Table(tb);
        }

        public static Tracking_Table GetAvailableTrackingsForManualBar(Jalvavel.Logic.Objects.Stock.ITrackingListFilter trackingListFilter, ConnectionFlavorBase cnxObject = null)
        {
            if (trackingListFilter == null) throw new ArgumentNullException("Le filtre des trackings ne doit pas être null.");

            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            string strDimensionCond = "";

            if (trackingListFilter.DimensionComparison == ZalneBex.Enums.Stock.DimensionComparison.StrictlyEqual)
                strDimensionCond = "TRK_WIDTH = @Width AND" + Environment.NewLine;
            else strDimensionCond = "TRK_WIDTH >= @Width AND" + Environment.NewLine;

            // Same length, width and location rules as GetAvailableTrackings. Here rows listed in
            // SquaredTreatmentIndex are also excluded, and no PlateOffcutDetail condition is
            // applied.
            string strCmd = @"SELECT 
                              [TRK_ID],[TRK_NUMBER],[CPY_ID],[LOC_ID_CURRENT],[PRD_ID],[TRT_ID],[PRF_ID],[MAT_ID],
                              [TRK_NB_QUANTITY],[TRK_LENGTH],[TRK_WIDTH],[TRK_WEIGHT],[TRK_DATETIME],[TRK_INDEX_ORIGIN],[TRK_IS_VISIBLE],
                              [TRK_REFERENCE],[TRK_IN_STOCK],[C_USER],[C_CREATION] ,[U_USER],[U_UPDATE]
                             FROM Tracking trk"
                            + Environment.NewLine + @"WHERE (trk.TRK_LENGTH >= @Length AND " + strDimensionCond
                            + @"trk.LOC_ID_CURRENT = @LocationId"
                            + Environment.NewLine + "AND NOT EXISTS (SELECT TOP 1 * FROM NomenclatureTrackingDetail WHERE TRK_ID = trk.TRK_ID) "
                            + Environment.NewLine + "AND NOT EXISTS (SELECT TOP 1 * FROM SquaredTreatmentIndex WHERE TRK_ID = trk.TRK_ID) )";

            DbCommand cmd = cnxObject.GetCommand(strCmd);
            cnxObject.AddIntParameter(cmd, "@CompanyId", trackingListFilter.CompanyId);
            cnxObject.AddDateTimeParameter(cmd, "@DateTime", trackingListFilter.DateTime);
            cnxObject.AddIntParameter(cmd, "@ProfileId", trackingListFilter.ProfileId);
            cnxObject.AddIntParameter(cmd, "@MaterialId", trackingListFilter.MaterialId);
            cnxObject.AddIntParameter(cmd, "@TreatmentId", trackingListFilter.TreatmentId);
            cnxObject.AddIntParameter(cmd, "@ProductId", trackingListFilter.ProductId);
            cnxObject.AddIntParameter(cmd, "@StorageId", trackingListFilter.StorageId);
            cnxObject.AddIntParameter(cmd, "@LocationId", trackingListFilter.LocationId);

            cnxObject.AddDoubleParameter(cmd, "@Length", trackingListFilter.Length);
            cnxObject.AddDoubleParameter(cmd, "@Width", trackingListFilter.Width);
            SP_DataTable tb = null;
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb, false, false);

            return new Tracking_Table(tb);
        }

        public static Tracking_Table GetByDeliveryDetailIds(HashSet<int> dldIds, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            string strCmd = $@"sp_Tracking_GetByDeliverydetailIds";

            ConnectionMsSqlBase sqlCnx = cnxObject as ConnectionMsSqlBase;

            cmd = cnxObject.GetCommand(strCmd);

            // The command is already created when a connection of another kind throws here.
            // Nothing catches the exception, so it reaches the caller.
            if (sqlCnx != null)
            {
                sqlCnx.AddIntListParameter(cmd, "@DlvDetailIds", dldIds);
            }
            else
                throw new ArgumentOutOfRangeException("Seul SqlClient est géré pour la liste de dld ids");

            SP_DataTable tb = null;
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
            return new Tracking_Table(tb);
        }

        /// <summary>
        /// Runs the NomenclatureTrackingDetail procedure for the given ids and returns its rows
        /// wrapped as a Tracking_Table. Any error is logged and yields null.
        /// </summary>
        public static Tracking_Table GetIsLinkedToNST(HashSet<int> trkIds, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            string strCmd = $@"sp_NomenclatureTrackingDetail_GetByTrackIds";

            try
            {
                ConnectionMsSqlBase sqlCnx = cnxObject as ConnectionMsSqlBase;

                cmd = cnxObject.GetCommand(strCmd);

                if (sqlCnx != null)
                {
                    sqlCnx.AddIntListParameter(cmd, "@TrkIds", trkIds);
                }
                else
                    throw new ArgumentOutOfRangeException("Seul SqlClient est géré pour la liste de trk ids");

                SP_DataTable tb = null;
                dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
                return new Tracking_Table(tb);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        public static Tracking_Table GetByOrderIds(HashSet<int> ordIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tb = null;
            // A null or empty set returns null, with no query run and dta left as it was.
            if (ordIds != null && ordIds.Any())
            {
                // The procedure name is built from pieces. For {5}, it is
                // sp_Tracking_By_Order_Id_Select_List_Distinct with @OrdId = 5. For {5, 8}, it is
                // sp_Tracking_By_Orders_Ids_Select_List with the list parameter @OrdIds.
                int? ordId = ordIds.Count == 1 ? ordIds.First() : (int?)null;
                string strCmd = "sp_Tracking_By_Order";

                if (ordId != null)
                    strCmd += "_Id";
                else strCmd += "s_Ids";

                strCmd += "_Select_List";

                if (ordId != null)
                    strCmd += "_Distinct";

                DbCommand cmd = cnxObject.GetCommand(strCmd);

                if (ordId != null)
                {
                    cnxObject.AddIntParameter(cmd, "@OrdId", ordId.Value);
                }
                else
                {
                    // Only the multi-id branch needs SQL Server. Without a try block, the
                    // exception thrown for another connection kind reaches the caller.
                    if (cnxObject is ConnectionMsSqlBase sqlCnx)
                    {
                        sqlCnx.AddIdListParameter(cmd, ordIds, "@OrdIds");
                    }
                    else
                        throw new ArgumentOutOfRangeException("Seul SqlClient est géré pour la liste de crt ids");
                }

                dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
                return new Tracking_Table(tb);
            }
            return null;
        }

        public static Tracking_Table GetLastTrackingIndexForScrapReintegration(int companyId, HashSet<string> originTrackingNumberList, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tb = null;

            // A null or empty list returns null without a query.
            if (originTrackingNumberList != null && originTrackingNumberList.Any())
            {
                // A set holding exactly one non-null number uses the single-number procedure. A
                // set holding only null also gives null here, so it goes down the list branch
                // instead.
                string originTrackingNumber = originTrackingNumberList != null && originTrackingNumberList.Count == 1 ? originTrackingNumberList.First() : null;

                string strCmd = $@"sp_Tracking_GetMaxIndexByTrackingNumberForCompany";

                // The name becomes
                // sp_Tracking_GetMaxIndexByTrackingNumberForCompany_ByNumber_And_CPY_ID for one
                // number, or
                // sp_Tracking_GetMaxIndexByTrackingNumberForCompanysByNumbers_And_CPY_ID for
                // several.
                if (originTrackingNumber != null)
                    strCmd += $@"_ByNumber";
                else strCmd += $@"sByNumbers";

                strCmd += @"_And_CPY_ID";

                cmd = cnxObject.GetCommand(strCmd);

                // The company id is bound on both branches, before the number or numbers.
                cnxObject.AddIntParameter(cmd, "@CpyId", companyId);

                if (originTrackingNumber != null)
                {
                    cnxObject.AddStringParameter(cmd, "@OriginTrackingNumber", originTrackingNumber);
                }
                else
                {
                    if (cnxObject is ConnectionMsSqlBase sqlCnx)
                    {
                        sqlCnx.AddStringListParameter(cmd, "@OriginTrackingNumbers", originTrackingNumberList);
                    }
                    else
                        throw new ArgumentOutOfRangeException("Seul SqlClient est géré pour la liste de origin tracking numbers");
                }


                dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb, false);
                return new Tracking_Table(tb);
            }
            return null;
        }

        public static Tracking_Row GetByTrackingName(int cpyId, string name, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tb = null;

            string cmdText = "sp_Trk_Select";

            cmd = cnxObject.GetCommand(cmdText);
            cnxObject.AddIntParameter(cmd, "@CpyId", cpyId);
            cnxObject.AddStringParameter(cmd, "@TrkNumber", name);
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
            // The procedure is expected to match on company and number, and only the first row of
            // the result is returned.
            return new Tracking_Table(tb).GetFirst();
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The table name is passed as text to the connection's DeleteAll. Rows are not loaded
            // and dta is not changed.
            cnxObject.DeleteAll("TRACKING");
        }

        public static Int32 NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount("Tracking");
        }

        public static void Save(Tracking_Table tblTracking, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Writes the changes in tblTracking through the adapter of the latest read. Load the
            // table with one of the read methods, change it, then call Save before any other read,
            // or a different adapter will be used.
            cnxObject.SaveTable(dta, tblTracking);
        }

        public static int DeleteByIds(HashSet<int> trkIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            ConnectionMsSqlBase sqlCnx = cnxObject as ConnectionMsSqlBase;

            if (sqlCnx != null)
            {
                // The set is copied with ToArray, so a null set throws ArgumentNullException
                // before any delete. Connections other than SQL Server reach the throw below.
                return sqlCnx.DeleteByIds(Tracking_Table.Description.Name, Tracking_Table.Description.Fields.TRK_ID, trkIds.ToArray());
            }

            throw new ArgumentOutOfRangeException("Seul SqlClient est géré pour la suppression par liste de trk ids");
        }

        public static void DeleteCertificateReference(int crtId, ConnectionFlavorBase cnxObject = null)
        {
            // Goes through the single-id branch, so the procedure ending in _By_Certificate_Id is
            // used. The returned table is null when the read throws, and nothing is then changed.
            Tracking_Table tblTracking = Tracking_Factory.GetByCertificateIds(new HashSet<int> { crtId }, cnxObject);
            if (tblTracking == null) return;

            // Clearing CRT_ID to DBNull only changes the loaded rows. The Save that follows writes
            // them with the adapter that the GetByCertificateIds call has just put in dta.
            foreach (Tracking_Row r in tblTracking)
            {
                r.CRT_ID = System.DBNull.Value;
            }

            Tracking_Factory.Save(tblTracking, cnxObject);
        }

        public static int GetNextTrackingNumberFromTrackingTable(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Takes the largest TRK_NUMBER of the company as an integer and adds one: numbers 12
            // and 40 give 41. A number that cannot be cast to INT makes SQL Server raise an error.
            // With no rows, MAX returns NULL and the result is whatever ToInt32 gives for it with
            // 1 as its argument.
            string cmdText = "SELECT Max(CAST(TRK_NUMBER AS INT)) + 1 FROM TRACKING WHERE CPY_ID = @CpyId";

            cmd = cnxObject.GetCommand(cmdText);
            cnxObject.AddIntParameter(cmd, "@CpyId", cpyId);
            // The scalar is read directly from the command, with no adapter, so dta is untouched.
            return cmd.ExecuteScalar().ToInt32(1);
        }

        public static Tracking_Table GetNotCertifiedByOrderId(int ordId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;
            SP_DataTable tb = null;
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            string cmdText = "sp_Tracking_GetNotCertifiedForOrderId";

            cmd = cnxObject.GetCommand(cmdText);
            // Procedure with a single order id, so it needs no SQL Server check and works with any
            // connection kind.
            cnxObject.AddIntParameter(cmd, "@OrdId", ordId);
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb);
            return new Tracking_Table(tb);
        }

        internal static Tracking_Table GetTrackingsWithLocation(HashSet<int> trackingsIds, ConnectionFlavorBase cnxObject)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            string req = @"sp_Tracking_Location_Select";

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(req);

            // With a null or empty set, or a connection that is not SQL Server, the procedure runs
            // without @TrackingIds rather than failing.
            if (trackingsIds != null && trackingsIds.Count > 0)
            {
                if (cnxObject is ConnectionMsSqlBase)
                {
                    ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, trackingsIds, "@TrackingIds");
                }
            }

            SP_DataTable tb = null;
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb, false, false);
            return new Tracking_Table(tb);
        }

        internal static Tracking_Table GetTrackingsWithLocationAndMovement(HashSet<int> trackingsIds, ConnectionFlavorBase cnxObject)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            string req = @"sp_Tracking_Location_Select_And_Movement";

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(req);

            // Same rule as GetTrackingsWithLocation: @TrackingIds is bound only for a non-empty
            // set on a SQL Server connection.
            if (trackingsIds != null && trackingsIds.Count > 0)
            {
                if (cnxObject is ConnectionMsSqlBase)
                {
                    ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, trackingsIds, "@TrackingIds");
                }
            }

            SP_DataTable tb = null;
            dta = cnxObject.GetSPTableEtDataAdapter(cmd, ref tb, false, false);
            return new Tracking_Table(tb);
        }

        /// <summary>
        /// Retourne le prochain numéro de suivie pour une société donnée
        /// </summary>
        /// <param name="year"> Permet de filtrer le numéro de tracking en fonction de la date</param>
        /// <param name="month"> Permet de filtrer le numéro de tracking en fonction de la date</param>
        public static int GetNextTrackingNumber(int cpyId, int? year, int? month, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            string cmdText = @"SELECT MAX(CAST(TRK_NUMBER AS INT)) + 1 FROM TRACKING WHERE CPY_ID = @CpyId";

            // A year filter is added only for a positive year, so null and 0 both mean any year.
            bool withYear = year != null && year > 0;
            // Months outside 1 to 12 are ignored rather than rejected. Month 13 adds no filter,
            // while month 3 with no year matches rows from the third month of every year.
            bool withMonth = month != null && month > 0 && month <= 12;

            if (withYear)
            {
                cmdText += @" AND YEAR(TRK_DATETIME) = @Year ";
            }

            if (withMonth)
            {
                cmdText += @" AND MONTH(TRK_DATETIME) = @Month ";
            }

            DbCommand cmd = cnxObject.GetCommand(cmdText);
            cnxObject.AddIntParameter(cmd, "@CpyId", cpyId);
            if (withYear) cnxObject.AddIntParameter(cmd, "@Year", year.Value);
            if (withMonth) cnxObject.AddIntParameter(cmd, "@Month", month.Value);

            // The result is the largest number within the chosen company, year and month, plus
            // one. When no row matches, the NULL scalar goes to ToInt32 with 1.
            return cmd.ExecuteScalar().ToInt32(1);
        }
    }
}
