using Jalvavel.Interfaces.Plm.Common;

namespace Jalvavel.Interfaces.Plm.Danobat
{
    /// <summary>
    /// Another version's name for this link's identifier (in no part), joined to this part's
    /// <see cref="LinkObjectInfoId.Danobat"/> (a constant, as the link attribute takes an int).
    /// </summary>
    internal static class LinkObjectId
    {
        public const int Danobat = (int)LinkObjectInfoId.Danobat;
    }
}
