/*
 * Configures the part drafter. The constructor registers the 2D and 3D solid viewport types as
 * supported, sets the object type to Part and turns solids mode off in both the 2D and 3D Eyeshot
 * options. CreateViewport builds a part viewport only when its type is supported and both its
 * viewport option and its matching tab are enabled. GetDefaultViewport maps a 2D or 3D tab to the
 * matching solid viewport type. SelectViewport looks for a named 3D viewport that is not the one
 * its tab currently shows, and records in the preview options whether that viewport holds mesh
 * data.
 */
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Drafter.PartDrafter
{
    public sealed class PartDrafterManager : DrafterManager
    {
        public PartDrafterManager(GraphicControl control) : base(control) 
        { 
            managerType = ManagerType.PartDrafter;

            // Only these two types pass the supportedViewports check in CreateViewport; any other
            // type yields a null viewport.
            supportedViewports.Add(ViewportType.Solid2D);
            supportedViewports.Add(ViewportType.Solid3D);

            objectType = ObjectType.Part;

            this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.SolidsMode = SolidsMode.None;
            this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = SolidsMode.None;
        }

        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            IGraphicViewport viewport = null;

            // Returns null when the type is unsupported, the list, control or control options are
            // missing, or the viewport is disabled, so callers get null rather than an exception.
            if (supportedViewports != null && supportedViewports.Contains(type) && control != null && control.Options != null)
            {
                switch (type)
                {
                    case ViewportType.Solid2D:

                        // Both the 2D viewport option and the 2D tab must be enabled; if either is
                        // off, viewport stays null.
                        if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Enabled && this.Options.ControlOptions.TabOptions.Tab2DEnabled) 
                            viewport = new PartDrafterViewport2D(this, name);

                        break;

                    case ViewportType.Solid3D:

                        if (this.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled && this.Options.ControlOptions.TabOptions.Tab3DEnabled)
                            viewport = new PartDrafterViewport3D(this, name);
                        
                        break;
                }
            }

            return viewport;
        }

        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            var tabType = tab.Type;

            switch (tabType)
            {
                case TabType.Tab2D:

                    return ViewportType.Solid2D;

                case TabType.Tab3D:

                    return ViewportType.Solid3D;
            }

            // Any tab type other than 2D or 3D gives Unknown.
            return ViewportType.Unknown;
        }

        /// <summary>
        /// Reports true for either solid viewport type but still leaves display as Unknown and
        /// tabName empty; a null viewport or any other type gives false.
        /// </summary>
        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            display = DisplayType.Unknown;
            tabName = string.Empty;

            if (viewport != null)
            {
                var type = viewport.Type;

                switch (type)
                {
                    case ViewportType.Solid2D:

                        return true;

                    case ViewportType.Solid3D:

                        return true;
                }
            }

            return false; 
        }

        protected internal override bool SelectViewport(IGraphicViewport viewport)
        {
            // Only viewports with a 3D display type are considered; all others return false at
            // once.
            if(viewport != null && viewport.DisplayType == DisplayType.Display3D)
            {
                var viewportsByType = this.GetViewportsByDisplayType(DisplayType.Display3D);

                foreach (var vpByType in viewportsByType)
                {
                    // The viewport is matched by name among the 3D-display viewports, not by
                    // reference.
                    if (vpByType.Name == viewport.Name)
                    {
                        GraphicTab tab;

                        var tabs = GetTabByDisplayType(viewport.DisplayType);

                        if (tabs != null)
                        {
                            // Only a single 3D tab is handled; with zero or several tabs, continue
                            // moves on to the next viewport in the loop.
                            switch (tabs.Count)
                            {
                                default: continue;

                                case 1:
                                    tab = tabs[0];
                                    break;
                            }

                            // Gives true only when the tab currently shows a different viewport;
                            // if the named viewport is already current, or the tab has none, the
                            // loop goes on.
                            if (tab.GetCurrentViewport() != null && tab.GetCurrentViewport().Name != viewport.Name)
                            {
                                // Only the preview option changes here; for example, a Mesh
                                // viewport sets the flag true and any other data type sets it
                                // false, while the tab's current viewport is left as it is.
                                Options.PreviewOptions.PartPreviewSetMesh3DAsDefault = viewport.DataType == DataType.Mesh;
                                
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }
    }
}
