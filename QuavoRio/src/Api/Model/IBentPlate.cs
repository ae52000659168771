using System.Linq;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// IBentPlate Create bent plate using the functions SetReferenceLine to define its material, profile, and finish, SetBendLines defines its bend points, SetCoordinateSystem to define its plane, SetOriginOffset is used to get the offset of the start and end points from the reference line.
    /// This interface is implemented in TeklaStructuresModel, BentPlate class extends Part and implements IBentPlate. 
    /// </summary>
    public interface IBentPlate : IPart, ITekla
    {
        /// <summary>
        /// Thickness is read-only.
        /// </summary>
        double Thickness { get; }
    }
}
