using Jalvavel.Interfaces.Plm.Common;

namespace Jalvavel.Interfaces.Plm.Sds2.Import
{
    /// <summary>
    /// Another version's name for this link's identifier (in no part), joined to this part's
    /// <see cref="LinkObjectInfoId.Sds2"/> (a constant, as the link attribute takes an int).
    /// </summary>
    internal static class LinkObjectInformationId
    {
        public const int SDS2Import = (int)LinkObjectInfoId.Sds2;
    }
}
