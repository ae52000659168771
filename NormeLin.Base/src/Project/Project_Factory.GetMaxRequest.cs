/*
 * Builds, as one SQL text, the query that returns the maximum quantity to produce for a given
 * level, assembling it line by line from resource strings, grouping columns and id filters. Levels
 * below 5 and the BlocRaventage and UniqueOrder levels get a query over a level-specific view with
 * outer joins and a level-specific filter. When Param.bPreAssemblage is set, that branch also
 * appends a second near-copy of the query built from pre-assembly variants. Every other level gets
 * a totals query over a view chosen from levels 5 to 12, with plan-specific clauses when process
 * is set. Param flags and the arguments decide which pieces are appended, and a local helper
 * appends a PDID list for list filtering; nothing is executed here and the caller receives the
 * text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ValvoNia.Base.Tools;
using ZalneBex.Enums;
using Param = ValvoNia.Base.Param;
using StringFunctions = ValvoNia.Base.Tools.StringFunctions;

namespace NormeLin.Base.Project {
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory {

        #region SQL Adapted to ViewsInitial with and outer join


        /// <summary>
        /// Obtenir la requete de Max Quantité à produire pour un niveau donné
        /// </summary>
        public static string GetMaxRequest(int level, int id1, int id2, int id3, int id4, int id5, int id6, int id7, string condAdd,
            List<string> bradavanColumnRegroup, bool process = false, bool useList = false, int bradavanIdlevel = -1) {

            // tableView stays empty when level matches no case of the switch that sets it, and it
            // is still passed on as the table name for the field lists.
            string tableView = string.Empty;
            // request accumulates the whole SQL text; every branch below appends to it, and the
            // local AppendLevelList appends to it too, through the closure.
            var request = "";

            // Unless process is set, at least one id must be non-negative. The check uses < 0, so
            // an id of 0 passes it even though most filters below only fire for values above zero.
            // Example: all ids at -1 with process false throws; id3 = 0 with the rest at -1 does
            // not, yet no filter is built from id3.
            if (!process && id1 < 0 && id2 < 0 && id3 < 0 && id4 < 0 && id5 < 0 && id6 < 0 && id7 < 0)
                throw new InvalidExpressionException(Properties.Resources.lblErrLevel);
            // Default join view and column source. Both are swapped for the _Rbus resource when
            // the level or the ids point at BlocRaventage or UniqueOrder.
            string viewJoin = Properties.Resources.VGstProjectQtyMaxInfoStockConsumed;
            string _column = Properties.Resources.QtyToDeliveryPlan;
            // The same four-way test is repeated in the two stock-join tests below, so the three
            // must be changed together. Example: level 3 with id6 = 12 takes the _Rbus variant
            // because id6 is above zero.
            if (level == (int)TypeFieldLevel.BlocRaventage || id6 > 0 || level == (int)TypeFieldLevel.UniqueOrder || id7 > 0) {
                viewJoin = Properties.Resources.VGstProjectQtyMaxInfoStockConsumed_Rbus;
                _column = Properties.Resources.VGstProjectQtyMaxInfoStockConsumed_Rbus;
            }

            // selField holds the field list that GetTableFields builds from tableView, possibly
            // with color columns rewritten to shade columns. It is assigned before every use.
            string selField;

            // This branch serves levels 0 to 4 and the two named levels. Any other level value
            // goes to the totals query in the else branch.
            if (level < 5 || level == (int)TypeFieldLevel.BlocRaventage || level == (int)TypeFieldLevel.UniqueOrder) {
                // The opening select takes the grouping columns from GetTableFieldsIsNull with the
                // "MQ" prefix and ColorID passed as its special column, then appends the fixed
                // MaxQty lines.
                request += Properties.Resources.SelectSql + StringFunctions.GetTableFieldsIsNull("MQ",
                    bradavanColumnRegroup, "ColorID", false) + Properties.Resources.SelectFieldsEnd + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine1 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine2 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine3 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine4 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine5 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtySeparator + System.Environment.NewLine;
                // The same grouping columns appear a second time here through GetTableFields with
                // MaxQtyAlias, set between two MaxQtySeparator lines.
                request += Properties.Resources.MaxQtyFieldsPrefix + StringFunctions.GetTableFields(Properties.Resources.MaxQtyAlias,
                    bradavanColumnRegroup) + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine6 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine7 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine8 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyLine9 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtySeparator + System.Environment.NewLine;

                /** Sélection des champs **/
                switch (level) {
                    case 0: tableView = Properties.Resources.VGstProductEndConsumedPlanQtyMaxInfo;
                        break;
                    case 1: tableView = Properties.Resources.VStdProjectProdQtyMaxInfo;
                        break;
                    case 2:
                    case 3:
                    case (int)TypeFieldLevel.BlocRaventage:
                    case (int)TypeFieldLevel.UniqueOrder: tableView = Properties.Resources.VGstProjectQtyMaxInfo;
                        break;
                    case (int)TypeFieldLevel.Order: tableView = Properties.Resources.VStdProjectQtyMaxInfo;
                        break;
                } //switch level

                // The field list is built from the chosen view and the same grouping columns used
                // in the select, so the two lists line up.
                selField = StringFunctions.GetTableFields(tableView, bradavanColumnRegroup);

                /// if include color then replace with shade color
                if (level == 3 || level == (int)TypeFieldLevel.BlocRaventage || level == (int)TypeFieldLevel.UniqueOrder) {
                    if (bradavanColumnRegroup.Contains("ColorID"))
                        selField = selField.Replace("MQ.ColorID", "MQ.ColorIdShade");
                    if (bradavanColumnRegroup.Contains("PRCO_ID"))
                        selField = selField.Replace("MQ.PRCO_ID", "MQ.PrCo_IdShade");
                    if (bradavanColumnRegroup.Contains("CustomerColor"))
                        selField = selField.Replace("MQ.CustomerColor", "MQ.CustomerColorShade");
                }

                /// if include color then replace with shade color for order
                if (level == (int)TypeFieldLevel.Order) {
                    if (bradavanColumnRegroup.Contains("ColorID"))
                        selField = selField.Replace("MQ.ColorID", "OF.OF_ColorID");
                    if (bradavanColumnRegroup.Contains("PRCO_ID"))
                        selField = selField.Replace("MQ.PRCO_ID", "MQ.PrCo_IdShade");
                    if (bradavanColumnRegroup.Contains("CustomerColor"))
                        selField = selField.Replace("MQ.CustomerColor", "MQ.CustomerColorShade");
                }

                // The field list is placed after From and followed by AsMQ, and the "MQ."-prefixed
                // names used in the rewrites and filters refer to it.
                request += Properties.Resources.MaxQtyFromHeader + System.Environment.NewLine;
                request += Properties.Resources.From + selField + Properties.Resources.AsMQ + System.Environment.NewLine;
                // Param.bQuantitePlan picks the join source. When it is set, viewJoin is used with
                // the VInitial resources; otherwise the _column value is used with the
                // VInitialColumn resources. Both add the weight field from PartWeight.DbField on
                // VStdProductQuantityStockInfo.
                if (Param.bQuantitePlan)
                {
                    request += Properties.Resources.LeftJoin + viewJoin + Properties.Resources.AsVInitial + System.Environment.NewLine;
                    request += Properties.Resources.LeftJoin + viewJoin + Properties.Resources.OnVInitial
                        + Tools.PartWeight.DbField(Properties.Resources.VStdProductQuantityStockInfo, false)
                        + Properties.Resources.OnVInitialEnd + System.Environment.NewLine;
                }
                else {
                    request += Properties.Resources.LeftJoin + _column + Properties.Resources.AsVInitialColumn + System.Environment.NewLine;
                    request += Properties.Resources.LeftJoin + _column + Properties.Resources.OnVInitialColumn
                        + Tools.PartWeight.DbField(Properties.Resources.VStdProductQuantityStockInfo, false)
                        + Properties.Resources.OnVInitialColumnEnd + System.Environment.NewLine;
                }
                // These five outer joins are appended for every level in this branch, whatever the
                // flags.
                request += Properties.Resources.VDSDTProductInfoOuter + System.Environment.NewLine;
                request += Properties.Resources.VGstProductQuantitySumInfoOuter + System.Environment.NewLine;
                request += Properties.Resources.VGstProductQuantityFinalSupplyOuter + System.Environment.NewLine;
                request += Properties.Resources.VStdProductStockOuter + System.Environment.NewLine;
                request += Properties.Resources.VStdProductStockSupplyOuter + System.Environment.NewLine;

                // The dye stock join is added only when filtering by a level list whose bradavanIdlevel
                // is 2.
                if (bradavanIdlevel == 2 && useList) {
                    request += Properties.Resources.VRblProductStockDyeOuter + System.Environment.NewLine;
                }

                // && binds tighter than ||, so this reads as: level 0, or level 1, or (level 3 or
                // Order) with id5 > 0, or (bradavanIdlevel 0 with useList).
                if (level == 0 || level == 1 || (level == 3 || level == (int)TypeFieldLevel.Order) && id5 > 0 || bradavanIdlevel == 0 && useList) {
                    // Inside this condition the consumed-plan join is always added, followed by
                    // one or two extension joins. With process and level 1, both Final ext joins
                    // are added when useList is set, and only the DLT consumed-plan ext join
                    // otherwise. Every other case adds only the Gst Final ext join.
                    request += Properties.Resources.ConsumedPlanOuter + System.Environment.NewLine;
                    if (process) {
                        if (level == 1) {
                            if (useList) {
                                request += Properties.Resources.VGstProductFinalConsumedPlanExtOuter + System.Environment.NewLine;
                                request += Properties.Resources.VDLTProductFinalConsumedPlanExtOuter + System.Environment.NewLine;
                            }
                            else
                                request += Properties.Resources.VDLTProductConsumedPlanExtOuter +
                                    System.Environment.NewLine;
                        }
                        else
                            request += Properties.Resources.VGstProductFinalConsumedPlanExtOuter +
                                System.Environment.NewLine;
                    }
                    else {
                        request += Properties.Resources.VGstProductFinalConsumedPlanExtOuter + System.Environment.NewLine;
                    }
                }

                // Appended unconditionally after the optional consumed-plan joins.
                request += Properties.Resources.VDLTProductRayupOuter + System.Environment.NewLine;
                request += Properties.Resources.VStdProductStockProductionOuter + System.Environment.NewLine;

                // When Param.GestionProduit is off, viewDlt stays empty, so the two resources on
                // the next line are joined directly with nothing between them.
                var viewDlt = string.Empty;
                if (Param.GestionProduit)
                    viewDlt = Properties.Resources.VStdProductConsumedPlanExtOuter;

                request += Properties.Resources.VDLTProductRaventOuter + viewDlt + Properties.Resources.VGstProductFinalConsumedPlanExtOuter + System.Environment.NewLine;

                // VRblProductStock is added for either named level or for a positive id6 or id7,
                // and it is appended without a trailing newline. The dye-costing join is added
                // only on the BlocRaventage side, that is for level BlocRaventage or id6 above
                // zero.
                if (level == (int)TypeFieldLevel.BlocRaventage || id6 > 0 || level == (int)TypeFieldLevel.UniqueOrder || id7 > 0) {
                    request += Properties.Resources.VRblProductStock;
                    if (level == (int)TypeFieldLevel.BlocRaventage || id6 > 0) {
                        request += Properties.Resources.VRblProductStockDyeCostingOuter + System.Environment.NewLine;
                    }
                }

                // Last join before the filter; it is appended for every level.
                request += Properties.Resources.VStdProductStockTransferOuter + System.Environment.NewLine;

                // The Where resource opens the filter. Each case then adds a site-rule condition
                // and And-prefixed id filters, with the ids written as decimal text through int
                // concatenation.
                request += Properties.Resources.Where + System.Environment.NewLine;
                switch (level) {
                    case 0:
                        // Level 0 filters only on id1, and only when it is positive.
                        request += Properties.Resources.SpSiteRuleCondition + System.Environment.NewLine;
                        if (id1 > 0)
                            request += Properties.Resources.AndPDID + id1 + System.Environment.NewLine;
                        break;
                    case 1:
                        // With process set, level 1 adds no condition after the Where resource.
                        if (!process) {
                            request += Properties.Resources.SpSiteRuleCondition + System.Environment.NewLine;
                            // Priority is id3, then id1 (with id2 added only alongside it), then
                            // id2 alone. Example: id3 = 5 and id1 = 7 give only AndCDID 5; id3 =
                            // -1, id1 = 7 and id2 = 9 give AndRadPDID 7 and AndRadOFID 9. When id3
                            // and id1 are both non-positive, id2 is appended as it is, even if
                            // negative.
                            if (id3 > 0)
                                request += Properties.Resources.AndCDID + id3 + System.Environment.NewLine;
                            else if (id1 > 0) {
                                request += Properties.Resources.AndRadPDID + id1 + System.Environment.NewLine;
                                if (id2 > 0)
                                    request += Properties.Resources.AndRadOFID + id2 + System.Environment.NewLine;
                            }
                            else
                                request += Properties.Resources.AndOFIDOnly + id2 + System.Environment.NewLine;
                        }
                        break;
                    case 2: //GROUPE DE RELEVAGE
                        // Level 2 uses the alternate site-rule condition and only the id1 group
                        // filter.
                        request += Properties.Resources.SpSiteRuleConditionAlt + System.Environment.NewLine;
                        if (id1 > 0)
                            request += Properties.Resources.AndPDIDGroup + id1 + System.Environment.NewLine;
                        break;
                    case 3:
                        // A list filter with a level index replaces the id filters by a PDID list
                        // built from 0 up to bradavanIdlevel-1, plus 13 and 23.
                        if (bradavanIdlevel >= 0 && useList) {
                            AppendLevelList();
                        }
                        else if (useList) {
                            request += Properties.Resources.WhereMQR + System.Environment.NewLine;
                        }
                        else {
                            // Without a list, id1 wins only when id2 is negative; otherwise id6
                            // and id7 decide between the OF/CD pair and the NF or FISU filter.
                            // Example: id1 = 4 and id2 = 0 skip the id1 filter because 0 is not
                            // below zero. With id6 and id7 at -1, nothing is then added, since id2
                            // and id5 are not positive. An id6 of exactly 0 also falls through
                            // every branch.
                            request += Properties.Resources.SpSiteRuleCondition + System.Environment.NewLine;
                            if (id1 > 0 && id2 < 0)
                                request += Properties.Resources.AndPDIDLevel + id1 + System.Environment.NewLine;
                            else if (id6 < 0 && id7 < 0) {
                                if (id2 > 0)
                                    request += Properties.Resources.AndOFID + id2 + System.Environment.NewLine;
                                else if (id5 > 0)
                                    request += Properties.Resources.AndCDIDLevel + id5 + System.Environment.NewLine;
                            }
                            else if (id6 > 0)
                                request += Properties.Resources.AndNFIDLevel + id6 + System.Environment.NewLine;
                            else if (id7 > 0)
                                request += Properties.Resources.AndFISUIDLevel + id7 + System.Environment.NewLine;
                        }
                        break;
                    case (int)TypeFieldLevel.Order:
                        // The Order level follows the same three-way split as level 3, using
                        // WhereMQRNO for a list without a level index.
                        if (bradavanIdlevel >= 0 && useList) {
                            AppendLevelList();
                        }
                        else if (useList) {
                            request += Properties.Resources.WhereMQRNO + System.Environment.NewLine;
                        }
                        else {
                            // Order uses the alternate site-rule condition, and id1 alone applies
                            // only when id2 and id3 are both negative. Otherwise, while id6 and
                            // id7 are negative, id2 and id3 can both be added, and id4 and id5 are
                            // each added on their own whenever they are positive. Example: id2 =
                            // 8, id3 = 3 and id5 = 2 give AndOFIDOrder 8, AndCDIDOrder 3 and
                            // AndUOID 2.
                            request += Properties.Resources.SpSiteRuleConditionAlt + System.Environment.NewLine;
                            if (id1 > 0 && id2 < 0 && id3 < 0)
                                request += Properties.Resources.AndPDIDOrder + id1 + System.Environment.NewLine;
                            else if (id6 < 0 && id7 < 0) {
                                if (id2 > 0) {
                                    request += Properties.Resources.AndOFIDOrder + id2 + System.Environment.NewLine;
                                    if (id3 > 0)
                                        request += Properties.Resources.AndCDIDOrder + id3 + System.Environment.NewLine;
                                }
                                else if (id3 > 0)
                                    request += Properties.Resources.AndCDIDOrder + id3 + System.Environment.NewLine;
                                if (id4 > 0)
                                    request += Properties.Resources.AndLOID + id4 + System.Environment.NewLine;
                                if (id5 > 0)
                                    request += Properties.Resources.AndUOID + id5 + System.Environment.NewLine;
                            }
                            else {
                                // Once id6 or id7 is non-negative, only the NF and FISU filters
                                // apply, and both are added when both are positive.
                                if (id6 > 0)
                                    request += Properties.Resources.AndNFID + id6 + System.Environment.NewLine;
                                if (id7 > 0)
                                    request += Properties.Resources.AndFISUID + id7 + System.Environment.NewLine;
                            }
                        }
                        break;
                    case (int)TypeFieldLevel.BlocRaventage:
                        // For BlocRaventage, a list with a positive id6 adds WhereMQRNOBloc before
                        // the site-rule condition, and the id6 value itself is then not appended.
                        // Without a list, id6 is filtered directly through AndNFID, after the
                        // optional id1 group filter.
                        if (id6 > 0 && useList) {
                            request += Properties.Resources.WhereMQRNOBloc + System.Environment.NewLine;
                        }
                        request += Properties.Resources.SpSiteRuleConditionBloc + System.Environment.NewLine;
                        if (id1 > 0) {
                            request += Properties.Resources.AndPDIDGroup + id1 + System.Environment.NewLine;
                        }
                        if (id6 > 0) {
                            if (!useList) {
                                request += Properties.Resources.AndNFID + id6 + System.Environment.NewLine;
                            }
                        }
                        break;
                    case (int)TypeFieldLevel.UniqueOrder:
                        // UniqueOrder mirrors BlocRaventage, using id7, WhereMQRNOPQR and the FISU
                        // filter.
                        if (id7 > 0 && useList) {
                            request += Properties.Resources.WhereMQRNOPQR + System.Environment.NewLine;
                        }
                        request += Properties.Resources.SpSiteRuleConditionUnique + System.Environment.NewLine;
                        if (id1 > 0) {
                            request += Properties.Resources.AndPDIDGroup + id1 + System.Environment.NewLine;
                        }
                        if (id7 > 0) {
                            if (!useList) {
                                request += Properties.Resources.AndFISUID + id7 + System.Environment.NewLine;
                            }
                        }
                        break;
                }
                /*** Condition additionnelle ***/
                if (condAdd != string.Empty)
                    request += Properties.Resources.And + condAdd;
                else
                    request += Properties.Resources.OrderByMQ;

                // With Param.bPreAssemblage set, a second query is appended after the first, using
                // pre-assembly variants of the header, joins and filters. selField is rebuilt from
                // the same tableView and grouping columns and goes through the same shade
                // rewriting as above.
                if (Param.bPreAssemblage) {
                    selField = StringFunctions.GetTableFields(tableView, bradavanColumnRegroup);

                    /// if include color then replace with shade color
                    if (level == 3 || level == (int)TypeFieldLevel.BlocRaventage || level == (int)TypeFieldLevel.UniqueOrder) {
                        if (bradavanColumnRegroup.Contains("ColorID"))
                            selField = selField.Replace("MQ.ColorID", "MQ.ColorIdShade");
                        if (bradavanColumnRegroup.Contains("PRCO_ID"))
                            selField = selField.Replace("MQ.PRCO_ID", "MQ.PrCo_IdShade");
                        if (bradavanColumnRegroup.Contains("CustomerColor"))
                            selField = selField.Replace("MQ.CustomerColor", "MQ.CustomerColorShade");
                    }

                    /// if include color then replace with shade color for order
                    if (level == (int)TypeFieldLevel.Order) {
                        if (bradavanColumnRegroup.Contains("ColorID"))
                            selField = selField.Replace("MQ.ColorID", "OF.OF_ColorID");
                        if (bradavanColumnRegroup.Contains("PRCO_ID"))
                            selField = selField.Replace("MQ.PRCO_ID", "MQ.PrCo_IdShade");
                        if (bradavanColumnRegroup.Contains("CustomerColor"))
                            selField = selField.Replace("MQ.CustomerColor", "MQ.CustomerColorShade");
                    }

                    // PreAssemblageHeader follows straight after the first query's condAdd or
                    // OrderByMQ text.
                    request += Properties.Resources.PreAssemblageHeader + System.Environment.NewLine;
                    request += Properties.Resources.MaxQtyFromHeader + System.Environment.NewLine;
                    // The shade color name produced by the rewrite above is swapped for
                    // ColorIdShadeAlias before the list is closed with SelectFieldsEnd.
                    request += Properties.Resources.From + selField.Replace("MQ.ColorIdShade", Properties.Resources.ColorIdShadeAlias)
                        + Properties.Resources.SelectFieldsEnd + System.Environment.NewLine;
                    // In this copy, viewJoin is written after From rather than LeftJoin, whatever
                    // Param.bQuantitePlan holds.
                    request += Properties.Resources.From + viewJoin + Properties.Resources.AsVInitialPre + System.Environment.NewLine;
                    request += Properties.Resources.From + viewJoin + Properties.Resources.OnVInitialPre
                        + Tools.PartWeight.DbField(Properties.Resources.VStdProductQuantityStockInfo, false)
                        + Properties.Resources.OnVInitialEnd + System.Environment.NewLine;
                    // The join order matches the first query, with Pre variants for the DSDT info
                    // and stock-supply joins. The dye join follows the same bradavanIdlevel and
                    // useList test as before.
                    request += Properties.Resources.VDSDTProductInfoOuterPre + System.Environment.NewLine;
                    request += Properties.Resources.VGstProductQuantitySumInfoOuter + System.Environment.NewLine;
                    request += Properties.Resources.VGstProductQuantityFinalSupplyOuter + System.Environment.NewLine;
                    request += Properties.Resources.VStdProductStockOuter + System.Environment.NewLine;
                    request += Properties.Resources.VStdProductStockOuterPre + System.Environment.NewLine;

                    if (bradavanIdlevel == 2 && useList) {
                        request += Properties.Resources.VRblProductStockDyeOuter + System.Environment.NewLine;
                    }

                    // The consumed-plan condition and the choice of extension joins are the same
                    // as in the first query.
                    if (level == 0 || level == 1 || (level == 3 || level == (int)TypeFieldLevel.Order) && id5 > 0 || bradavanIdlevel == 0 && useList) {
                        request += Properties.Resources.ConsumedPlanOuter + System.Environment.NewLine;
                        if (process) {
                            if (level == 1) {
                                if (useList) {
                                    request += Properties.Resources.VGstProductFinalConsumedPlanExtOuter + System.Environment.NewLine;
                                    request += Properties.Resources.VDLTProductFinalConsumedPlanExtOuter + System.Environment.NewLine;
                                }
                                else
                                    request += Properties.Resources.VDLTProductConsumedPlanExtOuter +
                                        System.Environment.NewLine;
                            }
                            else
                                request += Properties.Resources.VGstProductFinalConsumedPlanExtOuter +
                                    System.Environment.NewLine;
                        }
                        else {
                            request += Properties.Resources.VGstProductFinalConsumedPlanExtOuter + System.Environment.NewLine;
                        }
                    }

                    // The rayup join uses its Pre variant, and the three PreAssemblageOuter joins
                    // after it exist only in this copy.
                    request += Properties.Resources.VDLTProductRayupOuterPre + System.Environment.NewLine;
                    request += Properties.Resources.VStdProductStockProductionOuter + System.Environment.NewLine;
                    request += Properties.Resources.PreAssemblageOuter1 + System.Environment.NewLine;
                    request += Properties.Resources.PreAssemblageOuter2 + System.Environment.NewLine;
                    request += Properties.Resources.PreAssemblageOuter3 + System.Environment.NewLine;

                    // Same stock-join test as at the top, using the Pre variant of
                    // VRblProductStock and the same dye-costing rule.
                    if (level == (int)TypeFieldLevel.BlocRaventage || id6 > 0 || level == (int)TypeFieldLevel.UniqueOrder || id7 > 0) {
                        request += Properties.Resources.VRblProductStockPre;
                        if (level == (int)TypeFieldLevel.BlocRaventage || id6 > 0) {
                            request += Properties.Resources.VRblProductStockDyeCostingOuter + System.Environment.NewLine;
                        }
                    }

                    // No Where resource is appended before this switch. The cases match the first
                    // query, except that level 2 uses AndPDIDGroupPre, BlocRaventage uses the
                    // alternate site-rule condition, and neither named level adds the id1 group
                    // filter.
                    switch (level) {
                        case 0:
                            request += Properties.Resources.SpSiteRuleCondition + System.Environment.NewLine;
                            if (id1 > 0)
                                request += Properties.Resources.AndPDID + id1 + System.Environment.NewLine;
                            break;
                        case 1:
                            if (!process) {
                                request += Properties.Resources.SpSiteRuleCondition + System.Environment.NewLine;
                                if (id3 > 0)
                                    request += Properties.Resources.AndCDID + id3 + System.Environment.NewLine;
                                else if (id1 > 0) {
                                    request += Properties.Resources.AndRadPDID + id1 + System.Environment.NewLine;
                                    if (id2 > 0)
                                        request += Properties.Resources.AndRadOFID + id2 + System.Environment.NewLine;
                                }
                                else
                                    request += Properties.Resources.AndOFIDOnly + id2 + System.Environment.NewLine;
                            }
                            break;
                        case 2: //GROUPE DE RELEVAGE
                            request += Properties.Resources.SpSiteRuleConditionAlt + System.Environment.NewLine;
                            if (id1 > 0)
                                request += Properties.Resources.AndPDIDGroupPre + id1 + System.Environment.NewLine;
                            break;
                        case 3:
                            if (bradavanIdlevel >= 0 && useList) {
                                AppendLevelList();
                            }
                            else if (useList) {
                                request += Properties.Resources.WhereMQR + System.Environment.NewLine;
                            }
                            else {
                                request += Properties.Resources.SpSiteRuleCondition + System.Environment.NewLine;
                                if (id1 > 0 && id2 < 0)
                                    request += Properties.Resources.AndPDIDLevel + id1 + System.Environment.NewLine;
                                else if (id6 < 0 && id7 < 0) {
                                    if (id2 > 0)
                                        request += Properties.Resources.AndOFID + id2 + System.Environment.NewLine;
                                    else if (id5 > 0)
                                        request += Properties.Resources.AndCDIDLevel + id5 + System.Environment.NewLine;
                                }
                                else if (id6 > 0)
                                    request += Properties.Resources.AndNFIDLevel + id6 + System.Environment.NewLine;
                                else if (id7 > 0)
                                    request += Properties.Resources.AndFISUIDLevel + id7 + System.Environment.NewLine;
                            }
                            break;
                        case (int)TypeFieldLevel.Order:
                            if (bradavanIdlevel >= 0 && useList) {
                                AppendLevelList();
                            }
                            else if (useList) {
                                request += Properties.Resources.WhereMQRNO + System.Environment.NewLine;
                            }
                            else {
                                request += Properties.Resources.SpSiteRuleConditionAlt + System.Environment.NewLine;
                                if (id1 > 0 && id2 < 0 && id3 < 0)
                                    request += Properties.Resources.AndPDIDOrder + id1 + System.Environment.NewLine;
                                else if (id6 < 0 && id7 < 0) {
                                    if (id2 > 0) {
                                        request += Properties.Resources.AndOFIDOrder + id2 + System.Environment.NewLine;
                                        if (id3 > 0)
                                            request += Properties.Resources.AndCDIDOrder + id3 + System.Environment.NewLine;
                                    }
                                    else if (id3 > 0)
                                        request += Properties.Resources.AndCDIDOrder + id3 + System.Environment.NewLine;
                                    if (id4 > 0)
                                        request += Properties.Resources.AndLOID + id4 + System.Environment.NewLine;
                                    if (id5 > 0)
                                        request += Properties.Resources.AndUOID + id5 + System.Environment.NewLine;
                                }
                                else {
                                    if (id6 > 0)
                                        request += Properties.Resources.AndNFID + id6 + System.Environment.NewLine;
                                    if (id7 > 0)
                                        request += Properties.Resources.AndFISUID + id7 + System.Environment.NewLine;
                                }
                            }
                            break;
                        case (int)TypeFieldLevel.BlocRaventage:
                            if (id6 > 0 && useList) {
                                request += Properties.Resources.WhereMQRNOBloc + System.Environment.NewLine;
                            }
                            request += Properties.Resources.SpSiteRuleConditionAlt + System.Environment.NewLine;
                            if (id6 > 0) {
                                if (!useList) {
                                    request += Properties.Resources.AndNFID + id6 + System.Environment.NewLine;
                                }
                            }
                            break;
                        case (int)TypeFieldLevel.UniqueOrder:
                            if (id7 > 0 && useList) {
                                request += Properties.Resources.WhereMQRNOPQR + System.Environment.NewLine;
                            }
                            request += Properties.Resources.SpSiteRuleConditionUnique + System.Environment.NewLine;
                            if (id7 > 0) {
                                if (!useList) {
                                    request += Properties.Resources.AndFISUID + id7 + System.Environment.NewLine;
                                }
                            }
                            break;
                    }
                    /*** Condition additionnelle ***/
                    if (condAdd != string.Empty)
                        request += Properties.Resources.AndCondition + condAdd;
                }

                // The closing lines and the final ordering by the "MQ"-prefixed grouping columns
                // are appended once, after one or both queries.
                request += Properties.Resources.MaxQtyEnd1 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyEnd2 + System.Environment.NewLine;
                request += Properties.Resources.OrderByQty + StringFunctions.GetTableFields("MQ", bradavanColumnRegroup) + System.Environment.NewLine;

            } else {

                // The totals query picks its view by level: 5; 6 and 11; 7; 8 and 12; 9 and 10.
                // Any other level leaves tableView empty.
                switch (level) {
                    case 5:
                        tableView = Properties.Resources.VStdProjectProdQtyMaxInfo;
                        break;
                    case 6:
                    case 11:
                        tableView = Properties.Resources.VPlsProductPlannedQtyMaxInfo;
                        break;
                    case 7:
                        tableView = Properties.Resources.VGstProductEndConsumedPlanQtyMaxInfo;
                        break;
                    case 8:
                    case 12:
                        tableView = Properties.Resources.VStdProductQuantityStockInfo;
                        break;
                    case 9:
                    case 10:
                        tableView = Properties.Resources.VStdProjectQtyMaxPlusPlant;
                        break;
                }

                // The select list comes from tableView with ColorID special-cased, followed by
                // fixed total lines and a weight field from PartWeight.DbField.
                request += Properties.Resources.MQttlWithJoins + System.Environment.NewLine;
                request += Properties.Resources.SelectSql2 + StringFunctions.GetTableFieldsIsNull(tableView,
                    bradavanColumnRegroup, "ColorID", false) + Properties.Resources.AsMQ + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyTotalLine1 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyTotalWeight
                    + Tools.PartWeight.DbField(Properties.Resources.VStdProductQuantityStockInfo, false)
                    + Properties.Resources.MaxQtyTotalWeightEnd + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyTotalLine2 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyTotalLine3 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyTotalLine4 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyTotalLine5 + System.Environment.NewLine;
                request += Properties.Resources.MaxQtyTotalLine6 + System.Environment.NewLine;

                // condAdd must not be null in this branch, because IndexOf is called on it. A
                // condAdd containing the MaxQtyTotalCondKey text pulls in the matching condition
                // line.
                if (condAdd.IndexOf(Properties.Resources.MaxQtyTotalCondKey) >= 0)
                    request += Properties.Resources.MaxQtyTotalCond + System.Environment.NewLine;

                // The end-consumed-plan join is added for levels 5 and 7, or whenever condAdd
                // names that view. The extra From line is added only for level 7 or that same
                // mention, not for level 5 alone.
                if (level == 5 || level == 7 || condAdd.IndexOf(Properties.Resources.VGstProductEndConsumedPlanQtyMaxInfo) >= 0)
                    request += Properties.Resources.EndConsumedPlanJoin + System.Environment.NewLine;

                if (level == 7 || condAdd.IndexOf(Properties.Resources.VGstProductEndConsumedPlanQtyMaxInfo) >= 0) {
                    request += Properties.Resources.FromVGstProductQuantity + System.Environment.NewLine;
                }

                // Both joins are appended for every level in this branch.
                request += Properties.Resources.VStdQtyJoinQtymaxNew + System.Environment.NewLine;
                request += Properties.Resources.JoinTableDynMaxQtyToDeliveryPlan + System.Environment.NewLine;

                // condLink is the connector written before the next filter. It starts as the
                // site-rule condition and becomes AndCondition once a Where clause has been
                // written, so later filters chain with And.
                string condLink = Properties.Resources.SpSiteRuleCondition;
                if (process) {
                    // With process and the Order level, a list filter adds WherePlanList only for
                    // bradavanIdlevel 6, 9 or 10 and leaves condLink unchanged. Without a list,
                    // WherePlan is written and condLink switches to AndCondition.
                    if (level == (int)TypeFieldLevel.Order) {
                        if (bradavanIdlevel >= 0 && useList) {
                            if (bradavanIdlevel == 6 || bradavanIdlevel == 9 || bradavanIdlevel == 10)
                                request += Properties.Resources.WherePlanList + System.Environment.NewLine;
                        }
                        else {
                            request += Properties.Resources.WherePlan + System.Environment.NewLine;
                            condLink = Properties.Resources.AndCondition;
                        }
                    }
                    else if (level == 6 || level == 11 || level == 12) {
                        // planFields gets an extra line when a list is used. planStock swaps to
                        // its NoList variant, which carries its own newline, when no list is used.
                        string planFields = string.Empty;
                        planFields += Properties.Resources.PlanFields1 + System.Environment.NewLine;
                        planFields += Properties.Resources.PlanFields2 + System.Environment.NewLine;
                        if (useList)
                            planFields += Properties.Resources.PlanFieldsList + System.Environment.NewLine;

                        string planStock = Properties.Resources.PlanStock;
                        if (!useList)
                            planStock = Properties.Resources.PlanStockNoList + System.Environment.NewLine;

                        // Level 11 interleaves its fixed lines with two PlanSelect lines, one
                        // carrying planFields closed by PlanFieldsEnd and one carrying planStock.
                        if (level == 11) {
                            request += Properties.Resources.PlanLevel11Line1 + System.Environment.NewLine;
                            request += Properties.Resources.PlanSelect + planFields + Properties.Resources.PlanFieldsEnd + System.Environment.NewLine;
                            request += Properties.Resources.PlanLevel11Line2 + System.Environment.NewLine;
                            request += Properties.Resources.PlanSelect + planStock + System.Environment.NewLine;
                            request += Properties.Resources.PlanLevel11Line3 + System.Environment.NewLine;
                            request += Properties.Resources.PlanLevel11Line4 + System.Environment.NewLine;
                        }
                        // Level 12 writes its own plan lines, choosing the list or NoList
                        // variants, and leaves condLink as the site-rule condition. Level 11 is
                        // not 12, so it also reaches the else below and gets WherePlanList or
                        // WherePlan after its own lines; level 6 gets only that clause.
                        if (level == 12) {
                            request += Properties.Resources.PlanLevel12Line1 + System.Environment.NewLine;
                            request += Properties.Resources.PlanLevel12Line2 + System.Environment.NewLine;
                            request += Properties.Resources.PlanLevel12Line3 + System.Environment.NewLine;
                            request += Properties.Resources.PlanLevel12Line4 + System.Environment.NewLine;
                            if (useList)
                                request += Properties.Resources.PlanLevel12List + System.Environment.NewLine;
                            else
                                request += Properties.Resources.PlanLevel12NoList + System.Environment.NewLine;
                            request += Properties.Resources.PlanLevel12Line5 + System.Environment.NewLine;
                            if (!useList)
                                request += Properties.Resources.PlanLevel12NoListEnd + System.Environment.NewLine;
                            request += Properties.Resources.PlanLevel12Line6 + System.Environment.NewLine;
                        }
                        else {
                            if (useList) {
                                request += Properties.Resources.WherePlanList + System.Environment.NewLine;
                            }
                            else {
                                request += Properties.Resources.WherePlan + System.Environment.NewLine;
                                condLink = Properties.Resources.AndCondition;
                            }
                        }
                    }
                }

                // A positive id1 adds WhereLink with the current connector and the PDID filter,
                // then switches condLink to AndCondition. Example: process false and id1 = 4 write
                // WhereLink with the site-rule condition, then AndMQPDID 4.
                if (id1 > 0) {
                    request += Properties.Resources.WhereLink + condLink + System.Environment.NewLine;
                    request += Properties.Resources.AndMQPDID + id1 + System.Environment.NewLine;
                    condLink = Properties.Resources.AndCondition;
                }

                // The id2 filter applies only to levels 6, 9, 10 and 11. It is prefixed by
                // SelectSql2 and the current connector, and moves condLink to AndCondition for
                // condAdd.
                if ((level == 6 || level == 9 || level == 10 || level == 11) && id2 > 0) {
                    request += Properties.Resources.SelectSql2 + condLink + Properties.Resources.AndMQOFID + id2 + System.Environment.NewLine;
                    condLink = Properties.Resources.AndCondition;
                }

                /*** Condition additionnelle ***/
                if (condAdd != string.Empty)
                    request += condLink + condAdd;

                // The ordering uses the grouping columns prefixed from tableView, matching the
                // select list built at the top of this branch.
                request += Properties.Resources.OrderByMQFields + StringFunctions.GetTableFields(tableView, bradavanColumnRegroup) + System.Environment.NewLine;
            }

            // Builds the PDID list 0..bradavanIdlevel-1 plus 13 and 23. For example, bradavanIdlevel 2 gives
            // 0, 1, 13, 23, and bradavanIdlevel 0 gives just 13, 23.
            void AppendLevelList() {
                // As a local function, it reads request and bradavanIdlevel from the enclosing
                // method and appends directly to request, so its text lands wherever the current
                // case calls it. Every call site first requires bradavanIdlevel to be at least 0.
                List<int> arrInt = new List<int>();
                for (int i = 0; i < bradavanIdlevel; i++) {
                    arrInt.Add(i);
                }
                arrInt.Add(13);
                arrInt.Add(23);//GROUPE DE RELEVAGE
                // GetListStr turns the numbers into the text placed after AndPDID; the values come
                // only from the loop and the two fixed numbers.
                string strPd = Project.Project_Factory.GetListStr(arrInt);
                request += Properties.Resources.AndPDID + strPd + System.Environment.NewLine;
            }

            // The text is returned without being run. Ids are inserted as decimal text and condAdd
            // is inserted verbatim, so whatever the caller passes in condAdd becomes part of the
            // SQL.
            return request;
        }
        #endregion
    }
}
