/*
 * Base contract of every viewport. It joins the engine and event interfaces, is disposable and
 * equatable, and exposes its WinForms Control, modeller type and state flags, with show, hide,
 * clear, refresh, update and focus calls.
 */
using ValvoNia.UI.Cad.Engines;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Viewports.Tabs;
using System;
using System.Windows.Forms;

namespace ValvoNia.UI.Cad.Viewports
{
    public interface IGraphicViewport : IGraphicEngine, IGraphicEvents, IDisposable, IEquatable<IGraphicViewport>
    {
        Control Control { get; }

        ModellerType Modeller { get; }

        bool IsInitialized { get; }

        bool IsActivated { get; }

        /// <summary>
        /// IsResized is the only property here with a setter, so code outside the viewport can
        /// change it.
        /// </summary>
        bool IsResized { get; set; }

        string Name { get; }

        bool IsVisible { get; }

        GraphicTab Tab { get; }

        void InitializeViewport();

        void ShowViewport();

        void HideViewport();

        /// <summary>
        /// The optional flags on these three calls default to false, except fullUpdate, which
        /// defaults to true.
        /// </summary>
        void ClearViewport(bool clearModel = false);

        void RefreshViewport(bool zoomFit = false);

        void UpdateViewport(bool force = false, bool fullUpdate = true);

        void SetTab(GraphicTab tab);

        bool CanRotate(int vptIndex);

        void SetViews();

        int GetActiveView();

        void SetFocus();

        ViewportEventArgs GetEventArgs();

        void SetLegend(GraphicLegend legend);
    }
}
