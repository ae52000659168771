namespace Jalvavel.Forms.Plm.Nesting.LinearAuto
{
    /// <summary>
    /// The hidden-string piece that the nesting progress form's designer (FormAlgo) passes its names and texts
    /// through, written from that caller (in no part). It decodes nothing: it hands its input on unchanged.
    /// </summary>
    internal static class Translate
    {
        internal static string o(string text) => text;
    }
}
