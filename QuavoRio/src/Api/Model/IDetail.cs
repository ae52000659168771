namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Detail class extends BaseComponent and implements IDetail interface. Used to create custom details with Interface.
    /// Primary part should be defined during detail creation. A reference point has to be defined for built in Tekla details which needs a base point like padplate_detail.
    /// Houses attributes such as 'STATUS' to indicate the quality of the attachment
    /// and 'CODE' for the building code of the attachment.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IDetail : IBaseComponent, ITekla
    {
        /// <summary>
        /// A detail has a primary object and a reference point, but no secondary objects.
        /// </summary>
        AutoDirectionTypeEnum AutoDirectionType { get; set; }
        int Class { get; set; }
        string Code { get; set; }
        PositionTypeEnum PositionType { get; set; }
        ConnectionStatusEnum Status { get; }
        Geometry3d.IVector UpVector { get; set; }
        IModelObject GetPrimaryObject();
        /// <summary>
        /// The reference point is needed for details that use a base point.
        /// </summary>
        QuavoRio.Api.Geometry3d.IPoint GetReferencePoint();
        bool SetPrimaryObject(IModelObject M);
        bool SetReferencePoint(QuavoRio.Api.Geometry3d.IPoint ReferencePoint);
    }
}
