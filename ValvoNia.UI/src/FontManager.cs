/*
 * Sizes a wrapped IFontManager control from a target height scaled through DpiManager.GetY.
 * Depending on a flag fixed at construction, it sets either the control's Font or only the height
 * of its MinimumSize. The height comes from a per-instance value in Control mode or from a static
 * height shared by all instances in Global mode. Every instance subscribes to a static event in
 * its constructor, and changing the static height makes the Global-mode ones recompute. Dispose
 * removes that subscription.
 */
using ValvoNia.Base;
using System;

namespace ValvoNia.UI {
    public class FontManager : IDisposable {
        private const int GlobalHeightDefault = 20;
        /// <summary>
        /// Static, so every subscribed instance stays reachable through this event until Dispose
        /// removes its handler.
        /// </summary>
        public static event EventHandler GlobalHeightChanged;
        private static int globalHeight = GlobalHeightDefault;
        public static int GlobalHeight {
            get => globalHeight;
            set {
                if (globalHeight != value) {
                    globalHeight = value;
                    OnStaticChanged();
                }
            }
        }

        private FontSizeMode mode;
        public FontSizeMode Mode {
            get => mode;
            set {
                if(mode != value) {
                    mode = value;
                    UpdateFont();
                }
            }
        }

        private DpiManager dpiManager = DpiManager.GetDefault();

        private int controlCustomSizableHeight = GlobalHeightDefault;
        public int SizableHeight {
            get => Mode == FontSizeMode.Control ? controlCustomSizableHeight : GlobalHeight;
            set {
                // Writes are ignored outside Control mode, so Mode must be switched to Control
                // before the per-control height is set.
                if (controlCustomSizableHeight != value && Mode == FontSizeMode.Control) {
                    controlCustomSizableHeight = value;
                    UpdateFont();
                }
            }
        }
        private int consumedHeight = GlobalHeightDefault;

        private IFontManager ctrl;
        public FontManager(IFontManager control,
            bool minSizeMode = false) {
            if(control == null) {
                throw new ArgumentNullException(@"control");
            }
            ctrl = control;
            GlobalHeightChanged += statique_GlobalHeightChanged;
            this.minSizeMode = minSizeMode;
        }

        private void statique_GlobalHeightChanged(object sender, EventArgs e) {
            if (Mode == FontSizeMode.Global) {
                UpdateFont();
            }
        }

        public void UpdateFont() {
            // In min-size mode only the height changes and the width is kept. Otherwise a new font
            // is derived from the Font property, which falls back to the control's current font.
            consumedHeight = (dpiManager.GetY(SizableHeight));
            if (minSizeMode) {
                ctrl.MinimumSize = new System.Drawing.Size(ctrl.MinimumSize.Width, consumedHeight);
            } else {
                ctrl.Font = GetFontFromHeight(dpiManager.GetY((double)SizableHeight), Font);
            }
        }

        public void Dispose() {
            if (ctrl != null) {
                // The check on ctrl means repeated Dispose calls unsubscribe only once.
                GlobalHeightChanged -= statique_GlobalHeightChanged;
                ctrl = null;
            }
        }

        private static void OnStaticChanged() {
            if (GlobalHeightChanged != null) {
                GlobalHeightChanged(null, new EventArgs());
            }
        }

        /// <summary>
        /// Picks a pixel size so that the family's line spacing equals the target height minus 7
        /// pixels: size = (h - 7) × emHeight / lineSpacing. Heights below 8 are raised to 8. For
        /// example, h = 27 with em height 2048 and line spacing 2355 gives 20 × 2048 / 2355 ≈ 17.4
        /// px. The temporary font only supplies the family and style for these metrics, and it is
        /// disposed before returning.
        /// </summary>
        private static System.Drawing.Font GetFontFromHeight(double height, System.Drawing.Font font) {
            float hIt = (float)height;
            if (hIt < 8) hIt = 8;
            var newFont = new System.Drawing.Font(font.FontFamily, font.Size, font.Style, System.Drawing.GraphicsUnit.Pixel);
            var em = newFont.FontFamily.GetEmHeight(newFont.Style);
            var lineSpacingPixel = newFont.FontFamily.GetLineSpacing(newFont.Style);
            var fSize = (float)((hIt - 7f) * em / lineSpacingPixel);
            var scaledFont = new System.Drawing.Font(newFont.FontFamily, fSize, newFont.Style, System.Drawing.GraphicsUnit.Pixel);
            newFont.Dispose();
            return scaledFont;
        }

        public System.Drawing.Font Font {
            get {
                // The first read caches the control's font as the base, so later UpdateFont calls
                // scale from that base rather than from fonts they assigned themselves.
                if (font == null) font = ctrl.Font;
                return font;
            }
            set {
                // Assigning a new base font rescales the control immediately.
                if (font != value) {
                    font = value;
                    UpdateFont();
                }
            }
        }
        private System.Drawing.Font font = null;

        /// <summary>
        /// The font actually on the control, which is null after Dispose.
        /// </summary>
        public System.Drawing.Font RealFont => ctrl?.Font;

        private bool minSizeMode;
    }
}
