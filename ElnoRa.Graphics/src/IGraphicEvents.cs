namespace ElnoRa.Graphics
{
    /// <summary>
    /// The viewport events a graphic control and its viewports raise (as ValvoNia.UI.Cad.Events.IGraphicEvents).
    /// </summary>
    public interface IGraphicEvents
    {
        event ViewportEventHandler ViewportGotFocus;

        event ViewportEventHandler ViewportLostFocus;

        event ViewportEventHandler ViewportVisibleChanged;

        event ViewportToolbarClickEventHandler ViewportToolbarClick;

        event ViewportMouseEventHandler ViewportMouseDown;

        event ViewportMouseEventHandler ViewportMouseUp;

        event ViewportMouseEventHandler ViewportMouseMove;

        event ViewportMouseEventHandler ViewportMouseWheel;

        event ViewportMouseEventHandler ViewportMouseClick;

        event ViewportMouseEventHandler ViewportMouseDoubleClick;

        event ViewportKeyEventHandler ViewportKeyDown;

        event ViewportKeyEventHandler ViewportKeyUp;

        event ViewportKeyPressEventHandler ViewportKeyPress;
    }
}
