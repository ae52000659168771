/*
 * Converts between the shipping model objects (parts, carriages, shipment details, addresses) and
 * the data rows and tables from the shipping libraries. Row-to-model methods build a new object
 * from a row's columns. Model-to-row methods write into a row the caller supplies and hand back
 * that same row. Table methods run each row, in table order, through a per-row converter and
 * collect the results. All members are static and share no state, so they can be called in any
 * order.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Jalvavel.Rest.FeedbackMobile.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
	public partial class ShippingMappers
	{
		/// <summary>
		/// Builds a part from its six id columns; a column that is null or DBNull is skipped, so
		/// that property keeps the default of a new PartInstance.
		/// </summary>
		public static PartInstance PartInstanceRowToPartInstance(PartInstanceRow partRow)
		{
			var part = new PartInstance();

			if(partRow.ASS_ID is object && partRow.ASS_ID != DBNull.Value) { part.AssemblageId = partRow.ASS_ID.ToInt32(); }
			if(partRow.DWG_ID is object && partRow.DWG_ID != DBNull.Value) { part.DrawingId = partRow.DWG_ID.ToInt32(); }
			if(partRow.KEYDI_ID is object && partRow.KEYDI_ID != DBNull.Value) { part.KeyDiId = partRow.KEYDI_ID.ToInt32(); }
			if(partRow.KEYRI_ID is object && partRow.KEYRI_ID != DBNull.Value) { part.KeyRiId = partRow.KEYRI_ID.ToInt32(); }
			if(partRow.PCE_ID is object && partRow.PCE_ID != DBNull.Value) { part.PceId = partRow.PCE_ID.ToInt32(); }
			if(partRow.COM_ID is object && partRow.COM_ID != DBNull.Value) { part.ComId = partRow.COM_ID.ToInt32(); }

			return part;
		}

		/// <summary>
		/// Writes every carriage property into the given row and returns the same row object, so
		/// the caller's row is changed in place.
		/// </summary>
		public static Carriage_Row CarriageToCarriageRow(Carriage carriage, Carriage_Row carriageRow)
		{
			carriageRow.CAR_NAM = carriage.CarriageName;
			carriageRow.CAR_DES = carriage.CarriageDescription;
			carriageRow.CAR_DRV = carriage.CarriageDriverName;
			carriageRow.VHC_ID = carriage.VehicleId;
			carriageRow.CAR_CMT1 = carriage.CarriageComment;
			carriageRow.CAR_ID = carriage.CarriageId;
			carriageRow.CAR_CMT2 = carriage.CarriageComment2;
			carriageRow.CAR_DUR_FCAST = carriage.CarriageDurationForecast;
			carriageRow.CAR_IMM = carriage.CarriageImmatriculation;
			carriageRow.CAR_DOC_FLG = carriage.CarriageDocumentFlag;
			carriageRow.VHC_CLS_ID = carriage.VehicleClassId;
			carriageRow.CAR_DEP_FCAST = carriage.CarriageDepartureForecastDateDt;
			carriageRow.CAR_CMT3 = carriage.CarriageComment3;
			carriageRow.CAR_IMM2 = carriage.CarriageImmatriculation2;

			return carriageRow;
		}

		/// <summary>
		/// Returns an empty list unless the company address has a non-empty city and carCities
		/// holds a row matching that city, its country and carId. When a match exists, the list
		/// holds the carriage address if its city is set, then the company address, then one
		/// address per matching row.
		/// </summary>
		private static List<Address> GetPathAdr(DataTable carCities, int carId, Address cpyAdr, Address carAdr)
		{
			Address ad = null;
			var adrs = new List<Address>();
			if (carCities.Rows.Count > 0 && cpyAdr is object && cpyAdr.AddressCity is object && cpyAdr.AddressCity != "")
			{
				// Builds a DataTable row-filter expression; the city and country text pass through
				// StringToRowFilter before being placed inside the quotes.
				var carDest = carCities.Select("CTY_NAM='" + cpyAdr.AddressCity.StringToRowFilter() + "' AND CNT_NAM='" + cpyAdr.CountryName.StringToRowFilter() + "' AND CAR_ID=" + carId.ToString());
				if(carDest.Length > 0)
				{
					if(carAdr is object && carAdr.AddressCity is object && carAdr.AddressCity != "")
					{
						adrs.Add(carAdr);
					}
					if(cpyAdr is object && cpyAdr.AddressCity is object && cpyAdr.AddressCity != "")
					{
						adrs.Add(cpyAdr);
					}

					foreach(DataRow dr in carDest)
					{
						// The columns land in differently named fields: CAR_DES goes into
						// AddressCity, CTY_NAM into AddressAd2 and CAR_NAM into AddressState.
						ad = new Address();
						ad.AddressCity = Convert.ToString(dr["CAR_DES"]).Trim();
						ad.AddressAd1 = Convert.ToString(dr["STE_NAM"]).Trim();
						ad.AddressAd2 = Convert.ToString(dr["CTY_NAM"]).Trim();
						ad.AddressZip = Convert.ToString(dr["ZIP_COD"]).Trim();
						ad.AddressState = Convert.ToString(dr["CAR_NAM"]).Trim();
						ad.CountryName = Convert.ToString(dr["CNT_NAM"]).Trim();
						adrs.Add(ad);
					}
				}
			}

			return adrs;
		}

		/// <summary>
		/// Returns one detail per row, in table order, each built by ShipmentDetRowToShipmentDet.
		/// </summary>
		public static List<ShipmentDetail> ShipmentDetTableToShipmentDet(ShipmentDet_Table shpTbl)
		{
			var shpDetList = new List<ShipmentDetail>();
			ShipmentDetail shpDet;
			foreach(ShipmentDet_Row shpRow in shpTbl)
			{
				shpDet = ShipmentDetRowToShipmentDet(shpRow);
				shpDetList.Add(shpDet);
			}

			return shpDetList;
		}

		/// <summary>
		/// A null table gives an empty list. When shpId is given, rows whose SHP_ID equals it are
		/// left out. For example, with shpId 5, a row with SHP_ID 5 is skipped, while rows with
		/// SHP_ID 7 or DBNull are kept.
		/// </summary>
		public static List<ShipmentDetail> ShipmentComponentTableToShipmentDet(NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Table shpTbl
			, int? shpId = null, bool filter = false)
		{
			var shpDetList = new List<ShipmentDetail>();

			if(shpTbl is object)
			{
				foreach(var shpRow in shpTbl)
				{
					if(!shpId.HasValue || !(shpRow.SHP_ID is object) || shpRow.SHP_ID is DBNull || !shpId.Value.Equals(shpRow.SHP_ID.ToInt32()))
					{
						// The returned list is ignored because AddShipmentDetails adds to
						// shpDetList directly.
						AddShipmentDetails(shpRow, shpDetList, filter);
					}
				}
			}

			return shpDetList;
		}

		/// <summary>
		/// Appends to the list passed in and returns that same list. With filter false every row is
		/// added; with filter true only rows whose IsAvailable() is true are added.
		/// </summary>
		private static List<ShipmentDetail> AddShipmentDetails(NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Row shpRow, List<ShipmentDetail> shipmentDetails, bool filter)
		{
			ShipmentDetail shpDet;
			if (!filter || (filter && shpRow.IsAvailable()))
			{
				shpDet = ShipmentComponentRowToShipmentDet(shpRow);
				shipmentDetails.Add(shpDet);
			}

			return shipmentDetails;
		}

		public static ShipmentDet_Row ShipmentDetToShipmentDetRow(ShipmentDetail shipmentDetail, ShipmentDet_Row shpDetRow)
		{
			shpDetRow.ASS_ID = shipmentDetail.AssemblyId;
			shpDetRow.SHP_ID = shipmentDetail.ShipmentId;
			shpDetRow.PCE_ID = shipmentDetail.PceId;
			shpDetRow.PCE_NAM = shipmentDetail.PceName;
			shpDetRow.BOO_PRODUCT = shipmentDetail.IsBooProduct;
			shpDetRow.SHP_DET_QTY = shipmentDetail.ShipmentDetailQty;
			shpDetRow.SHP_DET_CHK = shipmentDetail.Checking;
			shpDetRow.SHP_DET_REV = shipmentDetail.ShipmentDetailRev;
			shpDetRow.WIDTH = shipmentDetail.Width;
			shpDetRow.WS_ID = shipmentDetail.WsId;
			shpDetRow.PKG_ID = shipmentDetail.PkgId;
			var shippingFreeProduct = shipmentDetail.ShippingFreeProduct;
			// SFP_ID is written only for a positive ShippingFreeProduct; otherwise the row keeps
			// whatever SFP_ID it already had.
			if(shippingFreeProduct > 0)
			{
				shpDetRow.SFP_ID = shipmentDetail.ShippingFreeProduct;
			}
			shpDetRow.DWG_NAM = shipmentDetail.DrawingName;
			shpDetRow.FAS_ID = shipmentDetail.PhaseId;
			shpDetRow.FAS_NAM = shipmentDetail.PhaseName;
			shpDetRow.JOB_ID = shipmentDetail.JobId;
			shpDetRow.COMMENTAIRE = shipmentDetail.Commentaire;
			shpDetRow.DESCRIPTION = shipmentDetail.Description;
			shpDetRow.MEF_ID = shipmentDetail.MefId;
			shpDetRow.MEF_NAM = shipmentDetail.MefName;
			shpDetRow.PDS = shipmentDetail.GrossWeight;
			shpDetRow.PRF_NAM = shipmentDetail.ProfilName;
			shpDetRow.ASS_LIV = shipmentDetail.AssemblyDeliveryDateDt;
			shpDetRow.ASS_NAM = shipmentDetail.AssemblyName;
			shpDetRow.ASS_PRI = shipmentDetail.AssemblyPri;
			shpDetRow.BOO_PRODUCT = shipmentDetail.IsBooProduct;
			shpDetRow.COM_ID = shipmentDetail.ComId;
			shpDetRow.COM_NAM = shipmentDetail.ComName;
			shpDetRow.DWG_ID = shipmentDetail.DrawingId;
			shpDetRow.DWG_LIV = shipmentDetail.DrawingDeliveryDateDt;
			shpDetRow.JOB_NAM = shipmentDetail.JobName;
			shpDetRow.LENGTH = shipmentDetail.Length;
			shpDetRow.SURFACE = shipmentDetail.Surface;
					
			return shpDetRow;
		}

		public static List<ShipmentDetail> ShipmentDetControlTableToShipmentDet(ShipmentDetControl_Table shpTbl)
		{
			var shpDetList = new List<ShipmentDetail>();
			ShipmentDetail shpDet;
			foreach (ShipmentDetControl_Row shpRow in shpTbl)
			{
				shpDet = ShipmentDetControlRowToShipmentDet(shpRow);
				shpDetList.Add(shpDet);
			}

			return shpDetList;
		}

		/// <summary>
		/// Fills the shared shipment-detail columns first through ShipmentDetToShipmentDetRow,
		/// which accepts this row as a ShipmentDet_Row. Then it sets the two control-only columns
		/// and returns the same row.
		/// </summary>
		public static ShipmentDetControl_Row ShipmentDetControlToShipmentDetRow(ShipmentDetail shipmentDetail, ShipmentDetControl_Row shpDetControlRow)
		{
			ShipmentDetToShipmentDetRow(shipmentDetail, shpDetControlRow);
			shpDetControlRow.SHIP_DET_ST = shipmentDetail.ShipmentDetSt;
			shpDetControlRow.SHP_QTY_TOT = shipmentDetail.Quantity;

			return shpDetControlRow;
		}
	}
}
