/*
 * Converts shipping data between business objects and database rows, in both directions.
 * PackageDetToPackageDetRow and PackageToPackageRow copy a PackageDetail or a Package into a row
 * that the caller supplies, and return that same row. The remaining methods go the other way: each
 * table method loops over its rows and calls the matching row converter, which builds a fresh
 * object. Every method is static and shares no state, so the methods can be called in any order.
 * The row converters read nullable columns and skip any column that holds null or DBNull.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageType;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
namespace Jalvavel.Rest.FeedbackMobile.Ancillary {
    /// <summary>
    /// Classe d'extensions de correspondance des objets utilisés dans Feedback.
    /// Elle sert de façade pour les objets de logique métier et les dtos Feedback
    /// </summary>
    public partial class ShippingMappers {
        /// <summary>
        /// Overwrites the listed columns of the row passed in and returns that same instance, so
        /// the caller owns the row and can chain on the result. Values are assigned as they stand,
        /// with no null or DBNull handling here. Columns not named below keep whatever the row
        /// already held. A null packageDetail or pkgRow throws NullReferenceException on the first
        /// assignment.
        /// </summary>
        public static PackageDet_Row PackageDetToPackageDetRow (PackageDetail packageDetail, PackageDet_Row pkgRow) {
            pkgRow.PKG_DET_ID = packageDetail.PackageDetailId;
            pkgRow.DET_ID = packageDetail.DetId;
            pkgRow.QTY = packageDetail.Quantity;
            pkgRow.COMMENTAIRE = packageDetail.Commentaire;
            pkgRow.SURFACE = packageDetail.Surface;
            pkgRow.PKG_ID = packageDetail.PackageId;
            pkgRow.DWG_ID = packageDetail.DrawingId;
            pkgRow.WIDTH = packageDetail.Width;
            pkgRow.DESCRIPTION = packageDetail.Description;
            pkgRow.COM_NAM = packageDetail.ComName;
            pkgRow.DWG_NAM = packageDetail.DrawingName;
            pkgRow.PDS = packageDetail.GrossWeight.ToDouble ();
            pkgRow.LENGTH = packageDetail.Length;
            pkgRow.SFP_ID = packageDetail.ShippingFreeProduct;
            pkgRow.COM_ID = packageDetail.ComId;
            pkgRow.PCE_NAM = packageDetail.PceName;
            pkgRow.PRF_NAM = packageDetail.ProfilName;
            pkgRow.ASS_NAM = packageDetail.AssemblyName;
            pkgRow.ASS_PRI = packageDetail.AssemblyPri;
            pkgRow.PKG_DET_QTY = packageDetail.PackageDetailQty;
            pkgRow.PKG_DET_REV = packageDetail.PackageDetailRev;
            pkgRow.JOB_ID = packageDetail.JobId;
            pkgRow.LMF_ID = packageDetail.LmfId;
            pkgRow.BOO_PRODUCT = packageDetail.IsBooProduct;
            pkgRow.ASS_ID = packageDetail.AssemblyId;
            pkgRow.PCE_ID = packageDetail.PceId;
            pkgRow.WS_ID = packageDetail.WsId;
            pkgRow.FAS_ID = packageDetail.PhaseId;
            pkgRow.DET_NAM = packageDetail.DetName;
            return pkgRow;
        }

        /// <summary>
        /// Returns one PackageDetail per row, in the table's order, and an empty table gives an
        /// empty list.
        /// </summary>
        public static List<PackageDetail> PackageComponentTableToPackageDet (PackageComponentView_Table pkgTbl, bool filter = false) {
            List<PackageDetail> listPkgDet = new List<PackageDetail> ();
            foreach (var pkgRow in pkgTbl) {
                // Components of a package should be returned by default 
                // Filter can be used to retrieve components which can be actually added to package
                var pkgDet = PackageComponentRowToPackageDet (pkgRow);
                // Every row is converted before the filter is checked, so a dropped row still
                // costs a full conversion. For example, with three rows of which one reports
                // IsAvailable, filter true returns one item and filter false returns three.
                if (filter) {
                    if (pkgDet.IsAvailable) {
                        listPkgDet.Add (pkgDet);
                    }
                } else {
                    listPkgDet.Add (pkgDet);
                }

            }
            return listPkgDet;
        }

        /// <summary>
        /// Builds a new PackageDetail from one view row. Each column is tested against both null
        /// and DBNull, and an absent column leaves its property at the value set by new
        /// PackageDetail(). The casts are unboxing conversions, so a column whose boxed type is not
        /// exactly int, double or string throws InvalidCastException.
        /// </summary>
        public static PackageDetail PackageComponentRowToPackageDet (PackageComponentView_Row pkgRow) {
            var pkgDet = new PackageDetail ();
            // PKG_QTY is not guarded like the other columns; it is read through the ToInt32
            // extension with 1 as the argument.
            pkgDet.PackageQuantity = pkgRow.PKG_QTY.ToInt32 (1);
            if (pkgRow.DET_ID != null && pkgRow.DET_ID != DBNull.Value) {
                // DET_ID fills PackageDetailId first, and the PKG_DET_ID block below overwrites it
                // when present, so DET_ID acts only as a fallback. Example: DET_ID 12 with
                // PKG_DET_ID DBNull gives 12, while PKG_DET_ID 40 gives 40.
                pkgDet.PackageDetailId = (int?) pkgRow.DET_ID;
            }
            if (pkgRow.DWG_ID != null && pkgRow.DWG_ID != DBNull.Value) {
                pkgDet.DrawingId = (int?) pkgRow.DWG_ID;
            }
            if (pkgRow.ASS_ID != null && pkgRow.ASS_ID != DBNull.Value) {
                pkgDet.AssemblyId = (int?) pkgRow.ASS_ID;
            }
            if (pkgRow.PCE_ID != null && pkgRow.PCE_ID != DBNull.Value) {
                pkgDet.PceId = (int?) pkgRow.PCE_ID;
            }
            if (pkgRow.PKG_ID != null && pkgRow.PKG_ID != DBNull.Value) {
                pkgDet.PackageId = (int?) pkgRow.PKG_ID;
            }
            if (pkgRow.PKG_DET_ID != null && pkgRow.PKG_DET_ID != DBNull.Value) {
                pkgDet.PackageDetailId = (int?) pkgRow.PKG_DET_ID;
            }
            if (pkgRow.PKG_DET_QTY != null && pkgRow.PKG_DET_QTY != DBNull.Value) {
                // The non-nullable int cast requires the boxed value to be an int; the same holds
                // for the other (int) casts below.
                pkgDet.PackageDetailQty = (int) pkgRow.PKG_DET_QTY;
            }
            if (pkgRow.PKG_DET_PCE_QTY != null && pkgRow.PKG_DET_PCE_QTY != DBNull.Value) {
                pkgDet.PackageDetailPceQty = (int) pkgRow.PKG_DET_PCE_QTY;
            }
            if (pkgRow.PKG_DET_ASS_QTY != null && pkgRow.PKG_DET_ASS_QTY != DBNull.Value) {
                pkgDet.PackageDetailAssQty = (int) pkgRow.PKG_DET_ASS_QTY;
            }
            if (pkgRow.WS_ID != null && pkgRow.WS_ID != DBNull.Value) {
                pkgDet.WsId = (int?) pkgRow.WS_ID;
            }
            if (pkgRow.FAS_ID != null && pkgRow.FAS_ID != DBNull.Value) {
                pkgDet.PhaseId = (int?) pkgRow.FAS_ID;
            }
            if (pkgRow.JOB_ID != null && pkgRow.JOB_ID != DBNull.Value) {
                pkgDet.JobId = (int?) pkgRow.JOB_ID;
            }
            if (pkgRow.LMF_ID != null && pkgRow.LMF_ID != DBNull.Value) {
                pkgDet.LmfId = (int?) pkgRow.LMF_ID;
            }
            if (pkgRow.COM_ID != null && pkgRow.COM_ID != DBNull.Value) {
                pkgDet.ComId = (int) pkgRow.COM_ID;
            }
            if (pkgRow.COM_NAM != null && pkgRow.COM_NAM != DBNull.Value) {
                pkgDet.ComName = (string) pkgRow.COM_NAM;
            }
            if (pkgRow.DWG_NAM != null && pkgRow.DWG_NAM != DBNull.Value) {
                pkgDet.DrawingName = (string) pkgRow.DWG_NAM;
            }
            if (pkgRow.ASS_NAM != null && pkgRow.ASS_NAM != DBNull.Value) {
                pkgDet.AssemblyName = (string) pkgRow.ASS_NAM;
            }
            if (pkgRow.ASS_PRI != null && pkgRow.ASS_PRI != DBNull.Value) {
                pkgDet.AssemblyPri = (int) pkgRow.ASS_PRI;
            }
            if (pkgRow.ASS_MASTER_OR_FINISHED_D != null && pkgRow.ASS_MASTER_OR_FINISHED_D != DBNull.Value) {
                pkgDet.AssMsrOrFinishedId = (int?) pkgRow.ASS_MASTER_OR_FINISHED_D;
            }
            if (pkgRow.PCE_NAM != null && pkgRow.PCE_NAM != DBNull.Value) {
                pkgDet.PceName = (string) pkgRow.PCE_NAM;
            }
            if (pkgRow.PRF_NAM != null && pkgRow.PRF_NAM != DBNull.Value) {
                pkgDet.ProfilName = (string) pkgRow.PRF_NAM;
            }
            if (pkgRow.PDS != null && pkgRow.PDS != DBNull.Value) {
                // The PDS column is read twice, here for GrossWeight and in the next block for
                // NetWeight, so both end up with the same value.
                pkgDet.GrossWeight = (double) pkgRow.PDS;
            }
            if (pkgRow.PDS != null && pkgRow.PDS != DBNull.Value) {
                pkgDet.NetWeight = (double) pkgRow.PDS;
            }
            if (pkgRow.LENGTH != null && pkgRow.LENGTH != DBNull.Value) {
                pkgDet.Length = (double) pkgRow.LENGTH;
            }
            if (pkgRow.WIDTH != null && pkgRow.WIDTH != DBNull.Value) {
                pkgDet.Width = (double) pkgRow.WIDTH;
            }
            if (pkgRow.DESCRIPTION != null && pkgRow.DESCRIPTION != DBNull.Value) {
                pkgDet.Description = (string) pkgRow.DESCRIPTION;
            }
            if (pkgRow.COMMENTAIRE != null && pkgRow.COMMENTAIRE != DBNull.Value) {
                pkgDet.Commentaire = (string) pkgRow.COMMENTAIRE;
            }
            if (pkgRow.SURFACE != null && pkgRow.SURFACE != DBNull.Value) {
                pkgDet.Surface = (double) pkgRow.SURFACE;
            }
            if (pkgRow.QTY != null && pkgRow.QTY != DBNull.Value) {
                pkgDet.Quantity = (int) pkgRow.QTY;
            }
            // QuantityLeft prefers PKG_DET_QTY_LFT and falls back to QTY_LFT only when the first
            // is null or DBNull. If both are absent, QuantityLeft keeps its default.
            if (pkgRow.PKG_DET_QTY_LFT != null && pkgRow.PKG_DET_QTY_LFT != DBNull.Value) {
                pkgDet.QuantityLeft = (int) pkgRow.PKG_DET_QTY_LFT;
            } else if (pkgRow.QTY_LFT != null && pkgRow.QTY_LFT != DBNull.Value) {
                pkgDet.QuantityLeft = (int) pkgRow.QTY_LFT;
            }
            // DetId is set from DET_ID on its own, whatever PackageDetailId ended up holding
            // above.
            if (pkgRow.DET_ID != null && pkgRow.DET_ID != DBNull.Value) {
                pkgDet.DetId = (int?) pkgRow.DET_ID;
            }
            if (pkgRow.DET_NAM != null && pkgRow.DET_NAM != DBNull.Value) {
                pkgDet.DetName = (string) pkgRow.DET_NAM;
            }
            if (pkgRow.BOO_PRODUCT != null && pkgRow.BOO_PRODUCT != DBNull.Value) {
                // Only a value that ToInt32 turns into 1 gives true, so 0, 2 or any other number
                // gives false.
                pkgDet.IsBooProduct = pkgRow.BOO_PRODUCT.ToInt32 (0) == 1 ? true : false;
            }
            if (pkgRow.DEPTH != null && pkgRow.DEPTH != DBNull.Value) {
                pkgDet.Depth = (double) pkgRow.DEPTH;
            }
            // These flags come from methods on the row and are set after all columns are copied.
            // IsAvailable is the value that PackageComponentTableToPackageDet tests when filter is
            // true.
            pkgDet.IsAssembly = pkgRow.IsAssembly ();
            pkgDet.IsFreeProduct = pkgRow.IsFreeProduct ();
            pkgDet.IsAvailable = pkgRow.IsAvailable ();
            pkgDet.IsPart = pkgRow.IsPart ();
            pkgDet.IsPackage = pkgRow.IsPackage ();
            return pkgDet;
        }

        /// <summary>
        /// Copies a Package into the row passed in and returns that same row. Each column is
        /// assigned directly, except the package type, which is written only under the condition
        /// below.
        /// </summary>
        public static Package_Row PackageToPackageRow (Package package, Package_Row packageRow) {
            packageRow.PKG_QTY = package.PackageQuantity;
            packageRow.PKG_NUM = package.PackageNumber;
            int? packageTypeId = package.PackageTypeId;
            int valNul = 0;
            // PKG_TYP_ID is written only when the type id has a value greater than zero. Otherwise
            // the row keeps its existing PKG_TYP_ID. Example: null gives GetValueOrDefault 0,
            // which is not above 0, so the column is skipped; 5 is written.
            if (packageTypeId.GetValueOrDefault () > valNul && packageTypeId.HasValue) {
                packageRow.PKG_TYP_ID = package.PackageTypeId;
            }

            packageRow.PKG_MAX_WGT = package.PackageMaxWeight;
            packageRow.PKG_GRP = package.PackageGroup;
            packageRow.PKG_DES = package.PackageDescription;
            packageRow.PKG_DOC_FLG = package.PackageDocumentFlag;
            packageRow.PKG_GRS_HGT = package.PackageGrossHeight;
            packageRow.PKG_CMT3 = package.PackageComment3;
            packageRow.PKG_NET_LEN = package.PackageNetLength;
            packageRow.PKG_NET_WDT = package.PackageNetWidth;
            packageRow.PKG_NET_HGT = package.PackageNetHeight;
            packageRow.PKG_GRS_LEN = package.PackageGrossLength;
            packageRow.PKG_TAR_WGT = package.PackageTarWeight;
            // PackageComment maps to PKG_CMT1, while PackageComment2 and PackageComment3 map to
            // PKG_CMT2 above and PKG_CMT3.
            packageRow.PKG_CMT1 = package.PackageComment;
            packageRow.COM_PKG_MAX_WGT = package.ComPackageMaxWeight;
            packageRow.PKG_GRS_WDT = package.PackageGrossWidth;
            packageRow.PKG_CMT2 = package.PackageComment2;
            return packageRow;
        }

        /// <summary>
        /// Returns one PackageType per row, in the table's order, each built by
        /// PackageTypeRowToPackageType; an empty table gives an empty list.
        /// </summary>
        public static List<PackageType> PackageTypesTableToPackageTypes (PackageType_Table packageTypesTable) {
            var packageTypes = new List<PackageType> ();
            foreach (var row in packageTypesTable) {
                var packageType = new PackageType ();
                packageType = PackageTypeRowToPackageType (row);
                packageTypes.Add (packageType);
            }
            return packageTypes;
        }

        /// <summary>
        /// Builds a new PackageType using the same null and DBNull guard on every column, so an
        /// absent column leaves its property at its default. PKG_TYP_ID is unboxed as int, so a
        /// boxed value of another type throws InvalidCastException.
        /// </summary>
        public static PackageType PackageTypeRowToPackageType (PackageType_Row packageTypeRow) {
            var packageType = new PackageType ();
            if (packageTypeRow.PKG_TYP_ID != null && packageTypeRow.PKG_TYP_ID != DBNull.Value) {
                packageType.PackageTypeId = (int) packageTypeRow.PKG_TYP_ID;
            }
            if (packageTypeRow.PKG_TYP_NAM != null && packageTypeRow.PKG_TYP_NAM != DBNull.Value) {
                packageType.PackageTypeName = (string) packageTypeRow.PKG_TYP_NAM;
            }
            if (packageTypeRow.PKG_GRS_HGT != null && packageTypeRow.PKG_GRS_HGT != DBNull.Value) {
                packageType.PackageTypeGrossHeight = (double) packageTypeRow.PKG_GRS_HGT;
            }
            if (packageTypeRow.PKG_GRS_LEN != null && packageTypeRow.PKG_GRS_LEN != DBNull.Value) {
                packageType.PackageTypeGrossLength = (double) packageTypeRow.PKG_GRS_LEN;
            }
            if (packageTypeRow.PKG_GRS_WDT != null && packageTypeRow.PKG_GRS_WDT != DBNull.Value) {
                packageType.PackageTypeGrossWidth = (double) packageTypeRow.PKG_GRS_WDT;
            }
            if (packageTypeRow.PKG_MAX_WGT != null && packageTypeRow.PKG_MAX_WGT != DBNull.Value) {
                packageType.PackageTypeMaxWeight = (double) packageTypeRow.PKG_MAX_WGT;
            }
            if (packageTypeRow.PKG_MOD != null && packageTypeRow.PKG_MOD != DBNull.Value) {
                // PKG_MOD and PKG_TYP_NAM are the only string columns; the dimension and weight
                // columns are all unboxed as double.
                packageType.PackageTypeMode = (string) packageTypeRow.PKG_MOD;
            }
            if (packageTypeRow.PKG_NET_HGT != null && packageTypeRow.PKG_NET_HGT != DBNull.Value) {
                packageType.PackageTypeNetHeight = (double) packageTypeRow.PKG_NET_HGT;
            }
            if (packageTypeRow.PKG_NET_LEN != null && packageTypeRow.PKG_NET_LEN != DBNull.Value) {
                packageType.PackageTypeNetLength = (double) packageTypeRow.PKG_NET_LEN;
            }
            if (packageTypeRow.PKG_NET_WDT != null && packageTypeRow.PKG_NET_WDT != DBNull.Value) {
                packageType.PackageTypeNetWidth = (double) packageTypeRow.PKG_NET_WDT;
            }
            if (packageTypeRow.PKG_TAR_WGT != null && packageTypeRow.PKG_TAR_WGT != DBNull.Value) {
                packageType.PackageTypeTarWeight = (double) packageTypeRow.PKG_TAR_WGT;
            }
            return packageType;
        }

    }
}
