// Stand-in for the devDept Eyeshot library (an internal type of the library, named as its pieces in devDept.Graphics and devDept call it).
// Decodes nothing: it hands the key on as text (see Resources).
internal static class ResourceLookup
{
    public static string GetString(int id) => id.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
