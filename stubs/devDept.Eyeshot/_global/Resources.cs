// Stand-in for the devDept Eyeshot library (an internal type of the library, named as its pieces in devDept.Graphics and devDept call it).
// The library keeps its texts in its own hidden resources, which did not come with the commit. This piece
// decodes nothing: it hands the key on as text.
internal static class Resources
{
    public static string bnu(int id) => id.ToString(System.Globalization.CultureInfo.InvariantCulture);

    public static string HomePositionButton => nameof(HomePositionButton);
}
