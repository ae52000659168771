/*
 * Converts price enquiry data between the table rows of the NormeLin.Base data layer and the
 * Jalvavel stock logic objects, for four record kinds: the enquiry header, its detail lines, its
 * suppliers and its price responses. Each kind has a row reader that fills a logic object from
 * column values and a table reader that loops over the rows and calls that row reader. Writers
 * copy logic object properties back into a row, either an existing one or one newly built against
 * a table. Row readers return null for a null row, and table readers return null for a null or
 * empty table, so callers must test for null rather than for an empty list. Every writer first
 * stores the logic object in the row's LogicObject and then sets columns. Own-identity columns,
 * PEN_ID on the header, PEND_ID on a detail and PRR_ID on a response, are read here but no writer
 * sets them.
 */
namespace NormeLin.Base.Providers.Mappers.Stock {
     /// <summary>
     /// Holds only static methods, most of them extension methods, so it keeps no state between
     /// calls; each method works only on the row, table or object passed to it.
     /// </summary>
     public static class PriceEnquiryMapper {
         /// <summary>
         /// Reads one header row into a Stock.PriceEnquiry. The instance comes from
         /// MapperHelper.GetLogicObjectReference for this row rather than from new. Each column
         /// goes through an ObjectExtensions converter: required integers pass 0 as the fallback,
         /// optional ones use the Nullable variants, and the two enum columns pass NotSet. A null
         /// row yields null without calling MapperHelper.
         /// </summary>
         internal static Jalvavel.Logic.Objects.Stock.IPriceEnquiry PriceEnquiryRowToPriceEnquiry( this NormeLin.Base.PriceEnquiry.PriceEnquiry_Row priceEnquiryRow) {
            Jalvavel.Logic.Objects.Stock.PriceEnquiry priceEnquiry;
            priceEnquiry = null;
            if (priceEnquiryRow != null)
            {
                // The object is obtained for the row before any property is set, so every
                // assignment below lands on the instance MapperHelper hands back for this row.
                priceEnquiry = NormeLin.Base.Providers.Mappers.MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.PriceEnquiry>(priceEnquiryRow);
                // Id comes from PEN_ID here, but neither header writer below sets PEN_ID, so this
                // value only flows from row to object.
                priceEnquiry.Id = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceEnquiryRow.PEN_ID, 0);
                priceEnquiry.CompanyId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceEnquiryRow.CPY_ID, 0);
                priceEnquiry.ProjectId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32Nullable(priceEnquiryRow.COM_ID);
                priceEnquiry.ContractId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32Nullable(priceEnquiryRow.CNT_ID);
                // ContractName and ContractDescription are read here, as are ProjectName,
                // ProjectDescription, the creation and modification fields, HasDetails and
                // HasPriceResponse. None of them has a matching assignment in the header writers.
                priceEnquiry.ContractName = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.CNT_NAM);
                priceEnquiry.ContractDescription = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.CNT_DES);
                // Number uses ToTrim rather than ToTrimNullable, unlike the other text columns
                // read in this method.
                priceEnquiry.Number = ValvoNia.Base.Extensions.ObjectExtensions.ToTrim(priceEnquiryRow.PEN_NUMBER);
                // The writers store Status as its int value in PEN_STATUS; on the way back
                // ToEnumType is given NotSet as the fallback.
                priceEnquiry.Status = ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<ZalneBex.Enums.Stock.PriceEnquiryStatusValue>(priceEnquiryRow.PEN_STATUS, ZalneBex.Enums.Stock.PriceEnquiryStatusValue.NotSet);
                priceEnquiry.CreationUserName = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.CreationUserName);
                priceEnquiry.CreationDateTime = ValvoNia.Base.Extensions.ObjectExtensions.ToDateTimeNullable(priceEnquiryRow.DATC);
                priceEnquiry.ModificationUserName = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.ModificationUserName);
                priceEnquiry.ModificationDateTime = ValvoNia.Base.Extensions.ObjectExtensions.ToDateTimeNullable(priceEnquiryRow.DATM);
                // ResponseDeadline is read as text from PEN_RESPONSE, and both header writers put
                // it back into the same column.
                priceEnquiry.ResponseDeadline = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.PEN_RESPONSE);
                // Same enum pattern as Status: the writers put the int value of ProductionChange
                // into PEN_PRD, and NotSet is the fallback when reading.
                priceEnquiry.ProductionChange = ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<ZalneBex.Enums.Stock.PriceEnquiryProductionChange>(priceEnquiryRow.PEN_PRD, ZalneBex.Enums.Stock.PriceEnquiryProductionChange.NotSet);
                priceEnquiry.Comment1 = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.PEN_CMT1);
                priceEnquiry.Comment2 = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.PEN_CMT2);
                priceEnquiry.Comment3 = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.PEN_CMT3);
                // HasDetails and HasPriceResponse both pass false as the fallback to ToBoolean.
                priceEnquiry.HasDetails = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(priceEnquiryRow.HasDetails, false);
                priceEnquiry.HasPriceResponse = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(priceEnquiryRow.HasPriceResponse, false);
                priceEnquiry.ProjectName = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.COM_NAM);
                priceEnquiry.ProjectDescription = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryRow.COM_DES);
                priceEnquiry.DeliveryDate = ValvoNia.Base.Extensions.ObjectExtensions.ToDateTimeNullable(priceEnquiryRow.PEN_DELIVERY_DATE);
            }
            return priceEnquiry;
        }

        /// <summary>
        /// Turns a header table into a list of logic objects, one per row in enumeration order,
        /// each built by PriceEnquiryRowToPriceEnquiry. For example, a table with 3 rows gives a
        /// list of 3 entries, while a null table or one whose Count is 0 gives null, not an empty
        /// list.
        /// </summary>
        internal static System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquiry> PriceEnquiryTableToPriceEnquiryList( this NormeLin.Base.PriceEnquiry.PriceEnquiry_Table priceEnquiryTable) {
            NormeLin.Base.PriceEnquiry.PriceEnquiry_Row priceEnquiryRow;
            System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquiry> priceEnquiryList;
            priceEnquiryList = null;
            if (priceEnquiryTable != null)
            {
                // This Count test is what makes an empty table return null; without it the method
                // would return an empty list instead.
                if (priceEnquiryTable.Count > 0)
                {
                    priceEnquiryList = new System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquiry>();
                    // The loop is written out the way a foreach expands. The enumerator is walked
                    // with MoveNext and disposed in finally if it implements IDisposable, so it is
                    // released even when a row conversion throws.
                    System.Collections.IEnumerator enumerator = priceEnquiryTable.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            // The explicit cast throws InvalidCastException if the enumerator
                            // yields anything other than a PriceEnquiry_Row. A null item would
                            // pass the cast and be added as a null entry, since the row reader
                            // returns null for it.
                            priceEnquiryRow = ((NormeLin.Base.PriceEnquiry.PriceEnquiry_Row) enumerator.Current);
                            priceEnquiryList.Add(NormeLin.Base.Providers.Mappers.Stock.PriceEnquiryMapper.PriceEnquiryRowToPriceEnquiry(priceEnquiryRow));
                        }
                    }
                    finally
                    {
                        System.IDisposable disposable = enumerator as System.IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
            return priceEnquiryList;
        }

        /// <summary>
        /// Builds a fresh row over the table object returned by GetTable and fills it through
        /// PriceEnquiryToPriceEnquiryRow. Because of this, a column added to that writer is also
        /// set on new rows.
        /// </summary>
        internal static NormeLin.Base.PriceEnquiry.PriceEnquiry_Row PriceEnquiryToNewPriceEnquiryRow( Jalvavel.Logic.Objects.Stock.IPriceEnquiry priceEnquiry,  NormeLin.Base.PriceEnquiry.PriceEnquiry_Table priceEnquiryTable) {
            NormeLin.Base.PriceEnquiry.PriceEnquiry_Row priceEnquiryRow = new NormeLin.Base.PriceEnquiry.PriceEnquiry_Row(priceEnquiryTable.GetTable());
            NormeLin.Base.Providers.Mappers.Stock.PriceEnquiryMapper.PriceEnquiryToPriceEnquiryRow(priceEnquiry, priceEnquiryRow);
            return priceEnquiryRow;
        }

        /// <summary>
        /// Copies an IPriceEnquiry into an existing row: LogicObject first, then eleven columns.
        /// The row's PEN_ID and the read-only columns such as CNT_NAM or DATC are left as they are.
        /// A null row fails at the first assignment. A null priceEnquiry fails at the second, after
        /// LogicObject has already been set to null.
        /// </summary>
        internal static void PriceEnquiryToPriceEnquiryRow( Jalvavel.Logic.Objects.Stock.IPriceEnquiry priceEnquiry,  NormeLin.Base.PriceEnquiry.PriceEnquiry_Row priceEnquiryRow)
        {
            priceEnquiryRow.LogicObject = priceEnquiry;
            priceEnquiryRow.CPY_ID = priceEnquiry.CompanyId;
            // COM_ID and CNT_ID are the header id columns that the reader converts with
            // ToInt32Nullable; CPY_ID is read with a 0 fallback.
            priceEnquiryRow.COM_ID = priceEnquiry.ProjectId;
            priceEnquiryRow.CNT_ID = priceEnquiry.ContractId;
            priceEnquiryRow.PEN_NUMBER = priceEnquiry.Number;
            // Enums are stored as their underlying int; the reader converts them back with
            // ToEnumType and NotSet.
            priceEnquiryRow.PEN_STATUS = ((int) priceEnquiry.Status);
            priceEnquiryRow.PEN_RESPONSE = priceEnquiry.ResponseDeadline;
            priceEnquiryRow.PEN_PRD = ((int) priceEnquiry.ProductionChange);
            priceEnquiryRow.PEN_CMT1 = priceEnquiry.Comment1;
            priceEnquiryRow.PEN_CMT2 = priceEnquiry.Comment2;
            priceEnquiryRow.PEN_CMT3 = priceEnquiry.Comment3;
            priceEnquiryRow.PEN_DELIVERY_DATE = priceEnquiry.DeliveryDate;
        }

        /// <summary>
        /// Same as PriceEnquiryToNewPriceEnquiryRow but for the IPriceEnquirySave shape, filling
        /// the new row through the ToRow overload below.
        /// </summary>
        internal static NormeLin.Base.PriceEnquiry.PriceEnquiry_Row ToNewRow( this Jalvavel.Logic.Objects.Stock.IPriceEnquirySave priceEnquiry,  NormeLin.Base.PriceEnquiry.PriceEnquiry_Table priceEnquiryTable) {
            NormeLin.Base.PriceEnquiry.PriceEnquiry_Row priceEnquiryRow = new NormeLin.Base.PriceEnquiry.PriceEnquiry_Row(priceEnquiryTable.GetTable());
            priceEnquiry.ToRow(priceEnquiryRow);
            return priceEnquiryRow;
        }

        /// <summary>
        /// Writes the same LogicObject and eleven columns as PriceEnquiryToPriceEnquiryRow, taken
        /// from IPriceEnquirySave instead. When a column is added to one writer it needs adding to
        /// the other, or rows saved through the two paths will differ.
        /// </summary>
        internal static void ToRow( this Jalvavel.Logic.Objects.Stock.IPriceEnquirySave priceEnquiry,  NormeLin.Base.PriceEnquiry.PriceEnquiry_Row priceEnquiryRow)
        {
            priceEnquiryRow.LogicObject = priceEnquiry;
            priceEnquiryRow.CPY_ID = priceEnquiry.CompanyId;
            priceEnquiryRow.COM_ID = priceEnquiry.ProjectId;
            priceEnquiryRow.CNT_ID = priceEnquiry.ContractId;
            priceEnquiryRow.PEN_NUMBER = priceEnquiry.Number;
            priceEnquiryRow.PEN_STATUS = ((int) priceEnquiry.Status);
            priceEnquiryRow.PEN_RESPONSE = priceEnquiry.ResponseDeadline;
            priceEnquiryRow.PEN_PRD = ((int) priceEnquiry.ProductionChange);
            priceEnquiryRow.PEN_CMT1 = priceEnquiry.Comment1;
            priceEnquiryRow.PEN_CMT2 = priceEnquiry.Comment2;
            priceEnquiryRow.PEN_CMT3 = priceEnquiry.Comment3;
            priceEnquiryRow.PEN_DELIVERY_DATE = priceEnquiry.DeliveryDate;
        }

        /// <summary>
        /// Reads one detail row into a Stock.PriceEnquiryDetail using the header reader's pattern.
        /// The instance comes from MapperHelper for this row. Required numbers pass 0 as the
        /// fallback, PUD_ID and PEND_WEIGHT use the Nullable converters, and the two enum columns
        /// pass NotSet. A null row gives null.
        /// </summary>
        internal static Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetail ToPoco( this NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row priceEnquiryDetailRow) {
            Jalvavel.Logic.Objects.Stock.PriceEnquiryDetail priceEnquiryDetail;
            priceEnquiryDetail = null;
            if (priceEnquiryDetailRow != null)
            {
                priceEnquiryDetail = NormeLin.Base.Providers.Mappers.MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.PriceEnquiryDetail>(priceEnquiryDetailRow);
                // PEND_ID is the detail's own Id and neither detail writer sets it; PEN_ID, read
                // on the next line, links the line to its header and is written back.
                priceEnquiryDetail.Id = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceEnquiryDetailRow.PEND_ID, 0);
                priceEnquiryDetail.PriceEnquiryId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceEnquiryDetailRow.PEN_ID, 0);
                priceEnquiryDetail.PurchaseRequestDetailId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32Nullable(priceEnquiryDetailRow.PUD_ID);
                priceEnquiryDetail.StockArticleId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceEnquiryDetailRow.STA_ID, 0);
                // Quantity, Length and Width pass 0 as the fallback, while Weight uses the
                // Nullable converter.
                priceEnquiryDetail.Quantity = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(priceEnquiryDetailRow.PEND_QTY, 0);
                priceEnquiryDetail.Weight = ValvoNia.Base.Extensions.ObjectExtensions.ToDoubleNullable(priceEnquiryDetailRow.PEND_WEIGHT);
                priceEnquiryDetail.Length = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(priceEnquiryDetailRow.PEND_LENGTH, 0);
                priceEnquiryDetail.Width = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(priceEnquiryDetailRow.PEND_WIDTH, 0);
                priceEnquiryDetail.Status = ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<ZalneBex.Enums.Stock.PriceEnquiryDetailStatus>(priceEnquiryDetailRow.PEND_STATUS, ZalneBex.Enums.Stock.PriceEnquiryDetailStatus.NotSet);
                priceEnquiryDetail.ProductionChange = ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<ZalneBex.Enums.Stock.PriceEnquiryDetailProductionChange>(priceEnquiryDetailRow.PEND_PRD, ZalneBex.Enums.Stock.PriceEnquiryDetailProductionChange.NotSet);
                // Index comes from PEND_IDT, and both detail writers put it back into the same
                // column.
                priceEnquiryDetail.Index = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceEnquiryDetailRow.PEND_IDT, 0);
                priceEnquiryDetail.Comment = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquiryDetailRow.PEND_CMT);
            }
            return priceEnquiryDetail;
        }

        /// <summary>
        /// Table overload of ToPoco. It follows the header list reader's null-for-null-or-empty
        /// rule and hand-written enumerator loop, converting each row with the row overload of
        /// ToPoco.
        /// </summary>
        internal static System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetail> ToPoco( this NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Table priceEnquiryDetailTable) {
            NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row priceEnquiryDetailRow;
            System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetail> priceEnquiryDetailList;
            priceEnquiryDetailList = null;
            if (priceEnquiryDetailTable != null)
            {
                if (priceEnquiryDetailTable.Count > 0)
                {
                    priceEnquiryDetailList = new System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetail>();
                    System.Collections.IEnumerator enumerator = priceEnquiryDetailTable.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            priceEnquiryDetailRow = ((NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row) enumerator.Current);
                            // This call resolves to the row overload of ToPoco because the
                            // receiver is a PriceEnquiryDetail_Row, not a table.
                            priceEnquiryDetailList.Add(priceEnquiryDetailRow.ToPoco());
                        }
                    }
                    finally
                    {
                        System.IDisposable disposable = enumerator as System.IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
            return priceEnquiryDetailList;
        }

        /// <summary>
        /// Creates a detail row over the table object from GetTable and fills it through
        /// PriceEnquiryDetailToPriceEnquiryDetailRow.
        /// </summary>
        internal static NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row PriceEnquiryDetailToNewPriceEnquiryDetailRow( Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetail priceEnquiryDetail,  NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Table priceEnquiryDetailTable) {
            NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row priceEnquiryDetailRow = new NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row(priceEnquiryDetailTable.GetTable());
            NormeLin.Base.Providers.Mappers.Stock.PriceEnquiryMapper.PriceEnquiryDetailToPriceEnquiryDetailRow(priceEnquiryDetail, priceEnquiryDetailRow);
            return priceEnquiryDetailRow;
        }

        /// <summary>
        /// Copies an IPriceEnquiryDetail into an existing detail row; unlike the other methods here
        /// it is public. PEN_ID is written as the header link, while PEND_ID, the line's own Id, is
        /// left untouched. As with the header writer, a null priceEnquiryDetail fails only after
        /// LogicObject has been set.
        /// </summary>
        public static void PriceEnquiryDetailToPriceEnquiryDetailRow( Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetail priceEnquiryDetail,  NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row priceEnquiryDetailRow)
        {
            priceEnquiryDetailRow.LogicObject = priceEnquiryDetail;
            priceEnquiryDetailRow.PUD_ID = priceEnquiryDetail.PurchaseRequestDetailId;
            priceEnquiryDetailRow.PEN_ID = priceEnquiryDetail.PriceEnquiryId;
            priceEnquiryDetailRow.STA_ID = priceEnquiryDetail.StockArticleId;
            priceEnquiryDetailRow.PEND_QTY = priceEnquiryDetail.Quantity;
            // Weight is copied as is; the reader treats PEND_WEIGHT as nullable while PEND_LENGTH
            // and PEND_WIDTH fall back to 0.
            priceEnquiryDetailRow.PEND_WEIGHT = priceEnquiryDetail.Weight;
            priceEnquiryDetailRow.PEND_LENGTH = priceEnquiryDetail.Length;
            priceEnquiryDetailRow.PEND_WIDTH = priceEnquiryDetail.Width;
            priceEnquiryDetailRow.PEND_STATUS = ((int) priceEnquiryDetail.Status);
            priceEnquiryDetailRow.PEND_PRD = ((int) priceEnquiryDetail.ProductionChange);
            priceEnquiryDetailRow.PEND_IDT = priceEnquiryDetail.Index;
            priceEnquiryDetailRow.PEND_CMT = priceEnquiryDetail.Comment;
        }

        /// <summary>
        /// IPriceEnquiryDetailSave variant of the new-row builder, filling the row through the
        /// ToRow overload below.
        /// </summary>
        internal static NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row ToNewRow( this Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetailSave priceEnquiryDetail,  NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Table priceEnquiryDetailTable) {
            NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row priceEnquiryDetailRow = new NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row(priceEnquiryDetailTable.GetTable());
            priceEnquiryDetail.ToRow(priceEnquiryDetailRow);
            return priceEnquiryDetailRow;
        }

        /// <summary>
        /// Writes the same LogicObject and eleven columns as
        /// PriceEnquiryDetailToPriceEnquiryDetailRow. The two lists of assignments must stay
        /// identical for both save paths to produce the same row.
        /// </summary>
        internal static void ToRow( this Jalvavel.Logic.Objects.Stock.IPriceEnquiryDetailSave priceEnquiryDetail,  NormeLin.Base.PriceEnquiryDetail.PriceEnquiryDetail_Row priceEnquiryDetailRow)
        {
            priceEnquiryDetailRow.LogicObject = priceEnquiryDetail;
            priceEnquiryDetailRow.PUD_ID = priceEnquiryDetail.PurchaseRequestDetailId;
            priceEnquiryDetailRow.PEN_ID = priceEnquiryDetail.PriceEnquiryId;
            priceEnquiryDetailRow.STA_ID = priceEnquiryDetail.StockArticleId;
            priceEnquiryDetailRow.PEND_QTY = priceEnquiryDetail.Quantity;
            priceEnquiryDetailRow.PEND_WEIGHT = priceEnquiryDetail.Weight;
            priceEnquiryDetailRow.PEND_LENGTH = priceEnquiryDetail.Length;
            priceEnquiryDetailRow.PEND_WIDTH = priceEnquiryDetail.Width;
            priceEnquiryDetailRow.PEND_STATUS = ((int) priceEnquiryDetail.Status);
            priceEnquiryDetailRow.PEND_PRD = ((int) priceEnquiryDetail.ProductionChange);
            priceEnquiryDetailRow.PEND_IDT = priceEnquiryDetail.Index;
            priceEnquiryDetailRow.PEND_CMT = priceEnquiryDetail.Comment;
        }

        /// <summary>
        /// Reads a supplier link row; unlike most readers here it is not an extension method. The
        /// object gets no Id of its own from this row. PriceEnquiryId is nullable and SupplierId
        /// falls back to 0. SupplierName comes from SUP_NAM, which the supplier writer does not
        /// set, so it only flows from row to object.
        /// </summary>
        internal static Jalvavel.Logic.Objects.Stock.IPriceEnquirySupplier PriceEnquirySupplierRowToPriceEnquirySupplier( NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Row priceEnquirySupplierRow) {
            Jalvavel.Logic.Objects.Stock.PriceEnquirySupplier priceEnquirySupplier;
            priceEnquirySupplier = null;
            if (priceEnquirySupplierRow != null)
            {
                priceEnquirySupplier = NormeLin.Base.Providers.Mappers.MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.PriceEnquirySupplier>(priceEnquirySupplierRow);
                priceEnquirySupplier.PriceEnquiryId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32Nullable(priceEnquirySupplierRow.PEN_ID);
                priceEnquirySupplier.SupplierId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceEnquirySupplierRow.SUP_ID, 0);
                priceEnquirySupplier.SupplierReference = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquirySupplierRow.PES_REF_SUPPLIER);
                priceEnquirySupplier.SupplierName = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceEnquirySupplierRow.SUP_NAM);
            }
            return priceEnquirySupplier;
        }

        /// <summary>
        /// Supplier table reader. It keeps the same null-for-null-or-empty rule and loop shape as
        /// the other list readers, converting each row with
        /// PriceEnquirySupplierRowToPriceEnquirySupplier.
        /// </summary>
        internal static System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquirySupplier> PriceEnquirySupplierTableToPriceEnquirySupplierList( this NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Table priceEnquirySupplierTable) {
            NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Row priceEnquirySupplierRow;
            System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquirySupplier> priceEnquirySupplierList;
            priceEnquirySupplierList = null;
            if (priceEnquirySupplierTable != null)
            {
                if (priceEnquirySupplierTable.Count > 0)
                {
                    priceEnquirySupplierList = new System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceEnquirySupplier>();
                    System.Collections.IEnumerator enumerator = priceEnquirySupplierTable.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            priceEnquirySupplierRow = ((NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Row) enumerator.Current);
                            priceEnquirySupplierList.Add(NormeLin.Base.Providers.Mappers.Stock.PriceEnquiryMapper.PriceEnquirySupplierRowToPriceEnquirySupplier(priceEnquirySupplierRow));
                        }
                    }
                    finally
                    {
                        System.IDisposable disposable = enumerator as System.IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
            return priceEnquirySupplierList;
        }

        /// <summary>
        /// Creates a supplier row over the table object from GetTable and fills it with the ToRow
        /// overload for IPriceEnquirySupplier.
        /// </summary>
        internal static NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Row ToNewRow( this Jalvavel.Logic.Objects.Stock.IPriceEnquirySupplier priceEnquirySupplier,  NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Table priceEnquirySupplierTable) {
            NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Row priceEnquirySupplierRow = new NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Row(priceEnquirySupplierTable.GetTable());
            priceEnquirySupplier.ToRow(priceEnquirySupplierRow);
            return priceEnquirySupplierRow;
        }

        /// <summary>
        /// After setting LogicObject it writes only PEN_ID, SUP_ID and PES_REF_SUPPLIER; SUP_NAM
        /// keeps whatever the row already holds.
        /// </summary>
        internal static void ToRow( this Jalvavel.Logic.Objects.Stock.IPriceEnquirySupplier priceEnquirySupplier,  NormeLin.Base.PriceEnquirySupplier.PriceEnquirySupplier_Row priceEnquirySupplierRow)
        {
            priceEnquirySupplierRow.LogicObject = priceEnquirySupplier;
            priceEnquirySupplierRow.PEN_ID = priceEnquirySupplier.PriceEnquiryId;
            priceEnquirySupplierRow.SUP_ID = priceEnquirySupplier.SupplierId;
            priceEnquirySupplierRow.PES_REF_SUPPLIER = priceEnquirySupplier.SupplierReference;
        }

        /// <summary>
        /// Reads a price response row into a Stock.PriceResponse. The ids and required numbers pass
        /// 0 as the fallback, Weight is nullable, and IsSelected falls back to false. A null row
        /// gives null.
        /// </summary>
        internal static Jalvavel.Logic.Objects.Stock.IPriceResponse PriceResponseRowToPriceResponse( NormeLin.Base.PriceResponse.PriceResponse_Row priceResponseRow) {
            Jalvavel.Logic.Objects.Stock.PriceResponse priceResponse;
            priceResponse = null;
            if (priceResponseRow != null)
            {
                priceResponse = NormeLin.Base.Providers.Mappers.MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.PriceResponse>(priceResponseRow);
                priceResponse.Id = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceResponseRow.PRR_ID, 0);
                priceResponse.SupplierId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceResponseRow.SUP_ID, 0);
                priceResponse.PriceEnquiryId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceResponseRow.PEN_ID, 0);
                priceResponse.PriceEnquiryDetailId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceResponseRow.PEND_ID, 0);
                priceResponse.ValuationUnitId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(priceResponseRow.UNI_ID, 0);
                priceResponse.Quantity = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(priceResponseRow.PRR_QTY, 0);
                priceResponse.Weight = ValvoNia.Base.Extensions.ObjectExtensions.ToDoubleNullable(priceResponseRow.PRR_WEIGHT);
                priceResponse.Length = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(priceResponseRow.PRR_LENGTH, 0);
                priceResponse.Width = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(priceResponseRow.PRR_WIDTH, 0);
                priceResponse.Amount = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(priceResponseRow.PRR_AMOUNT, 0);
                // Price is read from PRR_PRICE_UNIT, and the response writer puts it back into
                // that same column.
                priceResponse.Price = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(priceResponseRow.PRR_PRICE_UNIT, 0);
                priceResponse.Comment = ValvoNia.Base.Extensions.ObjectExtensions.ToTrimNullable(priceResponseRow.PRR_CMT);
                // The writer below stores PRR_SELECT as 1 or 0, and here it is converted back with
                // ToBoolean, with false as the fallback.
                priceResponse.IsSelected = ValvoNia.Base.Extensions.ObjectExtensions.ToBoolean(priceResponseRow.PRR_SELECT, false);
            }
            return priceResponse;
        }

        /// <summary>
        /// Response table reader. It keeps the same null-for-null-or-empty rule and enumerator loop
        /// as the other list readers, converting each row with PriceResponseRowToPriceResponse.
        /// </summary>
        internal static System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceResponse> PriceResponseTableToPriceResponseList( this NormeLin.Base.PriceResponse.PriceResponse_Table priceResponseTable) {
            NormeLin.Base.PriceResponse.PriceResponse_Row priceResponseRow;
            System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceResponse> priceResponseList;
            priceResponseList = null;
            if (priceResponseTable != null)
            {
                if (priceResponseTable.Count > 0)
                {
                    priceResponseList = new System.Collections.Generic.List<Jalvavel.Logic.Objects.Stock.IPriceResponse>();
                    System.Collections.IEnumerator enumerator = priceResponseTable.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            priceResponseRow = ((NormeLin.Base.PriceResponse.PriceResponse_Row) enumerator.Current);
                            priceResponseList.Add(NormeLin.Base.Providers.Mappers.Stock.PriceEnquiryMapper.PriceResponseRowToPriceResponse(priceResponseRow));
                        }
                    }
                    finally
                    {
                        System.IDisposable disposable = enumerator as System.IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
            return priceResponseList;
        }

        /// <summary>
        /// Builds a response row over the table object from GetTable and fills it through
        /// PriceResponseToPriceResponseRow; both methods are extension methods on IPriceResponse.
        /// </summary>
        internal static NormeLin.Base.PriceResponse.PriceResponse_Row PriceResponseToNewPriceResponseRow( this Jalvavel.Logic.Objects.Stock.IPriceResponse priceResponse,  NormeLin.Base.PriceResponse.PriceResponse_Table priceResponseTable) {
            NormeLin.Base.PriceResponse.PriceResponse_Row priceResponseRow = new NormeLin.Base.PriceResponse.PriceResponse_Row(priceResponseTable.GetTable());
            NormeLin.Base.Providers.Mappers.Stock.PriceEnquiryMapper.PriceResponseToPriceResponseRow(priceResponse, priceResponseRow);
            return priceResponseRow;
        }

        /// <summary>
        /// Copies an IPriceResponse into an existing row. PRR_ID, read into Id above, is not
        /// written. The ids written are the supplier, header, detail and valuation unit links.
        /// </summary>
        internal static void PriceResponseToPriceResponseRow( this Jalvavel.Logic.Objects.Stock.IPriceResponse priceResponse,  NormeLin.Base.PriceResponse.PriceResponse_Row priceResponseRow)
        {
            priceResponseRow.LogicObject = priceResponse;
            priceResponseRow.SUP_ID = priceResponse.SupplierId;
            priceResponseRow.PEN_ID = priceResponse.PriceEnquiryId;
            priceResponseRow.PEND_ID = priceResponse.PriceEnquiryDetailId;
            priceResponseRow.UNI_ID = priceResponse.ValuationUnitId;
            priceResponseRow.PRR_QTY = priceResponse.Quantity;
            priceResponseRow.PRR_WEIGHT = priceResponse.Weight;
            priceResponseRow.PRR_LENGTH = priceResponse.Length;
            priceResponseRow.PRR_WIDTH = priceResponse.Width;
            priceResponseRow.PRR_AMOUNT = priceResponse.Amount;
            priceResponseRow.PRR_PRICE_UNIT = priceResponse.Price;
            priceResponseRow.PRR_CMT = priceResponse.Comment;
            // Only a value equal to true gives 1 and anything else gives 0. For example,
            // IsSelected true stores 1 and IsSelected false stores 0.
            priceResponseRow.PRR_SELECT = ((priceResponse.IsSelected == true) ? 1 : 0);
        }
    }
}
