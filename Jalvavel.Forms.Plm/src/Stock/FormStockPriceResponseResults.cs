/*
 * Shows the outcome of a stock price import as a read-only, scrollable list in a dialog. The
 * manager's constructor turns each result into one line of text, puts it into the form's text box
 * and sets a translated title. The OK button is wired and unwired through the manager's
 * HandleEvents and UnhandleEvents, and a click closes the dialog with an OK result.
 */
using Core = ValvoNia;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Read-only results dialog; the text is filled in by FormStockPriceResponseResultsManager,
    /// which also wires the OK button.
    /// </summary>
    public class FormStockPriceResponseResults : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;

        public FormStockPriceResponseResults() : base()
        {
            InitializeComponent();
        }

        #region TypedDesigner

        /// <summary>
        /// Releases the designer container only on an explicit dispose, and only when it was
        /// created, then lets the base class release its own members.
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

        #endregion TypedDesigner


        internal DevComponents.DotNetBar.ButtonItem btnOk;
        /// <summary>
        /// Internal so the manager in this assembly can write the result text directly.
        /// </summary>
        internal SpTextBox tbResults;

        /// <summary>
        /// BeginInit and SuspendLayout at the start pair with EndInit and ResumeLayout at the end,
        /// so the inherited status bar and panel lay out once. WordWrap off with both scroll bars
        /// keeps each result on a single row.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockPriceResponseResults));
            this.tbResults = new Core.UI.SpTextBox();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnOk });
            this.stateBar.Location = new System.Drawing.Point(0, 235);
            this.stateBar.Size = new System.Drawing.Size(480, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbResults);
            this.pnlPrincipal.Size = new System.Drawing.Size(480, 235);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // tbRolesStacks
            // 
            this.tbResults.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbResults.FocusHighlightEnabled = true;
            this.tbResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbResults.Border.Class = "TextBoxBorder";
            this.tbResults.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbResults.DisabledBackColor = System.Drawing.Color.White;
            this.tbResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbResults.Location = new System.Drawing.Point(0, 0);
            this.tbResults.Multiline = true;
            this.tbResults.Name = "tbRolesStacks";
            this.tbResults.PreventEnterBeep = true;
            this.tbResults.ReadOnly = true;
            this.tbResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbResults.Size = new System.Drawing.Size(480, 235);
            this.tbResults.TabIndex = 0;
            this.tbResults.WordWrap = false;
            //
            //btnOk
            //
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "btnOk";
            //
            // FormRecalcStock
            // 
            this.ClientSize = new System.Drawing.Size(480, 277);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(500, 320);
            this.Name = "FormRecalcStock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    public sealed class FormStockPriceResponseResultsManager : FormBaseDialogManager<FormStockPriceResponseResults>
    {
        /// <summary>
        /// Builds one line per result, e.g. "Statut 3 Ligne 12 Article 40x20: message details". An
        /// empty or null list leaves the text box empty.
        /// </summary>
        public FormStockPriceResponseResultsManager(List<IPriceResponseImportResultDto> results) : base()
        {
            // Stays empty when there are no results, so the dialog opens blank.
            var text = "";

            if (results != null && results.Any())
            {
                // Labels are translated once, outside the loop, and reused for every line.
                string key = ValvoNia.Base.Traduction.TradWord("Statut");
                string key2 = ValvoNia.Base.Traduction.TradWord("Ligne");

                foreach (var result in results)
                {
                    // Each optional part carries its own leading text or space, so a missing part
                    // leaves no double space.
                    var line = $" {key2} {result.Index}".If(result.Index != 0);
                    var article = $" {result.StockArticleName}".If(result.StockArticleName != null);
                    var dims = $" {result.Dimensions}".If(result.Dimensions != null);
                    var details = $" {result.Details}".If(!String.IsNullOrEmpty(result.Details));
                    // KeyTrad is passed through translation; only Details is appended as given.
                    text += $"{key} {result.LineNumber}{line}{article}{dims}: {ValvoNia.Base.Traduction.TradWord(result.KeyTrad)}{details}";
                    // Every line ends with a newline, including the last.
                    text += Environment.NewLine;
                }
            }

            Form.tbResults.Text = text;
            // Puts the caret at the start with nothing selected, so the box opens scrolled to the
            // first line.
            Form.tbResults.Select(0, 0);
            base.Form.Text = ValvoNia.Base.Traduction.TradWord("Import du résultat");
        }

        #region Events

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += BtnOk_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Detaching in step with HandleEvents keeps a re-wired form from closing twice per
            // click.
            Form.btnOk.Click -= BtnOk_Click;
        }

        #endregion Events

        #region Form Events

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets the caller of ShowDialog read OK.
            Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            Form.Close();
        }

        #endregion Form Events
    }
}
