/*
 * IFC schema versions, numbered 1 to 5 in release order.
 */
namespace ValvoNia.Cad.Ifc
{
    public enum IfcVersion
    {
        /// <summary>
        /// Zero, so an unset IfcVersion field reads Unknown.
        /// </summary>
        Unknown,
        IFC2X,
        IFC2X2,
        IFC2X3,
        IFC4,
        IFC5
    }
}
