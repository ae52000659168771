// The texts that the delivery detail view model builds its labels with (another version's constants,
// in no part): the mark shown for a missing order line number and the separators of the article text.
// Nested, so that the screens' own Constants (Jalvavel.Processes) stay unambiguous.
namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal partial class DeliveryDetailViewModel
    {
        private static class Constants
        {
            public const string KEY_HAT = "^";
            public const string SEPARATOR_SPACE = " ";
            public const string SEPARATOR_MORE = "+";
        }
    }
}
