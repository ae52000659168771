// StringKey (in no part), written from its caller FormBarsLabelManager: the separator between a length and its unit, a space as the sibling FormPlatesLabelManager writes in the same place.
namespace Jalvavel.WorkshopAssistant.Forms
{
    internal static class StringKey
    {
        internal const string SEPARSTRING_START_ = " ";
    }
}
