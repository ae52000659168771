namespace ValvoNia.UI.Cad
{
    /// <summary>
    /// Names the modelers give the blocks and entities they add to a viewport.
    /// </summary>
    internal static class GraphicModelerConstants
    {
        /// <summary>
        /// The block and line type of the bounding box drawn round the model (the bounding box block of Constants).
        /// </summary>
        internal const string EYESHOT_BOUNDINGBOX_NAME = Constants.BLOCK_BOUNDING_BOX;

        /// <summary>
        /// The bounding box block, as the visibility check names it.
        /// </summary>
        internal const string BOUNDING_BOX = EYESHOT_BOUNDINGBOX_NAME;

        /// <summary>
        /// The metadata type of the entities of a part's 3D element (name chosen).
        /// </summary>
        internal const string PART_3D_ELEMENT = "Part3DElement";

        /// <summary>
        /// The metadata type of the entities of a group's 3D element (name chosen).
        /// </summary>
        internal const string GROUP_3D_ELEMENT = "Group3DElement";
    }
}
