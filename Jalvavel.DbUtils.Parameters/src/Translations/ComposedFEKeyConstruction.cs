using System;

namespace Jalvavel.DbUtils.Translations
{
    // Written for the build: the constructor that Empty and Parse call, which no part held.
    public partial class ComposedFEKey
    {
        private ComposedFEKey(FEKey[] keys)
        {
            Keys = keys ?? throw new ArgumentNullException(nameof(keys));
            Length_ = ToString().Length;
            // Maximaal 512 tekens (MaxLength), parts and separators together.
            if (Length_ > MaxLength)
                throw new ArgumentException($"Een samengestelde translation key mag niet langer zijn dan {MaxLength} tekens.", nameof(keys));
        }
    }
}
