namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Static profile item.
    /// </summary>
    public interface ILibraryProfileItem : IProfileItem, ITekla
    {
        /// <summary>
        /// ProfileName is the key that Select uses to look up the item.
        /// </summary>
        string ProfileName { get; set; }
        bool Select(string profileName);
    }
}
