/*
 * Holds the display settings for one named graphic control: whether menu and tabs show, the debug
 * and advanced flags, and optional 2D and 3D viewport settings. The settings are read and written
 * as XML by XmlSerializer. Init sets the defaults for both constructors and creates a viewport
 * only when its flag is true. Clone gives a copy whose viewport objects are separate from the
 * source's.
 */
using ValvoNia.Base;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad
{
    [Serializable]
    [XmlRoot("ControlOptions", IsNullable = false)]
    public class GraphicControlOptions : ICloneable
    {
        #region Properties

        private string control;
        /// <summary>
        /// Serialized as the "name" attribute; lookups in GraphicOptions.GetGraphicOptions match
        /// entries on this value.
        /// </summary>
        [XmlAttribute(AttributeName = "name")]
        public string Control { get => control; set => control = value; }

        private bool showMenu;
        [XmlElement(ElementName = "ShowMenu")]
        public bool ShowMenu { get => showMenu; set => showMenu = value; }

        private bool showTabs;
        [XmlElement(ElementName = "ShowTabs")]
        public bool ShowTabs { get => showTabs; set => showTabs = value; }

        private bool debugMode;
        [XmlElement(ElementName = "DebugMode")]
        public bool DebugMode { get => Variables.IsModeDebugTech && debugMode; set => debugMode = value; }

        private bool advancedMode;
        [XmlElement(ElementName = "AdvancedMode")]
        public bool AdvancedMode { get => advancedMode; set => advancedMode = value; }

        private GraphicViewportOptions viewport2D;
        [XmlElement(ElementName = "Viewport2D")]
        public GraphicViewportOptions Viewport2D { get => viewport2D; set => viewport2D = value; }

        private GraphicViewportOptions viewport3D;
        [XmlElement(ElementName = "Viewport3D")]
        public GraphicViewportOptions Viewport3D { get => viewport3D; set => viewport3D = value; }

        #endregion

        #region Constructor

        /// <summary>
        /// Gives the control name "GraphicControlOptions" and both viewports; XmlSerializer calls
        /// this constructor, so any element missing from the XML keeps these defaults.
        /// </summary>
        public GraphicControlOptions()
        {
            Init();
        }

        public GraphicControlOptions(string control, bool viewport2D = true, bool viewport3D = true)
        {
            Init(control, viewport2D, viewport3D);
        }

        /// <summary>
        /// Shared by both constructors so they start from the same defaults: menu hidden, tabs
        /// shown, debug and advanced off.
        /// </summary>
        private void Init(string control = "", bool viewport2D = true, bool viewport3D = true)
        {
            // A null or empty name is replaced by the class name, so Control is never empty after
            // construction.
            this.control = !string.IsNullOrEmpty(control) ? control : nameof(GraphicControlOptions);
            showMenu = false;
            showTabs = true;
            debugMode = false;
            advancedMode = false;
            // A false flag leaves the viewport null, and the owner treats a null viewport as
            // absent.
            if (viewport2D)
            {
                this.viewport2D = new GraphicViewportOptions();
            }
            if (viewport3D)
            {
                this.viewport3D = new GraphicViewportOptions();
            }
        }

        #endregion

        #region ICloneable member

        /// <summary>
        /// MemberwiseClone copies the flags; only the viewport objects are cloned again, and a null
        /// viewport stays null in the copy.
        /// </summary>
        public object Clone()
        {
            var clone = (GraphicControlOptions)MemberwiseClone();
            // Requires a non-null control, which Init ensures unless a null was later set through
            // Control.
            clone.Control = (string)control.Clone();
            if (viewport2D != null)
            {
                clone.Viewport2D = (GraphicViewportOptions)viewport2D.Clone();
            }
            if (viewport3D != null)
            {
                clone.Viewport3D = (GraphicViewportOptions)viewport3D.Clone();
            }
            return clone;
        }

        #endregion
    }
}
