/*
 * Maps a collection of spec strings to autocomplete strings or to an integer id, and accepts a
 * filter string.
 */
using System.Collections.Specialized;

namespace ElnoRa.Data
{
    public interface SP_IDictTreeProvider
    {
        StringCollection GetAutocomplete(StringCollection specs);
        int GetId(StringCollection specs);
        void SetFilter(string filterString);
    }
}
