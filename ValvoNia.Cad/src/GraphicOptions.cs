/*
 * Holds the program-wide graphic settings: 2D and 3D styles, engine and display switches, hardware
 * acceleration, the tolerance, the multi-viewport layout with its four views, the preview flags,
 * and a list of per-control GraphicControlOptions. XmlSerializer reads and writes everything, and
 * the list goes under a "Controls" element. The constructor sets fixed defaults. GetGraphicOptions
 * is the way to fetch or create a control's entry: it adds the entry to the list if needed and
 * makes its viewports match what the caller asks for. Clone makes its own copy of each control
 * entry.
 */
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad
{
    [Serializable]
    [XmlRoot("GraphicOptions", IsNullable = false)]
    public class GraphicOptions : ICloneable
    {
        #region Properties

        /// <summary>
        /// Stays null after construction and is only created by deserialization or by the first
        /// GetGraphicOptions call, so code reading it directly must allow for null.
        /// </summary>
        private List<GraphicControlOptions> controlOptions;
        [XmlArray("Controls")]
        [XmlArrayItem("ControlOptions")]
        public List<GraphicControlOptions> ControlOptions { get => controlOptions; set => controlOptions = value; }

        private GraphicStyle style2D;
        [XmlElement(ElementName = "Style2D")]
        public GraphicStyle Style2D { get => style2D; set => style2D = value; }

        private GraphicStyle style3D;
        [XmlElement(ElementName = "Style3D")]
        public GraphicStyle Style3D { get => style3D; set => style3D = value; }

        private ViewType screenshotView;
        [XmlElement(ElementName = "ScreenshotView")]
        public ViewType ScreenshotView { get => screenshotView; set => screenshotView = value; }

        private bool activate3DEngine;
        /// <summary>
        /// The field declarations here are in a different order from the properties, but each
        /// property reads and writes the field of its own name. Each XML element name matches the
        /// property name.
        /// </summary>
        [XmlElement(ElementName = "Activate2DDisplay")]
        public bool Activate2DDisplay { get => activate2DDisplay; set => activate2DDisplay = value; }

        private bool activate3DDisplay;
        [XmlElement(ElementName = "Activate3DDisplay")]
        public bool Activate3DDisplay { get => activate3DDisplay; set => activate3DDisplay = value; }

        private bool activate2DDisplay;
        [XmlElement(ElementName = "Activate3DEngine")]
        public bool Activate3DEngine { get => activate3DEngine; set => activate3DEngine = value; }

        private bool antialiasing;
        [XmlElement(ElementName = "Antialiasing")]
        public bool Antialiasing { get => antialiasing; set => antialiasing = value; }

        private bool useHardwareAcceleration;
        [XmlElement(ElementName = "UseHardwareAcceleration")]
        public bool UseHardwareAcceleration { get => useHardwareAcceleration; set => useHardwareAcceleration = value; }

        private bool forceHardwareAcceleration;
        [XmlElement(ElementName = "ForceHardwareAcceleration")]
        public bool ForceHardwareAcceleration { get => forceHardwareAcceleration; set => forceHardwareAcceleration = value; }

        private double tolerance;
        [XmlElement(ElementName = "Tolerance")]
        public double Tolerance { get => tolerance; set => tolerance = value; }

        private bool activateMultiViewports;
        [XmlElement(ElementName = "ActivateMultiViewports")]
        public bool ActivateMultiViewports { get => activateMultiViewports; set => activateMultiViewports = value; }

        private ViewportLayoutType layoutType;
        [XmlElement(ElementName = "LayoutType")]
        public ViewportLayoutType LayoutType { get => layoutType; set => layoutType = value; }

        private ViewType view1;
        [XmlElement(ElementName = "View1")]
        public ViewType View1 { get => view1; set => view1 = value; }

        private ViewType view2;
        [XmlElement(ElementName = "View2")]
        public ViewType View2 { get => view2; set => view2 = value; }

        private ViewType view3;
        [XmlElement(ElementName = "View3")]
        public ViewType View3 { get => view3; set => view3 = value; }

        private ViewType view4;
        [XmlElement(ElementName = "View4")]
        public ViewType View4 { get => view4; set => view4 = value; }

        private bool partPreviewUseMeshes;
        [XmlElement(ElementName = "PartPreviewUseMeshes")]
        public bool PartPreviewUseMeshes { get => partPreviewUseMeshes; set => partPreviewUseMeshes = value; }

        private bool partPreviewUsePartialView;
        [XmlElement(ElementName = "PartPreviewUsePartialView")]
        public bool PartPreviewUsePartialView { get => partPreviewUsePartialView; set => partPreviewUsePartialView = value; }

        private bool partPreviewSetMesh3DAsDefault;
        [XmlElement(ElementName = "PartPreviewSetMesh3DAsDefault")]
        public bool PartPreviewSetMesh3DAsDefault { get => partPreviewSetMesh3DAsDefault; set => partPreviewSetMesh3DAsDefault = value; }

        private bool assemblyPreviewUsePartialView;
        [XmlElement(ElementName = "AssemblyPreviewUsePartialView")]
        public bool AssemblyPreviewUsePartialView { get => assemblyPreviewUsePartialView; set => assemblyPreviewUsePartialView = value; }

        private bool assemblyPreviewModelOriented;
        [XmlElement(ElementName = "AssemblyPreviewModelOriented")]
        public bool AssemblyPreviewModelOriented { get => assemblyPreviewModelOriented; set => assemblyPreviewModelOriented = value; }

        private bool assemblyPreviewShowWelds;
        [XmlElement(ElementName = "AssemblyPreviewShowWelds")]
        public bool AssemblyPreviewShowWelds { get => assemblyPreviewShowWelds; set => assemblyPreviewShowWelds = value; }

        private bool barNestingPreviewUsePartialView;
        [XmlElement(ElementName = "BarNestingPreviewUsePartialView")]
        public bool BarNestingPreviewUsePartialView { get => barNestingPreviewUsePartialView; set => barNestingPreviewUsePartialView = value; }

        #endregion

        #region Constructor

        public GraphicOptions()
        {
            // Defaults come from Init. The control list is not created here.
            Init();
        }

        private void Init()
        {
            // Most switches start on: the 3D engine, both displays, antialiasing, and both
            // hardware acceleration flags. All four views and the screenshot view start as 3D, and
            // multi-viewport display starts off.
            style2D = GraphicStyle.Classic;
            style3D = GraphicStyle.DotNetBarStyle;
            activateMultiViewports = false;
            activate3DDisplay = true;
            assemblyPreviewUsePartialView = false;
            useHardwareAcceleration = true;
            forceHardwareAcceleration = true;
            assemblyPreviewShowWelds = false;
            partPreviewSetMesh3DAsDefault = true;
            layoutType = ViewportLayoutType.Default;
            view1 = ViewType._3D;
            view2 = ViewType._3D;
            view3 = ViewType._3D;
            view4 = ViewType._3D;
            screenshotView = ViewType._3D;
            activate3DEngine = true;
            activate2DDisplay = true;
            antialiasing = true;
            tolerance = 0.5;
            partPreviewUseMeshes = true;
            partPreviewUsePartialView = false;
            assemblyPreviewModelOriented = false;
            barNestingPreviewUsePartialView = false;
        }

        #endregion

        #region ICloneable member

        /// <summary>
        /// MemberwiseClone copies the flags, styles, views and tolerance. The control list is then
        /// rebuilt from clones, so editing an entry in the copy leaves the original's entry
        /// unchanged.
        /// </summary>
        public object Clone()
        {
            var clone = (GraphicOptions)MemberwiseClone();
            // A null list stays null in the copy, through the memberwise copy.
            if (controlOptions != null)
            {
                clone.ControlOptions = new List<GraphicControlOptions>();
                foreach (var aux in controlOptions)
                {
                    clone.ControlOptions.Add((GraphicControlOptions)aux.Clone());
                }
            }
            return clone;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns the stored entry itself, not a copy, so changes to it stay in this
        /// GraphicOptions. Each call also changes that entry's viewports in place to match the
        /// flags.
        /// </summary>
        public GraphicControlOptions GetGraphicOptions(string control, bool viewport2D = true, bool viewport3D = true)
        {
            if (controlOptions == null)
            {
                controlOptions = new List<GraphicControlOptions>();
            }
            foreach (var aux in controlOptions)
            {
                // Uses an exact, case-sensitive string compare, and with duplicate names only the
                // first entry is ever returned.
                if (aux.Control == control)
                {
                    // Viewport settings are created when asked for and missing, and set to null
                    // when present but not asked for. For example, with an entry "A" that has both
                    // viewports, a call with ("A", false, true) sets its Viewport2D to null and
                    // keeps its Viewport3D.
                    if (viewport2D && aux.Viewport2D == null)
                    {
                        aux.Viewport2D = new GraphicViewportOptions();
                    }
                    if (!viewport2D && aux.Viewport2D != null)
                    {
                        aux.Viewport2D = null;
                    }
                    if (viewport3D && aux.Viewport3D == null)
                    {
                        aux.Viewport3D = new GraphicViewportOptions();
                    }
                    if (!viewport3D && aux.Viewport3D != null)
                    {
                        aux.Viewport3D = null;
                    }
                    return aux;
                }
            }
            // A new entry takes its viewports from the flags. A null or empty name is stored as
            // "GraphicControlOptions", so a later call with "" will not match that entry and adds
            // another.
            var options = new GraphicControlOptions(control, viewport2D, viewport3D);
            controlOptions.Add(options);
            return options;
        }
        #endregion
    }
}
