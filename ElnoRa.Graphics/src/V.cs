/*
 * Declares the event handler delegates for the viewport and drafting: linear and radial
 * dimensioning, snap points, context menu and toolbar actions, and general, key, key-press and
 * mouse viewport events. The last two cover draft validation and draft-mode cancellation. Each
 * handler takes the sender and its matching EventArgs type.
 */
using devDept.Eyeshot;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElnoRa.Graphics
{
    public delegate void LinearDimensioningEventHandler(object sender, LinearDimensioningEventArgs e);
    public delegate void RadialDimensioningEventHandler(object sender, RadialDimensioningEventArgs e);
    public delegate void SnapPointEventHandler(object sender, SnapPointEventArgs e);
    public delegate void ViewportContextMenuButtonEventHandler(object sender, ViewportContextMenuButtonActionEventArgs e);
    public delegate void ViewportEventHandler(object sender, ViewportEventArgs e);
    public delegate void ViewportKeyEventHandler(object sender, ViewportKeyEventArgs e);
    public delegate void ViewportKeyPressEventHandler(object sender, ViewportKeyPressEventArgs e);
    public delegate void ViewportMouseEventHandler(object sender, ViewportMouseEventArgs e);
    public delegate void ViewportToolbarClickEventHandler(object sender, ViewportToolbarEventArgs e);
    /// <summary>
    /// These two end in HandleEvent rather than EventHandler, but subscribers attach to them in the
    /// same way.
    /// </summary>
    public delegate void GraphicDraftValidatingHandleEvent(object sender, GraphicDraftValidatingEventArgs e);
    public delegate void DraftModeCancelledHandleEvent(object sender, DraftModeCancelledEventArgs e);
}
