/*
 * Converts stock data rows (certificates, trackings, tracking origins and heats) into logic
 * objects and copies logic objects back into rows. On the read side, a certificate row can pull in
 * trackings from a tracking table. Each tracking row is mapped with the heat rows that share its
 * TRK_ID and the stock article row found by its STA_ID. On the write side, each "ToNew…Row" method
 * creates a row on the table's underlying table and then fills it, while the matching "To…Row"
 * method fills an existing row and sets its LogicObject. Null input rows give null objects, and
 * the list builders differ in whether an empty table gives null or an empty list.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

#region Jalvavel generated code section

using ValvoNia.Base.Extensions;
using NormeLin.Base.Certificate;
using NormeLin.Base.Heat;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Tracking;
using NormeLin.Base.TrackingOrigin;
using Jalvavel.Logic.Objects.Base;

#endregion Jalvavel generated code section

namespace NormeLin.Base.Providers.Mappers.Stock
{
    using Delivery = Jalvavel.Logic.Objects.Stock.Delivery;
    using Location = Jalvavel.Logic.Objects.Base.Location;
    using Storage = Jalvavel.Logic.Objects.Base.Storage;
    using Supplier = Jalvavel.Logic.Objects.Stock.Supplier;

    public static class TrackingMapper
    {
        /// <summary>
        /// Returns null for a null row; otherwise the certificate comes from MapperHelper for this
        /// row and has its fields overwritten. When trackingTable is given and not empty, every row
        /// in it is attached to this certificate, because rows are not filtered by CRT_ID here.
        /// Without a tracking table, Trackings is left untouched.
        /// </summary>
        internal static ICertificate CertificateRowToCertificate(Certificate_Row certificateRow, Tracking_Table trackingTable = null, Heat_Table heatTable = null, StockArticle_Table stockArticleTable = null)
        {
            // Held apart from the certificate so that CertificateType is only built when CRT_TYPE
            // has a value.
            int? certificateType = null;

            ICertificate certificate= null;

            #region Jalvavel generated code section

            if (certificateRow != null)
                {
                    certificate = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.Certificate>(certificateRow);

                    // Missing counts and flags default to 0 through ToInt32(0), while CRT_TYPE,
                    // CTY_ID and the dates stay nullable.
                    certificate.NbTracking = certificateRow.NbTrackings.ToInt32(0);
                    certificate.Number = certificateRow.CRT_NUMBER.ToTrim();
                    certificateType = certificateRow.CRT_TYPE.ToInt32Nullable();
                    certificate.DocumentFlag = certificateRow.CRT_DOC_FLG.ToInt32(0);
                    certificate.ControlDateTime = certificateRow.CRT_DATE_CTRL.ToDateTimeNullable();
                    certificate.Id = certificateRow.CRT_ID.ToInt32(0);
                    certificate.CompanyId = certificateRow.CPY_ID.ToInt32(0);
                    // A Supplier is always created, even when SUP_ID is missing; its Id is then 0,
                    // and the write-back sends that 0 to SUP_ID rather than null.
                    certificate.Supplier = new Supplier();
                    certificate.Supplier.Id = certificateRow.SUP_ID.ToInt32(0);
                    certificate.ShippingDateTime = certificateRow.CRT_DATE_EXP.ToDateTimeNullable();
                    certificate.Supplier.Description = certificateRow.SUP_DES.ToTrim();
                    certificate.CountryId = certificateRow.CTY_ID.ToInt32Nullable();
                    certificate.Supplier.Name = certificateRow.SUP_NAM.ToTrimNullable();

                    // With a null CRT_TYPE, the certificate keeps whatever CertificateType it
                    // already had. Otherwise Id is a fixed value, Index is the row's type and Text
                    // comes from the row.
                    if (certificateType != null)
                    {
                        int certificateTypeId = (int)certificateType;
                        certificate.CertificateType = new EnumValue { Id = 87, Index = certificateTypeId, Text = certificateRow.CertificateTypeText.ToTrim() };
                    }

                    #region trackings

                    // Heat and stock article tables pass straight through, so each tracking can be
                    // filled with its own heats and article.
                    var trackings = TrackingTableToTrackingList(trackingTable, heatTable, stockArticleTable);

                    if (trackings != null && trackings.Count > 0)
                    {
                        List<ITracking> trackingListTmp = new List<ITracking>(trackings);

                        foreach (var tracking in trackingListTmp)
                        {
                            // Each tracking receives the result of certificate.Clone() rather than
                            // the certificate instance. The clone is taken before Trackings is
                            // assigned below, so the new list is not on the object being cloned.
                            tracking.Certificate = certificate.Clone() as ICertificate;
                        }
                        certificate.Trackings = trackingListTmp;
                    }

                    

                    #endregion //trackings

                }
                

            #endregion Jalvavel generated code section

            return certificate;
        }

        /// <summary>
        /// A null table gives null, while an empty table gives an empty list. No tracking tables
        /// are passed, so the certificates come back without trackings.
        /// </summary>
        internal static List<ICertificate> CertificateTableToCertificateList(Certificate_Table certificateTable)
        {
            List<ICertificate> certificates = null;
            #region Jalvavel generated code section

            if (certificateTable != null)
            {
                certificates = new List<ICertificate>();

                if (certificateTable.Count > 0)
                {
                    foreach (Certificate_Row certificateRow in certificateTable)
                    {
                        certificates.Add(CertificateRowToCertificate(certificateRow));
                    }
                }
            }

            #endregion Jalvavel generated code section


            return certificates;
        }

        /// <summary>
        /// certificateTable must not be null, because its underlying table is read before any
        /// mapping happens.
        /// </summary>
        internal static Certificate_Row CertificateToNewCertificateRow(ICertificate certificate, Certificate_Table certificateTable)
        {
            Certificate_Row certificateRow = new Certificate_Row(certificateTable.GetTable());

            CertificateToCertificateRow(certificate, certificateRow);

            return certificateRow;
        }

        /// <summary>
        /// Writes the certificate's scalar fields and supplier and type references into the row.
        /// Trackings and supplier names are not written.
        /// </summary>
        internal static void CertificateToCertificateRow(ICertificate certificate, Certificate_Row certificateRow)
        {
            certificateRow.LogicObject = certificate;
            
            #region Jalvavel generated code section

            certificateRow.CTY_ID = certificate.CountryId;
            certificateRow.CRT_DATE_EXP = certificate.ShippingDateTime.ToDateTimeNullable();
            certificateRow.CRT_DATE_CTRL = certificate.ControlDateTime.ToDateTimeNullable();
            certificateRow.CRT_ID = certificate.Id.ToInt32(0);
            certificateRow.CRT_DOC_FLG = certificate.DocumentFlag.ToInt32(0);
            certificateRow.CRT_NUMBER = certificate.Number.ToTrim();
            // No supplier writes null to SUP_ID, and no type writes null to CRT_TYPE.
            certificateRow.SUP_ID = certificate.Supplier?.Id;
            certificateRow.CRT_TYPE = certificate.CertificateType?.Index;

            // Update doc flag if necessary
            if (certificate.Id == 0 || (certificate.Id > 0 && certificate.Documents != null))
            {
                // For a new certificate (Id 0), the flag becomes true only with at least one
                // document; null Documents makes the lifted comparison false. For an existing
                // certificate, the flag is recomputed only when Documents is loaded. For example,
                // Id 5 with Documents null keeps the DocumentFlag written above, while Id 5 with
                // an empty list sets false.
                certificateRow.CRT_DOC_FLG = certificate.Documents?.Count > 0;
            }

            #endregion Jalvavel generated code section
        }

        /// <summary>
        /// heatTable holds the heat rows belonging to this tracking, already filtered by
        /// TrackingTableToTrackingList. It is not a whole heat table.
        /// </summary>
        internal static ITracking TrackingRowToTracking(Tracking_Row trackingRow, IEnumerable<Heat_Row> heatTable = null, StockArticle_Row stockArticleRow = null)
        {
            // tmpInt carries the nullable DLV_ID so that a Delivery is created only when the id
            // exists.
            int? locationId = null, tmpInt = null;
            int storageId = 0;
            ITracking tracking = null;

            #region Jalvavel generated code section

            if (trackingRow != null)
            {
                tracking = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.Tracking>(trackingRow);

                tracking.Number = trackingRow.TRK_NAM.ToTrim();
                tracking.Length = trackingRow.TRK_LENGTH.ToDouble(0);
                tracking.Quantity = trackingRow.TRK_QTY.ToInt32(0);
                tracking.CertificateId = trackingRow.CRT_ID.ToInt32(0);
                tracking.Width = trackingRow.TRK_WIDTH.ToDouble(0);
                tracking.StockArticleId = trackingRow.STA_ID.ToInt32(0);
                tracking.Weight = trackingRow.TRK_WEIGHT.ToDouble(0);
                tracking.Id = trackingRow.TRK_ID.ToInt32(0);
                tracking.CompanyId = trackingRow.CPY_ID.ToInt32(0);
                // An unreadable or missing status falls back to the default TrackingStatus.
                tracking.Status = trackingRow.TRK_STATUS.ToEnumType(default(TrackingStatus));
                tracking.DeliveryDetailId = trackingRow.DLD_ID.ToInt32Nullable();

                // Heats is assigned only when at least one heat row matches. With none, the
                // tracking keeps its previous Heats value.
                if (heatTable != null)
                {
                    if (heatTable.Any())
                    {
                        tracking.Heats = HeatTableToHeatList(heatTable);
                    }
                }

                if (stockArticleRow != null)
                {
                    tracking.StockArticle = StockArticleMapper.StockArticleRowToStockArticle(stockArticleRow);
                }

                tracking.LocationId = trackingRow.LOC_ID.ToInt32Nullable();
                tracking.Comment = trackingRow.TRK_CMT.ToTrimNullable();
                tracking.StockMovementId = trackingRow.STM_ID.ToInt32Nullable();
                tracking.PlateOffcutId = trackingRow.PLO_ID.ToInt32Nullable();
                tracking.PlateOffcutName = trackingRow.PLO_NAM.ToTrimNullable();
                locationId = tracking.LocationId;

                // A Location object is built only when LOC_ID is positive and LOC_NAM is not
                // blank. For example, LOC_ID 12 with an empty name still sets LocationId to 12,
                // but leaves Location unset.
                if ((locationId != null && (int)locationId > 0) &&
                    !string.IsNullOrWhiteSpace(trackingRow.LOC_NAM.ToStringValue()))
                {
                    tracking.Location = new Location();
                    tracking.Location.Id = (int)locationId;

                    tracking.Location.Name = trackingRow.LOC_NAM.ToStringValue();
                    storageId = trackingRow.STR_ID.ToInt32(0);

                    // The storage is nested, and StorageId is set on the location, only when
                    // STR_ID is positive and STR_NAM is not blank. Otherwise the location has no
                    // storage.
                    if (storageId > 0 &&
                        !string.IsNullOrWhiteSpace(trackingRow.STR_NAM.ToStringValue()))
                    {
                        tracking.Location.StorageId = storageId;
                        tracking.Location.Storage = new Storage();
                        tracking.Location.Storage.Id = storageId;
                        tracking.Location.Storage.Name = trackingRow.STR_NAM.ToStringValue();
                    }
                }

                
                tracking.OrderId = trackingRow.ORD_ID.ToInt32Nullable();
                tracking.OrderDetailId = trackingRow.ODT_ID.ToInt32Nullable();


                // The Delivery object carries only the Id; none of its other fields are filled
                // here.
                tmpInt = trackingRow.DLV_ID.ToInt32Nullable();
                if (tmpInt != null)
                {
                    tracking.Delivery = new Delivery { Id = (int)tmpInt };
                }
                

                tracking.BatchPrice = trackingRow.TRK_PRICE.ToDoubleNullable();
                tracking.RollingNumber = trackingRow.TRK_ROL_NUM.ToTrimNullable();

                tracking.IsLinkedToNST = trackingRow.IsLinkedToNST.ToBoolean(false);
            }
            #endregion Jalvavel generated code section

            return tracking;
        }

        /// <summary>
        /// A null or empty sequence gives null, unlike CertificateTableToCertificateList, which
        /// gives an empty list for an empty table. Rows that map to null are skipped.
        /// </summary>
        internal static List<ITracking> TrackingTableToTrackingList(IEnumerable<Tracking_Row> trackingTable, Heat_Table heatTable = null, StockArticle_Table stockArticleTable = null)
        {
            List<ITracking> trackings = null;

            #region Jalvavel generated code section

            if (trackingTable != null && trackingTable.Any())
            {
                trackings = new List<ITracking>();

                foreach (var trackingRow in trackingTable)
                {
                    // The Where is deferred. It runs when TrackingRowToTracking calls Any and
                    // again when the heats are listed, so the whole heat table is scanned per
                    // tracking.
                    var heatRows = heatTable != null ? heatTable.Where(heatRow => heatRow.TRK_ID.ToInt32(0) == trackingRow.TRK_ID.ToInt32(0)) : null;
                    // A missing STA_ID becomes 0 and is looked up as key 0. Without a stock
                    // article table, null is passed and StockArticle is left unset.
                    ITracking tracking = TrackingRowToTracking(trackingRow, heatRows, stockArticleTable?.FindPrimaryKey(trackingRow.STA_ID.ToInt32(0)));
                    if (tracking != null)
                    {
                        trackings.Add(tracking);
                    }
                }
            }

            #endregion Jalvavel generated code section

            return trackings;
        }

        /// <summary>
        /// TRK_ID is written only on this new-row path, so filling an existing row through
        /// TrackingToTrackingRow never changes its key.
        /// </summary>
        internal static Tracking_Row TrackingToNewTrackingRow(this ITracking tracking, Tracking_Table trackingTable)
        {
            Tracking_Row trackingRow = new Tracking_Row(trackingTable.GetTable());

            #region Jalvavel generated code section

            trackingRow.LogicObject = tracking;
            TrackingToTrackingRow(tracking, trackingRow);
            trackingRow.TRK_ID = tracking.Id;

            #endregion Jalvavel generated code section

            return trackingRow;
        }

        /// <summary>
        /// Only the columns below are written. LOC_ID, STM_ID, PLO_ID, ORD_ID, ODT_ID and DLV_ID,
        /// which TrackingRowToTracking reads, are not written back here.
        /// </summary>
        internal static void TrackingToTrackingRow(ITracking tracking, Tracking_Row trackingRow)
        {
            trackingRow.LogicObject = tracking;

            #region Jalvavel generated code section

            trackingRow.TRK_NAM = tracking.Number.ToTrim();
            trackingRow.TRK_LENGTH = tracking.Length;
            trackingRow.TRK_QTY = tracking.Quantity;
            // A CertificateId of 0 or less is stored as null, so an unlinked tracking gets no
            // certificate reference.
            trackingRow.CRT_ID = tracking.CertificateId > 0 ? tracking.CertificateId : null;
            trackingRow.TRK_WIDTH = tracking.Width;
            trackingRow.STA_ID = tracking.StockArticleId;
            trackingRow.TRK_WEIGHT = tracking.Weight;
            trackingRow.CPY_ID = tracking.CompanyId;
            trackingRow.TRK_STATUS = tracking.Status.ToEnumType<TrackingStatus>();
            trackingRow.TRK_CMT = tracking.Comment;
            trackingRow.DLD_ID = tracking.DeliveryDetailId;
            trackingRow.TRK_PRICE = tracking.BatchPrice;
            trackingRow.TRK_ROL_NUM = tracking.RollingNumber;

        #endregion Jalvavel generated code section
    }

        /// <summary>
        /// Missing ids become 0. When trackingTable is given, the first row whose TRK_ID equals the
        /// origin id is mapped into TrackingIdOrigin, without heats or a stock article. With no
        /// match, TrackingIdOrigin stays unset.
        /// </summary>
        internal static Jalvavel.Logic.Objects.Stock.TrackingOrigin TrackingOriginRowToTrackingOrigin(TrackingOrigin_Row trackingOriginRow, Tracking_Table trackingTable = null)
        {
            Jalvavel.Logic.Objects.Stock.TrackingOrigin trackingOrigin = null;

            #region Jalvavel generated code section

            if (trackingOriginRow != null)
            {
                trackingOrigin = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.TrackingOrigin>(trackingOriginRow);

                trackingOrigin.TrackingId = trackingOriginRow.TRK_ID.ToInt32(0);
                trackingOrigin.TrackingIdOriginId = trackingOriginRow.TRK_ID_ORIGIN.ToInt32(0);

                if (trackingTable != null && trackingTable.Count > 0)
                {
                    var trackingRow = trackingTable.FirstOrDefault(trk => trk.TRK_ID.ToInt32(0) == trackingOrigin.TrackingIdOriginId);
                    if (trackingRow != null)
                    {
                        trackingOrigin.TrackingIdOrigin = TrackingRowToTracking(trackingRow);
                    }
                }
            }
            

            #endregion Jalvavel generated code section

            return trackingOrigin;
        }

        /// <summary>
        /// A null or empty table gives null, not an empty list. A null tracking table is passed, so
        /// TrackingIdOrigin is never filled on this path.
        /// </summary>
        internal static TrackingOriginList TrackingOriginTableToTrackingOriginList(TrackingOrigin_Table trackingOriginTable)
        {
            TrackingOriginList trackingOrigins = null;

            #region Jalvavel generated code section

            if (trackingOriginTable != null)
            {
                if (trackingOriginTable.Count > 0)
                {
                    trackingOrigins = new TrackingOriginList();
                    foreach (TrackingOrigin_Row trackingOriginRow in trackingOriginTable)
                    {
                        trackingOrigins.Add(TrackingOriginRowToTrackingOrigin(trackingOriginRow, null));
                    }
                }
            }

            #endregion Jalvavel generated code section

            return trackingOrigins;
        }

        /// <summary>
        /// Extension method building a new row. Missing ids are written as 0 through ToInt32(0).
        /// </summary>
        internal static TrackingOrigin_Row TrackingOriginToNewTrackingOriginRow(this ITrackingOrigin trackingOrigin, TrackingOrigin_Table trackingOriginTable)
        {
            return new TrackingOrigin_Row(trackingOriginTable.GetTable())
            {
                LogicObject = trackingOrigin,
                TRK_ID = trackingOrigin.TrackingId.ToInt32(0),
                TRK_ID_ORIGIN = trackingOrigin.TrackingIdOriginId.ToInt32(0)
            };
        }

        /// <summary>
        /// Returns null for a null row; otherwise the heat comes from MapperHelper and only its
        /// four fields are overwritten.
        /// </summary>
        internal static Jalvavel.Logic.Objects.Stock.Heat HeatRowToHeat(Heat_Row heatRow)
        {
            Jalvavel.Logic.Objects.Stock.Heat heat = null;

            if (heatRow != null)
            {
                heat = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.Heat>(heatRow);

                #region Jalvavel generated code section

                heat.Number = heatRow.HEA_NUMBER.ToTrim();
                heat.Id = heatRow.HEA_ID.ToInt32(0);
                heat.TrackingId = heatRow.TRK_ID.ToInt32(0);
                heat.CheckNumber = heatRow.HEA_CTRL_NUMBER.ToTrimNullable();

                #endregion Jalvavel generated code section
            }

            return heat;
        }

        /// <summary>
        /// A null or empty sequence gives null, which lets TrackingRowToTracking leave Heats unset
        /// when no row matches.
        /// </summary>
        internal static List<IHeat> HeatTableToHeatList(IEnumerable<Heat_Row> heatTable)
        {
            List<IHeat> heats = null;

            #region Jalvavel generated code section

            if (heatTable != null)
            {
                if (heatTable.Any())
                {
                    heats = new List<IHeat>();
                    foreach (Heat_Row heatRow in heatTable)
                    {
                        heats.Add(HeatRowToHeat(heatRow));
                    }
                }
            }

            #endregion Jalvavel generated code section

            return heats;
        }
        /// <summary>
        /// Works like HeatTableToHeatList but has no null check. heatRows must not be null, because
        /// Enumerable.Any throws on a null source.
        /// </summary>
        internal static List<IHeat> HeatRowsToHeatList(IEnumerable<Heat_Row> heatRows)
        {
            List<IHeat> heats = null;

            #region Jalvavel generated code section

            if (heatRows.Any())
            {
                heats = new List<IHeat>();
                foreach (Heat_Row heatRow in heatRows)
                {
                    heats.Add(HeatRowToHeat(heatRow));
                }
            }

            #endregion Jalvavel generated code section

            return heats;
        }
        /// <summary>
        /// HEA_ID is written only when creating a row, so HeatToHeatRow never changes an existing
        /// row's key.
        /// </summary>
        public static Heat_Row HeatToNewHeatRow(IHeat heat, Heat_Table heatTable)
        {
            Heat_Row heatRow = new Heat_Row(heatTable.GetTable());

            HeatToHeatRow(heat, heatRow);
            #region Jalvavel generated code section

            heatRow.HEA_ID = heat.Id.ToInt32(0);

            #endregion Jalvavel generated code section

            return heatRow;
        }

        /// <summary>
        /// Sets LogicObject and copies the heat numbers and tracking id. A missing TrackingId is
        /// written as 0, not null.
        /// </summary>
        public static void HeatToHeatRow(IHeat heat, Heat_Row heatRow)
        {
            heatRow.LogicObject = heat;

            #region Jalvavel generated code section

            heatRow.HEA_CTRL_NUMBER = heat.CheckNumber.ToTrimNullable();
            heatRow.TRK_ID = heat.TrackingId.ToInt32(0);
            heatRow.HEA_NUMBER = heat.Number.ToTrim();

            #endregion Jalvavel generated code section
        }
    }
}
