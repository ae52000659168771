using System;
using System.Windows.Forms;
using ElnoRa.Graphics.Engines;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// A viewport of a graphic tab, whatever its engine (Eyeshot, VGraphic, GDI): the members
    /// the graphic control, its managers and tabs call (as ValvoNia.UI.Cad.Viewports.IGraphicViewport,
    /// with this version's viewport and data types).
    /// </summary>
    public interface IGraphicViewport : IGraphicEvents, IDisposable
    {
        Control Control { get; }

        ViewportType Type { get; }

        DisplayType DisplayType { get; }

        DataType DataType { get; }

        EngineType EngineType { get; }

        bool IsInitialized { get; }

        string Name { get; }

        bool IsVisible { get; }

        bool IsActivated { get; }

        GraphicTab Tab { get; }

        void InitializeViewport();

        void ShowViewport();

        void HideViewport();

        void ClearViewport(bool clearModel = false);

        void RefreshViewport(bool zoomFit = false);

        void SetTab(GraphicTab tab);

        void SetDefaultView(int vptIndex);

        bool CanRotate(int vptIndex);

        int GetActiveView();

        IGraphicModeler GetModeler();

        void SetFocus();

        ViewportEventArgs GetEventArgs();

        void CopyToClipboard(System.Drawing.Size size);
    }
}
