/*
 * Shows how many drawings a project has in each status as a pie chart inside a Windows Forms user
 * control. The caller sets ComID and then calls LoadStatus, which reads status and count rows from
 * the drawing factory and turns each status code into its translated label. It then replaces the
 * points of a pie chart that persists across reloads.
 */
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm.Drawing;
using System;
using Core = ValvoNia;
using Traduction = ValvoNia.Base.Traduction;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

namespace ElnoRa.Data.Alridex
{
    public class DrawingStatusChart : SpUserControl
    {
        /// <summary>
        /// Backing field for ComID, the project identifier that LoadStatus passes to the status
        /// query.
        /// </summary>
        private int comID;
        private PieChart pieChart;
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private ElnoRa.Chart.ChartControl chartControl1;
        public int ComID
        {
            get
            {
                return comID;
            }
            set
            {
                comID = value;
            }
        }
        public DrawingStatusChart()
        {
            InitializeComponent();
            // Hidden from construction; only LoadStatus makes it visible, and only once at least
            // one status row has been read.
            Visible = false;
        }
        public void LoadStatus()
        {
            // The pie chart is created and attached once; later calls reuse it and replace only
            // its points.
            if (pieChart == null)
            {
                pieChart = new PieChart(null);
                chartControl1.SetChart(pieChart, false);
            }
            pieChart.Title = Traduction.TradWord("Status");
            List<PiePoint> piePoints = new List<PiePoint>();
            // Reads the per-status drawing counts for the project in ComID, so set ComID before
            // calling.
            var Reader = Drawing_Factory.GetStatutDrawingForProject(ComID);
            try
            {
                while (Reader.Read())
                {
                    // A null or unconvertible Count falls back to 0.
                    PiePoint point = new PiePoint(((Core.Base.Enums.DrawingStatus)Convert.ToInt32(Reader["Status"])).GetTrad(), Reader["Count"].ToInt32(0), null);
                    piePoints.Add(point);
                }
            }
            finally
            {
                // Closed in finally so the reader is released even if a row fails to convert.
                Reader.Close();
                Reader.Dispose();
            }
            // SetPoints runs before the count check, so a reload that returns no rows still
            // empties the chart's points.
            pieChart.SetPoints(piePoints, null);
            // With no rows the control keeps its current visibility.
            if (piePoints.Count > 0)
            {
                pieChart.InvalidateRender();
                Visible = true;
            }
        }
        /// <summary>
        /// The components container is disposed only on an explicit dispose, before the base
        /// control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the chart control inside the panel and the panel inside this control, so the chart
        /// fills the whole control; layout is suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            panelEx2 = new DevComponents.DotNetBar.PanelEx();
            chartControl1 = new ElnoRa.Chart.ChartControl();
            panelEx2.SuspendLayout();
            SuspendLayout();

            panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx2.Controls.Add(chartControl1);
            panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            panelEx2.Location = new System.Drawing.Point(0, 0);
            panelEx2.Name = "panelEx2";
            panelEx2.Size = new System.Drawing.Size(361, 158);
            panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx2.Style.GradientAngle = 90;
            panelEx2.TabIndex = 0;
            // 
            // chartControl1
            // 
            chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            chartControl1.Location = new System.Drawing.Point(0, 0);
            chartControl1.Name = "chartControl1";
            chartControl1.Size = new System.Drawing.Size(361, 158);
            chartControl1.TabIndex = 0;
            // 
            // DrawingStatusChart
            // 
            base.Controls.Add(panelEx2);
            base.Name = "DrawingStatusChart";
            base.Size = new System.Drawing.Size(361, 158);
            panelEx2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
