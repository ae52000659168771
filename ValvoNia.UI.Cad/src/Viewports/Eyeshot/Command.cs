namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    /// <summary>
    /// The viewport commands whose state UpdateViewportEventHandler hands on; it came with no members.
    /// </summary>
    public class Command
    {
        /// <summary>A viewport's state as a command hands it on.</summary>
        public class ViewportState
        {
        }
    }
}
