/*
 * Holds one job row, filled from its cells by position: job, part, project (with an optional
 * drawing), material, quantity and timestamp. Cells past the sixth are ignored. Missing trailing
 * cells leave their properties at default values. ToString renders the fields as labelled
 * segments.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Interfaces.Evvetia.Base
{
    /// <summary>
    /// Represents a EVVETIA synthetic job result with information about it
    /// </summary>
    public partial class EvvetiaJobLine
    {
        public string JobName
        {
            get;
            set;
        }

        public string DrawingName
        {
            get;
            set;
        }

        public string PartName
        {
            get;
            set;
        }

        public string ProjectName
        {
            get;
            set;
        }

        public string MaterialName
        {
            get;
            set;
        }

        public int Quantity
        {
            get;
            set;
        }

        public DateTime Date
        {
            get;
            set;
        }

        public EvvetiaJobLine()
        {
        }

        /// <summary>
        /// A null or empty list gives an object with null strings, a zero quantity and
        /// DateTime.MinValue.
        /// </summary>
        public EvvetiaJobLine(List<string> lineContent) :
            this()
        {
            if (lineContent != null && lineContent.Count > 0)
            {
                for (int i = 0; i < lineContent.Count; ++i)
                {
                    switch (i)
                    {
                        case 0:
                            JobName = lineContent[i].Trim();
                            break;

                        case 1:
                            PartName = lineContent[i].Trim();
                            if (!string.IsNullOrWhiteSpace(PartName))
                            {
                                // Drops one leading "[" and one trailing "]", so "[P12]" becomes
                                // "P12".
                                if (PartName.StartsWith("["))
                                    PartName = PartName.Right(PartName.Length - 1);

                                if (PartName.EndsWith("]"))
                                    PartName = PartName.Left(PartName.Length - 1);
                            }
                            break;

                        case 2:
                            ProjectName = lineContent[i].Trim();

                            var drawingSeparatorIndex = ProjectName.IndexOf(DRAWING_SEPARATOR);
                            // A separator at index 0 is not split, so the whole cell stays in
                            // ProjectName. Without a separator, DrawingName stays null. For
                            // example, "PRJ" + separator + "DWG" gives ProjectName "PRJ" and
                            // DrawingName "DWG".
                            if (drawingSeparatorIndex > 0)
                            {
                                // Only one character after the separator index is skipped, so this
                                // relies on DRAWING_SEPARATOR being a single character.
                                DrawingName = ProjectName.Substring(drawingSeparatorIndex + 1);
                                ProjectName = ProjectName.Left(drawingSeparatorIndex);
                            }
                            break;

                        case 3:
                            MaterialName = lineContent[i].Trim();
                            break;

                        case 4:
                            // The value is read as a double and the cast truncates it toward zero,
                            // so "3.9" gives 3.
                            Quantity = (int)lineContent[i].ToDouble(0);
                            break;

                        case 5:
                            try
                            {
                                // The value must be exactly 14 digits (year, month, day, hour,
                                // minute, second) with no separators, read culture-independently.
                                Date = DateTime.ParseExact(lineContent[i].Trim(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                                // The parse error is logged and rethrown, so one bad timestamp
                                // aborts the whole ReadFrom call.
                                throw;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each value is prefixed with its label and has any PART_SEPARATOR text removed, so a
        /// value cannot add extra segments. Each segment ends with PART_END_SEPARATOR before the
        /// join. MaterialName is not included.
        /// </summary>
        public override string ToString()
        {
            string toStringResult = base.ToString();

            var partInformations = new List<string>();
            partInformations.Add(PART_JOB_INFORMATION + JobName);
            partInformations.Add(PART_PROJECT_INFORMATION + ProjectName);
            partInformations.Add(PART_HEADER_INFORMATION + DrawingName);
            partInformations.Add(PART_NAME_INFORMATION + PartName);
            partInformations.Add(PART_QUANTITY_INFORMATION + Quantity);
            partInformations.Add(PART_DATE_INFORMATION + Date);

            if (partInformations.Count > 0)
                toStringResult = string.Join(PART_SEPARATOR, 
                                             partInformations.Select(str => str.Replace(PART_SEPARATOR, string.Empty) + PART_END_SEPARATOR));

            return toStringResult;
        }
    }
}
