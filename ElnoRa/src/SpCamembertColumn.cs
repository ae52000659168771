/*
 * Draws a grid column whose cells show one of five pie bitmaps chosen by the cell's integer value.
 * Each column constructor fills SectorList with keys 0 to 4. When a cell paints, it converts its
 * formatted value to an integer and blanks the text. It paints the base cell, then draws the
 * matching bitmap scaled for DPI and centred. Finally it paints the content foreground. Data-row
 * cells report a fixed 40x40 size and host no editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElnoRa.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace ElnoRa;

[ToolboxItem(false)]
[ComVisible(false)]
public class SpCamembertColumn : DataGridViewColumn
{
    /// <summary>
    /// Passed as the second argument to ToInt32 when a cell converts its formatted value in Paint.
    /// </summary>
    public int DefaultCellValue { get; set; }

    public SpCamembertColumn() : base(new SpCamembertCell())
    {
        // Both constructors run Init, so SectorList holds every key before any cell paints.
        this.Init();
    }

    public SpCamembertColumn(DataGridViewCell cell) : base(cell)
    {
        this.Init();
    }

    /// <summary>
    /// Paint looks up the converted cell value here; Init is the only code that fills it.
    /// </summary>
    public Dictionary<int, Bitmap> SectorList { get; private set; }

    public override DataGridViewCell CellTemplate
    {
        get => base.CellTemplate;
        set
        {
            // A null template skips the type check and goes straight to the base setter.
            if (value != null)
            {
                // Ensure that the cell used for the template is a SpCamemertCell.
                if (!typeof(SpCamembertCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException(
                        "Must be a SpCamembertCell");
                }
            }

            base.CellTemplate = value;
        }
    }

    private void Init()
    {
        // Clearing an existing dictionary lets Init run again without Add throwing on duplicate
        // keys.
        if (this.SectorList == null)
        {
            this.SectorList = new Dictionary<int, Bitmap>();
        }
        else
        {
            this.SectorList.Clear();
        }

        this.SectorList.Add(0, Resources.Camembert_30vide);
        this.SectorList.Add(1, Resources.Camembert_30plein);
        this.SectorList.Add(2, Resources.Camembert_30_2tiers);
        this.SectorList.Add(3, Resources.Camembert_30_1_1tier);
        this.SectorList.Add(4, Resources.Camembert_30grise);
    }
}

public class SpCamembertCell : DataGridViewTextBoxCell
{
    /// <summary>
    /// With no edit type, the grid never opens an editing control for these cells.
    /// </summary>
    public override Type EditType => null;

    public override object DefaultNewRowValue => 0;

    protected override Size GetSize(int rowIndex)
    {
        // The header row index (-1) keeps the base size; every data row gets 40x40 whatever its
        // content.
        if (rowIndex < 0)
        {
            return base.GetSize(rowIndex);
        }

        return new Size(40, 40);
    }

    protected override Size GetPreferredSize(Graphics graphics,
        DataGridViewCellStyle cellStyle,
        int rowIndex,
        Size constraintSize)
    {
        if (rowIndex < 0)
        {
            return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
        }

        return new Size(40, 40);
    }

    protected override void Paint(
        Graphics graphics,
        Rectangle clipBounds,
        Rectangle cellBounds,
        int rowIndex,
        DataGridViewElementStates cellState,
        object value,
        object formattedValue,
        string errorText,
        DataGridViewCellStyle cellStyle,
        DataGridViewAdvancedBorderStyle advancedBorderStyle,
        DataGridViewPaintParts paintParts)
    {
        var camembertColumn = this.OwningColumn as SpCamembertColumn;
        var dpi = DpiManager.GetFrom(graphics);

        // For example, a formatted value of "2" gives iValue 2, which selects SectorList[2].
        int iValue = formattedValue.ToInt32(
            camembertColumn?.DefaultCellValue
            ?? 0);

        // An empty string makes both base paints draw the cell without the number as text.
        formattedValue = "";

        base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle,
            advancedBorderStyle, paintParts);

        // A negative value draws no image, only the background and borders from the first base
        // paint.
        if (camembertColumn != null && iValue >= 0)
        {
            // MISE A L'ECHELLE DE L'IMAGE
            // Prépare la bitmap à dessiner
            Image drawBmp = camembertColumn.SectorList[iValue];
            // When the DPI-scaled size equals the bitmap's own size, the shared bitmap is drawn
            // unchanged.
            Size size = dpi.Get(drawBmp.Size);

            if (drawBmp.Size != size)
            {
                drawBmp = drawBmp.ResizeImage(size);
            }

            // CENTRAGE DE l'IMAGE
            // Détermine les emplacements de départ en x et y pour le dessin de l'image.
            int x = (cellBounds.Width - drawBmp.Width) / 2;
            int y = (cellBounds.Height - drawBmp.Height) / 2;

            // Calcule l'emplacement de l'image relatif du point de départ de l'aire de la cellule.
            graphics.DrawImage(drawBmp,
                new Point(cellBounds.Location.X + x, cellBounds.Location.Y + y));

            // Only a resized copy is disposed; the dictionary bitmap is shared by every cell of
            // the column.
            if (!ReferenceEquals(drawBmp, camembertColumn.SectorList[iValue]))
            {
                drawBmp.Dispose();
            }
        }

        // This second pass paints only the content foreground, on top of the image.
        base.Paint(graphics,
            clipBounds,
            cellBounds,
            rowIndex,
            cellState,
            value,
            formattedValue,
            errorText,
            cellStyle,
            advancedBorderStyle,
            DataGridViewPaintParts.ContentForeground);
    }
}
