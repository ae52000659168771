/*
 * Maps one row of header values onto named string properties and checks that the row has the
 * expected number of columns. The two flags pick one of the private enums as the column layout.
 * Each member's position is the column index, and its name is the property to fill through
 * reflection. With valuation enabled, a row that doesn't fit the full layout is tried against a
 * shorter one without InventoryPriceName. Error records the outcome, and IsValid is true only for
 * Correct.
 */
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using ValvoNia.Base;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Stock.IO {
    internal class InventoryImportFormatLineHeader {
        /// <summary>
        /// Unknow remains when ImportLine throws, for example when a property name doesn't match or
        /// a value isn't a string.
        /// </summary>
        internal enum ImportLineStatus : int {
            Unknow = 0,
            Correct = 1,
            IncorrectColumnNumber = 2,
        }

        /// <summary>
        /// Member order is the column order and member names must match the property names exactly,
        /// so reordering or renaming a member changes or breaks the mapping. This layout has 16
        /// columns.
        /// </summary>
        private enum ValuationColumnList {
            ProfileName,
            MaterialName,
            TreatmentName,
            LengthName,
            WidthName,
            TrackingIdName,
            CCPUName,
            CastingName,
            OffcutName,
            WarehouseName,
            LocationName,
            QtyName,
            CurrentPriceName,
            InventoryName,
            InventoryPriceName,
            SupplierName
        }

        /// <summary>
        /// This is the same as ValuationColumnList without InventoryPriceName, giving 15 columns.
        /// From SupplierName on it moves one index left.
        /// </summary>
        private enum ValuationColumnListV1250 {
            ProfileName,
            MaterialName,
            TreatmentName,
            LengthName,
            WidthName,
            TrackingIdName,
            CCPUName,
            CastingName,
            OffcutName,
            WarehouseName,
            LocationName,
            QtyName,
            CurrentPriceName,
            InventoryName,
            SupplierName
        }

        /// <summary>
        /// These 17 columns add ProductName after WidthName, which shifts every later index by one.
        /// </summary>
        private enum ProductValuationColumnList {
            ProfileName,
            MaterialName,
            TreatmentName,
            LengthName,
            WidthName,
            ProductName,
            TrackingIdName,
            CCPUName,
            CastingName,
            OffcutName,
            WarehouseName,
            LocationName,
            QtyName,
            CurrentPriceName,
            InventoryName,
            InventoryPriceName,
            SupplierName
        }

        /// <summary>
        /// The product layout without InventoryPriceName has 16 columns.
        /// </summary>
        private enum ProductValuationColumnListV1250 {
            ProfileName,
            MaterialName,
            TreatmentName,
            LengthName,
            WidthName,
            ProductName,
            TrackingIdName,
            CCPUName,
            CastingName,
            OffcutName,
            WarehouseName,
            LocationName,
            QtyName,
            CurrentPriceName,
            InventoryName,
            SupplierName
        }

        /// <summary>
        /// Without valuation there are no price columns, which leaves 14 columns.
        /// </summary>
        private enum ColumnList {
            ProfileName,
            MaterialName,
            TreatmentName,
            LengthName,
            WidthName,
            TrackingIdName,
            CCPUName,
            CastingName,
            OffcutName,
            WarehouseName,
            LocationName,
            QtyName,
            InventoryName,
            SupplierName
        }

        /// <summary>
        /// This is ColumnList with ProductName inserted, giving 15 columns.
        /// </summary>
        private enum ProductColumnList {
            ProfileName,
            MaterialName,
            TreatmentName,
            LengthName,
            WidthName,
            ProductName,
            TrackingIdName,
            CCPUName,
            CastingName,
            OffcutName,
            WarehouseName,
            LocationName,
            QtyName,
            InventoryName,
            SupplierName
        }

        /// <summary>
        /// We want to track the result of the import
        /// </summary>
        internal ImportLineStatus Error { get; private set; }
        /// <summary>
        /// easy alias to Error
        /// </summary>
        public bool IsValid => Error == ImportLineStatus.Correct;
        /// <summary>
        /// Name of the Profile
        /// </summary>
        public string ProfileName { get; set; }
        /// <summary>
        /// Name of the Material
        /// </summary>
        public string MaterialName { get; set; }
        /// <summary>
        /// Name of the Treatment
        /// </summary>
        public string TreatmentName { get; set; }
        public string LengthName { get; set; }
        public string WidthName { get; set; }
        /// <summary>
        /// Name of the Product
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// ID of the work that created the object (blank if no work, PPYYMMDDNNNN format)
        /// </summary>
        public string TrackingIdName { get; set; }
        /// <summary>
        /// Unit cost of the Prestation that was used to produce the Offcut
        /// </summary>
        public string CCPUName { get; set; }
        /// <summary>
        /// Cast number if any
        /// </summary>
        public string CastingName { get; set; }
        public string OffcutName { get; set; }
        /// <summary>
        /// Name of the warehouse the Offcut is in
        /// </summary>
        public string WarehouseName { get; set; }
        /// <summary>
        /// Name of the Location (aka zone if warehouse is indoor) the Offcut is in
        /// </summary>
        public string LocationName { get; set; }
        /// <summary>
        /// Properties not in the chosen layout stay null, for example both price columns when
        /// valuation is off.
        /// </summary>
        public string QtyName { get; set; }
        public string CurrentPriceName { get; set; }
        public string InventoryName { get; set; }
        public string InventoryPriceName { get; set; }
        public string SupplierName { get; set; }

        /// <summary>
        /// The status starts as Unknow, so IsValid is false until ImportLine sets Correct.
        /// </summary>
        public InventoryImportFormatLineHeader() =>
            Error = ImportLineStatus.Unknow;
        public static InventoryImportFormatLineHeader ImportLine(List<object> values, bool isValuationEnabled, bool isProductManagementEnabled) {
            var result = new InventoryImportFormatLineHeader();
            try {
                var list = isValuationEnabled ? isProductManagementEnabled ? Enum.GetValues(typeof(ProductValuationColumnList)) : Enum.GetValues(typeof(ValuationColumnList)) : isProductManagementEnabled ? Enum.GetValues(typeof(ProductColumnList)) : Enum.GetValues(typeof(ColumnList));
                if (isValuationEnabled) {
                    // fall back to the layout without the inventory price column
                    var legacyList = isProductManagementEnabled ? Enum.GetValues(typeof(ProductValuationColumnListV1250)) : Enum.GetValues(typeof(ValuationColumnListV1250));
                    // With valuation on and product management off, a 15-value row misses the
                    // 16-column layout and switches to the 15-column one, leaving
                    // InventoryPriceName null. A row that fits neither layout gets
                    // IncorrectColumnNumber when checked against the shorter one.
                    if (values.Count != list.Length) {
                        list = legacyList;
                    }
                }
                // The count check comes before any indexing, so values[(int)item] can't go out of
                // range.
                if (values.Count == list.Length) {
                    foreach (var item in list) {
                        // get the property generically
                        var prop = result.GetType().GetProperty(item.ToString());
                        // set the value
                        prop.SetValue(result, values[(int)item]);
                    }

                    result.Error = InventoryImportFormatLineHeader.ImportLineStatus.Correct;
                } else {
                    result.Error = InventoryImportFormatLineHeader.ImportLineStatus.IncorrectColumnNumber;
                }
            } catch (Exception e) {
                // The exception is only logged, not rethrown; callers see a failed row as IsValid
                // false.
                Log.WriteLog(e, "", "", false);
            }
            return result;
        }
    }
}
