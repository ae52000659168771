/*
 * Builds a DevComponents AdvTree hierarchy of part, MEF, tooling and workstation nodes from a flat
 * DataTable for production tooling monitoring. CreatePartToolingNodes walks the rows once and
 * opens a new node at a level only when that level's key differs from the previous row, so rows
 * must arrive grouped by part, then MEF, then process and tool. A tooling node's totals build up
 * in the Tag of its named cells as workstation rows arrive, and WriteToolingTotals turns them into
 * text when that node is closed. The static styles and color are shared by every node built here.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Production;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Base.Nesting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;


namespace Jalvavel.Forms.Plm.Production
{
    using MefNode = ElnoRa.Data.Alridex.Production.MefNode;
    public static class PartToolingMonitorTreeHelper
    {       
        /// <summary>
        /// Read once at type initialisation from the global renderer's data grid row background, so
        /// later renderer changes don't reach it; used as the back color of tooling nodes flagged
        /// not to monitor penalty durations.
        /// </summary>
        public static readonly HSLColor ProducedColor = new HSLColor(((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);
  
        public static readonly ElementStyle ElementStyleQty;
        public static readonly ElementStyle ElementStyleGroupNode;

        /// <summary>
        /// ElementStyleGroupNode is never attached to a node here; it is the template copied into a
        /// flagged tooling node's own style.
        /// </summary>
        static PartToolingMonitorTreeHelper()       
        {
            ElementStyleGroupNode = new ElementStyle();
            ElementStyleGroupNode.Name = "ElementStyleGroupNode";
            ElementStyleGroupNode.BackColor = Color.FromArgb(34, 177, 76);
            ElementStyleGroupNode.CornerType = eCornerType.Square;

            // Centered, square style shared by every quantity, duration and date cell.
            ElementStyleQty = new ElementStyle();
            ElementStyleQty.Name = "ElementStyleQty";
            ElementStyleQty.TextAlignment = eStyleTextAlignment.Center;
            ElementStyleQty.TextColor = SystemColors.ControlText;
            ElementStyleQty.CornerType = eCornerType.Square;
        }



        /// <summary>
        /// Returns one ProjectEntityNode per run of consecutive rows with the same partId, or an
        /// empty list for a null or empty table. A part id that reappears after another part yields
        /// a second node rather than a merge. The pcsId and wsService columns are optional, and
        /// partCheck is read only when showPartCheck is true.
        /// </summary>
        public static List<ProjectEntityNode> CreatePartToolingNodes(DataTable data, bool showPartCheck = false)
        {
            List<ProjectEntityNode> output = new List<ProjectEntityNode>();
            if (data != null && data.Rows.Count > 0)
            {
                ProjectEntityNode productNode = null;
                // Start sentinels: the -1 MefNode forces a MEF node on the first row, and
                // toolingNode stays null until then so WriteToolingTotals skips it.
                MefNode mefNode = new MefNode(-1, "");
                ToolingNode toolingNode = null;
                WsNode workStationNode = null;

                foreach (DataRow workingRow in data.Rows)
                {

                    int partId = workingRow["partId"].ToInt32();

                    if (productNode == null || ((PartEntityBase)productNode.ProjectEntity).PartId != partId)
                    {
                        ProjectEntity part = new ProjectEntity();
                        // Project id and name are set only for positive ids; otherwise the
                        // ProjectEntity keeps its defaults.
                        if (workingRow["projectId"].ToInt32() > 0)
                        {
                            part.ProjectId = workingRow["projectId"].ToInt32();
                            part.ProjectName = workingRow["projectName"].ToString().Trim();
                        }
                        ((PartEntityBase)part).PartId = workingRow["partId"].ToInt32();
                        part.PartName = workingRow["partName"].ToString().Trim();

                        productNode = new ProjectEntityNode(part, true);

                        // partCheck values 0 to 3 each pick an image; any other value leaves the
                        // node's default image.
                        if (showPartCheck)
                        {
                            if (workingRow["partCheck"].ToInt32() == 0)
                                productNode.ImageKey = "03_Check_Black";

                            else if (workingRow["partCheck"].ToInt32() == 1)
                                productNode.ImageKey = "02_Check_Unf";


                            else if (workingRow["partCheck"].ToInt32() == 2)
                                productNode.ImageKey = "08_simple_remove";

                            else if (workingRow["partCheck"].ToInt32() == 3)
                                productNode.ImageKey = "01_Check_Full";
                        }

                        output.Add(productNode);
                        // Resetting the MEF sentinel makes the next check open a MEF node under
                        // the new part even when mefId equals the previous part's last one.
                        mefNode = new MefNode(-1, "");
                    }

                    int mefId = workingRow["mefId"].ToInt32();


                    // Closing a MEF group also closes its last tooling node: its totals are
                    // written, and the (-1, -1) placeholder, never added to the tree, forces the
                    // next check to open a fresh tooling node.
                    if (mefNode.MefId != mefId)
                    {
                        mefNode = new MefNode(mefId, Convert.ToString(workingRow["mefName"]).Trim());
                        productNode.Nodes.Add(mefNode);

                        WriteToolingTotals(toolingNode);

                        toolingNode = new ToolingNode(-1, -1, "");

                    }

                    // Without a pcsId column every row gets -1, so tooling nodes split on tolId
                    // alone.
                    int pcsId = -1;
                    if (data.Columns.Contains("pcsId"))
                    {
                        pcsId = workingRow["pcsId"].ToInt32();
                    }
                    int tolId = workingRow["tolId"].ToInt32();




                    // The condition comes down to pcsId or tolId differing from the open tooling
                    // node.
                    if (toolingNode.PcsId != pcsId || (toolingNode.PcsId == pcsId && toolingNode.TolId != tolId))
                    {
                        WriteToolingTotals(toolingNode);

                        toolingNode = new ToolingNode(pcsId, tolId, Convert.ToString(workingRow["pcsName"]).Trim());


                        // Cell order matters: after the node's own cell, toolingName is index 1,
                        // ImQty 2 and duration 3 (read by index below), then an empty cell 4 and
                        // the five named cells 5 to 9, which line up with the workstation cells.
                        toolingNode.Cells.Add(new Cell(Convert.ToString(workingRow["toolingName"]).Trim()));

                        toolingNode.Cells.Add(new Cell() { Name = "ImQty", StyleNormal = ElementStyleQty });

                        // The text shows the first row's ImQty; the Tag sum replaces it only when
                        // totals are written for two or more workstations.
                        toolingNode.Cells["ImQty"].Text = Convert.ToString(workingRow["ImQty"]).Trim();


                        // Duration is in seconds, and the raw total is kept in Tag so later rows
                        // can add to it without parsing text; rows of 600 and 300 leave a Tag of
                        // 900 and text rebuilt from 900 seconds.
                        TimeSpan tToos = TimeSpan.FromSeconds(workingRow["Duration"].ToDouble(0d));
                        toolingNode.Cells.Add(new Cell(ConversionFunctions.TimeSpanToString(tToos, true)) { StyleNormal = ElementStyleQty, Tag = tToos.TotalSeconds });

                        toolingNode.Cells.Add(new Cell());

                        toolingNode.Cells.Add(new Cell() { Name = "ImCountProducedPieces", StyleNormal = ElementStyleQty });
                        toolingNode.Cells.Add(new Cell() { Name = "ImDuration", StyleNormal = ElementStyleQty });
                        toolingNode.Cells.Add(new Cell() { Name = "StartTime", StyleNormal = ElementStyleQty });
                        toolingNode.Cells.Add(new Cell() { Name = "ImCountPieces", StyleNormal = ElementStyleQty });
                        toolingNode.Cells.Add(new Cell() { Name = "ImDurationPiece", StyleNormal = ElementStyleQty });

                        // Flagged nodes get their own style copied from ElementStyleGroupNode, so
                        // overriding BackColor with ProducedColor leaves the shared static style
                        // unchanged.
                        if (workingRow["doNotMonitorPenaltyProductionDurations"].ToBoolean())
                        {
                            toolingNode.Style = new ElementStyle();
                            toolingNode.Style.ApplyStyle(ElementStyleGroupNode);

                            toolingNode.Style.BackColor = ProducedColor;
                        }

                        mefNode.Nodes.Add(toolingNode);
                    }
                    else
                    {
                        // Cells[3] is the duration cell, whose Tag starts at the first row's
                        // duration; this branch adds each following row's duration to it.
                        toolingNode.Cells[3].Tag = toolingNode.Cells[3].Tag.ToDouble(0d) + workingRow["Duration"].ToDouble();
                        toolingNode.Cells[3].Text = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(toolingNode.Cells[3].Tag.ToDouble(0d)), true);
                    }

                    // Rows without a wsId still shape the part, MEF and tooling levels but add no
                    // workstation node and nothing to the totals.
                    if (workingRow["wsId"].IsNullOrDbNull() == false)
                    {
                        int wsId = workingRow["wsId"].ToInt32();
                        string wsService = null;
                        if (data.Columns.Contains("wsService"))
                        {
                            if (workingRow["wsService"].IsNullOrDbNull() == false)
                            {
                                wsService = workingRow["wsService"].ToStringValue();
                            }
                        }
                        workStationNode = new WsNode(wsId, wsService.ToTrim());
                        // Three empty cells push WsCode to index 4 so that qty, idur, start,
                        // length and code sit under tooling cells 5 to 9.
                        workStationNode.Cells.Add(new Cell());
                        workStationNode.Cells.Add(new Cell());
                        workStationNode.Cells.Add(new Cell());

                        Cell wsCodeCell = new Cell(Convert.ToString(workingRow["WsCode"]).Trim());
                        // Whatever image the WsNode carries after construction moves onto the
                        // WsCode cell, and the node's own image key is cleared.
                        wsCodeCell.Images.ImageKey = workStationNode.ImageKey;
                        workStationNode.ImageKey = null;
                        workStationNode.Cells.Add(wsCodeCell);

                        int qtyInStation = workingRow["qty"].ToInt32();

                        workStationNode.Cells.Add(new Cell(qtyInStation.ToString()) { StyleNormal = ElementStyleQty });

                        // Each workstation row adds its qty and ImQty to the tooling node's Tags;
                        // qty 3 then 5 leave a produced Tag of 8.
                        toolingNode.Cells["ImCountProducedPieces"].Tag = toolingNode.Cells["ImCountProducedPieces"].Tag.ToDouble(0d) + qtyInStation;
                        toolingNode.Cells["ImQty"].Tag = toolingNode.Cells["ImQty"].Tag.ToDouble(0d) + workingRow["ImQty"].ToInt32();

                        // A null idur shows an empty cell and adds 0 to the ImDuration total.
                        double duration = 0;
                        string idur;
                        if (workingRow["idur"].IsNullOrDbNull() == false)
                        {
                            duration = workingRow["idur"].ToDouble(0);
                            TimeSpan inTsExc = TimeSpan.FromSeconds(duration);
                            idur = ConversionFunctions.TimeSpanToString(inTsExc, true);
                        }
                        else
                        {
                            idur = null;
                        }
                        workStationNode.Cells.Add(new Cell(idur) { StyleNormal = ElementStyleQty });
                     
                        toolingNode.Cells["ImDuration"].Tag = toolingNode.Cells["ImDuration"].Tag.ToDouble(0d) + duration;

                        string start = null;
                        if (workingRow["StartTime"].IsNullOrDbNull() == false)
                        {
                            // Only the date part is shown; the time of day is dropped.
                            var date = workingRow["StartTime"].ToDateTimeNullable();
                            if (date.HasValue)
                            {
                                var startDate = workingRow["StartTime"].ToDateTime(true);
                                start = startDate.ToShortDateString();
                            }
                        }
                        workStationNode.Cells.Add(new Cell(start) { StyleNormal = ElementStyleQty });

                        string strLength = null;
                        if (workingRow["strLength"].IsNullOrDbNull() == false)
                        {
                            strLength = workingRow["strLength"].ToStringValue();
                        }
                        workStationNode.Cells.Add(new Cell(strLength) { StyleNormal = ElementStyleQty });

                        string code = null;
                        if (workingRow["code"].IsNullOrDbNull() == false)
                        {
                            code = workingRow["code"].ToStringValue();
                        }
                        workStationNode.Cells.Add(new Cell(code) { StyleNormal = ElementStyleQty });


                        toolingNode.Nodes.Add(workStationNode);
                    }

                }

                // The last tooling node has no following row to close it, so its totals are
                // written here.
                WriteToolingTotals(toolingNode);
            }

            return output;
        }

        private static void WriteToolingTotals(ToolingNode toolingNode)
        {
            // With zero or one workstation child nothing is written: a single child already shows
            // its own values, so the produced and duration cells stay empty and ImQty keeps the
            // first row's text. With two children of qty 3 and 5, the produced cell reads the
            // translated "Produites :" label followed by 8.
            if (toolingNode != null && toolingNode.Nodes.Count > 1)
            {
                toolingNode.Cells["ImCountProducedPieces"].Text = Traduction.TradWord("Produites :") + " " + toolingNode.Cells["ImCountProducedPieces"].Tag.ToString();
                toolingNode.Cells["ImDuration"].Text = Traduction.TradWord("Produites :") + " " + ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(toolingNode.Cells["ImDuration"].Tag.ToDouble(0d)), true);
                toolingNode.Cells["ImQty"].Text = toolingNode.Cells["ImQty"].Tag.ToString();
            }
        }
    }
}
