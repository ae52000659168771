/*
 * Sets up a STEP import preview manager that supports Solid3D and CAD viewports and tags its
 * objects as parts. CreateViewport builds a CAD viewport only when the CAD tab option is enabled,
 * and a Solid3D viewport only when the 3D tab option is enabled. Both also need the Eyeshot 3D
 * option. GetDefaultViewport reuses the type of a tab's only viewport of the matching display, and
 * otherwise falls back to Solid3D for 3D tabs and CAD for 2D tabs. SelectViewport writes a
 * part-preview option from the viewport's data type only under strict conditions, and reports
 * whether it did.
 */
using ElnoRa.Graphics.Preview.PartPreview;
using System.Collections.Generic;
using ObjectType = Jalvavel.Graphics.ObjectType;

#pragma warning disable CS1591

namespace ElnoRa.Graphics.Preview.StepImport
{
    /// <summary>
    /// Gestore delle anteprime dell'importatore STEP
    /// </summary>
    public class StepImportPreviewManager : PreviewManager
    {
        #region COSTRUTTORE

        /// <inheritdoc />
        public StepImportPreviewManager(GraphicControl control) : base(control)
        {
            // metto qui l'assegnazione ed inizializzazione perchè è comune a tutti i costruttori
            managerType = ManagerType.StepPreview;

            // viewport
            supportedViewports.Add(ViewportType.Solid3D);
            // CAD is also the fallback that GetDefaultViewport returns for 2D tabs.
            supportedViewports.Add(ViewportType.CAD);

            // tipo oggetti
            objectType = ObjectType.Part;
        }

        #endregion


        #region METODI PUBBLICI

        /// <inheritdoc />
        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            // Null is returned whenever a check fails, or when a gating option below is off.
            IGraphicViewport viewport = null;

            // controlli
            if (supportedViewports == null || !supportedViewports.Contains(type) ||
                control == null || control.Options == null)
                return viewport;

            // creazione
            if (type == ViewportType.CAD)
            {
                // The CAD viewport is gated by the CAD tab flag, not the 3D one, even though it
                // still needs Eyeshot 3D enabled.
                if (Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled == true &&
                    Options.ControlOptions.TabOptions.TabCADEnabled == true)
                    viewport = new PartPreviewViewportStep3D(this, name);
            }
            else if (type == ViewportType.Solid3D)
            {
                // The Solid3D viewport is gated by the 3D tab flag and is built as the extruded
                // part viewport.
                if (Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled == true &&
                    Options.ControlOptions.TabOptions.Tab3DEnabled == true)
                    viewport = new PartPreviewViewportExtrudedStep3D(this, name);
            }

            return viewport;
        }

        /// <inheritdoc />
        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            // controllo
            if (tab.Type == TabType.Tab3D)
            {
                // Only a single viewport counts. With none, or with two or more, the result is
                // Solid3D, so a tab that holds one Mesh viewport returns that viewport's type
                // instead of the fallback.
                List<IGraphicViewport> viewports = tab.GetViewports(DisplayType.Display3D);
                if (viewports != null && viewports.Count == 1)
                    return viewports[0].Type;
                else
                    return ViewportType.Solid3D;
            }
            else if (tab.Type == TabType.Tab2D)
            {
                // The same rule applies to 2D tabs: one 2D viewport returns its own type, and any
                // other count falls back to CAD.
                List<IGraphicViewport> viewports = tab.GetViewports(DisplayType.Display2D);
                if (viewports != null && viewports.Count == 1)
                    return viewports[0].Type;
                else
                    return ViewportType.CAD;
            }
            else
                return ViewportType.Unknown;
        }

        /// <inheritdoc />
        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            // Both out values stay Unknown and empty in every branch, so only the returned boolean
            // is meaningful.
            display = DisplayType.Unknown;
            tabName = string.Empty;

            // controllo
            if (viewport != null)
            {
                // recupero tipo di viewport
                ViewportType type = viewport.Type;

                // definisco in quale pagina debba essere mostrata
                if (type == ViewportType.Solid3D)
                    return true;
                else if (type == ViewportType.CAD)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <inheritdoc />
        protected internal override bool SelectViewport(IGraphicViewport viewport)
        {
            // The result stays false for a null viewport, a non-3D viewport, or one whose name is
            // not found.
            bool selected = false;

            // controlli
            if (viewport != null)
            {
                // gestisco che è un viewport 3D
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    // controllo se il viewport è tra quelli 3D
                    List<IGraphicViewport> viewports = GetViewportsByDisplayType(DisplayType.Display3D);
                    // Viewports are matched by Name, not by reference, so a different instance
                    // with the same name also counts.
                    foreach (IGraphicViewport u in viewports)
                    {
                        if (u.Name == viewport.Name)
                        {
                            // controllo se è l'unico tab e se non è la viewport corrente
                            List<GraphicTab> tabs = GetTabByDisplayType(viewport.DisplayType);
                            // The option is written only when exactly one tab shows this display
                            // type and that tab's current viewport has a different name.
                            // Reselecting the current viewport therefore does nothing.
                            if (tabs != null && tabs.Count == 1 &&
                                tabs[0].GetCurrentViewport().Name != viewport.Name)
                            {
                                // imposto l'opzione per la preview della parte
                                Options.PreviewOptions.PartPreviewSetMesh3DAsDefault = viewport.DataType == DataType.Mesh;

                                // For example, selecting a viewport whose DataType is Mesh sets
                                // the default-mesh option to true, while any other data type sets
                                // it to false. The loop then stops at this first qualifying match.
                                selected = true;
                                break;
                            }
                        }
                    }
                }
            }

            // True means the option above was written.
            return selected;
        }

        #endregion
    }
}
