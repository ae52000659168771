namespace Jalvavel.Graphics
{
    /// <summary>
    /// Element type
    /// </summary>
    public enum ElementType
    {
        /// <summary>
        /// Element is unkown
        /// </summary>
        Unknown,
        /// <summary>
        /// Profile item type
        /// </summary>
        ProfileItem,
        /// <summary>
        /// Part type
        /// </summary>
        Part,
        /// <summary>
        /// Tooling type
        /// </summary>
        Tooling,
        /// <summary>
        /// Main bar type
        /// </summary>
        MainBar,
        /// <summary>
        /// Nesting remain type
        /// </summary>
        NestingRemain
    }
}
