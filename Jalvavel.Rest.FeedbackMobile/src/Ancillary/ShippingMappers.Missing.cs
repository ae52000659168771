using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Repository;
using System;

namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    /// <summary>
    /// The three row-to-detail mappers that ShippingMappers.PartInstanceRowToPartInstance calls and no piece holds. Written from their callers and
    /// their siblings: a shipment line is read back column for column as ShipmentDetToShipmentDetRow writes it, a
    /// component view row as ShipmentComponentPkgRowToShipmentDet reads a package view row (a null or DBNull column
    /// leaves the property at its default; dates as ticks), and a checked line adds the two columns that
    /// ShipmentDetControlToShipmentDetRow writes.
    /// </summary>
    public partial class ShippingMappers
    {
        private static bool HasValue(object value) => value != null && value != DBNull.Value;

        public static ShipmentDetail ShipmentDetRowToShipmentDet(ShipmentDet_Row shpRow)
        {
            var shpDet = new ShipmentDetail();

            if (HasValue(shpRow.SHP_DET_ID)) shpDet.ShipmentDetailId = shpRow.SHP_DET_ID.ToInt32();
            if (HasValue(shpRow.SHP_ID)) shpDet.ShipmentId = shpRow.SHP_ID.ToInt32();
            if (HasValue(shpRow.DWG_ID)) shpDet.DrawingId = shpRow.DWG_ID.ToInt32();
            if (HasValue(shpRow.ASS_ID)) shpDet.AssemblyId = shpRow.ASS_ID.ToInt32();
            if (HasValue(shpRow.PCE_ID)) shpDet.PceId = shpRow.PCE_ID.ToInt32();
            if (HasValue(shpRow.PKG_ID)) shpDet.PkgId = shpRow.PKG_ID.ToInt32();
            if (HasValue(shpRow.WS_ID)) shpDet.WsId = shpRow.WS_ID.ToInt32();
            if (HasValue(shpRow.FAS_ID)) shpDet.PhaseId = shpRow.FAS_ID.ToInt32();
            if (HasValue(shpRow.JOB_ID)) shpDet.JobId = shpRow.JOB_ID.ToInt32();
            if (HasValue(shpRow.SFP_ID)) shpDet.ShippingFreeProduct = shpRow.SFP_ID.ToInt32();
            if (HasValue(shpRow.MEF_ID)) shpDet.MefId = shpRow.MEF_ID.ToInt32();
            if (HasValue(shpRow.SHP_DET_CHK)) shpDet.Checking = shpRow.SHP_DET_CHK.ToInt32();
            shpDet.ShipmentDetailQty = shpRow.SHP_DET_QTY.ToInt32(0);
            shpDet.ShipmentDetailRev = shpRow.SHP_DET_REV.ToInt32(0);
            shpDet.ComId = shpRow.COM_ID.ToInt32(0);
            shpDet.AssemblyPri = shpRow.ASS_PRI.ToInt32(0);
            shpDet.IsBooProduct = shpRow.BOO_PRODUCT.ToBoolean();
            shpDet.PceName = shpRow.PCE_NAM.ToTrimNullable();
            shpDet.DrawingName = shpRow.DWG_NAM.ToTrimNullable();
            shpDet.AssemblyName = shpRow.ASS_NAM.ToTrimNullable();
            shpDet.ComName = shpRow.COM_NAM.ToTrimNullable();
            shpDet.PhaseName = shpRow.FAS_NAM.ToTrimNullable();
            shpDet.JobName = shpRow.JOB_NAM.ToTrimNullable();
            shpDet.MefName = shpRow.MEF_NAM.ToTrimNullable();
            shpDet.ProfilName = shpRow.PRF_NAM.ToTrimNullable();
            shpDet.Commentaire = shpRow.COMMENTAIRE.ToTrimNullable();
            shpDet.Description = shpRow.DESCRIPTION.ToTrimNullable();
            shpDet.GrossWeight = shpRow.PDS.ToDouble();
            shpDet.Length = shpRow.LENGTH.ToDouble();
            shpDet.Width = shpRow.WIDTH.ToDouble();
            shpDet.Surface = shpRow.SURFACE.ToDouble();
            if (HasValue(shpRow.ASS_LIV)) shpDet.AssemblyDeliveryDate = shpRow.ASS_LIV.ToDateTime(true).Ticks;
            if (HasValue(shpRow.DWG_LIV)) shpDet.DrawingDeliveryDate = shpRow.DWG_LIV.ToDateTime(true).Ticks;

            return shpDet;
        }

        public static ShipmentDetail ShipmentComponentRowToShipmentDet(ShipmentComponentView_Row shpRow)
        {
            var shpDet = new ShipmentDetail();

            if (HasValue(shpRow.SHP_DET_ID)) shpDet.ShipmentDetailId = shpRow.SHP_DET_ID.ToInt32();
            if (HasValue(shpRow.SHP_ID)) shpDet.ShipmentId = shpRow.SHP_ID.ToInt32();
            if (HasValue(shpRow.DWG_ID)) shpDet.DrawingId = shpRow.DWG_ID.ToInt32();
            if (HasValue(shpRow.ASS_ID)) shpDet.AssemblyId = shpRow.ASS_ID.ToInt32();
            if (HasValue(shpRow.PCE_ID)) shpDet.PceId = shpRow.PCE_ID.ToInt32();
            if (HasValue(shpRow.WS_ID)) shpDet.WsId = shpRow.WS_ID.ToInt32();
            if (HasValue(shpRow.FAS_ID)) shpDet.PhaseId = shpRow.FAS_ID.ToInt32();
            if (HasValue(shpRow.JOB_ID)) shpDet.JobId = shpRow.JOB_ID.ToInt32();
            if (HasValue(shpRow.SFP_ID)) shpDet.ShippingFreeProduct = shpRow.SFP_ID.ToInt32();
            if (HasValue(shpRow.MEF_ID)) shpDet.MefId = shpRow.MEF_ID.ToInt32();
            if (HasValue(shpRow.ASS_MASTER_OR_FINISHED_D)) shpDet.AssMsrOrFinishedId = shpRow.ASS_MASTER_OR_FINISHED_D.ToInt32();
            if (HasValue(shpRow.QTY)) shpDet.Quantity = shpRow.QTY.ToInt32();
            if (HasValue(shpRow.QTY_DISPO)) shpDet.QuantityDispo = shpRow.QTY_DISPO.ToInt32();
            if (HasValue(shpRow.QTY_LFT)) shpDet.QuantityLeft = shpRow.QTY_LFT.ToInt32();
            shpDet.ShipmentDetailQty = shpRow.SHP_DET_QTY.ToInt32(0);
            shpDet.ShipmentDetailAssQty = shpRow.SHP_DET_ASS_QTY.ToInt32(0);
            shpDet.ShipmentDetailPceQty = shpRow.SHP_DET_PCE_QTY.ToInt32(0);
            shpDet.ShipmentDetailRev = shpRow.REVISION.ToInt32(0);
            shpDet.ComId = shpRow.COM_ID.ToInt32(0);
            shpDet.AssemblyPri = shpRow.ASS_PRI.ToInt32(0);
            shpDet.IsBooProduct = shpRow.BOO_PRODUCT.ToBoolean();
            shpDet.ComName = shpRow.COM_NAM.ToTrimNullable();
            shpDet.DrawingName = shpRow.DWG_NAM.ToTrimNullable();
            shpDet.AssemblyName = shpRow.ASS_NAM.ToTrimNullable();
            shpDet.PceName = shpRow.PCE_NAM.ToTrimNullable();
            shpDet.ShipmentDetailName = shpRow.DET_NAM.ToTrimNullable();
            shpDet.PhaseName = shpRow.FAS_NAM.ToTrimNullable();
            shpDet.JobName = shpRow.JOB_NAM.ToTrimNullable();
            shpDet.MefName = shpRow.MEF_NAM.ToTrimNullable();
            shpDet.ProfilName = shpRow.PRF_NAM.ToTrimNullable();
            shpDet.Commentaire = shpRow.COMMENTAIRE.ToTrimNullable();
            shpDet.Description = shpRow.DESCRIPTION.ToTrimNullable();
            shpDet.NetWeight = shpRow.PDS.ToDouble();
            shpDet.GrossWeight = shpRow.PDS_BRUT.ToDouble();
            shpDet.Length = shpRow.LENGTH.ToDouble();
            shpDet.Width = shpRow.WIDTH.ToDouble();
            shpDet.Depth = shpRow.DEPTH.ToDouble();
            shpDet.Surface = shpRow.SURFACE.ToDouble();
            if (HasValue(shpRow.ASS_LIV)) shpDet.AssemblyDeliveryDate = shpRow.ASS_LIV.ToDateTime(true).Ticks;
            if (HasValue(shpRow.DWG_LIV)) shpDet.DrawingDeliveryDate = shpRow.DWG_LIV.ToDateTime(true).Ticks;

            // The availability and the item-kind flags are the row's own, as for a package view row.
            shpDet.IsAvailable = shpRow.IsAvailable();
            shpDet.IsAssembly = shpRow.IsAssembly();
            shpDet.IsPart = shpRow.IsPart();

            return shpDet;
        }

        public static ShipmentDetail ShipmentDetControlRowToShipmentDet(ShipmentDetControl_Row shpRow)
        {
            var shpDet = ShipmentDetRowToShipmentDet(shpRow);
            shpDet.ShipmentDetSt = shpRow.SHIP_DET_ST.ToInt32(0);
            shpDet.Quantity = shpRow.SHP_QTY_TOT.ToInt32(0);

            return shpDet;
        }
    }
}
