using Jalvavel.Interfaces.Plm.Common;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
    /// <summary>
    /// Another version's name for this link's identifier (in no part), joined to this part's
    /// <see cref="LinkObjectInfoId.TecnoMetal"/> (a constant, as the link attribute takes an int).
    /// </summary>
    internal static class LinkObjectType
    {
        public const int Import = (int)LinkObjectInfoId.TecnoMetal;
    }
}
