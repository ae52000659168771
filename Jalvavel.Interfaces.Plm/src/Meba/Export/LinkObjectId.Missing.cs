using Jalvavel.Interfaces.Plm.Common;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    /// <summary>
    /// Another version's name for this link's identifier (in no part), joined to this part's
    /// <see cref="LinkObjectInfoId.Meba"/> (a constant, as the link attribute takes an int).
    /// </summary>
    internal static class LinkObjectId
    {
        public const int Export = (int)LinkObjectInfoId.Meba;
    }
}
