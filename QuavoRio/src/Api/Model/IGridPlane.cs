namespace QuavoRio.Api.Model
{
    /// <summary>
    /// GridPlane object is containing ControlPlane and achieve grid planes using IGrid interface object.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IGridPlane : IModelObject, ITekla
    {
        /// <summary>
        /// Color is stored as an int.
        /// </summary>
        int Color { get; set; }
        bool DrawingVisibility { get; set; }
        /// <summary>
        /// Extensions are given for each side.
        /// </summary>
        double ExtensionAbove { get; set; }
        double ExtensionBelow { get; set; }
        double ExtensionForMagneticArea { get; set; }
        double ExtensionLeft { get; set; }
        double ExtensionRight { get; set; }
        /// <summary>
        /// Father is the grid this plane belongs to.
        /// </summary>
        IGrid Father { get; set; }
        bool IsMagnetic { get; set; }
        string Label { get; set; }
        IPlane Plane { get; set; }
    }
}
