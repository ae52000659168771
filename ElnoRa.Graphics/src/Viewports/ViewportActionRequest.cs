namespace ElnoRa.Graphics
{
    /// <summary>
    /// The actions the viewport's context menu offers on the picked entities; the click hands the request
    /// back to the host through ContextMenuButtonClic.
    /// </summary>
    public enum ViewportActionRequest
    {
        Edit,
        Delete,
        Copy,
        Rotate,

        // The names the drafter host (Jalvavel.Forms.Plm) handles the same two requests under.
        EditEntity = Edit,
        DeleteEntitiesAndLinkedEntities = Delete
    }
}
