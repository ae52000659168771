/*
 * Holds the viewer's settings (unit, 2D and 3D graphic styles, key server, hardware acceleration,
 * antialiasing, tolerance, DSTV and dimensioning options) and moves them between SpConfiguration
 * attributes, the shared ValvoNia globals and other instances. LoadFromConfigFile parses each
 * attribute and falls back to a fixed default when parsing fails. SaveToConfigFile writes the same
 * attributes back as text. SetInVar pushes the current values into the global parameters and
 * graphic options. Copy and the copy constructor go through UpdateWith, which builds fresh
 * DstvOptions and DimensioningOptions so a copy can be edited without touching its source. Only
 * Unit, the graphic styles and KeyServer raise PropertyChanged; LoadFromConfigFile raises none,
 * and UpdateWith raises one only for a changed Unit.
 */
using ValvoNia.Base.Configuration;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Dstv;
using ElnoRa.Graphics.Options;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Jalvavel.Viewer
{
    /// <summary>
    /// A default instance already has DstvOptions and DimensioningOptions created, which
    /// LoadFromConfigFile relies on because it writes into those objects rather than replacing
    /// them.
    /// </summary>
    public class ViewerOptions : INotifyPropertyChanged
    {
        private ValvoNia.Base.Enums.Unite unit;
        private GraphicStyle graphicStyle2D;
        private GraphicStyle graphicStyle3D;
        /// <summary>
        /// Starts empty before any constructor body runs; the copy constructor then overwrites it
        /// from the source.
        /// </summary>
        private string keyServer = string.Empty;
        private bool useHardwareAcceleration;
        private bool forceHardwareAcceleration;
        private bool antialiasing;
        /// <summary>
        /// Starts at 0.5 in the constructor and also falls back to 0.5 on load; SetInVar passes it
        /// to GraphicOptions.Tolerance.
        /// </summary>
        private double tolerance;
        private DstvOptions dstvOptions;
        private DimensioningOptions dimensioningOptions;

        public event PropertyChangedEventHandler PropertyChanged;

        public ValvoNia.Base.Enums.Unite Unit 
        {
            get 
            {
                return unit;
            }
            set
            {
                // Raises the event only on a real change, so assigning the same unit does nothing,
                // unlike the style setters.
                if(unit != value)
                {
                    unit = value;
                    OnPropertyChanged(nameof(ViewerOptions.Unit));
                }
            }
        }
        public GraphicStyle GraphicStyle2D
        {
            get
            {
                return graphicStyle2D;
            }
            set 
            {
                // No equality check here: every assignment raises two notifications, one for the
                // enum and one for its int view, so bindings to either stay in step.
                graphicStyle2D = value;
                OnPropertyChanged(nameof(GraphicStyle2D));
                OnPropertyChanged(nameof(GraphicStyle2DValue));
            }
        }
        /// <summary>
        /// Int view of the 2D style; its setter routes through GraphicStyle2D so both notifications
        /// fire.
        /// </summary>
        public int GraphicStyle2DValue
        {
            get
            {
                return (int)graphicStyle2D;
            }
            set 
            {
                // Enum.ToObject does not reject numbers that match no GraphicStyle member, so such
                // a value is stored as is and the getter returns the same number.
                GraphicStyle2D = (GraphicStyle)Enum.ToObject(typeof(GraphicStyle), value);
            }
        }
        public GraphicStyle GraphicStyle3D
        {
            get
            {
                return graphicStyle3D;
            }
            set
            {
                graphicStyle3D = value;
                OnPropertyChanged(nameof(GraphicStyle3D));
                OnPropertyChanged(nameof(GraphicStyle3DValue));
            }
        }
        /// <summary>
        /// Same int mapping as GraphicStyle2DValue, applied to the 3D style.
        /// </summary>
        public int GraphicStyle3DValue
        {
            get
            {
                return (int)graphicStyle3D;
            }
            set
            {
                GraphicStyle3D  = (GraphicStyle)Enum.ToObject(typeof(GraphicStyle), value);
            }
        }
        public string KeyServer
        {
            get
            {
                return keyServer;
            }
            set
            {
                // Raises unconditionally, even when the value is unchanged.
                keyServer = value;
                OnPropertyChanged(nameof(KeyServer));
            }

        }
        /// <summary>
        /// This and the remaining plain properties raise no PropertyChanged, so bindings do not see
        /// changes made through them.
        /// </summary>
        public bool UseHardwareAcceleration
        {
            get 
            {
                return useHardwareAcceleration;
            }
            set
            {
                useHardwareAcceleration = value;
            }
        }
        public bool ForceHardwareAcceleration 
        { 
            get 
            { 
                return forceHardwareAcceleration; 
            } 
            set 
            { 
                forceHardwareAcceleration = value; 
            } 
        }
        public double Tolerance
        {
            get
            {
                return tolerance;
            }
            set
            {
                tolerance = value;
            }
        }
        public bool Antialiasing
        {
            get
            {
                return antialiasing;
            }
            set
            {
                antialiasing = value;
            }
        }

        /// <summary>
        /// Returns the held instance itself, so callers that change its members change this
        /// object's options; LoadFromConfigFile writes into it the same way.
        /// </summary>
        public DstvOptions DstvOptions
        {
            get
            {
                return dstvOptions;
            }
            set
            {
                dstvOptions = value;
            }
        }
        public DimensioningOptions DimensioningOptions
        {
            get
            {
                return dimensioningOptions;
            }
            set
            {
                dimensioningOptions = value;
            }
        }

        /// <summary>
        /// Starting values; LoadFromConfigFile uses different fallbacks for
        /// ForceHardwareAcceleration (false) and Antialiasing (true) when their attributes do not
        /// parse.
        /// </summary>
        public ViewerOptions()
        {
            unit = ValvoNia.Base.Enums.Unite.None;
            graphicStyle2D = GraphicStyle.Flat;
            graphicStyle3D = GraphicStyle.RenderShaded;
            useHardwareAcceleration = true;
            forceHardwareAcceleration = true;
            antialiasing = false;
            tolerance = 0.5;
            dstvOptions = new DstvOptions();
            dimensioningOptions = new DimensioningOptions();
        }
        /// <summary>
        /// Field initializers run first, then UpdateWith copies every setting. Unit goes through
        /// its setter, so an event is raised when it differs from the default, but no handler can
        /// be attached yet. A null source throws when its members are read.
        /// </summary>
        public ViewerOptions(ViewerOptions viewerOptions)
        {
            UpdateWith(viewerOptions);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skips raising when no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Parses each setting from its SpConfiguration attribute with TryParse and, when the text
        /// is missing or unparsable, stores a fixed default instead of keeping the current value.
        /// It writes fields directly or through non-notifying setters, so no PropertyChanged is
        /// raised.
        /// </summary>
        public void LoadFromConfigFile()
        {
            // The parsed int is cast without a range check, so any number is accepted as a unit;
            // text such as "abc" fails the parse and yields Unite.None.
            if(int.TryParse(SpConfiguration.GetAttribute("Options_Unit", true), out int unitInt))
            {
                unit = (ValvoNia.Base.Enums.Unite)unitInt;
            }
            else
            {
                unit = ValvoNia.Base.Enums.Unite.None;
            }

            keyServer = SpConfiguration.GetAttribute("Key_Server", true);
            // A value equal to the attribute's default counts as not configured and is cleared, so
            // the lookup below can run.
            if(keyServer == SpConfiguration.GetAttributeDefaultValue("Key_Server", true))
            {
                keyServer = "";
            }
            // Only a blank server triggers the LICENSE_SERVER user setting lookup; if that call
            // returns false keyServer keeps its blank value, and if it throws keyServer becomes
            // empty.
            if (string.IsNullOrWhiteSpace(keyServer))
            {
                try
                {
                    if (SpConfiguration.BorrowPlmUserSetting("LICENSE_SERVER", out string str))
                    {
                        keyServer = str;
                    }
                }
                catch
                {
                    keyServer = string.Empty;
                }
            }

            // bool.TryParse ignores case, so the "True" and "False" text written by
            // SaveToConfigFile reads back.
            if(bool.TryParse(SpConfiguration.GetAttribute("Use_HardwareAcceleration", true), out bool useHardwareAcceleration))
            {
                UseHardwareAcceleration = useHardwareAcceleration;
            }
            else
            {
                UseHardwareAcceleration = true;
            }

            // Fallback is false here, although the constructor starts this setting at true.
            if (bool.TryParse(SpConfiguration.GetAttribute("Force_HardwareAcceleration", true), out bool forceHardwareAcceleration))
            {
                ForceHardwareAcceleration = forceHardwareAcceleration;
            }
            else
            {
                ForceHardwareAcceleration = false;
            }

            if (bool.TryParse(SpConfiguration.GetAttribute("Antialiasing", true), out bool antialiasing))
            {
                Antialiasing = antialiasing;
            }
            else
            {
                // Fallback true differs from the constructor's false.
                Antialiasing = true;
            }

            // This parse and ToString in SaveToConfigFile both use the current culture, so 0.5
            // saved as "0,5" under a comma-decimal culture reads back as 0.5 only while such a
            // culture is in effect.
            if (double.TryParse(SpConfiguration.GetAttribute("Tolerance", true), out double tolerance))
            {
                this.tolerance = tolerance;
            }
            else
            {
                this.tolerance = 0.5;
            }

            // The three DSTV flags all fall back to false when missing or unparsable.
            if (bool.TryParse(SpConfiguration.GetAttribute("Dstv_TopFlangeClockwiseRadius", true), out bool topFlangeClockwiseRadius))
            {
                DstvOptions.TopFlangeClockwiseRadius = topFlangeClockwiseRadius;
            }
            else
            {
                DstvOptions.TopFlangeClockwiseRadius = false;
            }

            if (bool.TryParse(SpConfiguration.GetAttribute("Dstv_Scribing", true), out bool scribing))
            {
                DstvOptions.Scribing = scribing;
            }
            else
            {
                DstvOptions.Scribing = false;
            }

            if (bool.TryParse(SpConfiguration.GetAttribute("Dstv_ScribingKO", true), out bool scribingKO))
            {
                DstvOptions.ScribingKo = scribingKO;
            }
            else
            {
                DstvOptions.ScribingKo = false;
            }

            // Colors are stored as ARGB ints: Color.Blue.ToArgb() is -16776961, which
            // SaveToConfigFile writes as "-16776961" and int.TryParse reads back unchanged.
            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_colorLinear", true), out int dim_ColorLinear))
            {
                this.DimensioningOptions.ColorLinear = dim_ColorLinear;
            }
            else
            {
                this.DimensioningOptions.ColorLinear = Color.Blue.ToArgb();
            }

            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_colorAngular", true), out int dim_ColorAngular))
            {
                this.DimensioningOptions.ColorAngular = dim_ColorAngular;
            }
            else
            {
                this.DimensioningOptions.ColorAngular = Color.Blue.ToArgb();
            }

            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_colorRadial", true), out int dim_ColorRadial))
            {
                this.DimensioningOptions.ColorRadial = dim_ColorRadial;
            }
            else
            {
                this.DimensioningOptions.ColorRadial = Color.Blue.ToArgb();
            }

            // The Dark variants fall back to LightSkyBlue instead of Blue.
            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_colorLinearDark", true), out int dim_ColorLinearDark))
            {
                this.DimensioningOptions.ColorLinearDark = dim_ColorLinearDark;
            }
            else
            {
                this.DimensioningOptions.ColorLinearDark = Color.LightSkyBlue.ToArgb();
            }

            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_colorAngularDark", true), out int dim_ColorAngularDark))
            {
                this.DimensioningOptions.ColorAngularDark = dim_ColorAngularDark;
            }
            else
            {
                this.DimensioningOptions.ColorAngularDark = Color.LightSkyBlue.ToArgb();
            }

            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_colorRadialDark", true), out int dim_ColorRadialDark))
            {
                this.DimensioningOptions.ColorRadialDark = dim_ColorRadialDark;
            }
            else
            {
                this.DimensioningOptions.ColorRadialDark = Color.LightSkyBlue.ToArgb();
            }

            // Decimal counts fall back to 2 for linear and radial and 1 for angular; parsed values
            // are not range checked.
            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_decimalLinear", true), out int dim_DecimalLinear))
            {
                this.DimensioningOptions.DecimalLinear = dim_DecimalLinear;
            }
            else
            {
                this.DimensioningOptions.DecimalLinear = 2;
            }

            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_decimalAngular", true), out int dim_DecimalAngular))
            {
                this.DimensioningOptions.DecimalAngular = dim_DecimalAngular;
            }
            else
            {
                this.DimensioningOptions.DecimalAngular = 1;
            }

            if (int.TryParse(SpConfiguration.GetAttribute("Dimensioning_decimalRadial", true), out int dim_DecimalRadial))
            {
                this.DimensioningOptions.DecimalRadial = dim_DecimalRadial;
            }
            else
            {
                this.DimensioningOptions.DecimalRadial = 2;
            }

            // The initial false is overwritten by TryParse either way; when parsing fails the out
            // value is false, but the else branch stores true.
            bool displayXyz = false;
            if (bool.TryParse(SpConfiguration.GetAttribute("Dimensioning_displayXyz", true), out displayXyz))
            {
                this.DimensioningOptions.DisplayXyz = displayXyz;
            }
            else
            {
                this.DimensioningOptions.DisplayXyz = true;
            }

            bool displayLocationSnap = false;
            if (bool.TryParse(SpConfiguration.GetAttribute("Dimensioning_displayLocationSnap", true), out displayLocationSnap))
            {
                this.DimensioningOptions.DisplayLocationSnap = displayLocationSnap;
            }
            else
            {
                this.DimensioningOptions.DisplayLocationSnap = true;
            }

            // Unlike the two display flags above, this one falls back to false.
            bool showPlanes = false;
            if (bool.TryParse(SpConfiguration.GetAttribute("Dimensioning_showPlanes", true), out showPlanes))
            {
                this.DimensioningOptions.ShowPlanes = showPlanes;
            }
            else
            {
                this.DimensioningOptions.ShowPlanes = false;
            }

            // When ValvoNia.Base.Variables.LocalSettings is null, the local settings file is
            // loaded first, before the graphic styles are read from
            // ValvoNia.Cad.LocalSettings.GraphicOptions.
            if (ValvoNia.Base.Variables.LocalSettings == null)
            {
                ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile(null);
            }

            // The styles come from local settings rather than SpConfiguration attributes, and are
            // written as fields, so no PropertyChanged is raised.
            this.graphicStyle2D = ValvoNia.Cad.LocalSettings.GraphicOptions.Style2D;
            this.graphicStyle3D = ValvoNia.Cad.LocalSettings.GraphicOptions.Style3D;
        }
        /// <summary>
        /// Writes each attribute as text in the form LoadFromConfigFile parses, then saves the
        /// local settings file. The graphic styles have no attribute here; this object puts them
        /// into GraphicOptions only through SetInVar.
        /// </summary>
        public void SaveToConfigFile()
        {
            SpConfiguration.SetAttribute("Options_Unit", ((int)unit).ToString(), true);
            SpConfiguration.SetAttribute("Use_HardwareAcceleration", UseHardwareAcceleration.ToString(), true);
            SpConfiguration.SetAttribute("Force_HardwareAcceleration", ForceHardwareAcceleration.ToString(), true);
            SpConfiguration.SetAttribute("Antialiasing", antialiasing.ToString(), true);
            SpConfiguration.SetAttribute("Tolerance", tolerance.ToString(), true);
            SpConfiguration.SetAttribute("Dstv_TopFlangeClockwiseRadius", this.DstvOptions.TopFlangeClockwiseRadius.ToString(), true);
            SpConfiguration.SetAttribute("Dstv_Scribing", this.DstvOptions.Scribing.ToString(), true);
            SpConfiguration.SetAttribute("Dstv_ScribingKO", this.DstvOptions.ScribingKo.ToString(), true);
            // An empty keyServer is saved as empty, so on the next load the blank value triggers
            // the LICENSE_SERVER lookup again.
            SpConfiguration.SetAttribute("Key_Server", keyServer, true);
            SpConfiguration.SetAttribute("Dimensioning_colorLinear", this.DimensioningOptions.ColorLinear.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_colorAngular", this.DimensioningOptions.ColorAngular.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_colorRadial", this.DimensioningOptions.ColorRadial.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_colorLinearDark", this.DimensioningOptions.ColorLinearDark.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_colorAngularDark", this.DimensioningOptions.ColorAngularDark.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_colorRadialDark", this.DimensioningOptions.ColorRadialDark.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_decimalLinear", this.DimensioningOptions.DecimalLinear.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_decimalAngular", this.DimensioningOptions.DecimalAngular.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_decimalRadial", this.DimensioningOptions.DecimalRadial.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_displayXyz", this.DimensioningOptions.DisplayXyz.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_displayLocationSnap", this.DimensioningOptions.DisplayLocationSnap.ToString(), true);
            SpConfiguration.SetAttribute("Dimensioning_showPlanes", this.DimensioningOptions.ShowPlanes.ToString(), true);

            ValvoNia.Base.Configuration.LocalSettingsHelper.SaveFile(null);
        }
        /// <summary>
        /// Pushes the unit, graphic settings and key server into the shared ValvoNia globals;
        /// DstvOptions and DimensioningOptions are not pushed. LoadFromConfigFile reads the styles
        /// back from the same GraphicOptions.
        /// </summary>
        public void SetInVar()
        {
            ValvoNia.Base.Param.Unite = this.unit;
            ValvoNia.Cad.LocalSettings.GraphicOptions.Style2D = this.graphicStyle2D;
            ValvoNia.Cad.LocalSettings.GraphicOptions.Style3D = this.graphicStyle3D;
            ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance = this.tolerance;
            ValvoNia.Cad.LocalSettings.GraphicOptions.UseHardwareAcceleration = this.useHardwareAcceleration;
            ValvoNia.Cad.LocalSettings.GraphicOptions.ForceHardwareAcceleration = this.forceHardwareAcceleration;
            ValvoNia.Cad.LocalSettings.GraphicOptions.Antialiasing= this.Antialiasing;
            ValvoNia.Base.Variables.ServerKey = this.keyServer;
        }

        /// <summary>
        /// Returns an independent instance built through the copy constructor. DstvOptions and
        /// DimensioningOptions are duplicated as objects; the other copied members are values or strings.
        /// </summary>
        public ViewerOptions Copy()
        {
            return new ViewerOptions(this);
        }
        /// <summary>
        /// Copies every setting from the given instance into this one. Only Unit goes through its
        /// setter, so PropertyChanged fires only for a changed unit; the styles, key server and
        /// other values change without notification. A null argument throws.
        /// </summary>
        public void UpdateWith(ViewerOptions viewerOptions)
        {
            this.Unit = viewerOptions.Unit;
            // New objects, so later edits to either instance's DSTV or dimensioning options do not
            // reach the other.
            this.dstvOptions = new DstvOptions(viewerOptions.DstvOptions);
            this.dimensioningOptions = new DimensioningOptions
            {
                ColorLinear = viewerOptions.DimensioningOptions.ColorLinear,
                ColorAngular = viewerOptions.DimensioningOptions.ColorAngular,
                ColorRadial = viewerOptions.DimensioningOptions.ColorRadial,
                ColorLinearDark = viewerOptions.DimensioningOptions.ColorLinearDark,
                ColorAngularDark = viewerOptions.DimensioningOptions.ColorAngularDark,
                ColorRadialDark = viewerOptions.DimensioningOptions.ColorRadialDark,
                DecimalLinear = viewerOptions.DimensioningOptions.DecimalLinear,
                DecimalAngular = viewerOptions.DimensioningOptions.DecimalAngular,
                DecimalRadial = viewerOptions.DimensioningOptions.DecimalRadial,
                DisplayXyz = viewerOptions.DimensioningOptions.DisplayXyz,
                DisplayLocationSnap = viewerOptions.DimensioningOptions.DisplayLocationSnap,
                ShowPlanes = viewerOptions.DimensioningOptions.ShowPlanes
            };
            this.graphicStyle2D = viewerOptions.GraphicStyle2D;
            this.graphicStyle3D = viewerOptions.GraphicStyle3D;
            // Reads the source's private field directly, which a class may do on another instance
            // of itself.
            this.keyServer = viewerOptions.keyServer;
            this.forceHardwareAcceleration = viewerOptions.ForceHardwareAcceleration;
            this.useHardwareAcceleration = viewerOptions.UseHardwareAcceleration;
            this.antialiasing = viewerOptions.Antialiasing;
            this.tolerance = viewerOptions.Tolerance;
        }

    }
}
