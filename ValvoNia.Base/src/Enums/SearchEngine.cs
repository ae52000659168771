/*
 * Picks the search engine: Google (0, the default) or Bing (1).
 */
namespace ValvoNia.Base.Enums
{
    public enum SearchEngine
    {
        Google = 0,
        Bing = 1
    }
}
