namespace ValvoNia.UI.Cad.Events
{
    /// <summary>
    /// Interface of all events drove by the viewport
    /// </summary>
    public interface IGraphicEvents
    {
        /// <summary>
        /// Event occuring when the viewport got the focus
        /// </summary>
        event ViewportEventHandler ViewportGotFocus;

        /// <summary>
        /// Event occuring when the viewport lost the focus
        /// </summary>
        event ViewportEventHandler ViewportLostFocus;

        /// <summary>
        /// Event occuring when the viewport visibility changes
        /// </summary>
        event ViewportEventHandler ViewportVisibleChanged;

        /// <summary>
        /// Event occuring when a toolbar's button is clicked
        /// </summary>
        event ViewportToolbarClickEventHandler ViewportToolbarClick;

        /// <summary>
        /// Event occuring when a mouse button is pushed down
        /// </summary>
        event ViewportMouseEventHandler ViewportMouseDown;

        /// <summary>
        /// Event occuring when a mouse button is released up
        /// </summary>
        event ViewportMouseEventHandler ViewportMouseUp;

        /// <summary>
        /// Event occuring when the mouse moves within the viewport
        /// </summary>
        event ViewportMouseEventHandler ViewportMouseMove;

        /// <summary>
        /// Event occuring when the wheel mouse rotates within the viewport
        /// </summary>
        event ViewportMouseEventHandler ViewportMouseWheel;

        /// <summary>
        /// Event occuring when a mouse button is pressed 
        /// then released within the viewport
        /// </summary>
        event ViewportMouseEventHandler ViewportMouseClick;

        /// <summary>
        /// Event occuring when the user clicks twice
        /// within the viewport
        /// </summary>
        event ViewportMouseEventHandler ViewportMouseDoubleClick;

        /// <summary>
        /// Event occuring when a key is pushed down
        /// </summary>
        event ViewportKeyEventHandler ViewportKeyDown;

        /// <summary>
        /// Event occuring when a key is released up
        /// </summary>
        event ViewportKeyEventHandler ViewportKeyUp;

        /// <summary>
        /// Event occuring when the user presses and releases the key
        /// then the viewport can do something with the value of the key press
        /// </summary>
        event ViewportKeyPressEventHandler ViewportKeyPress;

        /// <summary>
        /// Event occuring when the Modeler starts its process
        /// </summary>
        event ViewportEventHandler ModelerStarted;

        /// <summary>
        /// Event occuring when the Modeler ends its process
        /// </summary>
        event ViewportEventHandler ModelerCompleted;
    }
}
