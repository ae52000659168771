namespace QuavoRio.Api.Model
{
    /// <summary>
    /// LoadGroup class extends ModelObject and implements ILoadGroup, loadgroup objects are created by using functions.
    /// </summary>
    public interface ILoadGroup : IModelObject, ITekla
    {
        /// <summary>
        /// Color, Direction and GroupType use enums from TLoadGroup.
        /// </summary>
        TLoadGroup.Colors Color { get; set; }
        /// <summary>
        /// Compatible and Incompatible are ints.
        /// </summary>
        int Compatible { get; set; }
        TLoadGroup.LoadGroupDirection Direction { get; set; }
        string GroupName { get; set; }
        TLoadGroup.LoadGroupType GroupType { get; set; }
        int Incompatible { get; set; }
    }
}
