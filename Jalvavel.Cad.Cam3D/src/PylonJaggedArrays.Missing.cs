namespace Jalvavel.Cad.Lib.Helpers
{
    /// <summary>
    /// The piece that this assembly's hidden strings (the flat, bulb flat, channel and grating plate dimension keys, ids of the
    /// same run as BinaryProtector's) are read through under Jalvavel.Cad.Lib.Helpers (no part holds it; the ids are this
    /// assembly's, so it stands here, internal). It decodes nothing: it hands the id on to the ResourceStrings runtime linked
    /// into this project.
    /// </summary>
    internal static class PylonJaggedArrays
    {
        public static string pv(int id) => ResourceStrings.Get(id);
    }
}
