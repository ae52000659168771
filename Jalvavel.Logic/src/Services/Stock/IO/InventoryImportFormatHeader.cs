/*
 * Reads an inventory header row, given as a list of cell values, into a title and an inventory
 * date-time. A stage field drives it. Strings seen while still in Init set Title, and a string
 * matching any entry of translatedList (case-insensitive) switches to Date. The next date value
 * fills DateInventory and moves to Time, and later time values add their time of day to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock.IO {
    internal class InventoryImportFormatHeader {
        private enum ImportStageEnum {
            Init,
            Date,
            Time
        }

        private ImportStageEnum ImportStage { get; set; }
        const string DATE_INV_LABEL = "DATE INVENTAIRE";

        public string Title { get; set; }
        /// <summary>
        /// MaxValue marks that no date was found; adding a time to it would overflow, which both
        /// branches guard against.
        /// </summary>
        public DateTime DateInventory { get; set; } = DateTime.MaxValue;

        public InventoryImportFormatHeader() { }
        public static InventoryImportFormatHeader ImportLine(List<string> translatedList, List<object> values) {
            var result = new InventoryImportFormatHeader();
            foreach (var value in values) {
                if (value != null) {
                    var t = value.GetType();
                    if (t == typeof(string)) {
                        var valueString = (string)value;

                        // Time is tested before Date so that the value which moves the stage from
                        // Date to Time in this same pass isn't also added as a time.
                        if (result.ImportStage is ImportStageEnum.Time) {
                            if (result.DateInventory != DateTime.MaxValue && DateTime.TryParse(valueString, out var t3)) {
                                result.DateInventory = result.DateInventory.AddHours(t3.Hour).AddMinutes(t3.Minute).AddSeconds(t3.Second);
                            }
                        }

                        if (result.ImportStage is ImportStageEnum.Date) {
                            if (DateTime.TryParse(valueString, out var t2)) {
                                result.DateInventory = t2;
                            }

                            // The stage moves on even when the text doesn't parse, so only the
                            // first string after the label is tried as a date.
                            result.ImportStage = ImportStageEnum.Time;
                        }

                        // This is checked after the date steps, so the label itself is never read
                        // as a date, and it skips the Title step below because the stage is no
                        // longer Init.
                        if (translatedList.Contains(valueString, StringComparer.OrdinalIgnoreCase)) {
                            result.ImportStage = ImportStageEnum.Date;
                        }

                        // Every string before the label overwrites Title, so the last one wins; a
                        // row with no label leaves its last string as Title.
                        if (result.ImportStage is ImportStageEnum.Init) {
                            result.Title = valueString;
                        }
                    } else if (t == typeof(double)) {
                        var valueInt = (double)value;
                        if (result.ImportStage is ImportStageEnum.Date) {
                            try {
                                var dt = DateTime.MinValue;
                                // A number is first tried as text, then read as an OLE Automation
                                // date, the serial day count spreadsheets use.
                                if (DateTime.TryParse(valueInt.ToString(), out dt) is false) {
                                    dt = DateTime.FromOADate(valueInt);
                                }

                                // This rejects pure time fractions: FromOADate(0.5) gives noon on
                                // a day in 1899, so the stage stays Date and a later value is
                                // tried.
                                if (dt.Year > 1899) {
                                    result.DateInventory = dt;
                                    result.ImportStage = ImportStageEnum.Time;
                                }
                            } catch { }
                            continue;
                        }

                        if (result.ImportStage is ImportStageEnum.Time) {
                            var dt = DateTime.MinValue;
                            if (DateTime.TryParse(valueInt.ToString(), out dt) is false) {
                                dt = DateTime.FromOADate(valueInt);
                            }

                            // Only the time of day is added, so 0.75 read as an OA date adds 18
                            // hours.
                            if (dt != DateTime.MinValue && result.DateInventory != DateTime.MaxValue) {
                                result.DateInventory = result.DateInventory.AddHours(dt.Hour).AddMinutes(dt.Minute).AddSeconds(dt.Second).AddMilliseconds(dt.Millisecond);
                            }
                        }
                    }
                }
            }
            return result;
        }

        public static string GetTradKeyInventoryDate() => DATE_INV_LABEL;
    }
}
