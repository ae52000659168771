using Jalvavel.Interfaces.Plm.Common;

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    /// <summary>
    /// Another version's name for this link's identifier (in no part), joined to this part's
    /// <see cref="LinkObjectInfoId.Zalmeto"/> (a constant, as the link attribute takes an int).
    /// </summary>
    internal static class LinkObjectType
    {
        public const int Zalmeto = (int)LinkObjectInfoId.Zalmeto;
    }
}
