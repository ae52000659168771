/*
 * Plane codes are fixed by hand and are not sequential. 4 and 5 are unused.
 */
namespace ValvoNia.Cad.NCX.Sections
{
    public enum NCXPartPlane
    {
        Unknown = 0,
        Top = 1,
        /// <summary>
        /// Bottom is 6 although it is declared before Back and Front, so declared order is not
        /// value order.
        /// </summary>
        Bottom = 6,
        Back = 3,
        Front = 2
    }
}
