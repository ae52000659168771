/*
 * Represents one workstation as an ordered list of operations and paints it as a card inside a
 * grid cell. Render insets the cell bounds by a fixed margin and draws a 36-pixel header band with
 * a square image slot and the name. It then stacks 17-pixel operation rows beneath the header;
 * GetOperationBounds computes these rows and Operation.Render draws them. Rows that would run past
 * the inset area are cut off, and a marker row is shown instead. The background colour depends on
 * whether the grid row is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using static ValvoNia.UI.Constants;

namespace Jalvavel.Interfaces.WA.Handling.PathSelector {
    /// <summary>
    /// This class constructs a small group of operations that are all executed on a particular workstation.
    /// The Path Editor will consist of these.
    /// </summary>
    public class Workstation : List<Operation> {

        #region Properties

        public int WsId {
            get {
                return this.wsId;
            }
            set {
                this.wsId = value;
            }
        }

        public string Id {
            get {
                return this.id;
            }
            private set {
                this.id = value;
            }
        }

        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }

        public Image Image {
            get {
                return this.image;
            }
            set {
                this.image = value;
            }
        }

        #endregion


        private int wsId;
        private string id;
        private string name;
        private Image image;

        // Constant Variables
        private static readonly Size maximumOperationDimensions = new Size(5, 5);

        /// <summary>
        /// Height of the header band; the left part of the band is also a square of this side,
        /// which holds the image.
        /// </summary>
        private const int WSHEADERHEIGHT = 36;
        private const int OPERATIONHEIGHT = 17;

        private static readonly Brush header_White = Brushes.White;
        private static readonly Brush header_Colored = new SolidBrush(Colors.Blue.Light);
        private static readonly Brush border_Colored = Brushes.DimGray;


        public Workstation() {
            // The GUID gives each instance a distinct Id, which ToString returns; WsId is a
            // separate number that is shown only in the debug name.
            this.Id = System.Guid.NewGuid().ToString();
        }

        #region Functionality

        internal void Render(System.Drawing.Graphics g, Rectangle bounds, bool isChecked, Font font) {
            Pen p = new Pen(Workstation.border_Colored);
            // Example: bounds (0,0,200,150) give headerSpace (5,5,190,140), headerBackground
            // (5,5,190,36), headerLeft (5,5,36,36) and, after Inflate(-2,-2), an image area of
            // (7,7,32,32).
            Rectangle headerSpace = Workstation.GetHeaderSpace(bounds, Workstation.maximumOperationDimensions);
            Rectangle headerBackground = Workstation.GetTopFixedRowEnd(headerSpace, Workstation.WSHEADERHEIGHT);
            Rectangle headerLeft = Workstation.GetLeftLevelHeight(headerBackground);
            Rectangle headerText = new Rectangle(headerLeft.Location, headerLeft.Size);
            headerText.Inflate(-2, -2);
            Font headerFont = new Font(font.FontFamily, font.Size);
            List<Tuple<Operation, Rectangle>> opBounds = Workstation.GetOperationBounds(headerBackground, this, Workstation.OPERATIONHEIGHT);
            // Fill Background
            if (isChecked) {
                g.FillRectangle(Workstation.header_Colored, headerSpace);
            } else {
                g.FillRectangle(Workstation.header_White, headerSpace);
            }
            g.DrawRectangle(p, headerSpace);
            g.DrawLine(p, headerBackground.Left, headerBackground.Bottom, headerBackground.Right, headerBackground.Bottom);
            // Draw Image
            if (this.Image != null) {
                // The resized copy is disposed right after drawing; the stored Image is left
                // untouched.
                using (Image resized = this.Image.ResizeImage(headerText.Size)) {
                    g.DrawImage(resized, headerText.X, headerText.Y);
                }
            }
            string name = this.Name;
            if (Variables.IsModeDebugTech) {
                name = string.Format("{0} (ID={1})", this.Name, this.WsId);
            }
            SizeF nameRect = g.MeasureString(name, font);
            // The name starts just right of the image square and is centred vertically within the
            // header band.
            g.DrawString(name, font, Brushes.Black, new PointF(headerLeft.Right, headerBackground.Height / 2f - nameRect.Height / 2 + headerBackground.Top));
            for (int i = 0; i < opBounds.Count; i++) {
                Tuple<Operation, Rectangle> current = opBounds[i];
                Tuple<Operation, Rectangle> next = (i + 1 < opBounds.Count) ? opBounds[i + 1] : null;
                Rectangle cell;
                if (next != null) {
                    cell = next.Item2;
                    // A row is drawn only if the following row still fits; otherwise this row
                    // shows the marker text and the loop stops. With the headerSpace bottom at
                    // 145, rows start at 41, 58, 75, 92, 109 and 126. For seven operations, the
                    // sixth row gets the marker because the seventh row would end at 160. The last
                    // operation has no following row, so it is drawn without this check.
                    if (cell.Bottom > headerSpace.Bottom) {
                        g.MeasureString("AOK", headerFont);
                        g.DrawString("AOK", headerFont, Brushes.Black, new PointF(current.Item2.Left, current.Item2.Top));
                        g.DrawLine(p, current.Item2.Left, current.Item2.Bottom, current.Item2.Right, current.Item2.Bottom);
                        break;
                    }
                }
                current.Item1.Render(g, current.Item2, headerFont);
                g.DrawLine(p, current.Item2.Left, current.Item2.Bottom, current.Item2.Right, current.Item2.Bottom);
            }
            headerFont.Dispose();
            p.Dispose();
        }

        #endregion

        #region Helper Methods

        public override string ToString() {
            return this.Id;
        }

        private static Rectangle GetHeaderSpace(Rectangle bounds, Size operationStaticDimensions) {
            // Width and height each lose the margin twice, once for each side.
            return new Rectangle(bounds.X + operationStaticDimensions.Width, bounds.Y + operationStaticDimensions.Height, bounds.Width - operationStaticDimensions.Width - operationStaticDimensions.Width, bounds.Height - operationStaticDimensions.Height - operationStaticDimensions.Height);
        }

        private static Rectangle GetTopFixedRowEnd(Rectangle bounds, int fixedRowsHeight) {
            return new Rectangle(bounds.Left, bounds.Top, bounds.Width, fixedRowsHeight);
        }

        private static Rectangle GetLeftLevelHeight(Rectangle bounds) {
            return new Rectangle(bounds.Left, bounds.Top, bounds.Height, bounds.Height);
        }

        private static List<Tuple<Operation, Rectangle>> GetOperationBounds(Rectangle bounds, Workstation ws, int rowHeight) {
            if (ws == null) {
                throw new ArgumentNullException("The workstation passed to the calulated was null!");
            }
            Rectangle current = bounds;
            List<Tuple<Operation, Rectangle>> rects = new List<Tuple<Operation, Rectangle>>();
            foreach (Operation op in ws) {
                // Each row starts at the previous rectangle's bottom and keeps the header band's
                // left edge and width; the first row starts at the bottom of the header band.
                current = new Rectangle(current.Left, current.Bottom, current.Width, rowHeight);
                rects.Add(new Tuple<Operation, Rectangle>(op, current));
            }
            return rects;
        }

        #endregion

    }
}
