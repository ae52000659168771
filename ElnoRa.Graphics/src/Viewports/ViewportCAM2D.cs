/*
 * Draws CAM data as a 2D view on a Windows Forms control and keeps its six colours in step with
 * the selected graphic style. UpdateControlStyle first resets every colour to Color.Empty, fills
 * them from the style, then calls UpdateConfigFile and repaints once the viewport is initialized.
 * OnPaint always fills the clip area with the background. It calls the DrawCAM hook, which
 * subclasses override, only while cam holds a non-empty CamString. GetBGRColors, ReadBGRColors and
 * SaveBGRColors read, reconcile and write the same six keys under the "ViewportColors" INI
 * section.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using CoreUI = ValvoNia.UI;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base.Ini;

namespace ElnoRa.Graphics.Viewports
{
    public abstract class ViewportCAM2D : ViewportVGraphic2D
    {
        #region Fields

        /// <summary>
        /// Palette filled by UpdateControlStyle; each stays Color.Empty when Options is null or the
        /// style case does not assign it.
        /// </summary>
        protected Color textColor;
        protected Color profileColor;
        protected Color foldColor;
        protected Color cutColor;
        protected Color scrColor;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Null until a CAM set is assigned; while null, OnPaint paints only the background.
        /// </summary>
        protected CamData cam;
        internal CamData Cam
        {
            get { return this.cam; }
        }

        /// <summary>
        /// Written by SetRepresentationMode.
        /// </summary>
        protected RepresentationMode representation;

        #endregion Properties

        #region Contructors

        public ViewportCAM2D(GraphicManager manager, string name = "") : base(manager, name)
        {
            this.type = ViewportType.CAM2D;
            this.dataType = DataType.CAM;
            // Starting with no CAM data means the first paint is a plain background fill.
            this.cam = null;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Dropping the CAM reference before the base clear means any later paint shows only the
        /// background.
        /// </summary>
        public override void ClearViewport(bool clearModel = false)
        {
            this.cam = null;
            base.ClearViewport();
        }

        protected override void UpdateControlStyle()
        {
            // Resetting first means a missing Options object, or a Style scheme above Blue, leaves
            // empty colours rather than the previous palette.
            backgroundColor = Color.Empty;
            textColor = Color.Empty;
            profileColor = Color.Empty;
            foldColor = Color.Empty;
            cutColor = Color.Empty;
            scrColor = Color.Empty;

            if (this.manager.Options != null)
            {
                GraphicStyle style = this.manager.Options.ViewportOptions.OptionsVGraphic.Style;
                switch (style)
                {
                    case GraphicStyle.Classic:
                        {
                            backgroundColor = Color.FromArgb(192, 192, 192);
                            textColor = Color.FromArgb(255, 255, 255);
                            profileColor = Color.FromArgb(0, 0, 191);
                            scrColor = Color.FromArgb(255, 255, 0);
                            foldColor = Color.FromArgb(255, 0, 0);
                            cutColor = Color.FromArgb(0, 255, 255);
                            break;
                        }
                    case GraphicStyle.Dark:
                        {
                            backgroundColor = Color.FromArgb(0, 0, 0);
                            textColor = Color.FromArgb(255, 255, 255);
                            profileColor = Color.FromArgb(0, 255, 0);
                            scrColor = Color.FromArgb(255, 255, 0);
                            foldColor = Color.FromArgb(255, 0, 0);
                            cutColor = Color.FromArgb(0, 255, 255);
                            break;
                        }
                    case GraphicStyle.Style:
                        {
                            CoreUI.Enums.ColorSchemePlm t = CoreUI.Variables.SoftStyle;
                            // Only schemes ordered at or below Blue in ColorSchemePlm take colours
                            // from the shared colour table; for any other scheme every colour
                            // stays Color.Empty.
                            if (t <= CoreUI.Enums.ColorSchemePlm.Blue)
                            {
                                backgroundColor = CoreUI.Variables.ColorTable.DataGridView.BackgroundColor;
                                textColor = CoreUI.Variables.ColorTable.TabControl.Default.Text;
                                profileColor = CoreUI.Variables.ColorTable.WarningBox.WarningBorderColor;
                                // The yellow scr colour is fixed here, unlike the other five,
                                // which follow the colour table.
                                scrColor = Color.FromArgb(255, 255, 0);
                                foldColor = CoreUI.Variables.ColorTable.WarningBox.RedWarningBorderColor;
                                cutColor = CoreUI.Variables.ColorTable.WarningBox.GreenWarningBorderColor;
                            }
                            break;
                        }
                    case GraphicStyle.White:
                        {
                            backgroundColor = Color.FromArgb(255, 255, 255);
                            textColor = Color.FromArgb(0, 0, 0);
                            profileColor = Color.FromArgb(0, 255, 0);
                            scrColor = Color.FromArgb(255, 255, 0);
                            foldColor = Color.FromArgb(255, 0, 0);
                            cutColor = Color.FromArgb(0, 255, 255);
                            break;
                        }
                }
            }
            // The config update runs even when Options is null; the repaint waits until
            // isInitialized is set.
            UpdateConfigFile();
            if (isInitialized) RefreshViewport(false);
        }

        /// <summary>
        /// Falls back to Default when cam is null or its profile is Error; otherwise the options
        /// map the profile to a mode.
        /// </summary>
        protected virtual void SetRepresentationMode(CamData cam)
        {
            this.representation = RepresentationMode.Default;
            if (cam != null && cam.Profile != Profile_Category.Error)
            {
                this.representation = this.manager.Options.ViewportOptions.OptionsVGraphic.GetProfileRepresentation(cam.Profile);
            }
        }

        /// <summary>
        /// Empty hook for subclasses; OnPaint calls it only with a non-empty CamString, and catches
        /// any exception it throws.
        /// </summary>
        protected virtual void DrawCAM()
        {

        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // The background is filled before any drawing, because OnPaintBackground is
            // suppressed.
            using (SolidBrush brush = new SolidBrush(backgroundColor)) pe.Graphics.FillRectangle(brush, pe.ClipRectangle);
          
            if (this.cam != null && !string.IsNullOrEmpty(this.cam.CamString))
            {
                try
                {
                    DrawCAM();
                }
                catch
                {
                    // If drawing throws, the clip area is refilled with the background, so a
                    // half-drawn CAM is not left on screen.
                    using (SolidBrush brush = new SolidBrush(backgroundColor)) pe.Graphics.FillRectangle(brush, pe.ClipRectangle);
                }
            }
            else using (SolidBrush brush = new SolidBrush(backgroundColor)) pe.Graphics.FillRectangle(brush, pe.ClipRectangle);
        }

        /// <summary>
        /// Left empty so the only background fill is the one in OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }

        /// <summary>
        /// Returns an empty dictionary when iniFile is null; otherwise it holds all six keys, with
        /// string.Empty for any entry the file lacks.
        /// </summary>
        protected override Dictionary<string, string> GetBGRColors(IniFile iniFile)
        {
            Dictionary<string, string> colors = new Dictionary<string, string>();
            if (iniFile != null)
            {
                colors.Add("BackgroundColor", iniFile.GetString("ViewportColors", "BackgroundColor", string.Empty));
                colors.Add("TextColor", iniFile.GetString("ViewportColors", "TextColor", string.Empty));
                colors.Add("ProfileColor", iniFile.GetString("ViewportColors", "ProfileColor", string.Empty));
                colors.Add("FoldColor", iniFile.GetString("ViewportColors", "FoldColor", string.Empty));
                colors.Add("ScrColor", iniFile.GetString("ViewportColors", "ScrColor", string.Empty));
                colors.Add("CutColor", iniFile.GetString("ViewportColors", "CutColor", string.Empty));
            }
            return colors;
        }

        /// <summary>
        /// Compares each stored BGR string with the BGR form of the matching current colour,
        /// overwrites any that differ in place, and returns true if at least one changed. Keys
        /// missing from the dictionary are neither compared nor added, so null or empty input
        /// returns false.
        /// </summary>
        protected override bool ReadBGRColors(Dictionary<string, string> colors)
        {
            bool changed = false;
            if (colors != null)
            {
                if (colors.Count > 0)
                {
                    if (colors.ContainsKey("BackgroundColor"))
                    {
                        if (colors["BackgroundColor"] != GetBGRColor(this.backgroundColor))
                        {
                            changed = true;
                            colors["BackgroundColor"] = GetBGRColor(this.backgroundColor);
                        }
                    }

                    if (colors.ContainsKey("ProfileColor"))
                    {
                        if (colors["ProfileColor"] != GetBGRColor(this.profileColor))
                        {
                            changed = true;
                            colors["ProfileColor"] = GetBGRColor(this.profileColor);
                        }
                    }

                    if (colors.ContainsKey("TextColor"))
                    {
                        if (colors["TextColor"] != GetBGRColor(this.textColor))
                        {
                            changed = true;
                            colors["TextColor"] = GetBGRColor(this.textColor);
                        }
                    }

                    if (colors.ContainsKey("FoldColor"))
                    {
                        if (colors["FoldColor"] != GetBGRColor(this.foldColor))
                        {
                            changed = true;
                            colors["FoldColor"] = GetBGRColor(this.foldColor);
                        }
                    }

                    if (colors.ContainsKey("ScrColor"))
                    {
                        if (colors["ScrColor"] != GetBGRColor(this.scrColor))
                        {
                            changed = true;
                            colors["ScrColor"] = GetBGRColor(this.scrColor);
                        }
                    }

                    if (colors.ContainsKey("CutColor"))
                    {
                        if (colors["CutColor"] != GetBGRColor(this.cutColor))
                        {
                            changed = true;
                            colors["CutColor"] = GetBGRColor(this.cutColor);
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Writes only the keys present, then saves the file once; nothing is written or saved for
        /// a null iniFile or a null or empty dictionary.
        /// </summary>
        protected override void SaveBGRColors(IniFile iniFile, Dictionary<string, string> colors)
        {
            if (iniFile != null)
            {
                if (colors != null && colors.Count > 0)
                {
                    if (colors.ContainsKey("BackgroundColor")) iniFile.SetString("ViewportColors", "BackgroundColor", colors["BackgroundColor"]);
                    if (colors.ContainsKey("TextColor")) iniFile.SetString("ViewportColors", "TextColor", colors["TextColor"]);
                    if (colors.ContainsKey("ProfileColor")) iniFile.SetString("ViewportColors", "ProfileColor", colors["ProfileColor"]);
                    if (colors.ContainsKey("FoldColor")) iniFile.SetString("ViewportColors", "FoldColor", colors["FoldColor"]);
                    if (colors.ContainsKey("ScrColor")) iniFile.SetString("ViewportColors", "ScrColor", colors["ScrColor"]);
                    if (colors.ContainsKey("CutColor")) iniFile.SetString("ViewportColors", "CutColor", colors["CutColor"]);
                    iniFile.Save();
                }
            }
        }
        #endregion Methods
    }
}
