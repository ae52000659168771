/*
 * Turns one imported row, given as a list of cell objects, into an inventory line by matching
 * column positions to properties by name. ImportLine picks one of six column layouts from the
 * valuation and product-management switches and the row length. It then walks that layout's
 * members in order, using each member's number as the cell index and its name to find a property.
 * A second property with the same name plus a Text suffix, where one exists, keeps the raw cell
 * text. The private Error status starts as Unknow and becomes Correct once the row is long enough,
 * and IsValid reports that status.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Services.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Jalvavel.Logic.Services.Stock.IO
{
    /// <summary>
    /// The debugger view includes the private Error status, which callers otherwise see only
    /// through IsValid.
    /// </summary>
    [DebuggerDisplay("IsValid={this.IsValid}, ProfileName={this.ProfileName}, Material={this.Material}, Treatment={this.Treatment}, Length={this.Length}, Width={this.Width}, TrackingId={this.TrackingId}, Qty={this.Qty}, Inventory={this.Inventory}, CCPU={this.CCPU}, Casting={this.Casting}, Error={this.Error}")]
    internal class InventoryImportFormat
    {
        /// <summary>
        /// Set only by the constructor and by ImportLine: IncorrectColumnNumber for a row too short
        /// for its layout, Unknow when an exception occurs before the length check.
        /// </summary>
        private InventoryImportFormat.ImportLineStatus Error { get; set; }

        /// <summary>
        /// A Correct row can still have properties left at their defaults, because a failure in one
        /// cell is only logged.
        /// </summary>
        public bool IsValid => this.Error == InventoryImportFormat.ImportLineStatus.Correct;

        /// <summary>
        /// ImportLine finds this and the other filled properties by reflection, so each name must
        /// match a layout enum member exactly and each ...Text name must be that member name plus
        /// Text; renaming either side stops the column from loading, with no error.
        /// </summary>
        public string ProfileName { get; set; }

        public string Material { get; set; }

        public string Treatment { get; set; }

        public double Length { get; set; }

        /// <summary>
        /// This is used to display the dimensions of the lineal bar(s)
        /// </summary>
        public string LengthText { get; set; }

        public double Width { get; set; }

        /// <summary>
        /// This is used to display the dimensions of the lineal bar(s)
        /// </summary>
        public string WidthText { get; set; }

        /// <summary>
        /// Filled only when product management is enabled, since only those layouts have a
        /// ProductName column.
        /// </summary>
        public string ProductName { get; set; }

        public string TrackingId { get; set; }

        /// <summary>
        /// Declared as string, so its cell goes through the text branch and is stored as the cell's
        /// ToString() without upper-casing.
        /// </summary>
        public string CCPU { get; set; }

        public string Casting { get; set; }

        public string Offcut { get; set; }

        public string Warehouse { get; set; }

        public string Location { get; set; }

        /// <summary>
        /// Has no QtyText counterpart; with a V1250 layout its value is also copied into
        /// CurrentPrice and CurrentPriceText.
        /// </summary>
        public double Qty { get; set; }

        /// <summary>
        /// Has its own column only in the valuation layouts and stays 0 otherwise.
        /// </summary>
        public double CurrentPrice { get; set; }

        public string CurrentPriceText { get; set; }

        public double? Inventory { get; set; }

        public string InventoryText { get; set; }

        /// <summary>
        /// Present only in the two full valuation layouts; the V1250 layouts leave it at 0 and its
        /// text null.
        /// </summary>
        public double InventoryPrice { get; set; }

        public string InventoryPriceText { get; set; }

        public string Supplier { get; set; }

        /// <summary>
        /// ImportLine leaves this at 0.
        /// </summary>
        public int ImportRowNumber { get; set; }

        public InventoryImportFormat()
        {
            // Starting as Unknow means a line whose import throws before the length check reads as
            // invalid.
            this.Error = InventoryImportFormat.ImportLineStatus.Unknow;
        }

        /// <summary>
        /// The returned object is never null: exceptions raised in the body go to Log.WriteLog and
        /// the partly filled object is still returned.
        /// </summary>
        public static InventoryImportFormat ImportLine(List<object> values, bool isValuationEnabled, bool isProductManagementEnabled)
        {
            Array arry = null;
            InventoryImportFormat importFormat = new InventoryImportFormat();
            try
            {
                // Marks that a shorter V1250 layout was chosen; it later triggers the copy from
                // Qty to CurrentPrice.
                bool flag = false;
                if (isValuationEnabled && isProductManagementEnabled)
                {
                    // 17 columns. A shorter row, for example 16, is read with the
                    // V1250 layout instead.
                    arry = (Array)Enum.GetValues(typeof(InventoryImportFormat.ProductValuationColumnList));
                    //Check for v1250 users
                    if (values.Count < arry.Length)
                    {
                        arry = (Array)Enum.GetValues(typeof(InventoryImportFormat.ProductValuationColumnListV1250));
                        flag = true;
                    }
                }
                else if (isValuationEnabled && !isProductManagementEnabled)
                {
                    // Valuation without product management uses 16 columns and falls back to the
                    // 15-member V1250 layout for shorter rows.
                    arry = (Array)Enum.GetValues(typeof(InventoryImportFormat.ValuationColumnList));
                    //Check for v1250 users
                    if (values.Count < arry.Length)
                    {
                        arry = (Array)Enum.GetValues(typeof(InventoryImportFormat.ValuationColumnListV1250));
                        flag = true;
                    }
                }
                else if (!isProductManagementEnabled)
                {
                    // Both switches off gives the plain 14-column layout with no fallback; the
                    // remaining case, product management without valuation, uses the 15-column
                    // ProductColumnList.
                    arry = (Array)Enum.GetValues(typeof(InventoryImportFormat.ColumnList));
                }
                else
                    arry = (Array)Enum.GetValues(typeof(InventoryImportFormat.ProductColumnList));

                // The fallback only swaps layouts and does not accept every short row. Example:
                // both switches on with 15 values picks the 16-member V1250 layout, and since 15 <
                // 16 the status becomes IncorrectColumnNumber. Cells beyond the layout's length
                // are ignored, and because members are numbered 0 to Length-1 every index below is
                // in range.
                if (values.Count >= arry.Length)
                {
                    // Enum.GetValues returns members sorted by value, so cells are visited left to
                    // right; the Qty copy below depends on this order.
                    foreach (var id in arry)
                    {
                        // A null cell leaves both the property and its Text counterpart at their
                        // defaults.
                        if (values[(int)id] != null)
                        {
                            // A failing cell is logged and skipped, the remaining columns still
                            // load, and the row is still marked Correct.
                            try
                            {
                                PropertyInfo property1 = importFormat.GetType().GetProperty(id.ToString());
                                // Null for columns with no Text counterpart, such as Qty or
                                // ProfileName.
                                PropertyInfo property2 = importFormat.GetType().GetProperty(id.ToString() + "Text");
                                // GetProperty returns null when no property has the member's name,
                                // and such a column is skipped.
                                if (property1 != (PropertyInfo)null)
                                {
                                    if (property1.PropertyType == typeof(string))
                                    {
                                        string str = values[(int)id].ToString();
                                        // Upper-cases the six name-like columns; for example, a
                                        // Material cell "alu" is stored as "ALU". The test checks
                                        // the enum type, so it applies only to rows read with
                                        // ColumnList or ValuationColumnList; the same columns in
                                        // the other layouts keep their case.
                                        if (id is InventoryImportFormat.ColumnList && ((InventoryImportFormat.ColumnList)id == InventoryImportFormat.ColumnList.ProfileName
                                                                    || (InventoryImportFormat.ColumnList)id == InventoryImportFormat.ColumnList.Material
                                                                    || (InventoryImportFormat.ColumnList)id == InventoryImportFormat.ColumnList.Treatment
                                                                    || (InventoryImportFormat.ColumnList)id == InventoryImportFormat.ColumnList.Warehouse
                                                                    || (InventoryImportFormat.ColumnList)id == InventoryImportFormat.ColumnList.Location
                                                                    || (InventoryImportFormat.ColumnList)id == InventoryImportFormat.ColumnList.Supplier)
                                            || id is InventoryImportFormat.ValuationColumnList && ((InventoryImportFormat.ValuationColumnList)id == InventoryImportFormat.ValuationColumnList.ProfileName
                                                                        || (InventoryImportFormat.ValuationColumnList)id == InventoryImportFormat.ValuationColumnList.Material
                                                                        || (InventoryImportFormat.ValuationColumnList)id == InventoryImportFormat.ValuationColumnList.Treatment
                                                                        || (InventoryImportFormat.ValuationColumnList)id == InventoryImportFormat.ValuationColumnList.Warehouse
                                                                        || (InventoryImportFormat.ValuationColumnList)id == InventoryImportFormat.ValuationColumnList.Location
                                                                        || (InventoryImportFormat.ValuationColumnList)id == InventoryImportFormat.ValuationColumnList.Supplier))
                                            str = str.ToUpper();
                                        property1.SetValue((object)importFormat, (object)str);
                                    }
                                    else if (property1.PropertyType == typeof(double) || property1.PropertyType == typeof(double?))
                                    {
                                        // Branches on the cell's runtime type: a double is
                                        // converted directly and a string is parsed. Any other
                                        // type, such as an int, sets no value here, though the
                                        // Text property below is still filled.
                                        if (values[(int)id].GetType() == typeof(double))
                                        {
                                            double num = values[(int)id].ToDouble(0.0);
                                            if (num < 0.0 && property1.Name == "CCPU")
                                                num = 0.0;
                                            importFormat.GetType().GetProperty(id.ToString()).SetValue((object)importFormat, (object)num);
                                        }
                                        else if (values[(int)id].GetType() == typeof(string))
                                        {
                                            double? nullable2 = new double?(values[(int)id].ToDoubleEx(-1.0));
                                            if (nullable2 == -1.0)
                                                nullable2 = property1.Name == "CCPU" ? new double?() : new double?(0.0);
                                            // A double? that holds a value boxes as a plain
                                            // double, so SetValue accepts it for both double and
                                            // double? properties.
                                            importFormat.GetType().GetProperty(id.ToString()).SetValue((object)importFormat, (object)nullable2);
                                        }
                                    }
                                    // Keeps the cell's ToString() whatever its type, even when the
                                    // number fell back to 0, so the original input stays available
                                    // for display.
                                    if (property2 != (PropertyInfo)null)
                                        property2.SetValue((object)importFormat, (object)values[(int)id].ToString());
                                    // Legacy layouts copy Qty into CurrentPrice and its text.
                                    // CurrentPrice is visited after Qty (13 after 12 in
                                    // ProductValuationColumnListV1250), so a non-null CurrentPrice
                                    // cell that is a double or string later overwrites the copy;
                                    // the copy remains when that cell is null.
                                    if (flag && property1.Name == "Qty")
                                    {
                                        PropertyInfo property3 = importFormat.GetType().GetProperty("CurrentPrice");
                                        PropertyInfo property4 = importFormat.GetType().GetProperty("CurrentPriceText");
                                        if (property3 != (PropertyInfo)null)
                                            property3.SetValue((object)importFormat, property1.GetValue((object)importFormat));
                                        if (property4 != (PropertyInfo)null)
                                            property4.SetValue((object)importFormat, property1.GetValue((object)importFormat)?.ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex, "", "", false);
                            }
                        }
                    }
                    // Set after the loop whatever happened to single cells; Correct means only
                    // that the row had enough columns.
                    importFormat.Error = InventoryImportFormat.ImportLineStatus.Correct;
                }
                else
                    importFormat.Error = InventoryImportFormat.ImportLineStatus.IncorrectColumnNumber;
            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-cell try, for example a null values list at
                // values.Count; Error then stays Unknow.
                Log.WriteLog(ex, "", "", false);
            }
            return importFormat;
        }

        /// <summary>
        /// Plain 14-column layout. In every layout, each member's number is its cell index and its
        /// name is the target property, so reordering members changes which cell feeds which
        /// property.
        /// </summary>
        private enum ColumnList
        {
            ProfileName, // 0x00000000
            Material, // 0x00000001
            Treatment, // 0x00000002
            Length, // 0x00000003
            Width, // 0x00000004
            TrackingId, // 0x00000005
            CCPU, // 0x00000006
            Casting, // 0x00000007
            Offcut, // 0x00000008
            Warehouse, // 0x00000009
            Location, // 0x0000000A
            Qty, // 0x0000000B
            Inventory, // 0x0000000C
            Supplier, // 0x0000000D
        }

        /// <summary>
        /// Only Correct makes IsValid true.
        /// </summary>
        private enum ImportLineStatus
        {
            Unknow, // 0x00000000
            Correct, // 0x00000001
            IncorrectColumnNumber, // 0x00000002
        }

        /// <summary>
        /// Product management without valuation: ColumnList with ProductName inserted at index 5,
        /// for 15 columns.
        /// </summary>
        private enum ProductColumnList
        {
            ProfileName, // 0x00000000
            Material, // 0x00000001
            Treatment, // 0x00000002
            Length, // 0x00000003
            Width, // 0x00000004
            ProductName, // 0x00000005
            TrackingId, // 0x00000006
            CCPU, // 0x00000007
            Casting, // 0x00000008
            Offcut, // 0x00000009
            Warehouse, // 0x0000000A
            Location, // 0x0000000B
            Qty, // 0x0000000C
            Inventory, // 0x0000000D
            Supplier, // 0x0000000E
        }

        /// <summary>
        /// Full layout when both switches are on: 17 columns, adding CurrentPrice after Qty and
        /// InventoryPrice after Inventory.
        /// </summary>
        private enum ProductValuationColumnList
        {
            ProfileName, // 0x00000000
            Material, // 0x00000001
            Treatment, // 0x00000002
            Length, // 0x00000003
            Width, // 0x00000004
            ProductName, // 0x00000005
            TrackingId, // 0x00000006
            CCPU, // 0x00000007
            Casting, // 0x00000008
            Offcut, // 0x00000009
            Warehouse, // 0x0000000A
            Location, // 0x0000000B
            Qty, // 0x0000000C
            CurrentPrice, // 0x0000000D
            Inventory, // 0x0000000E
            InventoryPrice, // 0x0000000F
            Supplier, // 0x00000010
        }

        /// <summary>
        /// Older layout for valuation with product management, 16 columns. Chosen whenever the row
        /// length is below 17.
        /// </summary>
        private enum ProductValuationColumnListV1250
        {
            ProfileName, // 0x00000000
            Material, // 0x00000001
            Treatment, // 0x00000002
            Length, // 0x00000003
            Width, // 0x00000004
            ProductName, // 0x00000005
            TrackingId, // 0x00000006
            CCPU, // 0x00000007
            Casting, // 0x00000008
            Offcut, // 0x00000009
            Warehouse, // 0x0000000A
            Location, // 0x0000000B
            Qty, // 0x0000000C
            CurrentPrice, // 0x0000000D
            Inventory, // 0x0000000E
            /// <summary>
            /// Without InventoryPrice, Supplier moves from index 16 in the full layout to 15 here.
            /// </summary>
            Supplier, // 0x0000000F
        }

        /// <summary>
        /// Valuation without product management: the full valuation layout without ProductName, for
        /// 16 columns.
        /// </summary>
        private enum ValuationColumnList
        {
            ProfileName, // 0x00000000
            Material, // 0x00000001
            Treatment, // 0x00000002
            Length, // 0x00000003
            Width, // 0x00000004
            TrackingId, // 0x00000005
            CCPU, // 0x00000006
            Casting, // 0x00000007
            Offcut, // 0x00000008
            Warehouse, // 0x00000009
            Location, // 0x0000000A
            Qty, // 0x0000000B
            CurrentPrice, // 0x0000000C
            Inventory, // 0x0000000D
            InventoryPrice, // 0x0000000E
            Supplier, // 0x0000000F
        }

        /// <summary>
        /// Older layout for valuation without product management, 15 columns. Chosen whenever the
        /// row length is below 16.
        /// </summary>
        private enum ValuationColumnListV1250
        {
            ProfileName, // 0x00000000
            Material, // 0x00000001
            Treatment, // 0x00000002
            Length, // 0x00000003
            Width, // 0x00000004
            TrackingId, // 0x00000005
            CCPU, // 0x00000006
            Casting, // 0x00000007
            Offcut, // 0x00000008
            Warehouse, // 0x00000009
            Location, // 0x0000000A
            Qty, // 0x0000000B
            CurrentPrice, // 0x0000000C
            Inventory, // 0x0000000D
            /// <summary>
            /// Without InventoryPrice, Supplier moves from index 15 in ValuationColumnList to 14
            /// here.
            /// </summary>
            Supplier, // 0x0000000E
        }
    }
}
