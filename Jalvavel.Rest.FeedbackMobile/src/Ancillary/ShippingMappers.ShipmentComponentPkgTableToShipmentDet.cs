/*
 * Converts package rows read from the database into the mobile shipping models: view rows become
 * ShipmentDetail objects and package-detail rows become PackageDetail objects. The shipment path
 * loads every package type once, matches each view row to its type in memory, leaves out rows
 * whose shipment id equals a given id, and maps the rest one row at a time. Each row mapper copies
 * a column only when it holds neither null nor DBNull.Value, so an absent column leaves the
 * model's default value. The mappers then set the kind flags from extension methods on the row.
 */
namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    using Model.Shipping;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Plm.Ship.Package;
    using NormeLin.Plm.Ship.PackageDet;
    using NormeLin.Plm.Ship.PackageType;
    using NormeLin.Plm.Ship.PackageView;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;

    public partial class ShippingMappers
    {
        /// <summary>
        /// Builds one ShipmentDetail per row of the view table, in table order. When shpId is
        /// given, rows already assigned to that shipment are left out. A null table yields an empty
        /// list without querying package types.
        /// </summary>
        public static List<ShipmentDetail> ShipmentComponentPkgTableToShipmentDet(
            ConnectionMsSql sqlConnection,
            PackageView_Table pkgTbl,
            bool filter = false,
            int? shpId = null)
        {
            var details = new List<ShipmentDetail>();
            PackageType_Row pkgTypRow = null;
            if (pkgTbl != null)
            {
                // The package types are read once per call, before the loop, so each row is
                // matched against this in-memory set rather than by a query per row.
                var pkgTypTbl = PackageType_Factory.GetAll(sqlConnection);
                foreach (PackageView_Row pkgRow in pkgTbl)
                {
                    // If no type has the row's PKG_TYP_ID, this is null, and the row mapper then
                    // falls back to the view row's own maximum weight.
                    pkgTypRow = pkgTypTbl.FirstOrDefault(pkgTyp => pkgTyp.PKG_TYP_ID.Equals(pkgRow.PKG_TYP_ID));

                    // Without a shipment id there is nothing to exclude, so every row is mapped.
                    if (!shpId.HasValue)
                    {
                        AddShipmentPkgDetails(pkgRow, pkgTypRow, details, filter);
                        continue;
                    }

                    // A row with no shipment id is always kept, through the else branch.
                    if (pkgRow.SHP_ID != null && pkgRow.SHP_ID != DBNull.Value)
                    {
                        // For example, with shpId 7, a row with SHP_ID 7 is skipped, while a row
                        // with SHP_ID 9 is mapped.
                        if (!shpId.Value.Equals(pkgRow.SHP_ID.ToInt32(0)))
                        {
                            AddShipmentPkgDetails(pkgRow, pkgTypRow, details, filter);
                        }
                    }
                    else
                    {
                        AddShipmentPkgDetails(pkgRow, pkgTypRow, details, filter);
                    }
                }
            }

            return details;
        }

        /// <summary>
        /// Appends the mapped row to the list passed in and returns that same list, so the caller's
        /// list is the one that grows.
        /// </summary>
        private static List<ShipmentDetail> AddShipmentPkgDetails(
            PackageView_Row shpPkgRow,
            PackageType_Row pkgTypRow,
            List<ShipmentDetail> packageDetails,
            bool filter)
        {
            var pkgDet = ShipmentComponentPkgRowToShipmentDet(shpPkgRow, pkgTypRow);
            packageDetails.Add(pkgDet);

            return packageDetails;
        }

        /// <summary>
        /// Copies the view columns onto a new ShipmentDetail. The direct casts expect each present
        /// column to hold a value of exactly the target type. Any column that is null or
        /// DBNull.Value leaves the property untouched.
        /// </summary>
        public static ShipmentDetail ShipmentComponentPkgRowToShipmentDet(
            PackageView_Row pkgViewRow,
            PackageType_Row pkgTypeRow)
        {
            var pkgDet = new ShipmentDetail();

            // Dates are stored as DateTime.Ticks, the count of 100-nanosecond intervals since the
            // start of year 1, rather than as DateTime values.
            if (pkgViewRow.ASS_LIV != null && pkgViewRow.ASS_LIV != DBNull.Value)
                pkgDet.AssemblyDeliveryDate = pkgViewRow.ASS_LIV.ToDateTime(true).Ticks;
            if (pkgViewRow.COM_ID != null && pkgViewRow.COM_ID != DBNull.Value)
                pkgDet.ComId = (int)pkgViewRow.COM_ID;
            if (pkgViewRow.COM_NAM != null && pkgViewRow.COM_NAM != DBNull.Value)
                pkgDet.ComName = (string)pkgViewRow.COM_NAM;
            if (pkgViewRow.SHP_DET_ID != null && pkgViewRow.SHP_DET_ID != DBNull.Value)
                pkgDet.ShipmentDetailId = (int)pkgViewRow.SHP_DET_ID;
            if (pkgViewRow.DET_NAM != null && pkgViewRow.DET_NAM != DBNull.Value)
                pkgDet.ShipmentDetailName = (string)pkgViewRow.DET_NAM;
            if (pkgViewRow.DWG_LIV != null && pkgViewRow.DWG_LIV != DBNull.Value)
                pkgDet.DrawingDeliveryDate = pkgViewRow.DWG_LIV.ToDateTime(true).Ticks;
            if (pkgViewRow.DWG_ID != null && pkgViewRow.DWG_ID != DBNull.Value)
                pkgDet.DrawingId = (int)pkgViewRow.DWG_ID;
            if (pkgViewRow.DWG_NAM != null && pkgViewRow.DWG_NAM != DBNull.Value)
                pkgDet.DrawingName = (string)pkgViewRow.DWG_NAM;
            // Quantity and QuantityDispo both start from the same total.
            if (pkgViewRow.QTY_TOTAL != null && pkgViewRow.QTY_TOTAL != DBNull.Value)
            {
                pkgDet.Quantity = (int)pkgViewRow.QTY_TOTAL;
                pkgDet.QuantityDispo = (int)pkgViewRow.QTY_TOTAL;
            }
            if (pkgViewRow.QTY_LFT != null && pkgViewRow.QTY_LFT != DBNull.Value)
                pkgDet.QuantityLeft = (int)pkgViewRow.QTY_LFT;
            // Unlike the neighbouring columns, QTY_USED has no DBNull check here; it always goes
            // through ToInt32 with 0 passed as the argument.
            pkgDet.ShipmentDetailQty = pkgViewRow.QTY_USED.ToInt32(0);
            if (pkgViewRow.PKG_ID != null && pkgViewRow.PKG_ID != DBNull.Value)
                pkgDet.PkgId = (int)pkgViewRow.PKG_ID;
            if (pkgViewRow.PKG_CHK != null && pkgViewRow.PKG_CHK != DBNull.Value)
                pkgDet.Checking = (int)pkgViewRow.PKG_CHK;
            if (pkgViewRow.SHP_ID != null && pkgViewRow.SHP_ID != DBNull.Value)
                pkgDet.ShipmentId = (int)pkgViewRow.SHP_ID;
            if (pkgViewRow.PKG_NET_WGT != null && pkgViewRow.PKG_NET_WGT != DBNull.Value)
                pkgDet.NetWeight = (double)pkgViewRow.PKG_NET_WGT;
            if (pkgViewRow.PKG_GRS_WGT != null && pkgViewRow.PKG_GRS_WGT != DBNull.Value)
                pkgDet.GrossWeight = (double)pkgViewRow.PKG_GRS_WGT;
            // A matched package type takes precedence over the view's own PKG_MAX_WGT, and its
            // value is cast without a DBNull check.
            if (pkgTypeRow != null)
                pkgDet.PackageMaxWeight = (double)pkgTypeRow.PKG_MAX_WGT;
            else
            {
                if (pkgViewRow.PKG_MAX_WGT != null && pkgViewRow.PKG_MAX_WGT != DBNull.Value)
                    pkgDet.PackageMaxWeight = (double)pkgViewRow.PKG_MAX_WGT;
            }

            // These flags are set for every row, whether or not the columns above were present.
            pkgDet.IsAvailable = pkgViewRow.IsAvailable();

            pkgDet.IsAssembly = pkgViewRow.IsAssembly();
            pkgDet.IsPackage = pkgViewRow.IsPackage();
            pkgDet.IsPart = pkgViewRow.IsPart();
            pkgDet.IsFreeProduct = pkgViewRow.IsFreeProduct();

            return pkgDet;
        }
        /// <summary>
        /// Maps every row of the package-detail table in order. Unlike the shipment method, it has
        /// no null check, so a null table makes the foreach throw a NullReferenceException.
        /// </summary>
        public static List<PackageDetail> PackageDetTableToPackageDet(
            PackageDet_Table pkgTbl)
        {
            var details = new List<PackageDetail>();
            foreach (PackageDet_Row pkgRow in pkgTbl)            
            {
                var pkgDet = PackageDetRowToPackageDet(pkgRow);
                details.Add(pkgDet);
            }
            return details;
        }
        /// <summary>
        /// Copies the package-detail columns onto a new PackageDetail, using the same rule as the
        /// view mapper: a column that is null or DBNull.Value is skipped and the property keeps its
        /// default.
        /// </summary>
        public static PackageDetail PackageDetRowToPackageDet(
            PackageDet_Row pkgRow)
        {
            var pkgDet = new PackageDetail();

            if (pkgRow.PKG_DET_ID != null && pkgRow.PKG_DET_ID != DBNull.Value)
                pkgDet.PackageDetailId = (int)pkgRow.PKG_DET_ID;
            if (pkgRow.PKG_ID != null && pkgRow.PKG_ID != DBNull.Value)
                pkgDet.PackageId = (int)pkgRow.PKG_ID;
            if (pkgRow.DWG_ID != null && pkgRow.DWG_ID != DBNull.Value)
                pkgDet.DrawingId = (int)pkgRow.DWG_ID;
            if (pkgRow.ASS_ID != null && pkgRow.ASS_ID != DBNull.Value)
                pkgDet.AssemblyId = (int)pkgRow.ASS_ID;
            if (pkgRow.PCE_ID != null && pkgRow.PCE_ID != DBNull.Value)
                pkgDet.PceId = (int)pkgRow.PCE_ID;
            if (pkgRow.PKG_DET_QTY != null && pkgRow.PKG_DET_QTY != DBNull.Value)
                pkgDet.PackageDetailQty = (int)pkgRow.PKG_DET_QTY;
            if (pkgRow.PKG_DET_REV != null && pkgRow.PKG_DET_REV != DBNull.Value)
                pkgDet.PackageDetailRev = (int)pkgRow.PKG_DET_REV;
            if (pkgRow.WS_ID != null && pkgRow.WS_ID != DBNull.Value)
                pkgDet.WsId = (int)pkgRow.WS_ID;
            if (pkgRow.FAS_ID != null && pkgRow.FAS_ID != DBNull.Value)
                pkgDet.PhaseId = (int)pkgRow.FAS_ID;
            if (pkgRow.JOB_ID != null && pkgRow.JOB_ID != DBNull.Value)
                pkgDet.JobId = (int)pkgRow.JOB_ID;
            if (pkgRow.LMF_ID != null && pkgRow.LMF_ID != DBNull.Value)
                pkgDet.LmfId = (int)pkgRow.LMF_ID;
            if (pkgRow.SFP_ID != null && pkgRow.SFP_ID != DBNull.Value)
                pkgDet.ShippingFreeProduct = (int)pkgRow.SFP_ID;

            if (pkgRow.COM_ID != null && pkgRow.COM_ID != DBNull.Value)
                pkgDet.ComId = (int)pkgRow.COM_ID;            
            if (pkgRow.COM_NAM != null && pkgRow.COM_NAM != DBNull.Value)
                pkgDet.ComName = (string)pkgRow.COM_NAM;
            if (pkgRow.DWG_NAM != null && pkgRow.DWG_NAM != DBNull.Value)
                pkgDet.DrawingName = (string)pkgRow.DWG_NAM;
            if (pkgRow.ASS_NAM != null && pkgRow.ASS_NAM != DBNull.Value)
                pkgDet.AssemblyName = (string)pkgRow.ASS_NAM;
            if (pkgRow.ASS_PRI != null && pkgRow.ASS_PRI != DBNull.Value)
                pkgDet.AssemblyPri = (int)pkgRow.ASS_PRI;
            if (pkgRow.PCE_NAM != null && pkgRow.PCE_NAM != DBNull.Value)
                pkgDet.PceName = (string)pkgRow.PCE_NAM;
            if (pkgRow.PRF_NAM != null && pkgRow.PRF_NAM != DBNull.Value)
                pkgDet.ProfilName = (string)pkgRow.PRF_NAM;

            if (pkgRow.PDS != null && pkgRow.PDS != DBNull.Value)
                pkgDet.GrossWeight = (double)pkgRow.PDS;
            if (pkgRow.PDS != null && pkgRow.PDS != DBNull.Value)
                pkgDet.NetWeight = (double)pkgRow.PDS;
            if (pkgRow.LENGTH != null && pkgRow.LENGTH != DBNull.Value)
                pkgDet.Length = (double)pkgRow.LENGTH;
            if (pkgRow.WIDTH != null && pkgRow.WIDTH != DBNull.Value)
                pkgDet.Width = (double)pkgRow.WIDTH;
            if (pkgRow.DESCRIPTION != null && pkgRow.DESCRIPTION != DBNull.Value)
                pkgDet.Description = (string)pkgRow.DESCRIPTION;
            if (pkgRow.COMMENTAIRE != null && pkgRow.COMMENTAIRE != DBNull.Value)
                pkgDet.Commentaire = (string)pkgRow.COMMENTAIRE;            
            if (pkgRow.SURFACE != null && pkgRow.SURFACE != DBNull.Value)
                pkgDet.Surface = (double)pkgRow.SURFACE;
            if (pkgRow.QTY != null && pkgRow.QTY != DBNull.Value)
                pkgDet.Quantity = (int)pkgRow.QTY;
            if (pkgRow.QTY_LFT != null && pkgRow.QTY_LFT != DBNull.Value)
                pkgDet.QuantityLeft = (int)pkgRow.QTY_LFT;
            
            if (pkgRow.DET_ID != null && pkgRow.DET_ID != DBNull.Value)
                pkgDet.DetId = (int)pkgRow.DET_ID;
            if (pkgRow.DET_NAM != null && pkgRow.DET_NAM != DBNull.Value)
                pkgDet.DetName = (string)pkgRow.DET_NAM;
            // Only a value that converts to 1 gives true, so 0, 2 or any other number gives false.
            if (pkgRow.BOO_PRODUCT != null && pkgRow.BOO_PRODUCT != DBNull.Value)
                pkgDet.IsBooProduct = pkgRow.BOO_PRODUCT.ToInt32(0) == 1;
            if (pkgRow.PKG_DOC_FLG != null && pkgRow.PKG_DOC_FLG != DBNull.Value)
                pkgDet.PackageDocumentFlag = pkgRow.PKG_DOC_FLG.ToInt32(0);

            // The kind flags come from extension methods on the row and are set even when every
            // column above was empty.
            pkgDet.IsAssembly = pkgRow.IsAssembly();
            pkgDet.IsPackage = pkgRow.IsPackage();
            pkgDet.IsPart = pkgRow.IsPart();
            pkgDet.IsFreeProduct = pkgRow.IsFreeProduct();

            return pkgDet;
        }      
    }
}
