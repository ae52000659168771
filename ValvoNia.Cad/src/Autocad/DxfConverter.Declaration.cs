namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {
    }
}
