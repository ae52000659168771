/*
 * Declares the Eyeshot-specific viewport surface on top of IGraphicModeler. It covers scene and
 * per-viewport settings setters, layer and block lookup and visibility, display modes, toolbar and
 * navigation actions, debug data, and export to several stream formats.
 */
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using System.Collections.Generic;
using System.IO;

namespace ValvoNia.UI.Cad.Viewports
{
    public interface IGraphicEyeshotViewport : IGraphicModeler
    {
        /// <summary>
        /// The setters up to SetLinePatternsSettings take no argument, while every setter from
        /// SetViewportSettings on takes an int index.
        /// </summary>
        void SetSettings();

        void SetEngineSettings();

        void SetSceneSettings();

        void SetBoundingBoxSettings();

        void SetNormalsSettings();

        void SetShadingSettings();

        void SetAmbientLightSettings();

        void SetLightSettings();

        void SetRenderingSettings();

        void SetLayersSettings();

        void SetDebugSettings();

        /// <summary>
        /// Overloads the indexed SetLegendsSettings further down; the two differ only by the int
        /// argument.
        /// </summary>
        void SetLegendsSettings();

        void SetProgressBarSettings();

        void SetLinePatternsSettings();

        void SetViewportSettings(int index);

        void SetCoordinateSystemIconSettings(int index);

        void SetViewCubeSettings(int index);

        void SetBackgroundSettings(int index);

        void SetOriginSymbolSettings(int index);

        void SetVerticesSettings(int index);

        void SetGridSettings(int index);

        void SetLabelsSettings(int index);

        void SetLegendsSettings(int index);

        void SetZPRSettings(int index);

        void SetDisplaySettings(int index);

        void SetToolBarSettings(int index);

        void SetNavigationSettings(int index);

        void SetCameraSettings(int index);

        void SetViewSettings(int index);

        List<devDept.Eyeshot.Layer> GetLayers();

        devDept.Eyeshot.Layer GetLayer(string layerName);

        bool IsLayerVisible(string layerName);

        void ShowLayer(string layerName);

        void HideLayer(string layerName);

        /// <summary>
        /// Blocks come back as a dictionary keyed by string, unlike the list GetLayers returns; the
        /// block methods that follow take the block's name, just as the layer methods take the
        /// layer's name.
        /// </summary>
        Dictionary<string, devDept.Eyeshot.Block> GetBlocks();

        devDept.Eyeshot.Block GetBlock(string blockName);

        bool IsBlockVisible(string blockName);

        void ShowBlock(string blockName);

        void HideBlock(string blockName);

        bool IsBoundingBoxVisible();

        void ShowBoundingBox();

        void HideBoundingBox();

        /// <summary>
        /// Each of the four display modes has its own argument-free setter, while transparency is
        /// set apart through a boolean flag.
        /// </summary>
        void SetHiddenLinesMode();

        void SetRenderedMode();

        void SetShadedMode();

        void SetWireframeMode();

        void SetTransparency(bool activate);

        void SetDefaultView(int index);

        /// <summary>
        /// BuildToolbar and GetToolbarButtons take an index, while SetToolbarButton takes a
        /// ToolbarButton value instead.
        /// </summary>
        void BuildToolbar(int index);

        List<devDept.Eyeshot.Control.ToolBarButton> GetToolbarButtons(int index);

        void SetToolbarButton(ToolbarButton button);

        /// <summary>
        /// Each activation method here shares its name with a ToolbarButton member: Zoom, ZoomFit,
        /// ZoomWindow, Pan and Rotate.
        /// </summary>
        void ActivateZoom();

        void ActivateZoomFit();

        void ActivateZoomWindow();

        void ActivatePan();

        void ActivateRotate();

        void UpdateDebugData();

        GraphicDebug GetDebugData();

        /// <summary>
        /// Every export takes a MemoryStream from the caller; only ConvertToWebGL has an extra
        /// optional flag, false by default.
        /// </summary>
        void ConvertToStepFile(MemoryStream ms);

        void ConvertToWebGL(MemoryStream ms, bool useTemplate = false);

        void ConvertToSTL(MemoryStream ms);

        void ConvertToObj(MemoryStream ms);

        void ConvertToGxf(MemoryStream ms); 
    }
}
