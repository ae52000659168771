
/*
 * Names two 3D cutting export file formats, implicitly numbered 0 and 1.
 */
namespace NormeLin.Base.Enums
{
    public enum Cutting3DFileFormatExport
    {
        Telsazo, 
        Solrozo
    }
}
