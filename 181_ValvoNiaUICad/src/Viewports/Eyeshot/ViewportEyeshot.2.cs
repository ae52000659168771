using ValvoNia.UI.Cad.Events;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    public abstract partial class ViewportEyeshot : Engines.Eyeshot, Events.IGraphicEvents, IGraphicModeler, IGraphicViewport, IGraphicEyeshotModeler, IGraphicEyeshotViewport
    {
        /// <summary>
        /// Consts are copied into calling code when it compiles, so a changed value takes effect
        /// only after those callers are rebuilt.
        /// </summary>
        internal const int DEBUG_SP_RR = 10;
        internal const int DEBUG_SP_RH = 16;
        /// <summary>
        /// These events stay null until something subscribes, so any code raising them must check
        /// for null first, for example with ?.Invoke.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseDown;
        public event ViewportMouseEventHandler ViewportMouseUp;
        public event ViewportMouseEventHandler ViewportMouseMove;
        public event ViewportMouseEventHandler ViewportMouseWheel;
        public event ViewportMouseEventHandler ViewportMouseClick;
    }
}
