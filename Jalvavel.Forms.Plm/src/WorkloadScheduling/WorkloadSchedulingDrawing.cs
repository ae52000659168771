/*
 * Draws a vertical feedback slot from up to three stacked pieces: a rounded upper cap, a vertical
 * middle band and a rounded lower cap. Each piece is an optional thick colored stroke inside a
 * thin light gray outline. DrawFeedbackTypeVerticalSlot uses the resource's alias flags to pick
 * which pieces to draw, and hands each piece a rectangle trimmed so the pieces meet. The piece
 * methods then place their shapes at fixed pixel offsets from that rectangle. The two path helpers
 * return new GraphicsPath objects, which the callers dispose.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using static ValvoNia.UI.Constants;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    using Graphics = System.Drawing.Graphics;
    // منطق الرسم لتمثيل Alias في الشريط
    internal class WorkloadSchedulingDrawing
    {
        // ارتفاع الحواف At/Bt
        private const int TopEdgeHeight = 10;
        /// <summary>
        /// BottomEdgeHeight only shrinks the lower arc boxes, while TopEdgeHeight is also the
        /// horizontal offset of every shape and part of each vertical offset, so changing it moves
        /// all pieces.
        /// </summary>
        private const int BottomEdgeHeight = 10;

        /// <summary>
        /// The flags are tested in the order first, last, middle, so when several are set the first
        /// match wins, and with no flag set the slot gets both caps. For a 100 px tall bound with
        /// no flag, the band gets Y+15 and height 70, while the lower arc gets the full bound
        /// because DrawLowerArc applies its own offsets.
        /// </summary>
        internal static void DrawFeedbackTypeVerticalSlot(
            Graphics graphics,
            Rectangle bound,
            WorkloadSchedulingResource resource)
        {
            if (!resource.IsAliasFirst && !resource.IsAliasMiddle && !resource.IsAliasLast)
            {
                // لا تمثل alias
                DrawUpperArc(graphics, bound, resource);
                DrawMiddleRectangle(graphics,
                    new Rectangle(
                        bound.X,
                        bound.Y + 15,
                        bound.Width,
                        bound.Height - 30),
                    resource);
                DrawLowerArc(graphics,
                    new Rectangle(
                        bound.X,
                        bound.Y,
                        bound.Width,
                        bound.Height),
                    resource);
            }
            else if (resource.IsAliasFirst)
            {
                // alias أولى
                DrawUpperArc(graphics, bound, resource);
                // The first alias keeps the top cap but runs the band down to the bottom edge,
                // where the next slot continues it.
                DrawMiddleRectangle(graphics,
                    new Rectangle(
                        bound.X,
                        bound.Y + 15,
                        bound.Width,
                        bound.Height - 15),
                    resource);
            }
            else if (resource.IsAliasLast)
            {
                // alias أخيرة
                DrawMiddleRectangle(graphics,
                    new Rectangle(
                        bound.X,
                        bound.Y,
                        bound.Width,
                        bound.Height - 15),
                    resource);
                // The last alias starts its band at the top edge and closes it with the lower cap.
                DrawLowerArc(graphics,
                    new Rectangle(
                        bound.X,
                        bound.Y,
                        bound.Width,
                        bound.Height),
                    resource);
            }
            else if (resource.IsAliasMiddle)
            {
                // alias وسطى
                DrawMiddleRectangle(graphics, bound, resource);
            }
        }

        /// <summary>
        /// Draw Rect middle
        /// </summary>
        internal static void DrawMiddleRectangle(
            Graphics graphics,
            Rectangle bound,
            WorkloadSchedulingResource resource)
        {
            // When FeedbackTypeColor is -1 the colored stroke is skipped and only the gray outline
            // is drawn; each piece method makes the same check.
            if (resource.FeedbackTypeColor != -1)
            {
                // A new pen is created on every call and disposed once drawing is done.
                var boundColor = new Pen(Color.FromArgb(resource.FeedbackTypeColor), 5);
                Size middleBlockSize =
                    new Size(1, bound.Size.Height - 5);
                // The 1 px wide rectangle sits at X+12, Y+1, and a 5 px pen is centered on its
                // outline, so the stroke covers about X+9.5 to X+15.5, between the gray lines at
                // X+10 and X+16.
                var location = new Point(bound.Location.X + TopEdgeHeight + 2, bound.Location.Y + TopEdgeHeight + 3 - 12);
                var middleRec = new Rectangle(location, middleBlockSize);
                graphics.DrawRectangle(boundColor, middleRec);
                boundColor.Dispose();
            }

            // رسم إطار فاتح حول الجزء الأوسط
            var whiteBoundColor = new Pen(Colors.Gray.Light, 1);
            Size middleBlockSizeWhite =
                new Size(3 + 3, bound.Size.Height);
            // The outline box starts at X+10, Y-2 and is 6 wide. Only its two vertical edges are
            // drawn, each from one pixel below its top, so the band stays open at both ends where
            // the caps attach.
            var locationWhite = new Point(
                bound.Location.X + TopEdgeHeight,
                bound.Location.Y + TopEdgeHeight - 12);
            var middleRecWhite = new Rectangle(locationWhite, middleBlockSizeWhite);

            // الخط الأيسر (أبيض)
            graphics.DrawLine(whiteBoundColor,
                middleRecWhite.X, middleRecWhite.Y + 1,
                middleRecWhite.X, middleRecWhite.Y + middleRecWhite.Height);

            // الخط الأيمن (أبيض)
            graphics.DrawLine(whiteBoundColor,
                middleRecWhite.X + middleRecWhite.Width, middleRecWhite.Y + 1,
                middleRecWhite.X + middleRecWhite.Width, middleRecWhite.Y + middleRecWhite.Height);
            whiteBoundColor.Dispose();
        }

        internal static void DrawUpperArc(
            Graphics graphics,
            Rectangle bound,
            WorkloadSchedulingResource resource)
        {
            if (resource.FeedbackTypeColor != -1)
            {
                var boundColor = new Pen(Color.FromArgb(resource.FeedbackTypeColor), 5);
                // GetRoundedUpperPath ignores the width and height, so only X and Y reach the
                // path, giving a 2 px half circle at X+12, Y+13.
                var middleBlockSize = new Size(1, bound.Size.Height + 2 - 2 * TopEdgeHeight);
                var location = new Point(bound.Location.X + TopEdgeHeight + 2, bound.Location.Y + TopEdgeHeight + 3);
                using (var path = GetRoundedUpperPath(new Rectangle(location, middleBlockSize), 1))
                {
                    graphics.DrawPath(boundColor, path);
                }
                boundColor.Dispose();
            }

            // رسم إطار فاتح حول الجزء العلوي
            var whiteBoundColor = new Pen(Colors.Gray.Light, 1);
            // The gray cap is a 6 px half circle at X+10, Y+10. Its ends at Y+13 line up with the
            // band outline at X+10 and X+16, and in the no-alias case those lines begin at Y+14.
            var location2 = new Point(bound.Location.X + TopEdgeHeight, bound.Location.Y + TopEdgeHeight);
            var middleBlockSizeWhite = new Size(3, bound.Size.Height - 2 * TopEdgeHeight);
            using (var path = GetRoundedUpperPath(new Rectangle(location2, middleBlockSizeWhite), 3))
            {
                graphics.DrawPath(whiteBoundColor, path);
            }
            whiteBoundColor.Dispose();
        }
        internal static void DrawLowerArc(
            Graphics graphics,
            Rectangle bound,
            WorkloadSchedulingResource resource)
        {
            if (resource.FeedbackTypeColor != -1)
            {
                var boundColor = new Pen(Color.FromArgb(resource.FeedbackTypeColor), 5);
                var middleBlockSize = new Size(1, bound.Size.Height + 2 - 2 * BottomEdgeHeight);
                // The -15 offsets the full bound the caller passes. The lower path then adds the
                // height and one diameter, so for a bound 100 tall the colored arc box starts at
                // Y+82.
                var location = new Point(bound.Location.X + TopEdgeHeight + 2, bound.Location.Y + TopEdgeHeight + 3 - 15);
                using (var path = GetRoundedLowerPath(new Rectangle(location, middleBlockSize), 1))
                {
                    graphics.DrawPath(boundColor, path);
                }
                boundColor.Dispose();
            }

            // رسم حد سفلي أبيض اللون
            var whiteBoundColor = new Pen(Colors.Gray.Light, 1);
            var middleBlockSizeWhite = new Size(3, bound.Size.Height - 2 * BottomEdgeHeight);
            // For a bound 100 tall the gray arc box starts at Y+81 and its ends sit at Y+84, just
            // below the no-alias band lines, which end at Y+83.
            var location2 = new Point(bound.Location.X + TopEdgeHeight, bound.Location.Y + TopEdgeHeight - 15);
            using (var path = GetRoundedLowerPath(new Rectangle(location2, middleBlockSizeWhite), 3))
            {
                graphics.DrawPath(whiteBoundColor, path);
            }
            whiteBoundColor.Dispose();
        }

        // مسار قوس سفلي
        internal static GraphicsPath GetRoundedLowerPath(Rectangle bounds, int radius)
        {
            int diameter = radius * 2;
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            // The arc box is placed one diameter below the rectangle's bottom edge, and sweeping
            // 180 degrees from 0 traces its lower half, so the cap bulges downward; the
            // rectangle's width is not used.
            path.AddArc(bounds.X, bounds.Y + bounds.Height + radius + radius, diameter, diameter, 0, 180);
            return path;
        }

        // مسار قوس علوي
        internal static GraphicsPath GetRoundedUpperPath(Rectangle bounds, int radius)
        {
            int diameter = radius * 2;
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            // Starting at 180 degrees and sweeping 180 traces the top half of a box anchored at
            // the rectangle's top-left corner, so the cap bulges upward.
            path.AddArc(bounds.X, bounds.Y, diameter, diameter, 180, 180);
            return path;
        }
    }
}
