/*
 * Builds the multi-line text shown at a weld symbol's tail and lays it out as curves. Analyze
 * gathers the lines from the weld's tail in a fixed order: NDT inspection code, then process code,
 * then each line of the reference text. It stores them in lines, which the size, bounding box and
 * path methods then read. The block is centred vertically on the origin and, when the arrow is on
 * the left, pushed right past the reference line and the tail symbol. TailTextAWSDrafter and
 * TailTextISODrafter derive from it and differ only in the mode they accept.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class TailTextDrafter : ElementDrafter
    {
        /// <summary>
        /// Null until Analyze builds it, and reset to null at the start of each Analyze call; when
        /// Analyze's conditions hold the list always has at least one entry.
        /// </summary>
        private List<string> lines;

        internal List<string> Lines
        {
            get
            {
                return lines;
            }
        }

        internal AssemblyWeldTail Tail
        {
            get
            {
                // Null when the manager has no weld, so callers must check the result before use.
                if (Manager.Weld != null)
                {
                    return Manager.Weld.Tail;
                }
                return null;
            }
        }

        internal TailDrafter TailDrafter
        {
            get
            {
                if (base.Manager.Symbol != null)
                {
                    return base.Manager.Symbol.Tail;
                }
                return null;
            }
        }

        internal TailTextDrafter(WeldingSymbolManager manager)
            : base(manager, ElementType.Text)
        {
            lines = null;
        }

        protected internal override bool Analyze()
        {
            int index;
            string text;
            lines = null;
            // Text is produced only at Detailed precision, for a valid weld whose tail has
            // reference text, a non-zero NDT inspection or a non-zero process; otherwise lines
            // stays null and false is returned.
            if (Precision == WeldingSymbolPrecisionLevel.Detailed && Weld != null && Weld.IsValid() && Tail != null && (!string.IsNullOrEmpty(Tail.ReferenceText) || (int)Tail.NdtInspection != 0 || (int)Tail.Process != 0))
            {
                lines = new List<string>();
                // Codes are added first, so they end up above the reference text when the lines
                // are stacked in GetPathsText.
                if ((int)Tail.NdtInspection != 0)
                {
                    lines.Add(Tail.GetNDTInspectectionCode());
                }
                if ((int)Tail.Process != 0)
                {
                    // The process code is looked up for the current representation mode.
                    lines.Add(Tail.GetProcessCode(Mode));
                }
                if (!string.IsNullOrEmpty(Tail.ReferenceText))
                {
                    // Splitting on CRLF, CR or LF gives one entry per line. An empty line still
                    // counts toward the height, but no curves are drawn for it.
                    string[] array = Tail.ReferenceText.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                    index = 0;
                    while (index < array.Length)
                    {
                        text = array[index];
                        lines.Add(text);
                        index++;
                    }
                }
                if (lines != null && lines.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        protected internal override double GetWidth()
        {
            // Width is the longest line's character count times the font's character width, e.g.
            // lines of 2, 4 and 6 characters give 6 × FontSize.Width; lines is read without a null
            // check, so this needs Enabled to be true only after a successful Analyze.
            if (base.Enabled)
            {
                int num = 0;
                foreach (string lin in lines)
                {
                    if (lin.Length > num)
                    {
                        num = lin.Length;
                    }
                }
                return num * base.Manager.FontSize.Width;
            }
            return 0.0;
        }

        protected internal override double GetHeight()
        {
            if (base.Enabled)
            {
                // Each line is one font height tall, with one unit between lines, so three lines
                // of height 2.5 give 3 × 2.5 + 2 = 9.5; GetPathsText uses the same one-unit gap
                // when it places the lines.
                return (double)(lines.Count * base.Manager.FontSize.Height + (lines.Count - 1));
            }
            return 0.0;
        }

        protected internal override BoundingBox2D GetBoundingBox()
        {
            BoundingBox2D boundingBox2D = null;
            // The box uses the inherited width and height fields and is centred vertically on y =
            // 0, e.g. width 12 and height 9.5 give corners (0, -4.75) and (12, 4.75).
            if (base.Enabled && width > 0.0 && height > 0.0)
            {
                boundingBox2D = new BoundingBox2D(new Point2D(0.0, (0.0 - height) / 2.0), new Point2D(width, height / 2.0));
                // With the arrow on the left, the box is moved right past the reference line and
                // then past the tail symbol plus a 2-unit gap.
                if (Manager.Location == ArrowLocation.Left)
                {
                    if (Manager.Symbol.ReferenceLine != null && Manager.Symbol.ReferenceLine.Bbox != null && Manager.Symbol.ReferenceLine.Bbox.Width > 0.0)
                    {
                        boundingBox2D.TransformBy(new Translation2D(new Vector2D(Manager.Symbol.ReferenceLine.Bbox.Width, 0.0)));
                    }
                    if (this.TailDrafter.TailSymbol != null && this.TailDrafter.TailSymbol.Bbox != null && this.TailDrafter.TailSymbol.Bbox.Width > 0.0)
                    {
                        boundingBox2D.TransformBy(new Translation2D(new Vector2D(this.TailDrafter.TailSymbol.Bbox.Width + 2.0, 0.0)));
                    }
                }
                return boundingBox2D;
            }
            return null;
        }

        protected internal override List<Path2D> GetPathsText()
        {
            if (base.Enabled && Bbox != null)
            {
                List<Path2D> list = new List<Path2D>();
                for (int num = lines.Count - 1; num >= 0; num--)
                {
                    // Empty lines produce no curves but keep their slot in the stack.
                    if (!string.IsNullOrEmpty(lines[num]))
                    {
                        List<Path2D> curves = TextHelper.GetCurves(StringFunctions.RemoveDiacritics((string)lines[num].Clone(), false), base.Manager.FontSize, FontStyle.Sharp);
                        if (curves != null && curves.Count > 0)
                        {
                            foreach (Path2D item in curves)
                            {
                                item.TransformBy(new Translation2D(new Vector2D(0.0, (double)(lines.Count - 1 - num) * (double)(base.Manager.FontSize.Height + 1))));
                                // After the vertical offset, the curves are moved to the box's
                                // minimum corner.
                                item.TransformBy(new Translation2D(new Vector2D(Bbox.Min)));
                                list.Add(item);
                            }
                        }
                    }
                }
                return list;
            }
            return null;
        }
    }
}
