/// <summary>
/// The piece that the hidden strings of this assembly are read through (as 100's z and 163's c). It decodes nothing:
/// it hands the id on to this assembly's StringTable (src/Data/Jalvavel.Interfaces.Sap_obf.cs).
/// </summary>
internal static class fk
{
    public static string aoi(int id) => StringTable.Get(id);
}
