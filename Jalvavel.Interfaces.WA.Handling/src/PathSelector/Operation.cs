/*
 * Holds one named operation with a duration and draws it as a single text row, with the name on
 * the left and the duration on the right. Setting Time is the only way FormattedTime changes, so
 * the display string stays in step with the value. Until Time is set, FormattedTime is null and
 * Time holds TimeSpan.MinValue.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Diagnostics;
using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.WA.Handling.PathSelector {
    [DebuggerDisplay("Name={this.Name}, Time={this.Time.TotalSeconds}")]
    public class Operation {
        #region Properties

        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }

        public string FormattedTime { 
            get {
                return this.formattedTime;
            } 
            private set {
                this.formattedTime = value;
            }
        }


        public TimeSpan Time { 
            get {
                return this.time;
            } 
            set {
                this.time = value;
                // Recomputed on every assignment, so readers of FormattedTime never see a string
                // for an older value.
                this.FormattedTime = Operation.FormatTime(this.time);
            }
        }

        #endregion

        private string name;
        private string formattedTime;
        private TimeSpan time = TimeSpan.MinValue;

        public Operation() {
            //Start at nothing until the data is entered!
        }

        #region Functionality

        /// <summary>
        /// Both strings are vertically centred as cell.Y + height/2 - textHeight/2. For example, a
        /// row at Y=41 with height 17 and 13-pixel text is drawn at y=43. The time is right-aligned
        /// by starting it at Right minus its measured width.
        /// </summary>
        public void Render(System.Drawing.Graphics g, Rectangle bounds, Font font) {
            RectangleF cell = new RectangleF(bounds.X, bounds.Y,bounds.Width, bounds.Height);
            SizeF stringRect = g.MeasureString(this.Name, font);
            g.DrawString(this.Name, font, Brushes.Black, new PointF(bounds.Left, cell.Height / 2 - stringRect.Height / 2 + cell.Y));

            SizeF timeRect = g.MeasureString(this.FormattedTime, font);
            g.DrawString(this.FormattedTime, font, Brushes.Black, new PointF(bounds.Right - timeRect.Width, cell.Height / 2 - timeRect.Height / 2 + cell.Y));
        }


        #endregion

        #region Helper methods

        /// <summary>
        ///   Formats the Timespan to a display string; in debug mode the total seconds are shown.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private static string FormatTime(TimeSpan time) {
            string formattedTime;
            try {
                if (Variables.IsModeDebugTech) {
                    double seconds = time.TotalSeconds;
                    formattedTime = seconds.ToString();
                } else {
                    formattedTime = ConversionFunctions.TimeSpanToString(time, true, false, false, null, false);
                }
            } catch {
                formattedTime = "ERROR MAKING TIME";
            }
            return formattedTime;
        }

        #endregion
    }
}
