// A member of the packaging search result that the main packaging manager reads and no piece holds, written from its caller.
namespace Jalvavel.Forms.Plm.Ship.Search
{
    public partial class PackagingSearchResultArgs
    {
        /// <summary>The carriage code the result was found by (the packaging screen then holds its search on the entered id); the search screen does not set it, so it stays null.</summary>
        public string CARRIAGE_CODE { get; set; }
    }
}
