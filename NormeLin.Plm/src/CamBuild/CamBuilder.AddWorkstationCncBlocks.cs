/*
 * Builds the CNC block collections for a part's CAM object and supplies the text helpers used
 * while filling them. AddWorkstationCncBlocks fills one block collection from a workstation row,
 * its related rows and a shared filtered view. It then looks up further rows in the data set's
 * first table, matched on the workstation's values, splits the quantity among them and recurses;
 * each extra split becomes its own collection through the ref list. AddPartCnc fills the CAM's CNC
 * list per way quantity from GetCncItems and drops repeated blocks. The event raisers and
 * formatting helpers turn DataRow values, DBNull included, into the trimmed strings stored in the
 * blocks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using NormeLin;
using NormeLin.Plm.Production;
using NormeLin.Base.EnumTable;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;

namespace NormeLin.Plm.CamBuild
{
    public partial class CamBuilder
    {
        /// <summary>
        /// Recursive: each level adds its blocks to blocks, and collections gets a new collection
        /// for every matching row after the first, so a deep chain can add many collections.
        /// quantity is the part count this level covers and becomes each block's Qty.
        /// </summary>
        private void AddWorkstationCncBlocks(ref System.Collections.Generic.List<ValvoNia.Cad.Cam.Blocs.CamCncCollec> collections, ValvoNia.Cad.Cam.Blocs.CamCncCollec blocks, System.Data.DataRowView workstation, System.Data.DataSet dataSet, int quantity, System.Data.DataView cncView)
        {
            ValvoNia.Cad.Cam.Blocs.CamCnc camCnc = null;
            ValvoNia.Cad.Cam.Blocs.CamCncCollec blocs = null;
            // blocksQty counts the quantity not yet handed to a following row; the split loop
            // below stops once it reaches zero.
            int blocksQty = quantity;
            int num = 0;
            string text = string.Empty;
            // Rows related to the workstation through a DataSet relation; each one gives a block
            // whose qte scales with quantity.
            System.Data.DataRow[] childRows = workstation.Row.GetChildRows(lm.iwe(2236335));
            if (cncView != null)
            {
                // The caller's filter is kept so it can be restored, and the new filter is
                // appended to it.
                text = cncView.RowFilter;
                // Narrows the shared view to this workstation. Both branches below put the
                // caller's filter back after the rows are read, so the same view can be reused up
                // the recursion.
                cncView.RowFilter = text + lm.iwe(2236281) + workstation[lm.iwe(2236277)]?.ToString();
            }
            // A default block is written only when neither the related rows nor the filtered view
            // give anything.
            if (childRows.Length != 0 || (cncView != null && cncView.Count > 0))
            {
                DataRow[] array = childRows;
                foreach (DataRow dataRow in array)
                {
                    camCnc = new ValvoNia.Cad.Cam.Blocs.CamCnc();
                    camCnc.Encoder = encoder;
                    camCnc.WsId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstation[lm.iwe(2236277)], 0);
                    camCnc.Mef = ToTrimmedText(workstation[lm.iwe(2236235)]);
                    camCnc.cnc = ToTrimmedText(workstation[lm.iwe(2236243)]);
                    camCnc.usi = ToTrimmedText(dataRow[lm.iwe(2236251)]);
                    camCnc.Qty = quantity;
                    // Per-unit count times quantity, e.g. 3 per unit for 5 parts gives qte 15.
                    camCnc.qte = (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dataRow[lm.iwe(2236227)], 0) * quantity);
                    camCnc.uni = 0;
                    blocks.Add(camCnc);
                }
                if (cncView != null)
                {
                    foreach (DataRowView dataRowView in cncView)
                    {
                        camCnc = new ValvoNia.Cad.Cam.Blocs.CamCnc();
                        camCnc.usi = ToTrimmedText(dataRowView[lm.iwe(2236251)]);
                        camCnc.cnc = ToTrimmedText(workstation[lm.iwe(2236243)]);
                        camCnc.uni = 0;
                        camCnc.Qty = quantity;
                        camCnc.Mef = ToTrimmedText(workstation[lm.iwe(2236235)]);
                        camCnc.WsId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstation[lm.iwe(2236277)], 0);
                        // Here qte is the view row's value as read, without multiplying by
                        // quantity.
                        camCnc.qte = (double)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dataRowView[lm.iwe(2236107)], 0);
                        camCnc.Encoder = encoder;
                        blocks.Add(camCnc);
                    }
                    cncView.RowFilter = text;
                }
            }
            else
            {
                if (cncView != null)
                {
                    cncView.RowFilter = text;
                }
                camCnc = new ValvoNia.Cad.Cam.Blocs.CamCnc();
                camCnc.Encoder = encoder;
                camCnc.cnc = ToTrimmedText(workstation[lm.iwe(2236243)]);
                // Only a flag value of exactly 1 picks the first of the two fixed usi values;
                // anything else gets the second.
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstation[lm.iwe(2239836)], 0) == 1)
                {
                    camCnc.usi = ToTrimmedText(lm.iwe(2239828));
                }
                else
                {
                    camCnc.usi = ToTrimmedText(lm.iwe(2239785));
                }
                // The default block carries no quantity of its own, so any later scaling keeps it
                // at 0.
                camCnc.qte = 0.0;
                camCnc.Qty = quantity;
                camCnc.uni = 0;
                camCnc.Mef = ToTrimmedText(workstation[lm.iwe(2236235)]);
                camCnc.WsId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(workstation[lm.iwe(2236277)], 0);
                blocks.Add(camCnc);
            }
            // Stops the recursion when the workstation has no value in that column or
            // AllWorkstationSet returns true for the blocks gathered so far.
            if (!(workstation[lm.iwe(2239787)] != DBNull.Value) || AllWorkstationSet(blocks))
            {
                return;
            }
            DataView dataView = new DataView(dataSet.Tables[0]);
            try
            {
                // Selects rows of the first table by four of the workstation's values; the sort
                // fixes the order in which the quantity is split.
                dataView.RowFilter = lm.iwe(2239781) + workstation[lm.iwe(2239805)]?.ToString() + lm.iwe(2239796) + workstation[lm.iwe(2239745)]?.ToString() + lm.iwe(2236281) + workstation[lm.iwe(2239787)]?.ToString() + lm.iwe(2239768) + workstation[lm.iwe(2239766)]?.ToString();
                dataView.Sort = lm.iwe(2239726);
                int i = 0;
                // With more than one row, copies of the blocks are taken before any scaling, so
                // every later split starts from the unscaled qte values.
                if (dataView.Count > 1)
                {
                    blocs = new ValvoNia.Cad.Cam.Blocs.CamCncCollec();
                    foreach (ValvoNia.Cad.Cam.Blocs.CamCnc item in blocks)
                    {
                        blocs.Add(new ValvoNia.Cad.Cam.Blocs.CamCnc(item));
                    }
                }
                while (i < dataView.Count && blocksQty > 0)
                {
                    // Each row takes its own capacity or the remainder, whichever is smaller:
                    // quantity 10 with capacities 6 and 8 gives 6, then 4, and the loop ends with
                    // blocksQty at 0.
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dataView[i][lm.iwe(2239739)], 0) < blocksQty)
                    {
                        num = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dataView[i][lm.iwe(2239739)], 0);
                    }
                    else
                    {
                        num = blocksQty;
                    }
                    // The first row keeps the caller's collection; each later row gets a fresh
                    // copy of the snapshot, added to collections so it forms a separate set.
                    if (i > 0)
                    {
                        blocks = new ValvoNia.Cad.Cam.Blocs.CamCncCollec();
                        foreach (ValvoNia.Cad.Cam.Blocs.CamCnc item2 in blocs)
                        {
                            blocks.Add(new ValvoNia.Cad.Cam.Blocs.CamCnc(item2));
                        }
                        collections.Add(blocks);
                    }
                    // Scales qte to the share: qte 30 for quantity 10 with num 4 becomes 30 / 10 *
                    // 4 = 12. A full share leaves qte unchanged.
                    if (num < quantity)
                    {
                        foreach (ValvoNia.Cad.Cam.Blocs.CamCnc item3 in blocks)
                        {
                            item3.qte = item3.qte / (double)quantity * (double)num;
                        }
                    }
                    blocksQty -= num;
                    // The child row is handled as a workstation whose quantity is num, adding to
                    // this split's blocks and to the same collections list.
                    AddWorkstationCncBlocks(ref collections, blocks, dataView[i], dataSet, num, cncView);
                    i++;
                }
            }
            finally
            {
                // Runs even when the filter, the sort or the recursion throws, so the view is
                // always disposed.
                if (dataView != null)
                {
                    dataView.Dispose();
                }
            }
        }

        private void AddPartCnc(ValvoNia.Cad.Cam.CCam cam, int id)
        {
            // Clears earlier entries so each call rebuilds the list for this part id from
            // dtcncBar.
            cam.Cnc.Clear();
            foreach (WayQuantity item in GetWayQuantities(id, dtcncBar))
            {
                if (!CncWayQuantityOK(item))
                {
                    continue;
                }
                // Way quantities failing CncWayQuantityOK and collections rejected by CncValid are
                // skipped; null or empty results add nothing.
                ValvoNia.Cad.Cam.Blocs.CamCncCollec camCncCollec = GetCncItems(item, true);
                if (camCncCollec != null && camCncCollec.Count > 0)
                {
                    if (!CncValid(camCncCollec))
                    {
                        continue;
                    }
                    // Keeps the first of any blocks equal in cnc, usi, Mef and uni, while qte and
                    // Qty are not compared. Scanning from the end lets RemoveAt run without
                    // shifting an index still to be checked.
                    for (int i = 0; i < camCncCollec.Count; i++)
                    {
                        for (int num = camCncCollec.Count - 1; num >= i + 1; num--)
                        {
                            if (camCncCollec[i].cnc == camCncCollec[num].cnc && camCncCollec[i].usi == camCncCollec[num].usi && camCncCollec[i].Mef == camCncCollec[num].Mef && camCncCollec[i].uni == camCncCollec[num].uni)
                            {
                                camCncCollec.RemoveAt(num);
                            }
                        }
                    }
                    cam.Cnc.Add(camCncCollec);
                    // The same collection instance is added Quantity times in all, once above and
                    // Quantity - 1 times here, so Quantity 3 gives three entries sharing one set
                    // of blocks.
                    for (int count = 1; count < item.Quantity; count++)
                    {
                        cam.Cnc.Add(camCncCollec);
                    }
                }
            }
        }

        private void OnCamWritten()
        {
            // Raised with empty EventArgs only when a handler is attached.
            if (AfterBuildCamForOnePart != null)
            {
                AfterBuildCamForOnePart(this, new EventArgs());
            }
        }

        private void OnBarWritten()
        {
            // Same pattern as OnCamWritten, for the bar event.
            if (AfterBuildCamForOneBar != null)
            {
                AfterBuildCamForOneBar(this, new EventArgs());
            }
        }

        protected void OnProgressChanged(int percentage, string userMessage)
        {
            if (ProgressChanged != null)
            {
                // percentage and userMessage go unchanged into ProgressChangedEventArgs for the
                // handlers.
                ProgressChanged(this, new ProgressChangedEventArgs(percentage, userMessage));
            }
        }

        private string ToTrimmedText(object value)
        {
            if (value != DBNull.Value)
            {
                // Multi-line values have each line trimmed and joined with no separator, so " A ",
                // newline, " B " becomes "AB". Only Environment.NewLine is looked for, so text
                // whose breaks differ from it falls through to a single Trim.
                if (value.ToString().Contains(System.Environment.NewLine))
                {
                    string text = null;
                    StringReader stringReader = new StringReader(value.ToString());
                    while (true)
                    {
                        string text2 = stringReader.ReadLine();
                        if (text2 == null)
                        {
                            break;
                        }
                        text += text2.Trim();
                    }
                    return text;
                }
                return value.ToString().Trim();
            }
            // DBNull yields an empty string rather than its own text.
            return string.Empty;
        }

        /// <summary>Names the other-version pieces use for ToTrimmedText (header text) and for the CNC bar table.</summary>
        private string FormatHead(object value) => ToTrimmedText(value);

        private string GetStr(object value) => ToTrimmedText(value);

        /// <summary>
        /// The same table AddPartCnc passes to GetWayQuantities.
        /// </summary>
        private DataTable GetCncBarTable() => dtcncBar;

        /// <summary>
        /// Empty unless the value is not DBNull and converts to a nonzero integer, in which case
        /// its plain text is returned.
        /// </summary>
        private string ToTextIfNonZero(object value)
        {
            return ToTextIfValueNonZero(value, value);
        }

        private string FormatIfNonZero(object value, string format)
        {
            // The value is its own condition, so a zero value gives an empty string instead of a
            // formatted zero.
            return FormatIfConditionNonZero(value, value, format);
        }

        private string ToTextIfValueNonZero(object value, object condition)
        {
            return FormatIfConditionNonZero(value, value, string.Empty);
        }

        private string FormatIfConditionNonZero(object value, object condition, string format)
        {
            if (value == DBNull.Value || condition == DBNull.Value)
            {
                return string.Empty;
            }
            // Convert.ToInt32 rounds, so a condition of 0.4 counts as zero and gives an empty
            // string, while 0.6 rounds to 1 and the value is kept.
            if (Convert.ToInt32(condition) == 0)
            {
                return string.Empty;
            }
            // An empty format returns the value's own ToString text; otherwise the value fills the
            // format's first placeholder.
            if (format == string.Empty)
            {
                return value.ToString();
            }
            return string.Format(format, value);
        }

        private string FormatDate(object value)
        {
            if (value == DBNull.Value)
            {
                return lm.iwe(2242132);
            }
            System.DateTime dateTime = Convert.ToDateTime(value);
            // DateTime.MinValue gets the same fallback as DBNull; otherwise day, month and year
            // are each formatted with one format string and joined with one separator.
            if (dateTime != System.DateTime.MinValue)
            {
                return string.Format(lm.iwe(2243019), dateTime.Day)+lm.iwe(2243010) + string.Format(lm.iwe(2243019), dateTime.Month) + lm.iwe(2243010) + string.Format(lm.iwe(2243019), dateTime.Year);
            }
            return lm.iwe(2242132);
        }

        private string FormatTime(object value)
        {
            if (value == DBNull.Value)
            {
                return lm.iwe(2243012);
            }
            System.DateTime dateTime = Convert.ToDateTime(value);
            // Here MinValue and DBNull take their fallbacks from two different lm.iwe calls; a
            // real time is built from hour, minute and second with one shared format and
            // separator.
            if (dateTime != System.DateTime.MinValue)
            {
                return string.Format(lm.iwe(2243015), dateTime.Hour) + lm.iwe(2243038) + string.Format(lm.iwe(2243015), dateTime.Minute) + lm.iwe(2243038) + string.Format(lm.iwe(2243015), dateTime.Second);
            }
            return lm.iwe(2243024);
        }

        /// <summary>
        /// Falls back to the raw value text when the table is null or has no row for the key.
        /// Either way, the result is then trimmed through ToTrimmedText.
        /// </summary>
        private string GetPrepDegreeText(object value)
        {
            string text = value.ToString();
            Enum_Row enum_Row = GetPrepDegreeTable()?.FindPrimaryKey(new object[] { value });
            if (enum_Row != null)
            {
                // ENUM_TXT goes through ToTrim here and then through ToTrimmedText, which also
                // joins multi-line text line by line.
                text = enum_Row.ENUM_TXT.ToTrim();
            }
            return ToTrimmedText(text);
        }
    }
}
