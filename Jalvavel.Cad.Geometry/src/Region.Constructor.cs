// Written for the parameterless constructor that the lost piece of Region had held.
namespace Jalvavel.Cad.Geometry;

public partial class Region
{
    /// <summary>
    /// Leaves plane, outline and inlines null.
    /// </summary>
    public Region() { }
}
