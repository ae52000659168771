/*
 * Declares the viewport's five mouse events (down, up, move, wheel, click), all sharing the
 * ViewportMouseEventHandler delegate signature.
 */
using ValvoNia.UI.Cad.Events;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    public abstract partial class ViewportEyeshot : Engines.Eyeshot, Events.IGraphicEvents, IGraphicModeler, IGraphicViewport, IGraphicEyeshotModeler, IGraphicEyeshotViewport
    {
        /// <summary>
        /// These field-like events stay null until something subscribes, so raising one needs a
        /// null check or ?.Invoke.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseDown;
        public event ViewportMouseEventHandler ViewportMouseUp;
        public event ViewportMouseEventHandler ViewportMouseMove;
        public event ViewportMouseEventHandler ViewportMouseWheel;
        public event ViewportMouseEventHandler ViewportMouseClick;
    }
}
