namespace QuavoRio.Api
{
    public enum ConnectionStatusEnum
    {
        /// <summary>
        /// The status members are numbered in order from STATUS_UNKNOWN = 0.
        /// </summary>
        STATUS_UNKNOWN, STATUS_OK, STATUS_WARNING, STATUS_ERROR
    }
    public enum PositionTypeEnum
    {
        MIDDLE_PLANE, BOX_PLANE, COLLISION_PLANE, END_END_PLANE, GUSSET_PLANE
    }
    public enum AutoDirectionTypeEnum
    {
        /// <summary>
        /// AUTODIR_FROM_ATTRIBUTE_FILE is fixed at 99; the members before it count up from 0.
        /// </summary>
        AUTODIR_NA, AUTODIR_BASIC, AUTODIR_DIAGONAL, AUTODIR_SPLICE, AUTODIR_DETAIL, AUTODIR_GLOBAL_Z, AUTODIR_SEATING, AUTODIR_PRIMARY_X, AUTODIR_FROM_ATTRIBUTE_FILE = 99
    }
}

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Connection class extends BaseComponent and implements to IConnection. 
    /// Create the custom connection with objects using IConnection interface.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IConnection : IBaseComponent, ITekla
    {
        /// <summary>
        /// Connections have one primary object and several secondary objects.
        /// </summary>
        AutoDirectionTypeEnum AutoDirectionType { get; set; }
        int Class { get; set; }
        string Code { get; set; }
        PositionTypeEnum PositionType { get; set; }
        /// <summary>
        /// Status is read-only.
        /// </summary>
        ConnectionStatusEnum Status { get; }
        Geometry3d.IVector UpVector { get; set; }
        IModelObject GetPrimaryObject();
        /// <summary>
        /// GetSecondaryObjects returns an untyped ArrayList whose items must be cast.
        /// </summary>
        System.Collections.ArrayList GetSecondaryObjects();
        bool SetPrimaryObject(IModelObject M);
        bool SetSecondaryObject(IModelObject M);
        /// <summary>
        /// SetSecondaryObject sets one object and SetSecondaryObjects sets a list.
        /// </summary>
        bool SetSecondaryObjects(System.Collections.ArrayList Secondaries);
    }
}
