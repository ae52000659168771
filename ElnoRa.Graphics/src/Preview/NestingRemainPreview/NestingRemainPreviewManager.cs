using System;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Viewports;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics.Preview.NestingRemainPreview
{
    /// <summary>
    ///     The <see cref="NestingRemainPreviewManager" /> class represents the definition of the remainings viewport manager.
    /// </summary>
    public sealed class NestingRemainPreviewManager : PreviewManager
    {
        #region Constructors

        /// <summary>
        ///     Instantiates a new instance of the <see cref="NestingRemainPreviewManager" /> with the specified values.
        /// </summary>
        /// <param name="control"> Control associated. </param>
        public NestingRemainPreviewManager(GraphicControl control) : base(control)
        {
            // Registers this manager for nesting-remain objects, so the viewports below only ever
            // receive graphics of that object type.
            managerType = ManagerType.NestingRemain;
            objectType = ObjectType.NestingRemain;
            // Only these three types can be created; any other type passed to CreateViewport
            // yields null.
            supportedViewports.Add(ViewportType.Mesh3D);
            supportedViewports.Add(ViewportType.GdiEMF);
            supportedViewports.Add(ViewportType.CAM2D);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Creates a new viewport by its type.
        /// </summary>
        /// <param name="type"> Type. </param>
        /// <param name="dataType"> Data type. </param>
        /// <param name="name"> Name to be shown in layer tree. </param>
        /// <returns> A <see cref="IGraphicViewport" /> with the viewport. returns <c> null </c> if viewport can't be created. </returns>
        protected internal override IGraphicViewport CreateViewport(ViewportType type, DataType dataType = DataType.Unknown, string name = "")
        {
            // Stays null unless every check passes, so callers must handle a null viewport when a
            // type is unsupported or switched off.
            IGraphicViewport viewport = null;
            if (supportedViewports != null)
                if (supportedViewports.Contains(type))
                    if (control != null)
                        if (control.Options != null)
                        {
                            switch (type)
                            {
                                case ViewportType.CAM2D:
                                    // A viewport is built only when both the viewport feature and
                                    // its tab are enabled; disabling either one makes
                                    // CreateViewport return null for that type.
                                    if (Options.ViewportOptions.OptionsVGraphic.Enabled)
                                        if (Options.ControlOptions.TabOptions.Tab2DEnabled)
                                            viewport = new NestingRemainPreviewViewportCAM2D(this, name);
                                    break;
                                case ViewportType.Mesh3D:
                                    if (Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Enabled)
                                        if (Options.ControlOptions.TabOptions.Tab3DEnabled)
                                            viewport = new NestingRemainPreviewViewportMesh3D(this, name);
                                    break;
                                case ViewportType.GdiEMF:
                                    if (Options.ViewportOptions.OptionsImage.Enabled)
                                        if (Options.ControlOptions.TabOptions.TabImageEnabled)
                                            viewport = new NestingRemainPreviewViewportGdiEMF(this, name);
                                    break;
                            }
                        }

            return viewport;
        }

        /// <summary>
        ///     Gets the correspondence viewport type for default view-mode tabs.
        /// </summary>
        /// <param name="tab"> View mode. </param>
        /// <returns> Type of viewport for default tabs. </returns>
        protected internal override ViewportType GetDefaultViewport(GraphicTab tab)
        {
            // Maps each default tab to the viewport type that CreateViewport accepts; any other
            // tab gives Unknown, which is not in the supported list.
            switch (tab.Type)
            {
                case TabType.Tab2D:
                    return ViewportType.CAM2D;
                case TabType.Tab3D:
                    return ViewportType.Mesh3D;
                case TabType.TabImage:
                    return ViewportType.GdiEMF;
                default:
                    return ViewportType.Unknown;
            }
        }

        /// <summary>
        ///     Gets the default tab mode for viewport.
        /// </summary>
        /// <param name="viewport"> Viewport. </param>
        /// <param name="display"> View mode. </param>
        /// <param name="tabName"> Mode name. </param>
        /// <returns> <b>true</b> if there is a correspondence, <b>false</b> if not. </returns>
        protected internal override bool GetDefaultTab(IGraphicViewport viewport, out DisplayType display, out string tabName)
        {
            // The out values keep Unknown and an empty name on every path, including when true is
            // returned.
            display = DisplayType.Unknown;
            tabName = string.Empty;
            if (viewport != null)
            {
                ViewportType type = viewport.Type;
                // Returns true only for the three supported types, without filling display or
                // tabName.
                switch (type)
                {
                    case ViewportType.CAM2D:
                    case ViewportType.Mesh3D:
                    case ViewportType.GdiEMF:
                        return true;
                    default:
                        return false;
                }
            }

            return false;
        }

        #endregion
    }
}
