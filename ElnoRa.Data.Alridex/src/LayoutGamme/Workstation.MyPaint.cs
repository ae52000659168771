/*
 * Draws a layout workstation box and keeps its stored position in step with its on-screen
 * location. MyPaint draws the fill, icon, caption, connector handles, signal icons and, in
 * Production mode, a progress bar and a quantity/time label; it then disposes the four shape paths
 * and clears the recalculateBounds and nonEditString flags. OnMouseClick sets nonEditString and
 * routes left clicks on a connector handle to OnConnectorClick. SetXmlFilePos clamps the box,
 * grows the layout if needed and saves the grid-snapped position divided by zoomLevel;
 * GetXmlFilePos multiplies it back. OnParentChanged sets the visibility and enabled state of the
 * tooling zones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Base;
using NormeLin.Base;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using NormeLin.Plm;
using NormeLin.Plm.WorkstationView;
using SPC = ElnoRa.Data.Alridex;
using ElnoRa.ZoneControl;

using WorkstationView = NormeLin.Plm.WorkstationView;
using ProgressMonitor = ValvoNia.Base.ProgressMonitor;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public partial class Workstation : PictureBox, IGridItem
    {
        internal void MyPaint(System.Drawing.Graphics graphics)
        {
            ProgressMonitor.ProgressMonitorData progressMonitorData = default;
            Layout layout = Parent as Layout;

            // Every render setting is chosen for speed over quality, because this runs for every
            // workstation on each repaint of the layout.
            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            graphics.InterpolationMode = InterpolationMode.Low;
            graphics.CompositingQuality = CompositingQuality.HighSpeed;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

            // The selected fill takes priority; the normal fill is drawn only in Design after a
            // bounds recalculation, or in Production after a click, so an unselected box otherwise
            // stays unfilled.
            if (layout is object && layout.SelectedWorkstations.Contains(this))
            {
                graphics.FillPath(this.brushSelectedFillPath, this.rectBorderPath);
            }
            else if ((this.recalculateBounds && layout.Mode == WorkflowMode.Design) || (layout.Mode == WorkflowMode.Production && this.nonEditString))
            {
                graphics.FillPath(this.brushFillPath, this.rectBorderPath);
            }

            if (icon is object)
            {
                // The icon is converted and resized to imageBounds on every paint, and both
                // bitmaps are disposed by the using blocks.
                using (Image img = icon.ToBitmap())
                {
                    using (Image tempImage = img.ResizeImage(this.imageBounds.Size))
                    {
                        graphics.DrawImage(tempImage, this.imageBounds.X, this.imageBounds.Y);
                    }

                }
            }

            graphics.DrawString(Text, this.textFont, System.Drawing.Brushes.DimGray, this.textBounds, this.textFormat);


            if (!layout.ReadOnly)
            {
                // nonEditString is set by OnMouseClick and cleared at the end of this method, so
                // the four connector handles appear only on the paint that follows a click in an
                // editable Design layout.
                if (layout.Mode == WorkflowMode.Design && this.nonEditString)
                {
                    graphics.FillRectangle(Brushes.White, this.connectorLeft.AnchorZone);
                    graphics.DrawRectangle(this.rectPen, this.connectorLeft.AnchorZone.X, this.connectorLeft.AnchorZone.Y, this.connectorLeft.AnchorZone.Width, this.connectorLeft.AnchorZone.Height);
                    graphics.FillRectangle(Brushes.White, this.connectorDown.AnchorZone);
                    graphics.DrawRectangle(this.rectPen, this.connectorDown.AnchorZone.X, this.connectorDown.AnchorZone.Y, this.connectorDown.AnchorZone.Width, this.connectorDown.AnchorZone.Height);
                    graphics.FillRectangle(Brushes.White, this.connectorUp.AnchorZone);
                    graphics.DrawRectangle(this.rectPen, this.connectorUp.AnchorZone.X, this.connectorUp.AnchorZone.Y, this.connectorUp.AnchorZone.Width, this.connectorUp.AnchorZone.Height);
                    graphics.FillRectangle(Brushes.White, this.connectorRight.AnchorZone);
                    graphics.DrawRectangle(this.rectPen, this.connectorRight.AnchorZone.X, this.connectorRight.AnchorZone.Y, this.connectorRight.AnchorZone.Width, this.connectorRight.AnchorZone.Height);
                }
            }
            // The order is exit, exit bench, then entry bench; icons are drawn right to left, so
            // the first added ends up rightmost.
            List<Icon> imageList = new List<Icon>();

            if (this.WorkstationItem.LayoutExitEnabled)
            {
                imageList.Add(SPC.Properties.Resources.EndPointIco16x16);
            }

            if (this.WorkstationItem.ExitBenchEnabled)
            {
                imageList.Add(SPC.Properties.Resources.EndBench16);
            }

            if (this.WorkstationItem.EntryBenchEnabled)
            {
                imageList.Add(SPC.Properties.Resources.EntryBench16);
            }

            float x = -1;
            float y = -1;

            this.SetBarOperationTypeRegion();

            // Icons are laid out from the right edge leftwards. With Right = 200, a 1-unit inset
            // of 1, signal width 16 and imageOffset 2, the first icon lands at x = 181 and the
            // second at 163.
            x = this.controlBounds.Right - this.dpiManager.GetX(1);
            y = this.controlBounds.Top + this.imageOffset;
            foreach (Icon ico in imageList)
            {
                x -= this.signalSize.Width + this.imageOffset;
                graphics.DrawImage(((Image)ico.ToBitmap()).ResizeImage(this.signalSize), x, y);
            }

            if (layout.Mode == WorkflowMode.Production)
            {
                if (!(this.workstationItem.ProgressValue is null))
                {
                    // The progress bar sits at 10 by 11 scaled units from the top left and is 25
                    // units wide. With zoomLevel 2 and GetX/GetY returning their input, that gives
                    // (20, 22, 50, spaceY - 40).
                    this.zoneControl2.Bound = new RectangleF(
                        this.dpiManager.GetX(10) * this.zoomLevel,
                        this.dpiManager.GetY(11) * this.zoomLevel,
                        this.zoomLevel * dpiManager.GetX(25),
                        this.spaceY - this.dpiManager.GetY(20) * this.zoomLevel);

                    progressMonitorData = this.workstationItem.ProgressValue;
                    progressMonitorData.Style = ProgressMonitor.ProgressStyle.VerticalPercent;

                    using (Font font = new Font(this.Font.FontFamily, this.dpiManager.GetY(8) * this.zoomLevel))
                    {
                        progressMonitorData.Draw(graphics, Rectangle.Round(this.zoneControl2.Bound), font);

                        // The centred vertical percentage text is added only when the monitor
                        // holds exactly one entry.
                        if (progressMonitorData.Count == 1)
                        {
                            using (StringFormat stringFormat = new StringFormat())
                            {
                                stringFormat.Alignment = StringAlignment.Center;
                                stringFormat.LineAlignment = StringAlignment.Center;
                                stringFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                                stringFormat.Trimming = StringTrimming.Character;

                                graphics.DrawString(string.Format($"{ (float)progressMonitorData[0].FillValue.Value }%"), font, System.Drawing.Brushes.Black, this.zoneControl2.Bound, stringFormat);
                            }
                        }
                    }
                }


                WorkstationView.ProductionInfo productionInfo = this.workstationItem.WorkstationViewRow.DisplayedInfo;

                if (!(productionInfo is null))
                {

                    string quantityString;

                    // If the time cannot be formatted, for example when TimeSpan.FromSeconds
                    // overflows, the label falls back to "(quantity)" and the tooltip body keeps
                    // its previous text.
                    try
                    {
                        quantityString = string.Format($"{ productionInfo.Quantity }x { ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(productionInfo.Time), true, false, false) }");

                        this.superTooltipInfo.BodyText = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(productionInfo.Time), true, true, false);
                    }
                    catch
                    {
                        quantityString = string.Format($"({ productionInfo.Quantity })");
                    }


                    Font font = new Font(this.Font.FontFamily, this.Font.SizeInPoints * this.zoomLevel, FontStyle.Bold);
                    SizeF size = graphics.MeasureString(quantityString, font);

                    // The label starts just below the signal row when there are icons. With Top 0,
                    // imageOffset 2, signal height 16 and 5 scaled units of 5, it starts at 2 + 16
                    // + 2 - 5 = 15.
                    float operationTypeHeight = this.controlBounds.Top + this.imageOffset;
                    if (imageList.Count > 0)
                    {
                        operationTypeHeight += this.signalSize.Height + this.imageOffset - this.dpiManager.GetY(5) * this.zoomLevel;
                    }

                    // The box is 60 units wide and starts 65 units left of the right edge, so it
                    // ends 5 scaled units inside the border.
                    this.zoneControl1.Bound = new RectangleF(
                        this.controlBounds.Right - this.dpiManager.GetX(65) * this.zoomLevel,
                        operationTypeHeight,
                        this.dpiManager.GetX(60) * this.zoomLevel,
                        this.dpiManager.GetY(28) * this.zoomLevel);

                    using (StringFormat stringFormat = new StringFormat())
                    {
                        stringFormat.Trimming = StringTrimming.Word;

                        Brush brush = System.Drawing.Brushes.ForestGreen;
                        // Green shows a normal count and red shows one flagged as an error.
                        if (productionInfo.Error)
                        {
                            brush = System.Drawing.Brushes.Red;
                        }

                        graphics.DrawString(quantityString, font, brush, this.zoneControl1.Bound, stringFormat);
                    }
                }
            }


            // After this the shape paths are disposed, so they must be rebuilt before the next
            // MyPaint fills rectBorderPath.
            this.rectPath.Dispose();
            this.rectBorderPath.Dispose();
            this.rectTopPath.Dispose();
            this.rectBottomPath.Dispose();

            // Clearing both flags ensures the extra fill and the connector handles last for one
            // paint only.
            this.recalculateBounds = false;
            this.nonEditString = false;
        }


        internal void SetXmlFilePos()
        {
            int x = default, y = default, xSide = default, ySide = default;

            Size layoutBounds = default;

            // Without a Layout parent the method does nothing and the stored position is left
            // untouched.
            if (!(this.Parent as Layout is null))
            {

                Layout layout = this.Parent as Layout;


                PointF giuntura;

                Point bounds = this.Location;

                // The right edge plus a margin of 100 scaled by zoomLevel. With a ratio of
                // 1.5, a box at X=400 and width 120 gives x = 400 + 120 + 150 = 670. This is
                // compared with layout.Width to decide whether the box overflows on the right.
                x = bounds.X + this.Width + (int)ValvoNia.Base.Tools.Math.Round(100 * this.zoomLevel, false);

                bounds = this.Location;

                y = bounds.Y + this.Height + (int)ValvoNia.Base.Tools.Math.Round(100 * this.zoomLevel, false);

                bounds = this.Location;


                // xSide and ySide are -1 when the box starts above or left of the origin, 1 when
                // its far edge plus margin passes the layout size, and 0 otherwise.
                if (bounds.X < 0)
                {
                    xSide = -1;
                }
                else if (x > layout.Width)
                {
                    xSide = 1;
                }

                bounds = this.Location;


                if (bounds.Y < 0)
                {
                    ySide = -1;
                }
                else if (y > layout.Height)
                {
                    ySide = 1;
                }


                // Only overflow past the top or left moves the box: the offending coordinate is
                // set to 0. Overflow on the right or bottom alone leaves Location as it is, and
                // the layout is grown below instead.
                if (xSide == -1 && ySide == -1)
                {
                    this.Location = Point.Empty;
                }
                else if (xSide == 0 && ySide == -1)
                {
                    bounds = this.Location;

                    this.Location = new Point(bounds.X, 0);
                }
                else if (xSide == 1 && ySide == -1)
                {
                    bounds = this.Location;
                    this.Location = new Point(bounds.X, 0);
                }
                else if (xSide == -1 && ySide == 1)
                {
                    this.Location = new Point(0, this.Location.Y);
                }
                else if (xSide == -1 && ySide != 1)
                {

                    this.Location = new Point(0, this.Location.Y);

                }


                UpdateGridLocation();

                // When both dimensions of the minimum size exceed the current layout, both are
                // enlarged with a single Refresh; otherwise only the dimension that is too small
                // grows. For example, a minimum of 900×500 against 800×600 sets only LayoutWidth
                // to 900.
                layoutBounds = layout.GetMinSizeLayout();

                if (layoutBounds.Width > layout.LayoutWidth && layoutBounds.Height > layout.LayoutHeight)
                {
                    layout.LayoutWidth = layoutBounds.Width;
                    layout.LayoutHeight = layoutBounds.Height;
                    layout.Refresh();
                }
                else if (layoutBounds.Width > layout.LayoutWidth)
                {
                    layout.LayoutWidth = layoutBounds.Width;
                    layout.Refresh();
                }
                else if (layoutBounds.Height > layout.LayoutHeight)
                {
                    layout.LayoutHeight = layoutBounds.Height;
                    layout.Refresh();
                }


                // The snapped grid position is in scaled pixels. Dividing by zoomLevel
                // stores it at unit scale, which is the inverse of the multiplication in
                // GetXmlFilePos. With ratio 1.5, a grid point of (300, 150) is stored as (200,
                // 100).
                giuntura = layout.GetGridPos(new PointF(this.Location.X, this.Location.Y));



                Point _new = Point.Round(new PointF(giuntura.X / this.zoomLevel, giuntura.Y / this.zoomLevel));
                Point old = new Point(this.workstationItem.WorkstationXmlSerialize.X, this.workstationItem.WorkstationXmlSerialize.Y);

                // Comparing the rounded unit-scale points avoids writing the stored position when
                // snapping gives the same spot.
                bool changed = (_new != old);




                if (changed)
                {
                    // In read-only or Production layouts, moving the box leaves the stored
                    // coordinates unchanged.
                    if (layout.ReadOnly == false && layout.Mode == WorkflowMode.Design)
                    {
                        this.workstationItem.WorkstationXmlSerialize.X = _new.X;
                        this.workstationItem.WorkstationXmlSerialize.Y = _new.Y;

                    }
                }
            }
        }

        /// <summary>
        /// Restores the screen position from the stored coordinates, scaled by zoomLevel and
        /// rounded to whole pixels. It is the reverse of SetXmlFilePos.
        /// </summary>
        internal void GetXmlFilePos()
        {
            PointF newLoc = new PointF(this.workstationItem.WorkstationXmlSerialize.X * this.zoomLevel, this.workstationItem.WorkstationXmlSerialize.Y * this.zoomLevel);

            this.Location = Point.Round(newLoc);

            // Location is set first so that the grid position is updated from the restored point,
            // in the same order as in SetXmlFilePos.
            UpdateGridLocation();
        }


        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // buttonZones and checkBoxZones are indexed in parallel with ToolingLinkCollection, so
            // each must have at least as many entries as there are tooling links.
            for (int i = 0; i < this.workstationItem.WorkstationViewRow.ToolingLinkCollection.Count; i++)
            {
                this.buttonZones[i].Visible = this.GetToolingIconVisibility(this.workstationItem.WorkstationViewRow.ToolingLinkCollection[i]);
                this.checkBoxZones[i].Visible = this.GetCheckBoxVisibility(this.workstationItem.WorkstationViewRow.ToolingLinkCollection[i]);
                // GetCheckBoxEnability takes no link, so every check box gets the same enabled
                // state.
                this.checkBoxZones[i].Enabled = this.GetCheckBoxEnability();
            }
        }



        protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, height, specified);
        }


        protected override void OnMouseClick(MouseEventArgs e)
        {
            // This flag is set before any check, so right clicks and clicks in read-only or
            // Production layouts still trigger the extra fill on the next paint.
            this.nonEditString = true;


            Layout layout = Parent as Layout;

            if (!layout.ReadOnly)
            {
                if (layout.Mode == WorkflowMode.Design)
                {
                    if (e.Button == MouseButtons.Left)
                    {

                        // Zones are tested up, right, left, down, so where handles overlap only
                        // the first match is handled.
                        if (this.connectorUp.AnchorZone.Contains(e.Location))
                        {
                            OnConnectorClick(this.connectorUp);
                        }
                        else if (this.connectorRight.AnchorZone.Contains(e.Location))
                        {
                            OnConnectorClick(this.connectorRight);
                        }
                        else if (this.connectorLeft.AnchorZone.Contains(e.Location))
                        {
                            OnConnectorClick(this.connectorLeft);
                        }
                        else if (this.connectorDown.AnchorZone.Contains(e.Location))
                        {
                            OnConnectorClick(this.connectorDown);
                        }
                    }


                }
            }

            // The base call comes last, so MouseClick subscribers run after any connector click
            // has been handled.
            base.OnMouseClick(e);
        }




    }



}
