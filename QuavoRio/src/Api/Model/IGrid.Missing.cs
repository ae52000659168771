
namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece (no file holds it): a grid of the model.
    /// </summary>
    public interface IGrid : IModelObject, IObject, ITekla
    {
        int Color { get; set; }
        string CoordinateX { get; set; }
        string CoordinateY { get; set; }
        string CoordinateZ { get; set; }
        double ExtensionForMagneticArea { get; set; }
        double ExtensionLeftX { get; set; }
        double ExtensionLeftY { get; set; }
        double ExtensionLeftZ { get; set; }
        double ExtensionRightX { get; set; }
        double ExtensionRightY { get; set; }
        double ExtensionRightZ { get; set; }
        bool IsMagnetic { get; set; }
        string LabelX { get; set; }
        string LabelY { get; set; }
        string LabelZ { get; set; }
        string Name { get; set; }
    }
}
