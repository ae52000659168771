using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace ValvoNia.Base.ProgressMonitor
{
    /// <summary>
    /// Contains the progression bar data.
    /// Progression bar can be viewed as an horizontal or
    /// vertical.
    /// </summary>
    public partial class ProgressMonitorData : CollectionBase
    {
        private bool waitingData;
        private string text = string.Empty;
        private ProgressStyle style;
        private Color backGroundColor = Color.White;
        private Color borderColor = Color.Gray;

        public bool WaitingData
        {
            get { return waitingData; }
        }

        public ProgressMonitorValues this[int index]
        {
            get
            {
                return (ProgressMonitorValues)this.List[index];
            }
        }

        public string Text
        {
            get { return text; }
        }

        public ProgressStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public Color BackGroundColor
        {
            get { return backGroundColor; }
            set { backGroundColor = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProgressMonitorData()
        {
            waitingData = true;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="text">
        /// Text of the Progression bar.
        /// </param>
        public ProgressMonitorData(string text)
        {
            this.text = text;
        }

        #endregion

        #region  Methods

        /// <summary>
        /// Add data to the Progression bar.
        /// </summary>
        /// <param name="values">
        /// Data to add to the Progression bar.
        /// </param>
        public void AddValues(ProgressMonitorValues values)
        {
            // Each value set can belong to only one ProgressMonitorData. Adding a set that is
            // already attached to one throws, which keeps the back reference set below consistent.
            if (values.ProgressMonitorData != null)
                throw new InvalidOperationException();
            this.List.Add(values);
            // The back reference is set only after the list add succeeds.
            values.ProgressMonitorData = this;
        }

        /// <summary>
        /// Returns an empty string, so list and debug displays show no text for this object.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Get all the ProgressMonitorValue types.
        /// </summary>
        /// <returns>
        /// Return a Dictionary in which the keys are the type of ProgressMonitorValue.
        /// The values are the color associated with the ProgressMonitorValue.
        /// </returns>
        public Dictionary<string, Color> GetAllValueType()
        {
            Dictionary<string, Color> allValueType = new Dictionary<string, Color>();

            // An empty list returns an empty dictionary. The do/while needs at least one item,
            // which this guard ensures.
            if (this.List.Count > 0)
            {
                // Get all the types of ProgressMonitorValue
                int iProgressDataIndex = 0;
                do
                {
                    if (((ProgressMonitorValues)this.List[iProgressDataIndex]).FillValueEnabled)
                    {
                        string s = ((ProgressMonitorValues)this.List[iProgressDataIndex]).FillValue.Text;
                        if (!allValueType.ContainsKey(s))
                        {
                            allValueType.Add(s,
                                             ((ProgressMonitorValues)this.List[iProgressDataIndex]).FillValue.Color);
                        }
                    }
                    // Get all datas
                    foreach (ProgressMonitorValue val in ((ProgressMonitorValues)this.List[iProgressDataIndex]).Values)
                    {
                        if (!allValueType.ContainsKey(val.Text))
                        {
                            allValueType.Add(val.Text, val.Color);
                        }
                    }
                    ++iProgressDataIndex;
                } while (iProgressDataIndex < this.List.Count);
            }
            return allValueType;
        }

        /// <summary>
        /// Builds the summary table and renders it to a new bitmap that the caller owns and should
        /// dispose. Returns null when there are no rows or no value columns, so callers must check
        /// for null.
        /// </summary>
        public Image GetImage(Font font)
        {
            ValvoNia.Base.Table.Table table = ConstructTable();

            if (table.Rows.Count <= 0 || table.ColumnCount <= 0)
                return null;

            table.Font = font;

            ValvoNia.Base.Table.TableRenderer renderer = new Table.TableRenderer(table);
            SizeF size = renderer.GetSize();

            // Adds one pixel to each side of the measured size so the right and bottom border
            // lines fall inside the bitmap.
            Bitmap image = new Bitmap((int)size.Width + 1, (int)size.Height + 1);

            using (Graphics gr = Graphics.FromImage(image))
            {
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                renderer.Paint(gr);
            }

            return image;
        }

        /// <summary>
        /// Older fixed-layout rendering. Each column is at least CellWidth wide and widens to fit
        /// its widest label or value plus the left padding. All sizes are scaled by the screen DPI.
        /// </summary>
        [Obsolete("GetImageOld is deprecated, please use GetImage instead.")]
        public Image GetImageOld(Font font)
        {
            Rectangle recImage;

            int CellHeight = 26;
            int CellWidth = 50;
            int Margin = 5;
            int CellPaddingLeft = 15;
            int totalWidth = 0;
            int width = 0;
            DpiManager dpiManager = null;
            Font boldFont = new Font(font, FontStyle.Bold);
            Font regularFont = new Font(font, FontStyle.Regular);

            #region Traitements préalables

            //Dictionary contenant tous les types de valeurs possibles et leur coloris correspondant
            Dictionary<string, Color> valueTypes = GetAllValueType();

            //Contient la longueur des cellules d'entête
            Dictionary<string, int> columnWidth = new Dictionary<string, int>();

            //Mesure la longueur des cellules d'entêtes à partir de la dimension des libellés des valeurs
            using (Bitmap measureBitmap = new Bitmap(1, 1))
            using (Graphics Gr = Graphics.FromImage(measureBitmap))
            {
                dpiManager = DpiManager.GetFrom(Gr);
                CellHeight = dpiManager.GetY(CellHeight);
                CellWidth = dpiManager.GetX(CellWidth);
                Margin = dpiManager.GetY(Margin);
                CellPaddingLeft = dpiManager.GetY(CellPaddingLeft);

                foreach (KeyValuePair<string, Color> vt in valueTypes)
                {
                    columnWidth.Add(vt.Key, CellWidth);
                    SizeF size = Gr.MeasureString(vt.Key.Trim(), boldFont);
                    width = (int)size.Width;
                    if (width > columnWidth[vt.Key] - CellPaddingLeft)
                        columnWidth[vt.Key] = width + CellPaddingLeft;
                }

                columnWidth.Add(this.text, CellWidth);
                SizeF _size = Gr.MeasureString(text.Trim(), boldFont);
                width = (int)_size.Width;
                if (width > columnWidth[text] - CellPaddingLeft)
                    columnWidth[text] = width + CellPaddingLeft;

                //Mesure la longueur des cellules d'entêtes à partir de la dimension des libellés des rows
                foreach (ProgressMonitorValues progressMonitorValues in this)
                {
                    _size = Gr.MeasureString(progressMonitorValues.Text.Trim(), boldFont);
                    width = (int)_size.Width;
                    if (width > columnWidth[text] - CellPaddingLeft)
                        columnWidth[text] = width + CellPaddingLeft;

                    if (progressMonitorValues.FillValue != null)
                    {
                        _size = Gr.MeasureString(progressMonitorValues.FillValue.Value.ToString(),
                                                 regularFont);
                        width = (int)_size.Width;
                        if (width > columnWidth[progressMonitorValues.FillValue.Text] - CellPaddingLeft)
                        {
                            columnWidth[progressMonitorValues.FillValue.Text] = width + CellPaddingLeft;
                        }
                    }
                    foreach (var pmv in progressMonitorValues.Values)
                    {
                        var strPmv = pmv.Value.ToString();
                        if (!String.IsNullOrEmpty(pmv.DisplayValue))
                            strPmv = String.Format("{0} : {1}", pmv.DisplayValue, strPmv);
                        _size = Gr.MeasureString(strPmv, regularFont);
                        width = (int)_size.Width;
                        if (width > columnWidth[pmv.Text] - CellPaddingLeft)
                            columnWidth[pmv.Text] = width + CellPaddingLeft;
                    }
                }
            }

            //Define required width
            totalWidth = columnWidth.Values.Sum();

            #endregion

            // One header row plus one row per item. The extra scaled pixel keeps the closing
            // border line inside the image.
            recImage = new Rectangle(Margin, Margin, totalWidth + dpiManager.GetX(1), (Count + 1) * CellHeight + dpiManager.GetY(1));

            Pen p = new Pen(Brushes.Black, (float)dpiManager.GetX(1));

            Bitmap image = new Bitmap(
                totalWidth + dpiManager.GetX(1) + (2 * Margin),
                (Count + 1) * CellHeight + dpiManager.GetY(1) + (2 * Margin));

            // dessin de la partie entête de la table
            using (Graphics gr = Graphics.FromImage(image))
            {
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                Dictionary<string, int> Xs = new Dictionary<string, int>();
                // The padding is reset here from the measuring value to a smaller drawing offset.
                CellPaddingLeft = dpiManager.GetX(4);
                int X = 0;
                // Value columns start after the first column, which holds the monitor text and the
                // item labels.
                int nbHeader = columnWidth[text];
                foreach (var vt in valueTypes)
                {
                    X = recImage.Left + nbHeader;
                    nbHeader += columnWidth[vt.Key];

                    Point pt1 = new Point(X, recImage.Top + dpiManager.GetY(1));
                    Point pt2 = new Point(X, recImage.Bottom - dpiManager.GetY(1));
                    gr.DrawLine(p, pt1, pt2);

                    using (SolidBrush headerBrush = new SolidBrush(vt.Value))
                    {
                        gr.DrawString(vt.Key, boldFont, headerBrush, new PointF(
                                                                                           X + CellPaddingLeft,
                                                                                           dpiManager.GetY(12)));
                    }

                    Xs.Add(vt.Key, X);
                }

                gr.DrawString(this.text, boldFont, Brushes.Black,
                                new PointF(CellPaddingLeft + dpiManager.GetX(5), dpiManager.GetY(12)));

                //Draw rectange
                gr.DrawRectangle(p, recImage);


                // dessin de la partie corps de la table
                int currentRow = 0;
                foreach (ProgressMonitorValues progressMonitorValues in this)
                {
                    // Row 0 is the header, so item rows start one cell height down.
                    int Y = recImage.Top + CellHeight * (currentRow + 1);


                    Point pt5 = new Point(recImage.Left + dpiManager.GetX(1), Y);
                    Point pt6 = new Point(recImage.Right - dpiManager.GetX(1), Y);
                    gr.DrawLine(p, pt5, pt6);

                    // AddSubcellule progression Bar header
                    gr.DrawString(progressMonitorValues.Text.Trim(),
                                boldFont,
                                Brushes.Black,
                                new PointF(CellPaddingLeft + dpiManager.GetX(5), Y + dpiManager.GetY(8)));

                    if (progressMonitorValues.FillValue != null)
                    {
                        gr.DrawString(progressMonitorValues.FillValue.Value.ToString(),
                                    regularFont, Brushes.Black,
                                    new PointF(Xs[progressMonitorValues.FillValue.Text] + CellPaddingLeft, Y + dpiManager.GetY(8)));

                    }


                    // AddSubcellule value
                    foreach (ProgressMonitorValue progressMonitorValue in progressMonitorValues.Values)
                    {
                        var strPmv = progressMonitorValue.Value.ToString();
                        if (!String.IsNullOrEmpty(progressMonitorValue.DisplayValue))
                            strPmv = String.Format("{0} : {1}", progressMonitorValue.DisplayValue, strPmv);

                        gr.DrawString(strPmv,
                                    regularFont, Brushes.Black, new PointF(
                                                                                            Xs[
                                                                                                progressMonitorValue
                                                                                                    .
                                                                                                    Text] +
                                                                                            CellPaddingLeft, Y + dpiManager.GetY(8)));
                    }
                    currentRow++;
                }
            }

            p.Dispose();
            boldFont.Dispose();
            regularFont.Dispose();

            return image;
        }

        /// <summary>
        /// Draw the Progression monitor bar from the data.
        /// </summary>
        /// <param name="graphics">
        /// The graphic object of the control where the bar has to
        /// be drawn.
        /// </param>
        /// <param name="bounds">
        /// The bounds of the control where the bar has to be drawn.
        /// </param>
        /// <param name="font">
        /// The font use to draw the values.Only the Horizontal bar use this parameter.
        /// </param>
        public void Draw(System.Drawing.Graphics graphics, Rectangle bounds, Font font)
        {
            switch (this.style)
            {
                case ProgressStyle.Horizontal:
                    DrawHorizontal(graphics, bounds, font);
                    break;
                case ProgressStyle.Vertical:
                    DrawVertical(graphics, bounds);
                    break;
            }
        }

        /// <summary>
        /// Draw the ProgressMonitorValue into the visible
        /// bounds of the graphic context.
        /// </summary>
        /// <param name="graphics">
        /// Graphic contest to draw.
        /// </param>
        /// <param name="font">
        /// Font of the graphic context .
        /// </param>
        /// <param name="brush">
        /// Brush to draw the string.
        /// </param>
        /// <param name="progressMonitorValue">
        /// The ProgressMonitorValue to draw.
        /// </param>
        public void DrawString(System.Drawing.Graphics graphics, Font font, Brush brush,
                               ProgressMonitorValue progressMonitorValue)
        {
            if (progressMonitorValue != null)
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.Trimming = StringTrimming.Character;
                    sf.LineAlignment = StringAlignment.Center;
                    if (this.style == ProgressStyle.Vertical)
                        sf.FormatFlags = StringFormatFlags.DirectionVertical;

                    string str = progressMonitorValue.Value.ToString();
                    if (!string.IsNullOrEmpty(progressMonitorValue.DisplayValue))
                    {
                        str = string.Format("{0} : {1}", progressMonitorValue.DisplayValue, str);
                    }
                    graphics.DrawString(str, font,
                                        brush, graphics.VisibleClipBounds, sf);
                }
            }
        }

        #endregion

        #region DataBinding

        /// <summary>
        /// One column per value type and one row per item. A cell is added only when its text
        /// matches an existing column.
        /// </summary>
        private ValvoNia.Base.Table.Table ConstructTable()
        {
            int MAX_COLUMN_COUNT = 12;

            Dictionary<string, Color> allValues = GetAllValueType();

            ValvoNia.Base.Table.Table t = new Table.Table();

            t.HeaderCell.Text = this.text.Trim();

            foreach (KeyValuePair<string, Color> item in allValues)
            {
                ValvoNia.Base.Table.Column c = new Table.Column(t, item.Key, false);
                c.HeaderCell.Text = item.Key.Trim();
                // With more than 12 value columns, headers are drawn vertically and values are
                // formatted in their vertical export form to keep the table narrow.
                c.HeaderCell.Vertical = allValues.Count > MAX_COLUMN_COUNT;
                c.HeaderCell.TextColor = item.Value;

                t.AddColumn(c);
            }

            foreach (ProgressMonitorValues pmv in this)
            {
                ValvoNia.Base.Table.Row r = new Table.Row(t, false);
                r.HeaderCell.Text = pmv.Text.Trim();


                bool verticalExport = allValues.Count > MAX_COLUMN_COUNT;
                t.Rows.Add(r);
                // A fill value with blank text has no column, so it gets no cell.
                if (pmv.FillValue != null && !string.IsNullOrWhiteSpace(pmv.FillValue.Text))
                {
                    ValvoNia.Base.Table.Column c = t[pmv.FillValue.Text];
                    if (c != null)
                    {
                        ValvoNia.Base.Table.Cell ce = new Table.Cell(r, c);
                        ce.Text = pmv.FillValue.Value.GetStringValue(verticalExport);
                        r.AddCell(ce);
                    }
                }

                foreach (var pmv_item in pmv.Values)
                {
                    ValvoNia.Base.Table.Column c = t[pmv_item.Text];
                    if (c != null)
                    {
                        string strPmvItem = pmv_item.Value.GetStringValue(verticalExport);
                        if (!string.IsNullOrEmpty(pmv_item.DisplayValue))
                        {
                            // In vertical export the label and value are split with the platform
                            // newline. Otherwise a bare line feed is used.
                            string breackLine = verticalExport ? Environment.NewLine : "\n";
                            strPmvItem = pmv_item.DisplayValue + breackLine + "(" + strPmvItem + ")";
                        }

                        ValvoNia.Base.Table.Cell ce = new Table.Cell(r, c);
                        ce.Text = strPmvItem;
                        r.AddCell(ce);
                    }
                }
            }

            return t;
        }

        #endregion
        #region Graphics functions
        /// <summary>
        /// Draw a Horizontal progression bar with data.
        /// </summary>
        /// <param name="graphics">
        /// Graphic context.
        /// </param>
        /// <param name="bounds">
        /// Bounds of the control.
        /// </param>
        /// <param name="font">
        /// Font of the graphic context.Use to display data.
        /// </param>
        private void DrawHorizontal(System.Drawing.Graphics graphics, Rectangle bounds, Font font)
        {
            Brush bkBrush = CreateBackGroundBrush();
            Brush borderBrush = CreateBorderBrush();
            Pen borderPen = CreatePen(borderBrush);

            if (waitingData == false)
            {
                // Plot récupéré avec des données

                // Calcul de la hauteur de chq plot inclus ds la boite
                int plotHeight = (int)System.Math.Truncate((bounds.Height - 5) / (double)this.Count);

                // Boite englobant tous les plot
                Rectangle processMonitorRec = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 5,
                                   plotHeight * Count);

                // When the bounds are too small to give each row at least one pixel, nothing is
                // drawn except the brushes being released.
                if (processMonitorRec.Height > 0)
                {
                    int row = 0;
                    int y;
                    int x1;
                    Point pt1;
                    Point pt2;
                    int plotWith = processMonitorRec.Width - 1;
                    int height = plotHeight - 1;

                    // Dessin de la boite
                    if (processMonitorRec.Width > 0)
                    {
                        DrawBox(graphics, processMonitorRec, bkBrush, borderPen);

                        // Dessin de chq plot
                        foreach (ProgressMonitorValues pmv in this)
                        {
                            // Calcul de la position en y de chq plot (baré de progression)
                            y = processMonitorRec.Top + (plotHeight * row);

                            // Position du point à gauche du plot
                            pt1 = new Point(processMonitorRec.Left + 1, y);

                            // Position du point à droite du plot
                            pt2 = new Point(processMonitorRec.Right - 1, y);


                            // Separator line at the top of each row.
                            graphics.DrawLine(borderPen, pt1, pt2);
                            // Barre de progression remplissant
                            if (pmv.FillValueEnabled && (float)pmv.FillValue.Value > 0f)
                            {

                                // Calcul de la longueur de la barre de progression
                                x1 = (int)plotWith;
                                if ((float)pmv.FillValue.Value <= 100f)
                                {
                                    // The fill is proportional to the inner width. For example, a
                                    // width of 199 at 50 gives about 99.5 before rounding.
                                    x1 = (int)ValvoNia.Base.Tools.Math.Round((double)(plotWith * (float)pmv.FillValue.Value) / 100, false);
                                }

                                // Définition de la zone à remplir
                                var plotRec = new Rectangle(pt1.X, pt1.Y + 1, x1, height);

                                // Remplissage de de la barre de progression
                                FillRectangle(graphics, plotRec, pmv.FillValue.Color, ProgressStyle.Horizontal);

                            }

                            if (pmv.Values.Count > 0)
                            {
                                int x = pt1.X;
                                var enumerator = pmv.Values.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    ProgressMonitorValue pmValue = enumerator.Current;



                                    int plotLength = (int)
                                        ValvoNia.Base.Tools.Math.Round((double)((plotWith * (float)pmValue.Value) / 100), false);

                                    Rectangle plotRec =
                                        new Rectangle(x, pt1.Y + 1, plotLength, height);

                                    // When not superposed, segments are laid end to end from the
                                    // left edge. When superposed, every segment starts at the left
                                    // edge and later segments paint over earlier ones.
                                    if (!pmv.Superpose)
                                        x = x + plotLength;

                                    FillRectangle(graphics, plotRec, pmValue.Color, ProgressStyle.Horizontal);
                                }
                            }
                            row++;
                        }
                    }
                }
            }
            else
            {
                // The loading state fills the whole inset area and shows a fixed loading text
                // instead of bars.
                Rectangle progressMonitorData = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 5,
                                  bounds.Height - 5);

                DrawBox(graphics, progressMonitorData, bkBrush, borderPen);
                graphics.DrawString("Chargement...", font, Brushes.Black, new RectangleF(progressMonitorData.X, progressMonitorData.Y, progressMonitorData.Width, progressMonitorData.Height));

            }

            // The brushes and pen are created for each call, so they are released here on every
            // path.
            bkBrush.Dispose();
            borderBrush.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// Draw a Vertical progression bar with data.
        /// </summary>
        /// <param name="graphics">
        /// Graphic context.
        /// </param>
        /// <param name="bounds">
        /// Bounds of the control.
        /// </param>
        private void DrawVertical(System.Drawing.Graphics graphics, Rectangle bounds)
        {
            Brush bkBrush = CreateBackGroundBrush();
            Brush borderBrush = CreateBorderBrush();
            Pen borderPen = CreatePen(borderBrush);

            // Calcul de la largeur de chq plot inclus ds la boite
            int plotWidth = (int)System.Math.Truncate((bounds.Width - 5) / (double)this.Count);

            // Boite englobant tous les plot
            Rectangle processMonitorRec = new Rectangle(bounds.X + 2, bounds.Y + 2, plotWidth * Count,
                               bounds.Height - 5);

            if (processMonitorRec.Height > 0)
            {
                int row = 0;
                int x;
                int plotHeight;
                Point pt1, pt2;
                int width = plotWidth - 1;
                int height;

                // Dessin de la boite
                if (processMonitorRec.Width > 0)
                {
                    DrawBox(graphics, processMonitorRec, bkBrush, borderPen);

                    // Dessin de chq plot
                    foreach (ProgressMonitorValues pmv in this)
                    {
                        // Barre de progression remplissant
                        x = processMonitorRec.Left + (plotWidth * row);

                        // Position du point en haut du plot
                        pt1 = new Point(x, processMonitorRec.Top + 1);

                        // Position du point en bas du plot
                        pt2 = new Point(x, processMonitorRec.Bottom - 1);

                        plotHeight = processMonitorRec.Height - 1;


                        graphics.DrawLine(borderPen, pt1, pt2);

                        int valueHeight;
                        // Définition de la zone à remplir
                        if (pmv.FillValueEnabled && (float)pmv.FillValue.Value > 0f)
                        {
                            valueHeight = plotHeight;
                            // Fill values of 100 or more use the full inner height. The bar's top
                            // is placed so that its bottom sits on the box bottom.
                            if ((float)pmv.FillValue.Value <= 100f)
                            {
                                valueHeight = (int)Math.Round((double)(plotHeight * (float)pmv.FillValue.Value / 100f));
                            }
                            // Barre de progression remplissant
                            var plotRec = new Rectangle(pt1.X + 1, pt1.Y + processMonitorRec.Height - valueHeight - 1, width, valueHeight);


                            FillRectangle(graphics, plotRec, pmv.FillValue.Color, ProgressStyle.Vertical);
                        }
                        if (pmv.Values.Count > 0)
                        {
                            var scale = (int)processMonitorRec.Bottom;

                            var enumerator = pmv.Values.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                ProgressMonitorValue pmValue = enumerator.Current;

                                // Each segment's height is a percentage of the inner height. When
                                // not superposed, the running top edge moves up by each segment,
                                // so the segments stack upward.
                                valueHeight = (int)Math.Round((double)(plotHeight * (float)pmValue.Value / 100f));

                                if (!pmv.Superpose)
                                    scale = scale - valueHeight;

                                Rectangle plotRec = new Rectangle(pt1.X + 1, pmv.Superpose ? scale - valueHeight : scale, width, valueHeight);

                                FillRectangle(graphics, plotRec, pmValue.Color, ProgressStyle.Vertical);
                            }
                        }
                        row++;
                    }
                }
            }

            bkBrush.Dispose();
            borderBrush.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// Create the Brush of the background.
        /// </summary>
        /// <returns>
        /// The Brush of the background.
        /// </returns>
        private Brush CreateBackGroundBrush()
        {
            return new SolidBrush(this.backGroundColor);
        }

        /// <summary>
        /// Create the Brush of the border.
        /// </summary>
        /// <returns>
        /// The Brush of the border.
        /// </returns>
        private Brush CreateBorderBrush()
        {
            return new SolidBrush(this.borderColor);
        }

        /// <summary>
        /// Create the Pen of the border.
        /// </summary>
        /// <param name="brush">
        /// The Brush of the background.
        /// </param>
        /// <returns>
        /// The Pen of the border.
        /// </returns>
        private Pen CreatePen(Brush brush)
        {
            return new Pen(brush, 1);
        }

        /// <summary>
        /// Draw a plot.
        /// </summary>
        /// <param name="graphics">
        /// Graphic context.
        /// </param>
        /// <param name="rectangle">
        /// Bounds of the control.
        /// </param>
        /// <param name="value">
        /// Color of the background brush.
        /// </param>
        /// <param name="style">
        /// Syle of the progression bar.Vertical or Horizontal.
        /// </param>
        private static void FillRectangle(System.Drawing.Graphics graphics, Rectangle rectangle, Color value, ProgressStyle style)
        {
            Color c1 = Color.FromArgb(120, value),
                  c2 = value;
            int angle = 90;

            if (style == ProgressStyle.Vertical)
                angle = 135;

            // LinearGradientBrush rejects an empty rectangle, so zero-width or zero-height
            // segments, such as a 0 % value, are skipped.
            if (rectangle.Width > 0)
            {
                if (rectangle.Height > 0)
                {
                    using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rectangle, c1, c2, angle))
                    {
                        graphics.FillRectangle(gradientBrush, rectangle);
                    }
                }
            }
        }

        /// <summary>
        /// Draw the box.
        /// </summary>
        /// <param name="graphics">
        /// Graphic context.
        /// </param>
        /// <param name="rectangle">
        /// Bounds of the control.
        /// </param>
        /// <param name="fillBrush">
        /// Brush of the background.
        /// </param>
        /// <param name="pen">
        /// Pen of the border.
        /// </param>
        private static void DrawBox(System.Drawing.Graphics graphics, Rectangle rectangle, Brush fillBrush, Pen pen)
        {
            graphics.FillRectangle(fillBrush, rectangle);
            graphics.DrawRectangle(pen, rectangle);
        }

        #endregion
    }
}
