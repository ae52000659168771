namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Groups ModelObject instances having the same properties as BaseWeld objects into one.
    /// </summary>
    public interface ILogicalWeld : IBaseWeld, ITekla
    {
        /// <summary>
        /// A logical weld groups several welds, one of which is the main weld.
        /// </summary>
        bool AddWeld(IBaseWeld Weld);
        /// <summary>
        /// Explode breaks the group apart.
        /// </summary>
        bool Explode();
        IBaseWeld GetMainWeld();
        bool RemoveWeld(IBaseWeld Weld);
        /// <summary>
        /// Checks if the ModelObject is child of a LogicalWeld instance.
        /// </summary>
        /// <param name="ChildWeld">The object to compare to a LogicalWeld instance.</param>
        /// <returns>True, if the ModelObject is a child of a LogicalWeld; otherwise false.</returns>
        bool Select(IBaseWeld ChildWeld);
        /// <summary>
        /// SetMainWeld picks which weld in the group is the main one.
        /// </summary>
        bool SetMainWeld(IBaseWeld Weld);
    }
}
