/*
 * Builds SQL query text for stock levels, stock quantities, tracking lists, term stock, stock
 * import and activity streams, runs it and returns the loaded rows. Most public methods follow the
 * same path. A null connection falls back to ConnexionManager.Default. The query text is assembled
 * from ed.azm fragments, with optional pieces switched on by filter fields. GetCommand creates the
 * command, typed parameters are bound under the same conditions that added their placeholders, and
 * GetSPTableEtDataAdapter fills an SP_DataTable. Every method except GetStockImport stores the
 * adapter it gets back in one shared static field, so each call overwrites the previous one. Most
 * results are wrapped in View_StockLevel_Table, while GetStockImport and GetActivityStream return
 * the bare table.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.View_StockLevel
{
    /// <summary>
    /// Stateless apart from the shared adapter field; every method is static and builds a fresh
    /// command on each call.
    /// </summary>
    public static class View_StockLevel_Factory
    {
        /// <summary>
        /// Holds the adapter from the most recent call of any method except GetStockImport; all
        /// callers and threads share this one slot.
        /// </summary>
        static DbDataAdapter dataAdapterStockLevels;

        /// <summary>
        /// The query is built from about a dozen clause strings that are extended in step by the
        /// detail flags, then spliced into one text. The parameter section near the end binds each
        /// placeholder under the same test that added it, so any new optional fragment needs a
        /// matching binding. Only ConnectionMsSqlBase connections work, because the station id list
        /// is bound as a list parameter. As a side effect, the caller's filter gets its DateTime
        /// set when it is null.
        /// </summary>
        public static View_StockLevel_Table GetStockLevels(
            IStockLevelFilter stockLevelFilter,
            HashSet<int> staIds,
            ConnectionFlavorBase cnxObject = null)
        {
            // Variables
            SP_DataTable theSpTable = null;
            // Check
            #region Check
            if (stockLevelFilter == null)
            {
                // ex: erreur parametre
                throw new ArgumentNullException(ed.azm(214623));
            }
            // An empty set is rejected just like null, so there is no way to ask for every
            // station; callers must pass at least one id.
            if (staIds == null || staIds.Any() == false)
            {
                // ex: erreur parametre
                throw new ArgumentNullException(ed.azm(214529));
            }
            if (cnxObject == null)
            {
                // Later calls such as AddIntListParameter depend on the concrete type of this
                // default connection.
                cnxObject = ConnexionManager.Default;
            }

            #endregion


            // Build Request
            #region Request
            String reqSelect = ed.azm(215485)
                                + Environment.NewLine
                                + ed.azm(218918)
                                + Environment.NewLine
                                + ed.azm(218941)
                                + Environment.NewLine
                                + ed.azm(218276)
                                + Environment.NewLine
                                + ed.azm(218121)
                                + Environment.NewLine
                                + ed.azm(218606) + Environment.NewLine;
            // Each seed string below is spliced into its own place in reqGroup further down. The
            // detail blocks append to several of them together so that every part of the query
            // gains the same extra grouping level.
            String reqGroupSelect = ed.azm(218569);
            String columnLineGroup = ed.azm(218537);
            // Besides being spliced into reqRS, this string decides which dictionary entries the
            // testequality block picks. Anything appended to it by the detail flags therefore also
            // changes that select list.
            String fieldWomitted = ed.azm(218447);
            String orderByOptionQt = ed.azm(218372);
            String stockLevelBradavanReceiptAndReturnDate = ed.azm(217548);
            String stockLevelOrder = ed.azm(220888);
            String stockLevelTransferOrder = ed.azm(223192);
            String stockLevelTransferReceipt = ed.azm(223096);
            String stockLevelDeliveryNote = ed.azm(226568);
            String stockLevelReserved = ed.azm(225808);

            // Storage detail appends the same fragment to the order, transfer order, transfer
            // receipt and delivery note clauses, and a separate one to the reserved clause. It
            // must stay in step with the extra lines added at the StorageDetail test near the end.
            if (stockLevelFilter.StorageDetail)
            {
                reqSelect += ed.azm(226280);

                reqGroupSelect += ed.azm(226201);

                columnLineGroup += ed.azm(226152);

                fieldWomitted += ed.azm(226089);

                orderByOptionQt += ed.azm(225586);

                stockLevelBradavanReceiptAndReturnDate += ed.azm(228761);

                stockLevelOrder += ed.azm(228065);

                stockLevelTransferOrder += ed.azm(228065);

                stockLevelTransferReceipt += ed.azm(228065);

                stockLevelDeliveryNote += ed.azm(228065);

                stockLevelReserved += ed.azm(227847);
            }

            // Tracking columns are added when TrackingDetail is set or when a non-blank tracking
            // number is given, so filtering by a number forces tracking grouping too. The same
            // two-part test is repeated for reqRS and for the final tail, and all three must stay
            // identical.
            if (stockLevelFilter.TrackingDetail || String.IsNullOrWhiteSpace(stockLevelFilter.TrackingNumber) == false)
            {
                reqSelect += ed.azm(228323) + Environment.NewLine;

                reqGroupSelect += ed.azm(228252);

                columnLineGroup += ed.azm(228196);

                fieldWomitted += ed.azm(228220);

                orderByOptionQt += ed.azm(227570);

                stockLevelBradavanReceiptAndReturnDate += ed.azm(227494);

                stockLevelOrder += ed.azm(227484);

                stockLevelTransferOrder += ed.azm(227484);

                stockLevelTransferReceipt += ed.azm(227484);

                stockLevelDeliveryNote += ed.azm(227437);

                stockLevelReserved += ed.azm(227620);
            }

            // ProjectManagerDetail wins over contract and project ids: when it is set, their own
            // grouping pieces are skipped here even if positive. Their conditions still reach the
            // query through intraActiveStatus and their bound parameters. This branch leaves
            // fieldWomitted and the receipt and transfer clauses untouched.
            if (stockLevelFilter.ProjectManagerDetail)
            {
                reqSelect += ed.azm(227634) + Environment.NewLine;

                reqGroupSelect += ed.azm(296700);

                columnLineGroup += ed.azm(296653);

                orderByOptionQt += ed.azm(296624);

                stockLevelReserved += ed.azm(296505);

                stockLevelOrder += ed.azm(296890);
            }
            else if (stockLevelFilter.ContractId > 0 || stockLevelFilter.ProjectId > 0)
            {
                // Both ids may be positive, and then both sets of pieces are appended, contract
                // first. For example, ContractId 5 and ProjectId 0 adds only the contract pieces.
                if (stockLevelFilter.ContractId > 0)
                {
                    reqSelect += ed.azm(296859) + Environment.NewLine;

                    reqGroupSelect += ed.azm(295984);

                    columnLineGroup += ed.azm(295993);

                    orderByOptionQt += ed.azm(300051);

                    stockLevelReserved += ed.azm(300512);

                    stockLevelOrder += ed.azm(300535);
                }

                if (stockLevelFilter.ProjectId > 0)
                {
                    reqSelect += ed.azm(300484) + Environment.NewLine;

                    reqGroupSelect += ed.azm(300463);

                    columnLineGroup += ed.azm(300468);

                    orderByOptionQt += ed.azm(300426);

                    stockLevelReserved += ed.azm(300443);

                    stockLevelOrder += ed.azm(300393);
                }
            }


            // BEGIN WHERE - FILTER
            String reqWhere = String.Empty;
            // Holds only the tracking-number condition. It is spliced in before reqWhere at a
            // different point of the query, so it is kept apart from the storage and location
            // conditions.
            String reqWhereParameters = String.Empty;

            if (String.IsNullOrWhiteSpace(stockLevelFilter.TrackingNumber) == false)
            {
                reqWhereParameters += ed.azm(300414) + Environment.NewLine;

                // The joiner is added only when an earlier condition exists, so the first
                // condition never starts with one. With StorageId 3 and LocationId 7 and no
                // tracking number, reqWhere becomes the storage condition, the joiner, then the
                // location condition.
                if (String.IsNullOrEmpty(reqWhere) == false)
                {
                    reqWhere += ed.azm(300328);
                }
                reqWhere += ed.azm(300338);
            }

            // Zero or negative ids add nothing; the matching parameter is bound only under the
            // same test further down.
            if (stockLevelFilter.StorageId > 0)
            {
                if (String.IsNullOrEmpty(reqWhere) == false)
                {
                    reqWhere += ed.azm(300328);
                }

                reqWhere += ed.azm(300317);
            }

            if (stockLevelFilter.LocationId > 0)
            {
                if (String.IsNullOrEmpty(reqWhere) == false)
                {
                    reqWhere += ed.azm(300328);
                }

                reqWhere += ed.azm(299773);
            }
            // END WHERE - FILTER



            // BEGIN COMPLEMENTARY ORDERS QUERY
            String reqOrdCompInSta = ed.azm(301680) + 1;

            // The integer literals in these strings are concatenated into the SQL text, not bound,
            // so editing them changes the query itself. The company condition is appended only for
            // a positive CompanyId, but the company parameter is always bound, using
            // CurrentCompany.ID as fallback.
            if (stockLevelFilter.CompanyId > 0)
            {
                reqOrdCompInSta += ed.azm(301642);
            }

            // Same shape as reqOrdCompInSta, with two literals inserted between fragments and its
            // own optional company condition.
            String reqOrdCompOutSta = ed.azm(302036) + 2 + ed.azm(304261) + 0;

            if (stockLevelFilter.CompanyId > 0)
            {
                reqOrdCompOutSta += ed.azm(304235);
            }

            String reqOrdCompOutStaStatusTransfer = ed.azm(304628) + 2 + ed.azm(304590) + 0;

            if (stockLevelFilter.CompanyId > 0)
            {
                reqOrdCompOutStaStatusTransfer += ed.azm(303843);
            }


            // Collects contract and project conditions whatever ProjectManagerDetail says. It is
            // appended after the grouped body, so it filters even when the grouping pieces above
            // were skipped.
            String intraActiveStatus = string.Empty;
            if (stockLevelFilter.ContractId > 0)
            {
                intraActiveStatus += ed.azm(303790);
            }

            if (stockLevelFilter.ProjectId > 0)
            {
                intraActiveStatus += ed.azm(303712);
            }
            #endregion

            #region DIMENSION
            // One of three dimension modes is chosen in a fixed order: a positive tolerance gives
            // range conditions, otherwise a positive offcut id gives an offcut condition,
            // otherwise exact matching may apply. The binding chain at the Tolerance test in the
            // parameter section repeats this order and must not drift from it.
            String reqDim = String.Empty;
            if (stockLevelFilter.Tolerance != null && stockLevelFilter.Tolerance > 0)
            {
                if (stockLevelFilter.Length > 0)
                {
                    reqDim += ed.azm(303655);
                }

                if (stockLevelFilter.Width > 0)
                {
                    reqDim += ed.azm(303504);
                }
            }
            else if (stockLevelFilter.PlateOffcutId != null && stockLevelFilter.PlateOffcutId > 0)
            {
                reqDim += ed.azm(303405);
            }
            else
            {
                if (stockLevelFilter.Tolerance.ToDouble(0) == 0)
                {
                    if (stockLevelFilter.Length > 0)
                    {
                        reqDim += ed.azm(303379);
                    }

                    if (stockLevelFilter.Width > 0)
                    {
                        reqDim += ed.azm(306887);
                        // DestockPurpose adds an extra width fragment only here, in the
                        // exact-match path with a positive width. The same flag also drops the
                        // whole order, transfer and delivery block further down.
                        if (stockLevelFilter.DestockPurpose)
                        {
                            reqDim += ed.azm(306691);
                        }
                    }
                }

            }

            #endregion

            #region testequality
            // Collects values from a fixed key/value table whose keys occur as substrings of
            // fieldWomitted. The selected list therefore grows with the StorageDetail and tracking
            // fragments. A repeated key in the initializer would throw when it runs, and the
            // HashSet drops repeated values.
            HashSet<string> setOfList = new HashSet<string>();
            foreach (var item in new Dictionary<string, string>()
            {
                { ed.azm(308835), ed.azm(308309) },
                { ed.azm(308267), ed.azm(308715) },
                { ed.azm(308148), ed.azm(308118) },
                { ed.azm(308064), ed.azm(308072) },
                { ed.azm(308090), ed.azm(308093) },
                { ed.azm(308040), ed.azm(308051) },
                { ed.azm(308062), ed.azm(308001) },
            })
            {
                // Contains is an ordinal substring test, so a key also matches when it appears
                // inside a longer piece of fieldWomitted.
                if (fieldWomitted.Contains(item.Key))
                {
                    setOfList.Add(item.Value);
                }
            }


            String reqRS = ed.azm(308012) + Environment.NewLine;
            // String.Join uses whatever order the HashSet enumerates. If no key matched, the set
            // is empty and the two surrounding fragments are joined with nothing between them.
            reqRS += ed.azm(307256) + String.Join(ed.azm(307638), setOfList) + ed.azm(307604) + Environment.NewLine;

            reqRS += ed.azm(307563) + Environment.NewLine;
            // fieldWomitted is inserted twice here, so each fragment appended to it must be valid
            // in both positions.
            reqRS += ed.azm(307525) + fieldWomitted + ed.azm(307533) + fieldWomitted + ed.azm(310951) + Environment.NewLine;
            // Must match the tracking test used for the clause strings above; otherwise the
            // tracking columns selected here and grouped there would disagree.
            if (stockLevelFilter.TrackingDetail || String.IsNullOrWhiteSpace(stockLevelFilter.TrackingNumber) == false)
            {
                reqRS += ed.azm(310949) + Environment.NewLine;
            }

            #endregion

            #region Request Group
            // The grouped query is reqRS, then the select list reqSelect, then grouping built from
            // reqGroupSelect and columnLineGroup. The order of these splices sets the column order
            // of the result.
            String reqGroup = reqRS + Environment.NewLine + ed.azm(307525) + reqSelect + ed.azm(311085) + Environment.NewLine;

            reqGroup += ed.azm(310776) + Environment.NewLine;
            reqGroup += ed.azm(310464) + reqGroupSelect + ed.azm(310478) + Environment.NewLine;
            reqGroup += ed.azm(310611) + Environment.NewLine;
            reqGroup += ed.azm(310204) + columnLineGroup + ed.azm(310068) + Environment.NewLine;
            reqGroup += ed.azm(309965) + Environment.NewLine;
            reqGroup += ed.azm(311989) + Environment.NewLine;

            // The tracking-number condition is placed here, before the general where conditions,
            // and is bound later as a string parameter.
            if (!String.IsNullOrEmpty(reqWhereParameters))
            {
                reqGroup += ed.azm(312170) + reqWhereParameters + Environment.NewLine;
            }
            #endregion

            #region RequestFinal

            // Add where clause depending on request
            if (!String.IsNullOrEmpty(reqWhere))
            {
                // This prefix fragment also introduces the company conditions of the complementary
                // order subqueries below.
                reqGroup += ed.azm(312181) + reqWhere + Environment.NewLine;
            }

            reqGroup += ed.azm(322416) + Environment.NewLine;

            reqGroup += ed.azm(269189) + Environment.NewLine;
            // orderByOptionQt is used twice, in this line and two lines below, so fragments
            // appended to it by the detail flags appear in both spots.
            reqGroup += ed.azm(268599) + orderByOptionQt + ed.azm(268557) + Environment.NewLine;
            reqGroup += ed.azm(268623) + Environment.NewLine;
            reqGroup += ed.azm(272013) + 0 + Environment.NewLine;
            reqGroup += ed.azm(269130) + orderByOptionQt + Environment.NewLine;
            // Receives the receipt and return clause that StorageDetail and tracking detail
            // extended.
            reqGroup += ed.azm(269155) + stockLevelBradavanReceiptAndReturnDate + ed.azm(269124) + Environment.NewLine;

            // With DestockPurpose set, this whole block is left out, and the order, transfer,
            // delivery note and complementary order strings built earlier go unused. The company
            // parameter is still bound in every case.
            if (stockLevelFilter.DestockPurpose == false)
            {
                reqGroup += Environment.NewLine + ed.azm(273383) + Environment.NewLine + Environment.NewLine;

                reqGroup += ed.azm(310204) + stockLevelOrder + ed.azm(278049) + Environment.NewLine;
                reqGroup += ed.azm(309965) + Environment.NewLine;

                reqGroup += ed.azm(276414) + stockLevelTransferOrder + ed.azm(276328) + Environment.NewLine;
                reqGroup += ed.azm(276244) + Environment.NewLine;

                reqGroup += ed.azm(275699) + Environment.NewLine;
                // The company condition inside reqOrdCompInSta uses the same company parameter as
                // the main query.
                reqGroup += ed.azm(312181) + reqOrdCompInSta + Environment.NewLine;

                reqGroup += ed.azm(278424) + Environment.NewLine;
                reqGroup += ed.azm(278313) + Environment.NewLine;

                reqGroup += Environment.NewLine + ed.azm(275598) + Environment.NewLine + Environment.NewLine;
                reqGroup += ed.azm(276414) + stockLevelTransferReceipt + ed.azm(275846) + Environment.NewLine;

                reqGroup += ed.azm(272544) + Environment.NewLine;
                reqGroup += ed.azm(272524) + Environment.NewLine;

                reqGroup += ed.azm(273215) + Environment.NewLine;
                // Uses reqOrdCompOutSta with its two literals and optional company condition.
                reqGroup += ed.azm(312181) + reqOrdCompOutSta + Environment.NewLine;

                reqGroup += ed.azm(277736) + Environment.NewLine;
                reqGroup += ed.azm(277643) + Environment.NewLine;

                reqGroup += Environment.NewLine + ed.azm(275598) + Environment.NewLine + Environment.NewLine;
                reqGroup += ed.azm(276414) + stockLevelDeliveryNote + ed.azm(275764) + Environment.NewLine;

                reqGroup += ed.azm(275287) + Environment.NewLine;
                reqGroup += ed.azm(275248) + Environment.NewLine;

                reqGroup += ed.azm(272877) + Environment.NewLine;
                reqGroup += ed.azm(272821) + Environment.NewLine;

                reqGroup += ed.azm(278254) + Environment.NewLine;
                reqGroup += ed.azm(278080) + Environment.NewLine;

                reqGroup += ed.azm(274484) + Environment.NewLine;
                reqGroup += ed.azm(274905) + Environment.NewLine;

                reqGroup += ed.azm(273405) + Environment.NewLine;
                reqGroup += ed.azm(273303) + Environment.NewLine;

                // Uses the third complementary string, the one whose name carries the transfer
                // status.
                reqGroup += ed.azm(272468) + reqOrdCompOutStaStatusTransfer + Environment.NewLine;
                reqGroup += ed.azm(272391) + Environment.NewLine;

                reqGroup += ed.azm(274828) + Environment.NewLine;
                reqGroup += ed.azm(274738) + Environment.NewLine;

                reqGroup += ed.azm(277631) + Environment.NewLine;
                reqGroup += ed.azm(277550) + Environment.NewLine;
            }

            reqGroup += ed.azm(277234) + Environment.NewLine;
            // reqGroupSelect appears a second time here, so every fragment appended to it must
            // also be valid in this outer position.
            reqGroup += ed.azm(277213) + reqGroupSelect + Environment.NewLine;
            reqGroup += ed.azm(277045) + Environment.NewLine;
            reqGroup += ed.azm(277018) + Environment.NewLine;
            reqGroup += ed.azm(276650) + Environment.NewLine;

            // Mirrors the StorageDetail block at the top and must be changed together with it.
            if (stockLevelFilter.StorageDetail)
            {
                reqGroup += ed.azm(280199) + Environment.NewLine;
                reqGroup += ed.azm(280135) + Environment.NewLine;
            }

            // Same tracking test as the clause strings and reqRS.
            if (stockLevelFilter.TrackingDetail || String.IsNullOrWhiteSpace(stockLevelFilter.TrackingNumber) == false)
            {
                reqGroup += ed.azm(279772) + Environment.NewLine;
                reqGroup += ed.azm(278595) + Environment.NewLine;
                reqGroup += ed.azm(279007) + Environment.NewLine;
            }

            // Keeps the same priority as the clause strings: ProjectManagerDetail appends both the
            // contract and the project lines, otherwise each is added only for its positive id.
            if (stockLevelFilter.ProjectManagerDetail)
            {
                reqGroup += ed.azm(281666) + Environment.NewLine;

                reqGroup += ed.azm(284647) + Environment.NewLine;
            }
            else if (stockLevelFilter.ContractId > 0 || stockLevelFilter.ProjectId > 0)
            {
                if (stockLevelFilter.ContractId > 0)
                {
                    reqGroup += ed.azm(281666) + Environment.NewLine;
                }

                if (stockLevelFilter.ProjectId > 0)
                {
                    reqGroup += ed.azm(284647) + Environment.NewLine;
                }
            }

            reqGroup += ed.azm(283770) + Environment.NewLine;

            // Unbooked only adds a condition; it binds no parameter.
            if (stockLevelFilter.Unbooked)
            {
                reqGroup += ed.azm(283727) + Environment.NewLine;
            }

            // Appended after the grouped body, so contract and project conditions filter the outer
            // result.
            if (String.IsNullOrWhiteSpace(intraActiveStatus) == false)
            {
                reqGroup += intraActiveStatus + Environment.NewLine;
            }

            // Empty when no dimension mode applied, for example when Length and Width are both
            // zero.
            if (String.IsNullOrWhiteSpace(reqDim) == false)
            {
                reqGroup += reqDim + Environment.NewLine;
            }

            // The reserved clause, extended by the detail flags, always closes the query.
            reqGroup += ed.azm(283695) + stockLevelReserved + Environment.NewLine;
            DbCommand requeteSql = cnxObject.GetCommand(reqGroup);
            // The timeout is in seconds, so the call may block for up to five minutes.
            requeteSql.CommandTimeout = 300;
            #endregion

            // Add parameters   
            #region PARAMETERS
            if (stockLevelFilter.CompanyId > 0)
            {
                // The company parameter is always bound; a CompanyId of zero or less falls back to
                // CurrentCompany.ID.
                cnxObject.AddIntParameter(requeteSql, ed.azm(283638), stockLevelFilter.CompanyId);
            }
            else
            {
                cnxObject.AddIntParameter(requeteSql, ed.azm(283638), CurrentCompany.ID);
            }

            // AddIntListParameter is only available on ConnectionMsSqlBase, so any other
            // connection flavor throws here after the command has been built.
            if (cnxObject is ConnectionMsSqlBase)
            {
                ((ConnectionMsSqlBase)cnxObject).AddIntListParameter(requeteSql, ed.azm(283646), staIds);
            }
            else
            {
                throw new ArgumentOutOfRangeException(ed.azm(283601));
            }

            // Each binding below is guarded by the same test that added its placeholder to the
            // query text.
            if (String.IsNullOrWhiteSpace(stockLevelFilter.TrackingNumber) == false)
            {
                cnxObject.AddStringParameter(requeteSql, ed.azm(283562), stockLevelFilter.TrackingNumber);
            }

            if (stockLevelFilter.StorageId > 0)
            {
                cnxObject.AddIntParameter(requeteSql, ed.azm(283582), stockLevelFilter.StorageId);
            }

            if (stockLevelFilter.LocationId > 0)
            {
                cnxObject.AddIntParameter(requeteSql, ed.azm(283546), stockLevelFilter.LocationId);
            }

            if (stockLevelFilter.ContractId > 0)
            {
                cnxObject.AddIntParameter(requeteSql, ed.azm(283497), stockLevelFilter.ContractId);
            }

            if (stockLevelFilter.ProjectId > 0)
            {
                cnxObject.AddIntParameter(requeteSql, ed.azm(283516), stockLevelFilter.ProjectId);
            }

            // Tolerance is a fraction of the dimension. With Length 2000 and Tolerance 0.05 the
            // bounds are 1900 and 2100; with Width 0 no width bounds are bound.
            if (stockLevelFilter.Tolerance != null && stockLevelFilter.Tolerance > 0)
            {
                if (stockLevelFilter.Length > 0)
                {
                    // A tolerance of 1 or more gives a lower bound of zero or less, so only the
                    // upper bound then limits the range.
                    double reqDimMin = stockLevelFilter.Length - (stockLevelFilter.Length * stockLevelFilter.Tolerance.Value);
                    double reqDimMax = stockLevelFilter.Length + (stockLevelFilter.Length * stockLevelFilter.Tolerance.Value);

                    cnxObject.AddDoubleParameter(requeteSql, ed.azm(283468), reqDimMin);
                    cnxObject.AddDoubleParameter(requeteSql, ed.azm(283424), reqDimMax);
                }

                if (stockLevelFilter.Width > 0)
                {
                    double reqDimMin = stockLevelFilter.Width - (stockLevelFilter.Width * stockLevelFilter.Tolerance.Value);
                    double reqDimMax = stockLevelFilter.Width + (stockLevelFilter.Width * stockLevelFilter.Tolerance.Value);

                    cnxObject.AddDoubleParameter(requeteSql, ed.azm(283447), reqDimMin);
                    cnxObject.AddDoubleParameter(requeteSql, ed.azm(283402), reqDimMax);
                }
            }
            else if (stockLevelFilter.PlateOffcutId != null && stockLevelFilter.PlateOffcutId > 0)
            {
                // Same branch order as the dimension block, so a positive tolerance overrides the
                // offcut id.
                cnxObject.AddIntParameter(requeteSql, ed.azm(282849), stockLevelFilter.PlateOffcutId);
            }
            else if (stockLevelFilter.Tolerance.ToDouble(0) == 0)
            {
                if (stockLevelFilter.Length > 0)
                {
                    cnxObject.AddDoubleParameter(requeteSql, ed.azm(282872), stockLevelFilter.Length);
                }

                if (stockLevelFilter.Width > 0)
                {
                    cnxObject.AddDoubleParameter(requeteSql, ed.azm(282828), stockLevelFilter.Width);
                }
            }

            // Date time now
            if (stockLevelFilter.DateTime == null)
            {
                // This writes into the caller's filter, so a reused filter keeps the first call's
                // time on later calls.
                stockLevelFilter.DateTime = DateTime.Now;
            }

            // Add date parameters
            cnxObject.AddDateTimeParameter(requeteSql, ed.azm(282799), stockLevelFilter.DateTime);
            #endregion

            // The table comes back through the ref argument, and the returned adapter replaces
            // whatever the shared field held.
            dataAdapterStockLevels = cnxObject.GetSPTableEtDataAdapter(requeteSql, ref theSpTable, false, false);

            return new View_StockLevel_Table(theSpTable);
        }

        /// <summary>
        /// Runs one fixed query whose text changes only through the profile and material
        /// equivalence flags and ProjectId. All parameters are bound on every call, with wide
        /// default bounds when there is no positive tolerance. Like GetStockLevels, it sets the
        /// filter's DateTime when that is null.
        /// </summary>
        public static View_StockLevel_Table GetStockLevelsForAutoOutputFix(
            IStockLevelFilter stockLevelFilter,
            ConnectionFlavorBase cnxObject = null)
        {
            // Variables
            SP_DataTable theSpTable = null;
            // Check
            #region Check
            if (stockLevelFilter == null)
            {
                // ex: erreur parametre
                throw new ArgumentNullException(ed.azm(292105));
            }

            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            #endregion

            // Without a positive tolerance these defaults are bound as the length and width
            // ranges: 1 to 999999 for length and 0 to 999999 for width.
            double tol = 0;
            double DifTolStaMin = 1;
            double DifTolSta = 999999;
            double DifTolProMin = 0;
            double DifTolPrTol = 999999;

            if (stockLevelFilter.Tolerance != null && stockLevelFilter.Tolerance > 0)
            {
                tol = stockLevelFilter.Tolerance.Value;
                // Bounds are rounded to five decimals. With Length 1500 and tolerance 0.02 the
                // range is 1470 to 1530; with Width 0 both width bounds are 0.
                DifTolStaMin = Math.Round((stockLevelFilter.Length - (stockLevelFilter.Length * tol)), 5);
                DifTolSta = Math.Round((stockLevelFilter.Length + (stockLevelFilter.Length * tol)), 5);
                DifTolProMin = Math.Round((stockLevelFilter.Width - (stockLevelFilter.Width * tol)), 5);
                DifTolPrTol = Math.Round((stockLevelFilter.Width + (stockLevelFilter.Width * tol)), 5);
            }

            #region REQUEST
            // Each equivalence flag wraps an optional piece in the same pair of fragments, and
            // ProjectId above zero picks which variant goes inside. The material piece is inserted
            // twice with identical text, and the profile flag picks a different inner piece at
            // each of its two places.
            String reqG = ed.azm(291472) + (stockLevelFilter.ProfileEquivalence ? ed.azm(294142) + (stockLevelFilter.ProjectId > 0 ? ed.azm(293744) : ed.azm(294190)) + ed.azm(361328) : "")
                                               + ed.azm(363294) + (stockLevelFilter.MaterialEquivalence ? ed.azm(294142) + (stockLevelFilter.ProjectId > 0 ? ed.azm(366275) : ed.azm(362654)) + ed.azm(361328) : "")
                                               + ed.azm(367137) + (stockLevelFilter.ProfileEquivalence ? ed.azm(368803) + (stockLevelFilter.ProjectId > 0 ? ed.azm(372353) : ed.azm(368713)) + ed.azm(374200) : "")
                                               + ed.azm(374155) + (stockLevelFilter.MaterialEquivalence ? ed.azm(294142) + (stockLevelFilter.ProjectId > 0 ? ed.azm(366275) : ed.azm(362654)) + ed.azm(361328) : "")
                                               + ed.azm(373388);


            DbCommand sql = cnxObject.GetCommand(reqG);
            // The timeout is in seconds, matching the other queries in this class.
            sql.CommandTimeout = 300;

            // Add parameters
            if (stockLevelFilter.CompanyId > 0)
            {
                cnxObject.AddIntParameter(sql, ed.azm(379675), stockLevelFilter.CompanyId);
            }
            else
            {
                // The company parameter falls back to CurrentCompany.ID when CompanyId is zero or
                // less.
                cnxObject.AddIntParameter(sql, ed.azm(379675), CurrentCompany.ID);
            }

            // Date now
            if (stockLevelFilter.DateTime == null)
            {
                // This writes the time back into the caller's filter object.
                stockLevelFilter.DateTime = DateTime.Now;
            }


            // These are bound unconditionally, zero and negative ids included, because the query
            // text always contains their placeholders.
            cnxObject.AddIntParameter(sql, ed.azm(379017), stockLevelFilter.ProfileId);
            cnxObject.AddIntParameter(sql, ed.azm(379198), stockLevelFilter.MaterialId);
            cnxObject.AddIntParameter(sql, ed.azm(379200), stockLevelFilter.TreatmentId);
            cnxObject.AddIntParameter(sql, ed.azm(379256), stockLevelFilter.ContractId);
            cnxObject.AddIntParameter(sql, ed.azm(379236), stockLevelFilter.ProjectId);
            cnxObject.AddIntParameter(sql, ed.azm(379190), stockLevelFilter.StorageId);
            cnxObject.AddIntParameter(sql, ed.azm(379142), stockLevelFilter.LocationId);
            // A constant -1 is bound here instead of a filter field.
            cnxObject.AddIntParameter(sql, ed.azm(379216), -1);
            cnxObject.AddIntParameter(sql, ed.azm(379208), stockLevelFilter.PlateOffcutId);
            cnxObject.AddDoubleParameter(sql, ed.azm(379244), DifTolStaMin);
            cnxObject.AddDoubleParameter(sql, ed.azm(379178), DifTolSta);
            cnxObject.AddDoubleParameter(sql, ed.azm(378985), DifTolProMin);
            cnxObject.AddDoubleParameter(sql, ed.azm(379288), DifTolPrTol);
            cnxObject.AddDateTimeParameter(sql, ed.azm(379224), stockLevelFilter.DateTime);
            #endregion

            // The returned adapter overwrites the shared static field.
            dataAdapterStockLevels = cnxObject.GetSPTableEtDataAdapter(sql, ref theSpTable, false, false);

            return new View_StockLevel_Table(theSpTable);
        }

        /// <summary>
        /// Reads from the filter with no null check, so a null filter fails at its first property
        /// access. Unlike GetStockLevels, CompanyId and DateTime are bound exactly as given, with
        /// no CurrentCompany fallback and no default time.
        /// </summary>
        public static View_StockLevel_Table GetStockLevelsAndBookingsByStaIds(
            IStockLevelFilter stockLevelFilter,
            ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable normeLinTable = null;

            // These three flags decide both which optional conditions enter the text and which
            // parameters are bound, keeping the two in step.
            bool hasLocationIds = stockLevelFilter.LocationId > 0;
            bool hasContractIds = stockLevelFilter.ContractId > 0;
            bool hasProjectIds = stockLevelFilter.ProjectId > 0;

            string sqlReq = ed.azm(383829);
            sqlReq += ed.azm(381299);
            // The format slots 0 to 2 take the location, project and contract conditions, each
            // passed through StringExtensions.If with its flag. The argument order has to match
            // the placeholders in the format fragment.
            sqlReq += string.Format(ed.azm(383412), StringExtensions.If(ed.azm(385723) + Environment.NewLine, hasLocationIds), StringExtensions.If(ed.azm(385647) + Environment.NewLine, hasProjectIds), StringExtensions.If(ed.azm(385571) + Environment.NewLine, hasContractIds));

            DbCommand sqlCmd = cnxObject.GetCommand(sqlReq);
            cnxObject.AddIntParameter(sqlCmd, ed.azm(383404), stockLevelFilter.CompanyId);
            cnxObject.AddDateTimeParameter(sqlCmd, ed.azm(383394), stockLevelFilter.DateTime);

            // On a connection that is not ConnectionMsSqlBase, the StockArticleIds list is simply
            // not bound; no exception is raised here.
            ConnectionMsSqlBase cnxMsSql = cnxObject as ConnectionMsSqlBase;
            if (cnxMsSql != null)
            {
                cnxMsSql.AddIntListParameter(sqlCmd, ed.azm(385559), stockLevelFilter.StockArticleIds);
            }

            if (hasLocationIds)
            {
                cnxObject.AddIntParameter(sqlCmd, ed.azm(386022), stockLevelFilter.LocationId);
            }

            if (hasProjectIds)
            {
                cnxObject.AddIntParameter(sqlCmd, ed.azm(386030), stockLevelFilter.ProjectId);
            }

            if (hasContractIds)
            {
                cnxObject.AddIntParameter(sqlCmd, ed.azm(386007), stockLevelFilter.ContractId);
            }

            // The returned adapter overwrites the shared static field.
            dataAdapterStockLevels = cnxObject.GetSPTableEtDataAdapter(sqlCmd, ref normeLinTable, false, false);

            return new View_StockLevel_Table(normeLinTable);
        }

        /// <summary>
        /// Uses one of two company conditions, picking the second only when a non-empty id set is
        /// given. The timeout is 300 seconds, and the start of the work is logged.
        /// </summary>
        public static View_StockLevel_Table GetStockQuantities(
           int cpyId, DateTime dateTime,
           ConnectionFlavorBase cnxObject = null,
           HashSet<int> dorrevikArtIds = null)
        {
            DbCommand sql;

            SP_DataTable normeLinTable = null;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }


            Log.WriteLog(LogEventType.Start, ed.azm(385364));

            string companyCondition = ed.azm(385293);
            // A null or empty set keeps the first condition. Binding below uses the same test, so
            // the list parameter is bound only with the second condition.
            if (dorrevikArtIds != null && dorrevikArtIds.Count > 0)
            {
                companyCondition = ed.azm(388845);
            }
            string sqlrq = ed.azm(388829) + companyCondition;

            sql = cnxObject.GetCommand(sqlrq);
            sql.CommandTimeout = 300;
            cnxObject.AddIntParameter(sql, ed.azm(388653), cpyId);
            cnxObject.AddDateTimeParameter(sql, ed.azm(388661), dateTime);

            if (dorrevikArtIds != null && dorrevikArtIds.Count > 0)
            {
                // The list is bound only for ConnectionMsSqlBase connections; other flavors skip
                // it without an error.
                if (cnxObject is ConnectionMsSqlBase)
                {
                    ((ConnectionMsSqlBase)cnxObject).AddIntListParameter(sql, ed.azm(388608), dorrevikArtIds);
                }
            }

            // The returned adapter overwrites the shared static field.
            dataAdapterStockLevels = cnxObject.GetSPTableEtDataAdapter(sql, ref normeLinTable, false, false);
            return new View_StockLevel_Table(normeLinTable);
        }

        /// <summary>
        /// Assembles its where part from the tracking filter and binds the parameters under the
        /// same tests. Any exception inside the try block is logged and turns into a null result,
        /// so callers must check for null. The date parameter is always the current time, not a
        /// filter value.
        /// </summary>
        public static View_StockLevel_Table GetForStockArticle(
            ITrackingListFilter trackingListFilter,
            ConnectionFlavorBase cnxObject = null)
        {
            string fieldWhitePlural;
            DbCommand sql;

            SP_DataTable normeLinTable = null;
            if (trackingListFilter == null)
            {
                // ex: erreur parametre
                throw new ArgumentNullException(ed.azm(388895));
            }
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                fieldWhitePlural = ed.azm(388348);
                // A positive width picks one of two fragments, and the width parameter is bound
                // only under the same test.
                if (trackingListFilter.Width > 0)
                {
                    fieldWhitePlural += ed.azm(388245);
                }
                else
                {
                    fieldWhitePlural += ed.azm(388172);
                }

                // The offcut fragment and its parameter depend on one test: PlateOffcutId must be
                // non-null and positive.
                if (trackingListFilter.PlateOffcutId != null && trackingListFilter.PlateOffcutId > 0)
                {
                    fieldWhitePlural += ed.azm(388150);
                }
                else
                {
                    fieldWhitePlural += ed.azm(388119);
                }

                #region WHERE Req

                // Tracking, storage and location filters apply only for positive ids; zero means
                // no filter.
                if (trackingListFilter.TrackingId > 0)
                {
                    fieldWhitePlural += ed.azm(388598);
                }

                if (trackingListFilter.StorageId > 0)
                {
                    fieldWhitePlural += ed.azm(388575);
                }

                if (trackingListFilter.LocationId > 0)
                {
                    fieldWhitePlural += ed.azm(388540);
                }

                // The newline ends the assembled where part before it is spliced into the request.
                fieldWhitePlural += Environment.NewLine;
                #endregion //WHERE Req

                #region REQUEST
                String stringRequest = ed.azm(388422) + Environment.NewLine;

                stringRequest += ed.azm(388509) + fieldWhitePlural + Environment.NewLine;

                stringRequest += ed.azm(387087);

                sql = cnxObject.GetCommand(stringRequest);

                // The timeout is in seconds.
                sql.CommandTimeout = 300;

                // Add parameters
                cnxObject.AddIntParameter(sql, ed.azm(389788), trackingListFilter.CompanyId);
                cnxObject.AddIntParameter(sql, ed.azm(388460), trackingListFilter.StockArticleId);
                // Date now
                cnxObject.AddDateTimeParameter(sql, ed.azm(388468), DateTime.Now);
                // Length is always bound, zero included, because the fragments chosen above do not
                // depend on it.
                cnxObject.AddDoubleParameter(sql, ed.azm(387078), trackingListFilter.Length);
                if (trackingListFilter.Width > 0)
                {
                    cnxObject.AddDoubleParameter(sql, ed.azm(389732), trackingListFilter.Width);
                }
                if (trackingListFilter.PlateOffcutId != null && trackingListFilter.PlateOffcutId > 0)
                {
                    cnxObject.AddIntParameter(sql, ed.azm(389741), trackingListFilter.PlateOffcutId);
                }

                if (trackingListFilter.TrackingId > 0)
                {
                    cnxObject.AddIntParameter(sql, ed.azm(389749), trackingListFilter.TrackingId);
                }

                if (trackingListFilter.StorageId > 0)
                {
                    cnxObject.AddIntParameter(sql, ed.azm(389757), trackingListFilter.StorageId);
                }

                if (trackingListFilter.LocationId > 0)
                {
                    cnxObject.AddIntParameter(sql, ed.azm(389716), trackingListFilter.LocationId);
                }

                #endregion

                dataAdapterStockLevels = cnxObject.GetSPTableEtDataAdapter(sql, ref normeLinTable, false, false);

                return new View_StockLevel_Table(normeLinTable);
            }
            catch (Exception ex)
            {
                // Errors from command building and execution alike end here: they are logged, and
                // null is returned instead of being thrown.
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds one query from two format strings. Stations are filtered only when staIds has
        /// items, length only when it is positive, and width only when both length and width are
        /// positive. A width with zero length is ignored both in the text and in the bindings.
        /// Errors are logged and null is returned.
        /// </summary>
        public static View_StockLevel_Table GetStockToTerm(
            int companyId, DateTime dateStart, DateTime dateEnd,
            HashSet<int> staIds = null,
            double length = 0,
            double width = 0,
            ConnectionFlavorBase cnxObject = null)
        {
            DbCommand sql;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }


            SP_DataTable normeLinTable = null;
            try
            {
                // A null or empty staIds means every station, and then no list parameter is bound.
                bool useAllStocks = staIds == null || staIds.Count == 0;

                // The StringExtensions.If arguments are tied to the same conditions used for
                // binding below. The literal 1 here and the literals 2 and 3 in the next format
                // take numbered slots, so reordering arguments shifts what each placeholder
                // receives.
                string companyCondition = string.Format(ed.azm(389622), StringExtensions.If(ed.azm(392274), useAllStocks), StringExtensions.If(ed.azm(392701), !useAllStocks), StringExtensions.If(ed.azm(392599), (0 < length)), StringExtensions.If(ed.azm(392556), 0 < length && 0 < width), 1);
                companyCondition += string.Format(ed.azm(392518), 2, StringExtensions.If(ed.azm(328481), !useAllStocks), StringExtensions.If(ed.azm(327908), (0 < length)), StringExtensions.If(ed.azm(333602), 0 < length && 0 < width), 3, StringExtensions.If(ed.azm(333042), !useAllStocks), StringExtensions.If(ed.azm(333080), (0 < length)), StringExtensions.If(ed.azm(352366), 0 < length && 0 < width));

                sql = cnxObject.GetCommand(companyCondition);
                sql.CommandTimeout = 300;
                cnxObject.AddIntParameter(sql, ed.azm(356228), companyId);
                // The start and end dates use AddDateParameter, whereas the other methods here use
                // AddDateTimeParameter for their times.
                cnxObject.AddDateParameter(sql, ed.azm(356154), dateStart);
                cnxObject.AddDateParameter(sql, ed.azm(355215), dateEnd);

                if (useAllStocks == false)
                {
                    ConnectionMsSqlBase cnxMsSql = cnxObject as ConnectionMsSqlBase;
                    if (cnxMsSql != null)
                    {
                        cnxMsSql.AddIntListParameter(sql, ed.azm(355220), staIds);
                    }
                    else
                    {
                        // This throw happens inside the try block, so it is caught below, logged,
                        // and the method returns null instead of throwing.
                        throw new ArgumentOutOfRangeException(ed.azm(355175));
                    }
                }

                // The width parameter is nested under length, matching the text condition that
                // needs both values to be positive.
                if (length > 0)
                {
                    cnxObject.AddDoubleParameter(sql, ed.azm(355181), length);
                    if (width > 0)
                    {
                        cnxObject.AddDoubleParameter(sql, ed.azm(355146), width);
                    }
                }

                dataAdapterStockLevels = cnxObject.GetSPTableEtDataAdapter(sql, ref normeLinTable, false, false);

                return new View_StockLevel_Table(normeLinTable);
            }
            catch (Exception ex)
            {
                // Every failure, including an unsupported connection flavor, ends as a logged null
                // result.
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Always runs on the PlmMain connection. bradavanComCntId must hold at least one id, because
        /// its first element is read directly and an empty list throws. The ids are joined into the
        /// SQL text rather than bound as parameters.
        /// </summary>
        public static DataTable GetStockImport(int cpyId, int nesId,
            List<int> bradavanComCntId, List<int> bradavanSupplyNesId,
            bool stockOtherProjects, bool stockOtherNestings, bool stockOtherCompanies)
        {
            // The adapter returned by the load below is not stored in the shared field, unlike the
            // other methods.
            SP_DataTable normeLinTable = null;
            string rqSta = ed.azm(358077);
            string fieldWocomma = ed.azm(357971);
            // The comma-bearing column fragment is chosen by the global Param.StockLevel setting;
            // its default enum value picks the alternative.
            if (ValvoNia.Base.Param.StockLevel == default(StockLevelManagement))
            {
                fieldWocomma = ed.azm(357939);
            }

            string WHERE_COMPANY = string.Empty;
            // A single id uses its own fragment. For ids 4, 9 and 12, the text is the opening
            // fragment with 4, the separator with 9, the separator with 12, then the closing
            // fragment.
            if (bradavanComCntId.Count == 1)
            {
                WHERE_COMPANY = fieldWocomma + ed.azm(357946) + bradavanComCntId[0];
            }
            else
            {
                WHERE_COMPANY = fieldWocomma + ed.azm(357944) + bradavanComCntId[0];
                for (int i = 1; i < bradavanComCntId.Count; i++)
                {
                    WHERE_COMPANY += ed.azm(357890) + bradavanComCntId[i];
                }

                WHERE_COMPANY += ed.azm(357888);
            }

            string WHERE_SUPPLY_NESTING = string.Empty;
            string WHERE_NO_HANDLING_NESTING = string.Empty;
            string ORDER_PND_EXISTS = string.Empty;
            string ORDER_BOD_EXISTS = string.Empty;
            // Calling Any on a null list throws, so bradavanSupplyNesId must be non-null. When it
            // is empty, all four nesting strings stay empty and their format slots receive
            // nothing.
            if (bradavanSupplyNesId.Any())
            {
                string in_valorisation_list = string.Empty;
                // The list is built the same way as the company list, with a single-value fragment
                // for one id and an opening/separator/closing fragment sequence for several.
                if (bradavanSupplyNesId.Count == 1)
                {
                    in_valorisation_list = ed.azm(357894) + bradavanSupplyNesId[0];
                }
                else
                {
                    in_valorisation_list = ed.azm(357900) + bradavanSupplyNesId[0];
                    for (int i = 1; i < bradavanSupplyNesId.Count; i++)
                    {
                        in_valorisation_list += ed.azm(357890) + bradavanSupplyNesId[i];
                    }

                    in_valorisation_list += ed.azm(357888);
                }

                WHERE_SUPPLY_NESTING = ed.azm(357912) + in_valorisation_list;
                // Embeds both the nesting list and WHERE_COMPANY, so the company ids appear inside
                // this nesting condition as well.
                WHERE_NO_HANDLING_NESTING = ed.azm(358379) + in_valorisation_list + ed.azm(356679) + WHERE_COMPANY + ed.azm(356699);
                // The literals 5 and 6 are formatted into the text as numbers, not bound as
                // parameters.
                ORDER_PND_EXISTS = string.Format(ed.azm(360181), 5, 6);
                ORDER_BOD_EXISTS = ed.azm(359952) + in_valorisation_list + ed.azm(360418);
            }

            string columnforhandlingactivated = string.Empty;
            // When this flag is set, an extra column fragment fills the last format slot.
            if (stockOtherNestings)
            {
                columnforhandlingactivated = ed.azm(360389);
            }

            string productExisting = ed.azm(360229);
            // The flag swaps the product-existence condition for an alternative fragment.
            if (stockOtherCompanies)
            {
                productExisting = ed.azm(360204);
            }

            // The format call takes 17 positional arguments, numbered 0 to 16. The four
            // stockOtherNestings pairs insert one fragment or the other, and rqSta fills two
            // slots. Adding or removing an argument shifts every later placeholder.
            string requete = string.Format(ed.azm(359667), WHERE_SUPPLY_NESTING, fieldWocomma, WHERE_COMPANY,
                stockOtherNestings == false ? ed.azm(435671) : string.Empty,
                stockOtherNestings ? ed.azm(437683) : string.Empty,
                stockOtherNestings == false ? ed.azm(437552) : string.Empty,
                stockOtherNestings ? ed.azm(436920) : string.Empty,
                1,
                stockOtherNestings == false ? ed.azm(442097) : string.Empty,
                stockOtherProjects == false ? ed.azm(442026) + fieldWocomma + ed.azm(444286) + WHERE_COMPANY + ed.azm(444218) + fieldWocomma + ed.azm(444180) + WHERE_COMPANY + ed.azm(443641) : string.Empty,
                WHERE_NO_HANDLING_NESTING,
                productExisting,
                rqSta, rqSta,
                ORDER_PND_EXISTS,
                ORDER_BOD_EXISTS,
                columnforhandlingactivated
                ) + Environment.NewLine;

            // When other projects are excluded, a company restriction is also appended after the
            // formatted text, in addition to the one inside slot 9.
            if (stockOtherProjects == false)
            {
                requete += ed.azm(443595) + WHERE_COMPANY;
            }

            // Only the company and nesting ids are bound; every other value enters the query
            // through the text built above.
            DbCommand sql = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.AddIntParameter(sql, ed.azm(397867), cpyId);
            ConnexionManager.PlmMain.AddIntParameter(sql, ed.azm(445160), nesId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sql, ref normeLinTable, false, false);

            return normeLinTable;
        }

        /// <summary>
        /// Builds a column list and an expression list from the ActivityStreamType flags and covers
        /// the last 24 hours. For example, Places with Booking gives one article column, no stock
        /// column, and expressions for places, booking and the article extra.
        /// </summary>
        public static DataTable GetActivityStream(int cpyId, ActivityStreamType activityStreamType, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand sql;
            DateTime dtShortDate;
            SP_DataTable normeLinTable = null;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            var columnsArticle = new List<string>();
            var columnsStock = new List<string>();
            var stockArticleExpress = new List<string>();

            // HasFlag treats the type as a bit set, so any mix of flags can be requested.
            if (activityStreamType.HasFlag(ActivityStreamType.Places))
            {
                columnsArticle.Add(ed.azm(401370));
            }

            if (activityStreamType.HasFlag(ActivityStreamType.Location))
            {
                // Location is the only flag that contributes to both the article and the stock
                // column lists.
                columnsArticle.Add(ed.azm(400480));

                columnsStock.Add(ed.azm(406594));
            }

            string sqlReq = ed.azm(406044);
            // Each section header is written only when its list has items, so a request with
            // neither Places nor Location leaves out both sections.
            if (columnsArticle.Any())
            {
                sqlReq += ed.azm(405756) + Environment.NewLine;
                sqlReq += string.Join(ed.azm(405962) + Environment.NewLine, columnsArticle);
            }

            if (columnsStock.Any())
            {
                sqlReq += ed.azm(405930) + Environment.NewLine;
                sqlReq += string.Join(ed.azm(405962) + Environment.NewLine, columnsStock);
            }

            sqlReq += Environment.NewLine + ed.azm(409240) + Environment.NewLine;

            if (activityStreamType.HasFlag(ActivityStreamType.Places))
            {
                stockArticleExpress.Add(ed.azm(409210));
            }

            if (activityStreamType.HasFlag(ActivityStreamType.Location))
            {
                stockArticleExpress.Add(ed.azm(407596));
            }

            // Booking, Planning and Production add only expressions, never columns.
            if (activityStreamType.HasFlag(ActivityStreamType.Booking))
            {
                stockArticleExpress.Add(ed.azm(410544));
            }

            if (activityStreamType.HasFlag(ActivityStreamType.Planning))
            {
                stockArticleExpress.Add(ed.azm(411850));
            }

            if (activityStreamType.HasFlag(ActivityStreamType.Production))
            {
                stockArticleExpress.Add(ed.azm(415633));
            }

            // These two extra expressions depend on the column lists built earlier, so they must
            // be added after the flag checks above.
            if (columnsArticle.Any())
            {
                stockArticleExpress.Add(ed.azm(415107));
            }

            if (columnsStock.Any())
            {
                stockArticleExpress.Add(ed.azm(414998));
            }

            // With no flags at all, the list is empty and the join contributes an empty string.
            sqlReq += string.Join(ed.azm(405962) + Environment.NewLine, stockArticleExpress);

            sqlReq += Environment.NewLine + ed.azm(414320);

            sql = cnxObject.GetCommand(sqlReq);
            sql.CommandTimeout = 300;

            // A company id of zero or less falls back to CurrentCompany.ID.
            if (cpyId > 0)
            {
                cnxObject.AddIntParameter(sql, ed.azm(414312), cpyId);
            }
            else
            {
                cnxObject.AddIntParameter(sql, ed.azm(414312), CurrentCompany.ID);
            }

            // Add WHERE Param
            dtShortDate = DateTime.Now.AddHours(-24);
            // The window starts 24 hours before the local current time, measured from when the
            // call runs.
            cnxObject.AddDateTimeParameter(sql, ed.azm(413730), dtShortDate);

            // The returned adapter overwrites the shared static field, and the bare table is
            // returned without the View_StockLevel_Table wrapper.
            dataAdapterStockLevels = cnxObject.GetSPTableEtDataAdapter(sql, ref normeLinTable, false, false);

            return normeLinTable;
        }
    }
}
