using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// The unit the quantity columns show: the one the screen passes in, or the default stock
        /// unit (Param.DefaultStockUnit) when the screen passes none (Unite.Undefined, the builders'
        /// default), as the thresholds' ResolveDisplayUnit (piece .ShippingProductDestock) does.
        /// </summary>
        private static Unite GetDisplayUnit(Unite displayUnit)
        {
            return displayUnit == Unite.Undefined ? Param.DefaultStockUnit : displayUnit;
        }

        /// <summary>
        /// The unit the amount columns of the purchase-request details show; resolved as the
        /// quantity columns' unit, so both amounts show the same unit when none is passed in.
        /// </summary>
        private static Unite UnitePlm(Unite displayUnit)
        {
            return GetDisplayUnit(displayUnit);
        }

        // The internal movement screen's (FormStockInternalMovementManager) column keys, written from
        // its callers: DestinationBookedQuantityColumnName, the cell whose double-click reopens a row's bookings, is the destination booked quantity; DestinationQuantityColumnName, the
        // edit that resets OnlyMoveNonbooked and checks the bookings again ("a new quantity"), is the moved quantity.
        internal const string DestinationBookedQuantityColumnName = nameof(ViewModels.StockInternalMovementViewModel.DestinationBookedQuantity);
        internal const string DestinationQuantityColumnName = nameof(ViewModels.StockInternalMovementViewModel.DestinationQuantity);

        // The price enquiry lines builder's (PriceEnquiryDetails, moved from .GetPriceEnquiriesFunction) column names and formats of another version,
        // in no part and with no id to hand on: each read throws, so the lines grid stops at run there (as LibSpLng's texts).
        private static string CDX => throw new NotSupportedException("BuildStockColumns.CDX: its value did not come with the commit");
        private static string E102_Rev => throw new NotSupportedException("BuildStockColumns.E102_Rev: its value did not come with the commit");
        private static string E103_ReferenceClient => throw new NotSupportedException("BuildStockColumns.E103_ReferenceClient: its value did not come with the commit");
        private static string IPM => throw new NotSupportedException("BuildStockColumns.IPM: its value did not come with the commit");
        private static string M1575_ImageMaterial => throw new NotSupportedException("BuildStockColumns.M1575_ImageMaterial: its value did not come with the commit");
        private static string M1923_Weight => throw new NotSupportedException("BuildStockColumns.M1923_Weight: its value did not come with the commit");
        private static string M216_MaterialDesignation => throw new NotSupportedException("BuildStockColumns.M216_MaterialDesignation: its value did not come with the commit");
        private static string M252_ItemDesignation => throw new NotSupportedException("BuildStockColumns.M252_ItemDesignation: its value did not come with the commit");
        private static string M6897_BlankLength => throw new NotSupportedException("BuildStockColumns.M6897_BlankLength: its value did not come with the commit");
        private static string M726_BlankWidth => throw new NotSupportedException("BuildStockColumns.M726_BlankWidth: its value did not come with the commit");
        private static string M726_Price => throw new NotSupportedException("BuildStockColumns.M726_Price: its value did not come with the commit");
        private static string M741_PieceReference => throw new NotSupportedException("BuildStockColumns.M741_PieceReference: its value did not come with the commit");
        private static string M85_CustomsCode => throw new NotSupportedException("BuildStockColumns.M85_CustomsCode: its value did not come with the commit");
        private static string M933_QuantityNeeded => throw new NotSupportedException("BuildStockColumns.M933_QuantityNeeded: its value did not come with the commit");
        private static string NeedQty => throw new NotSupportedException("BuildStockColumns.NeedQty: its value did not come with the commit");
        private static string PriceH2O => throw new NotSupportedException("BuildStockColumns.PriceH2O: its value did not come with the commit");
        private static string YYYYMMDD => throw new NotSupportedException("BuildStockColumns.YYYYMMDD: its value did not come with the commit");

        // The price enquiries list builder's (PriceEnquiries, piece .GetPriceEnquiriesFunction) column names and formats of another version, in
        // no part and with no id to hand on: each read throws, as the lines builder's above (its first column already reads CDX).
        private static string CreationDate => throw new NotSupportedException("BuildStockColumns.CreationDate: its value did not come with the commit");
        private static string M253_Devise => throw new NotSupportedException("BuildStockColumns.M253_Devise: its value did not come with the commit");
        private static string M253_Weight => throw new NotSupportedException("BuildStockColumns.M253_Weight: its value did not come with the commit");
        private static string M270_ValidityDate => throw new NotSupportedException("BuildStockColumns.M270_ValidityDate: its value did not come with the commit");
        private static string M663_Project => throw new NotSupportedException("BuildStockColumns.M663_Project: its value did not come with the commit");
        private static string MillyM => throw new NotSupportedException("BuildStockColumns.MillyM: its value did not come with the commit");
        private static string REV => throw new NotSupportedException("BuildStockColumns.REV: its value did not come with the commit");
        private static string Weight => throw new NotSupportedException("BuildStockColumns.Weight: its value did not come with the commit");
    }
}
