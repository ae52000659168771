namespace Jalvavel.Interfaces.Plm.PlateSectionNesting
{
    /// <summary>
    /// Another version's name for the link ids of this part: joined to Common.LinkObjectInfoId, which holds PlateSectionNesting.
    /// </summary>
    internal static class Object_ID
    {
        public const int PlateSectionNesting = (int)Common.LinkObjectInfoId.PlateSectionNesting;
    }
}
